using System;
using System.Security;
using System.Security.Permissions;
using ElleLix.HistClient.Util;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Reflection;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Runner callback object for Excel.
    /// </summary>
    [Guid("29132110-801C-4085-9BDA-7407BD5E1A0E")]
    [ComVisible(true)]
    [ProgId("ElleLix.HistClient.UI.zalleDorWorkbookRunner")]
    [ClassInterface(ClassInterfaceType.None)]
    public class zalleDorWorkbookRunner : IWorkbookRunner
    {
        private static aaLocalizer s_localizer 
            = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        private const string ADDINFILE = "HistClient.xla";

        #region Member Variables
        private int m_errNumber;
        private bool m_bExcelVisible;
        private string m_errorDescription = "";
        private string m_inputFile = "";
        private string m_outputFile = "";
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public zalleDorWorkbookRunner()
        {
        }
        #region Com Interop

        /// <summary>
        /// Inside Office registration.  Invoked when assembly object is registered for COM interop.  
        /// </summary>
        /// <param name="t">the workbook runner class type</param>
        [ComRegisterFunction]
        private static void ComRegister(Type t)
        {
            aaCOMInterop.ComRegister(t, false);
        }

        /// <summary>
        /// Inside Office unregistration.  Invoked when assembly object is unregistered from COM interop.  
        /// </summary>
        /// <param name="t">the workbook runner class type</param>
        [ComUnregisterFunction]
        private static void ComUnregister(Type t)
        {
            aaCOMInterop.ComUnregister(t);
        }

        #endregion

        #region IWorkbookRunner Interface
        /// <summary>
        /// The error description.
        /// </summary>
        public String ErrDescription
        {
            get 
            {
                if (m_errorDescription == null)
                {
                    // COM callers cannot take a null string, so null is replaced with "" on read.
                    m_errorDescription = "";    // null is invalid COM object
                }

                return m_errorDescription; 
            }
        }
        /// <summary>
        /// the error number. 
        /// </summary>
        public int ErrNumber
        {
            get { return m_errNumber; }
        }
        /// <summary>
        /// Name of the workbook to extend.
        /// </summary>
        public String SourceFile
        {
            get { return m_inputFile; }
            set
            {
                // Null becomes "" and other values are trimmed, so this property is never null.
                if (value != null)
                {
                    m_inputFile = value.Trim();
                }
                else
                {
                    m_inputFile = "";
                }
            }
        }
        /// <summary>
        /// Name of the target workbook - we just save as this at end of processing.
        /// </summary>
        public String OutputFile
        {
            get { return m_outputFile; }
            set
            {
                if (value != null)
                {
                    m_outputFile = value.Trim();
                }
                else
                {
                    m_outputFile = "";
                }
            }
        }
        /// <summary>
        /// Set Excel's Visible property to true to show the Excel instance to the world.
        /// </summary>
        public bool ExcelVisible
        {
            get { return m_bExcelVisible; }
            set { m_bExcelVisible = value; }
        }
        /// <summary>
        /// Implements the IWorkbookRunner interface. Runs the report for the
        /// SourceFile and the OutputFile with default settings.
        /// </summary>
        /// <returns>success or failure</returns>
        public bool Run()
        {
            // Passing 1 for the format and zeros and empty strings elsewhere hands the macro its
            // defaults. Success means only that the macro returned a non-empty output name.
            return !string.IsNullOrEmpty(RunReport(SourceFile, OutputFile, "", 1, "", 0, "", 0, "", "", 0));
        }
        /// <summary>
        /// Run a specific report on Excel using API.
        /// <param name="inputFile">input file name (template)</param>
        /// <param name="outputFile">output file name</param>
        /// <param name="outputPrefix">output file name prefix (only for multiple worksheet)</param>
        /// <param name="outputFormat">output worksheet format</param>
        /// <param name="tagString">tag name string</param>
        /// <param name="NSFolderKey">server key</param>
        /// <param name="nameSpace">server name, with namespace the same as folder name (obselete)</param>
        /// <param name="dateMode">the date time range type</param>
        /// <param name="startDate">start time string</param>
        /// <param name="endDate">end time string</param>
        /// <param name="duration">period in days</param>
        /// </summary>
        public string RunReport(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagString, int NSFolderKey, string nameSpace, int dateMode, 
            string startDate, string endDate, int duration)
        {
            return RunReport2(inputFile, outputFile, outputPrefix, outputFormat, tagString, NSFolderKey, nameSpace, dateMode, startDate, endDate, duration, null);
        }

        /// <summary>
        /// Run a specific report on Excel using API.
        /// <param name="inputFile">input file name (template)</param>
        /// <param name="outputFile">output file name</param>
        /// <param name="outputPrefix">output file name prefix (only for multiple worksheet)</param>
        /// <param name="outputFormat">output worksheet format</param>
        /// <param name="tagString">tag name string</param>
        /// <param name="NSFolderKey">server key</param>
        /// <param name="nameSpace">server name, with namespace the same as folder name (obselete)</param>
        /// <param name="dateMode">the date time range type</param>
        /// <param name="startDate">start time string</param>
        /// <param name="endDate">end time string</param>
        /// <param name="duration">period in days</param>
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public string RunReport2(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagString, int NSFolderKey, string nameSpace, int dateMode,
            string startDate, string endDate, int duration, string customFilters)
        {
            // The parameters replace SourceFile and OutputFile as given, with no trim and no
            // null-to-"" mapping like the setters apply. The error state is reset, so it reflects
            // only this run.
            m_inputFile = inputFile;
            m_outputFile = outputFile;
            m_errNumber = 0;
            m_errorDescription = "";

            // get install folder & addin file path - note for client like DX, 
            // they need to get reference to the instance to trigger this
            string addinPath;
            try
            {
                addinPath = Path.Combine(aaUtilities.GetInstallFolder(), ADDINFILE);
                // The read assert is limited to the add-in path and is reverted in the finally,
                // even on an early return.
                new FileIOPermission(FileIOPermissionAccess.Read, addinPath).Assert();
                if (!File.Exists(addinPath))
                {
                    m_errNumber = -1;
                    m_errorDescription = s_localizer.Format("zalleDorWorkbookRunner_MissingAddinFile", addinPath);
                    return "";
                }
            }
            catch (Exception e)
            {
                m_errNumber = -1;
                m_errorDescription = s_localizer.Format("zalleDorWorkbookRunner_AddinFileError", e.Message);
                return "";
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }

            // This assert covers the reflection-based Excel calls and the change to the thread
            // culture. Its RevertAssert is in the outer finally, so it is undone on every exit.
            PermissionSet permissionSet = new PermissionSet(PermissionState.None);
            permissionSet.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.MemberAccess));
            permissionSet.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlThread));
            permissionSet.Assert();

            try
            {
                object oExcel = null;
                object oWbks = null;
                object oVerN = null;
                object oWb = null;
                object oResult = null;
                Thread thr = Thread.CurrentThread;
                CultureInfo origCulture = thr.CurrentCulture;

                try
                {
                    // set the GUI culture to en-US, since later operations is culture relavent
                    startDate = ConvertDateToenUS(startDate);
                    endDate = ConvertDateToenUS(endDate);
                    // The culture is switched only after the dates are converted, since the
                    // conversion uses the invariant culture and does not depend on the thread
                    // culture.
                    thr.CurrentCulture = new CultureInfo("en-US");

                    Type tyExcel = Type.GetTypeFromProgID("Excel.Application", true);
                    oExcel = Activator.CreateInstance(tyExcel);
                    oVerN = tyExcel.InvokeMember("Version", BindingFlags.GetProperty, null, oExcel, null);
                    tyExcel.InvokeMember("Visible", BindingFlags.SetProperty, null, oExcel, new object[] { ExcelVisible });
                    // Alerts follow visibility, so a hidden instance never blocks on a dialog box
                    // no one can see.
                    tyExcel.InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, oExcel, new object[] { ExcelVisible });

                    // Excel 2000+ introduces two additional arguments for the open method
                    object[] args = new object[13];
                    // Only versions 10.0 and 11.0 get the 15-argument Open call. Every other
                    // version string keeps 13 arguments.
                    switch (oVerN.ToString())
                    {
                        case "10.0": // excel 2002
                            args = new object[15];
                            args[13] = Missing.Value;
                            args[14] = Missing.Value;
                            break;
                        case "11.0": // excel 2003
                            args = new object[15];
                            args[13] = Missing.Value;
                            args[14] = Missing.Value;
                            break;
                    }

                    // Only the add-in is opened. The template and output names go to the macro as
                    // arguments.
                    args[0] = addinPath;		// addin path only for refresh
                    args[1] = true;				// updatelinks = don't display the "Update Links" dialog box
                    args[2] = Missing.Value;	// ReadOnly = Missing
                    args[3] = Missing.Value;	// Format = Missing
                    args[4] = false;			// Password
                    args[5] = Missing.Value;	// WriteResPassword
                    args[6] = Missing.Value;	// IgnoreReadOnlyRecommended
                    args[7] = Missing.Value;	// Origin
                    args[8] = Missing.Value;	// Delimiter
                    args[9] = Missing.Value;	// Editable
                    args[10] = Missing.Value;   // Notify
                    args[11] = Missing.Value;   // Converter
                    args[12] = Missing.Value;   // AddToMru

                    oWbks = tyExcel.InvokeMember("Workbooks", BindingFlags.GetProperty, null, oExcel, null);
                    oWb = oWbks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, oWbks, args);
                    // Workbooks.Open does not run Auto_Open, so it is triggered here to let the
                    // add-in set itself up before its RunReport macro is called.
                    oWb.GetType().InvokeMember("RunAutoMacros", BindingFlags.InvokeMethod, null, oWb, new object[] { 1 /* = XLRUNAUTOMACROS = auto_open */ });
                    oResult = tyExcel.InvokeMember("Run", BindingFlags.InvokeMethod, null, oExcel,
                                            new object[] { "RunReport", inputFile, outputFile, outputPrefix, outputFormat, tagString, 
                                                NSFolderKey, nameSpace, dateMode, startDate, endDate, duration, customFilters});

                    // An empty result from the macro is the failure signal. The reason is then
                    // fetched from the add-in's GetLastError, but the empty name is still
                    // returned.
                    if (string.IsNullOrEmpty(oResult.ToString()))
                    {
                        m_errNumber = -1;
                        m_errorDescription = tyExcel.InvokeMember("Run", BindingFlags.InvokeMethod, null, oExcel,
                                                                                                       new object[] { "GetLastError" }).ToString();
                    }

                    return oResult.ToString();
                }
                catch (Exception e)
                {
                    // error was thrown
                    m_errNumber = -1;
                    // Any failure here returns "" and leaves ErrNumber at -1, so a caller must
                    // test the returned name rather than expect an exception.
                    m_errorDescription = s_localizer.Format("zalleDorWorkbookRunner_ErrorRunningExcel", e.Message);
                }
                finally
                {
                    if (oExcel != null)
                    {
                        try
                        {
                            // Quit runs on every path once Excel exists. Otherwise a hidden Excel
                            // instance would be left running. A failure here overwrites any
                            // earlier error.
                            oExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, oExcel, null);

                        }
                        catch (Exception e)
                        {
                            m_errNumber = -1;
                            m_errorDescription = s_localizer.Format("zalleDorWorkbookRunner_ErrorQuittingExcel", e.Message);
                        }
                    }
                    // The thread culture is always restored, even when Excel failed, because the
                    // thread belongs to the caller.
                    thr.CurrentCulture = origCulture;
                    
                    // explicitly release as much as possible, even if there were errors
                    oExcel = null;
                    oWbks = null;
                    oVerN = null;
                    oWb = null;
                    oResult = null;

                    // Collecting twice, with a pause between, lets the runtime callable wrappers
                    // of the nulled Excel objects be finalized, so the Excel process can exit
                    // after Quit.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    Thread.Sleep(100);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                return "";
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }

        /// <summary>
        /// Expects the layout yyyyMMdd?HH?mm?ss?fff, where the separators at positions 8, 11, 14
        /// and 17 are never read. For example "20240105 13:07:09.250" becomes "01/05/2024 01:07:09
        /// PM". Null, a short string or a bad field makes it return the input unchanged.
        /// </summary>
        private string ConvertDateToenUS(string date)
        {
            // convert the local date to en-US for Excel, since InvokeMember does not handle other culture
            try
            {
                // hh with tt gives a 12-hour clock plus AM/PM, so 13:07 is written as 01:07 PM,
                // and the invariant culture keeps the "/" and ":" separators.
                const string enUSformat = "MM/dd/yyyy hh:mm:ss tt";

                int lyear = Convert.ToInt32(date.Substring(0,4), CultureInfo.InvariantCulture); 
                int lMonth = Convert.ToInt32(date.Substring(4, 2), CultureInfo.InvariantCulture); 
                int lDay = Convert.ToInt32(date.Substring(6, 2), CultureInfo.InvariantCulture); 
                int lHour = Convert.ToInt32(date.Substring(9, 2), CultureInfo.InvariantCulture); 
                int lMin = Convert.ToInt32(date.Substring(12, 2), CultureInfo.InvariantCulture); 
                int lSec = Convert.ToInt32(date.Substring(15, 2), CultureInfo.InvariantCulture); 
                // The milliseconds are read and kept in dt, but this format prints no fraction, so
                // they are dropped from the result.
                int lMsec = Convert.ToInt32(date.Substring(18, 3), CultureInfo.InvariantCulture); 
                DateTime dt = new DateTime(lyear, lMonth, lDay, lHour, lMin, lSec, lMsec);
                string convertedDate = dt.ToString(enUSformat, CultureInfo.InvariantCulture);

                return convertedDate;
            }
            catch (Exception) 
            {
                return date;
            }
        }

        #endregion
    }
}
