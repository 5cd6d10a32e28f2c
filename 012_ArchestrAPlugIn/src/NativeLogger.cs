/*
 * Declares the native entry points of LoggerDLL.dll, plus LoadLibraryW from kernel32, as private
 * static extern methods. It also keeps static state for loading that library and for a registered
 * logger client. Text crosses to native code as UTF-16 wide strings. The class cannot be
 * instantiated, so these declarations and fields are reached only from static code inside it.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;
using System.Security;

#endregion
/// <summary>
/// SuppressUnmanagedCodeSecurity skips the code-access security stack walk on each native call, and
/// ComVisible(false) keeps the class hidden from COM.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[ComVisible(false)]
internal sealed class NativeLogger
{
    #region Data Members

    /// <summary>
    /// Starts false, the default for a static bool.
    /// </summary>
    private static bool libraryLoaded;

    #endregion

    #region Extern Functions

    #region Basic Logger DLL Functions

    /// <summary>
    /// ExactSpelling binds to the export exactly as named, without trying A or W suffixed names.
    /// The native side writes back the ref arguments, and the two dates travel as 64-bit integers.
    /// </summary>
    [DllImport("LoggerDLL.dll", EntryPoint = "GETLOGGERSTATS", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern int GetLoggerStats([MarshalAs(UnmanagedType.LPWStr)] string logFlagName, ref int threadCount,
                                  ref long dateStart, ref int logCount, ref long dateLastLoggedAt);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGCONNECTION", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogConnection(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGCTORDTOR", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogCtorDtor(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    /// <summary>
    /// Unlike the other Log functions, this one takes a second flag before the text. Each Log
    /// function sends one wide string under an int flag and returns nothing.
    /// </summary>
    [DllImport("LoggerDLL.dll", EntryPoint = "LOGCUSTOM2", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogCustom2(int logFlag, int logFlag2, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGENTRYEXIT", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogEntryExit(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGERROR", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogError(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGINFO", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogInfo(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGREFCOUNT", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogRefCount(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGSQL", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogSql(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGSTARTSTOP", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogStartStop(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGTHREADSTARTSTOP", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogThreadStartStop(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGTRACE", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogTrace(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    [DllImport("LoggerDLL.dll", EntryPoint = "LOGWARNING", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern void LogWarning(int logFlag, [MarshalAs(UnmanagedType.LPWStr)] string text);

    /// <summary>
    /// LoadLibraryW loads a DLL by file name and returns its module handle, or IntPtr.Zero when
    /// loading fails. The entry point already names the wide variant.
    /// </summary>
    [DllImport("kernel32", EntryPoint = "LoadLibraryW")]
    private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPWStr)] string filename);

    /// <summary>
    /// Registers a named flag under parentFlag with a default state. The Ex variant also takes an
    /// enumerated value for the log file name.
    /// </summary>
    [DllImport("LoggerDLL.dll", EntryPoint = "REGISTERLOGFLAG", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern int RegisterLogFlag(int parentFlag, int dfltFlagState,
                                  [MarshalAs(UnmanagedType.LPWStr)] string logFlagName);

    [DllImport("LoggerDLL.dll", EntryPoint = "REGISTERLOGFLAGEX", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern int RegisterLogFlagEx(int parentFlag, int dfltFlagState,
                                  [MarshalAs(UnmanagedType.LPWStr)] string logFlagName, int logFileNameEnumeratedValue);

    /// <summary>
    /// The client id comes back through the ref argument, and SetIdentityName and
    /// UnregisterLoggerClient take that id.
    /// </summary>
    [DllImport("LoggerDLL.dll", EntryPoint = "REGISTERLOGGERCLIENT", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern int RegisterLoggerClient(ref int clientId);

    /// <summary>
    /// Under CharSet.Unicode, this unannotated String is still marshalled as a wide string.
    /// </summary>
    [DllImport("LoggerDLL.dll", EntryPoint = "SETIDENTITYNAME", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern int SetIdentityName(int clientId, String clientIdentityName);

    [DllImport("LoggerDLL.dll", EntryPoint = "UNREGISTERLOGGERCLIENT", ExactSpelling = true,
        CharSet = CharSet.Unicode)]
    private static extern int UnregisterLoggerClient(int clientId);

    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Private, so the class cannot be constructed and serves only through static members.
    /// </summary>
    private NativeLogger()
    {
    }

    #endregion

    #region Static Members
    /// <summary>
    /// Logging starts enabled, no client is marked as registered, and clientId holds 0.
    /// </summary>
    private static bool loggingEnabled = true;
    private static bool clientRegistered = false;
    private static int clientId = 0;
    #endregion
}
