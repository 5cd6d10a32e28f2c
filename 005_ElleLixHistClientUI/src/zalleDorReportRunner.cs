using System;
using System.Reflection;
using System.Globalization;
using System.Runtime.InteropServices;
using ElleLix.HistClient.Util;
using System.Security.Permissions;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// This is the C# wrapper around the Word VBA automation.
	/// Word is started and the report macro is called to do
	/// the real automation work. The VBA code returns and syncs with C#
	/// on completion. 
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4528A947-F467-42a0-A113-75713262E282")]
	[ProgId("ElleLix.HistClient.UI.zalleDorReportRunner")]
	[ComVisible(true)]
	public class zalleDorReportRunner : IReportRunner
	{
		private const string ADDINFILE = @"HistClient.dot";
		/// <summary>
		/// Error messages are built from this localizer, keyed by resource name.
		/// </summary>
		private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

		private int m_errNumber;
		private string m_errorDescription = "";
		private string m_inputFile = "";
		private string m_outputFile = "";
		private bool m_bWordVisible;

		#region constructor
		/// <summary>
		/// class constructor
		/// </summary>
		public zalleDorReportRunner()
		{
		}
		#endregion
		#region Com Registration

		/// <summary>
		/// Will be called when during COM registration
		/// </summary>
		/// <param name="t">The type to register</param>
		/// <remarks>Tags the COM registry key with the correct runtime settings to load the CLR</remarks>
		[ComRegisterFunction]
		private static void ComRegister(System.Type t)
		{
			aaCOMInterop.ComRegister(t, false);
		}

		/// <summary>
		/// Called when unregistering a COM server
		/// </summary>
		/// <param name="t">The type to unregister</param>
		[ComUnregisterFunction]
		private static void ComUnregister(System.Type t)
		{
			aaCOMInterop.ComUnregister(t);
		}
		#endregion
		#region Implement IReportRunner
		/// <summary>
		/// Retrieves error description property
		/// </summary>
		/// <returns></returns>
		public string ErrDescription
		{
			get
			{
				//	return non null string
				return m_errorDescription == null ? "" : m_errorDescription;
			}
		}

		/// <summary>
		/// Retrieves error number property
		/// </summary>
		/// <returns></returns>
		public int ErrNumber
		{
			get
			{
				return m_errNumber; 
			}
		}

		/// <summary>
		/// Sets/gets source file name property
		/// </summary>
		/// <returns></returns>
		public string SourceFile
		{
			get
			{
				return m_inputFile;
			}
			set
			{
				//	Set non null value
				if(value != null)
					m_inputFile = value.Trim();
				else
					m_inputFile = "";
			}
		}

		/// <summary>
		/// Sets/gets target file name 
		/// </summary>
		/// <returns></returns>
		public string OutputFile
		{
			get
			{
				return m_outputFile;
			}
			set
			{
				//	Set non null value
				if (value != null)
					m_outputFile = value.Trim();
				else
					m_outputFile = "";
			}
		}

		/// <summary>
		/// Sets/gets word visibility property.
		/// </summary>
		/// <returns></returns>
		public bool WordVisible
		{
			get
			{
				return m_bWordVisible;
			}
			set
			{
				m_bWordVisible = value;
			}
		}
		/// <summary>
		/// Executes api to open source file, export data to target file
		/// </summary>
		/// <returns>true if run is successful</returns>
		[PermissionSet(SecurityAction.Demand, Name = "Execution")]
		public bool Run()
		{
			// Error state is reset first so a result from an earlier run is never reported for
			// this one.
			m_errNumber = 0;
			m_errorDescription = "";
			object oWord = null;
			// The assertion is reverted in the finally block, so it lasts only for this call.
			new ReflectionPermission(ReflectionPermissionFlag.MemberAccess).Assert();
			try
			{
				Type wordType;
				//	get Word type from progid
				wordType = Type.GetTypeFromProgID("Word.Application", true);

				//	create word object
				oWord = Activator.CreateInstance(wordType);

				//	get constant values
				object ver = wordType.InvokeMember("Version",
					BindingFlags.GetProperty, 
					null, 
					oWord,
					null, CultureInfo.InvariantCulture);

				//	set visible property
				wordType.InvokeMember("Visible", 
						BindingFlags.SetProperty, 
						null, 
						oWord, 
						new object[]{m_bWordVisible}, CultureInfo.InvariantCulture);

				// DisplayAlerts follows visibility, so a hidden instance shows no dialogs that
				// would block the silent run.
				wordType.InvokeMember("DisplayAlerts", 
					BindingFlags.SetProperty, 
					null, 
					oWord, 
					new object[]{m_bWordVisible}, CultureInfo.InvariantCulture);

				//	check document
				if (System.IO.File.Exists(SourceFile) == false)
				{
					// The source file is checked after Word has started, so on this early return
					// the finally block still quits Word.
					m_errNumber = -1;
					m_errorDescription = s_localizer.Format("zalleDorReportRunner_MissingSourceFile", SourceFile);
					return false;
				}

				//**********  Word 9 , 10 and 11 use different numbers of arguments
				//	open document
				object[] openp = new object[] {SourceFile,
											   Type.Missing,
											   true,			//ReadOnly is True
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing,
											   Type.Missing};

				// The version string picks how many arguments the open call gets: 13 for 9.0, 15
				// for 10.0 and 16 for 11.0; any other version keeps the 13-argument array.
				switch(ver.ToString())
				{
					case "9.0":
						break;
					case "10.0":
						openp = new object[] {SourceFile,
												Type.Missing,
												true,			//ReadOnly is True
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing};
						break;
					case "11.0":
						openp = new object[] {SourceFile,
												Type.Missing,
												true,			//ReadOnly is True
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing,
												Type.Missing};
						break;
				}
				//**********  Word 9 , 10 and 11 use different numbers of arguments

				object docs = wordType.InvokeMember("Documents",
					BindingFlags.GetProperty,
					null,
					oWord,
					null, CultureInfo.InvariantCulture);
				docs.GetType().InvokeMember("Open",
					BindingFlags.InvokeMethod,
					null,
					docs,
					openp, CultureInfo.InvariantCulture);

				//	get and print result
				object result = wordType.InvokeMember("Run", 
					BindingFlags.InvokeMethod, 
					null, 
					oWord,
					new object[]{"RunSilentReport", this.OutputFile}, CultureInfo.InvariantCulture);

				// An empty or whitespace result means success; any other text becomes the error
				// description with error number -1.
				string strResult = result.ToString();
				if (strResult.Trim().Length > 0)
				{
					m_errNumber = -1;
					m_errorDescription = strResult;
				}

				return (strResult.Trim().Length == 0);
			}
			catch( Exception ex )
			{
				// Any failure, including Word not being registered, sets error -1 and the
				// exception message, and the method then returns false.
				m_errNumber = -1;
				m_errorDescription = ex.Message;
				Logger.LogError("Error running Word: " + ex.ToString());
			}
			finally
			{
				if( oWord != null )
				{
					try
					{
						// Quit is called even after a failure so no Word process is left running;
						// an error here is only logged.
						oWord.GetType().InvokeMember( "Quit",BindingFlags.InvokeMethod, null, oWord, null, CultureInfo.InvariantCulture );
					}
					catch (Exception ex)
					{
						Logger.LogError("Quit :" + ex.ToString());
					}
				}

				// Collecting twice with a pause between lets the COM wrappers for Word be
				// finalized and released before the call returns.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				System.Threading.Thread.Sleep(10);
				GC.Collect();
				GC.WaitForPendingFinalizers();

				System.Security.CodeAccessPermission.RevertAssert();				
			}
			return false;
		}

		#endregion
	}
}
