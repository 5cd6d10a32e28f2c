/*
 * Passes each call, at the same level and with the message unchanged, to the
 * ElleLix.Diagnostics.Logger method of the same name.
 */
namespace ArchestraEditorFramework
{
	/// <summary>The editor framework's log, written to the product's shared log.</summary>
	public static class Logger
	{
		/// <summary>
		/// aaBaseEditorForm's log helpers reach these with the form's Name prefixed to the message.
		/// </summary>
		public static void LogError(string message)
		{
			ElleLix.Diagnostics.Logger.LogError(message);
		}

		public static void LogWarning(string message)
		{
			ElleLix.Diagnostics.Logger.LogWarning(message);
		}

		public static void LogInfo(string message)
		{
			ElleLix.Diagnostics.Logger.LogInfo(message);
		}

		public static void LogTrace(string message)
		{
			ElleLix.Diagnostics.Logger.LogTrace(message);
		}
	}
}
