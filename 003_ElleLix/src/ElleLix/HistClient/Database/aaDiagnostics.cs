using System.Diagnostics;

namespace ElleLix.HistClient.Database
{
	/// <summary>
	/// aaDiagnostics is a wrapper class for logging info out.
	/// </summary>
	internal static class aaDiagnostics
	{
		private static bool bInitialized;
		/// <summary>
		/// Calls to this method are removed at compile time unless DiagnosticsWriteLine is defined,
		/// and their arguments are then never evaluated.
		/// </summary>
		[Conditional("DiagnosticsWriteLine")]
		internal static void WriteLine(string text)
		{
			/* Write out to the trace. */
			Trace.WriteLine(text);
		}

		/// <summary>
		/// Add the TraceListener.
		/// </summary>
		/// <param name="tl">The listener object.</param>
		[Conditional("DiagnosticsWriteLine")]
		internal static void Initialize(TraceListener tl)
		{
			// Only the first Initialize call, from either overload, adds listeners; later calls
			// are ignored.
			if (!bInitialized)
			{
				Trace.Listeners.Add(tl);
				bInitialized = true;
			}
		}
		[Conditional("DiagnosticsWriteLine")]
		internal static void Initialize(TraceListener[] tlArray)
		{
			if (!bInitialized)
			{
				Trace.Listeners.AddRange(tlArray);
				bInitialized = true;
			}
		}
	}
}
