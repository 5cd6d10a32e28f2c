using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace ElleLix.AlarmGrid.Common.Localization
{
    /// <summary>
    /// Alarm column enum value eg: State,Type,Class 
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027", Justification = "Change the state enum to a flag so it can be used as an array")]
    public enum AlarmColumn
    {
        /// <summary>
        /// State
        /// </summary>
        State = 1,

        /// <summary>
        /// Type
        /// </summary>
        Type = 2,

        /// <summary>
        /// Class
        /// </summary>
        Class = 3 
        

    } ;

    /// <summary>
    /// Different Comment Type eg: Tag Comment 
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027", Justification = "Change the state enum to a flag so it can be used as an array")]
    public enum CommentType
    {
        /// <summary>
        /// Tag Comment
        /// </summary>
        Tag = 1,

        /// <summary>
        /// Alarm Comment
        /// </summary>
        Alarm = 2

    } ;

    /// <summary>
    /// This is a common class to deal with kernel32 dll API
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Load Library
        /// </summary>
        /// <param name="dllToLoad">The name of dll</param>
        /// <returns>The module instance .if 0,indicate fail to load the module</returns>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// Gets the address of an exported function of a module
        /// </summary>
        /// <param name="hModule">The module instance</param>
        /// <param name="procedureName">The function name</param>
        /// <returns>The func instance.if 0,Indicate fail to run the func</returns>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        /// <summary>
        /// This function frees the loaded DLL module and decrements its 
        /// reference count. When the reference count reaches zero, it
        /// unmaps the DLL module from the address space of 
        /// the calling process and removes it from the list of 
        /// loaded DLL modules (using DllMain).
        /// </summary>
        /// <param name="hModule">
        /// The module instance
        /// </param>
        /// <returns>
        /// True if FreeLibrary Success
        /// </returns>
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// The GetPrivateProfileInt function retrieves an integer
        /// associated with a key in the specified section of an
        /// initialization file.
        /// </summary>
        /// <param name="lpAppName">
        /// The section name in the initialization file.</param>
        /// <param name="lpKeyName">
        /// The key for which a value is retrieved.
        /// </param>
        /// <param name="nDefault">
        /// The default value to be returned if the key is not found.
        /// </param>
        /// <param name="lpFileName">
        /// The name of the initialization file.
        /// </param>
        /// <returns>
        /// If the key is not found, then the return value is the nDefault.
        /// </returns>
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int nDefault,
            string lpFileName);

        /// <summary>
        /// The GetPrivateProfileString function retrieves a string from
        /// the specified section in an initialization file.
        /// </summary>
        /// <param name="lpSectionName">
        /// Points to a null-terminated string specifying the name of the
        /// section containing the key name. If this parameter is 
        /// NULL,the GetPrivateProfileString function copies all section
        /// names in the file to the supplied buffer.
        /// </param>
        /// <param name="lpKeyName">
        ///  Pointer to the null-terminated string specifying the name of
        ///  the key whose associated string is to be retrieved. 
        ///  If this parameter is NULL, all key names in the section 
        ///  specified by the lpAppName parameter are copied to the buffer
        ///  specified by the lpReturnedString parameter.
        /// </param>
        /// <param name="lpDefault">
        /// Pointer to a null-terminated default string. If the lpAppName
        /// key cannot be found in the initialization file, 
        /// GetPrivateProfileString copies the default string to the 
        /// lpReturnedString buffer. This parameter cannot be NULL.
        /// Avoid specifying a default string with trailing blank
        /// characters. The function inserts a null character in the
        /// lpReturnedString buffer to strip any trailing blanks.
        /// </param>
        /// <param name="lpReturnedString">
        /// Pointer to the buffer that receives the retrieved string.
        /// </param>
        /// <param name="nSize">
        /// Specifies the size, in characters, of the buffer pointed
        /// to by the lpReturnedString parameter.
        /// </param>
        /// <param name="lpFileName">
        /// Pointer to a null-terminated string that specifies the name
        /// of the initialization file. If this parameter does not 
        /// contain a full path to the file, Windows searches for the
        /// file in the Windows directory.
        /// </param>
        /// <returns>
        /// The return value is the number of characters copied to
        /// the buffer, not including the terminating null character.
        /// </returns>
        [DllImport(
            "kernel32.DLL",
            CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.StdCall,
            SetLastError = true)]
        public static extern int GetPrivateProfileString(
            string lpSectionName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);

        /// <summary>
        /// Get alarm comment translation from language callback function.
        /// </summary>
        /// <param name="szUniqID">uniquID of the alarm</param>
        /// <param name="localeID">the LCID of current</param>
        /// <param name="filename">the comment file name</param>
        /// <param name="val">the translate value</param>
        /// <returns>re vlaue</returns>
        [DllImport("LangDll.DLL", CharSet = CharSet.Unicode)]
        [return : MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetAlmCommentTranslation(string szUniqID, int localeID, string filename, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder val);

        /// <summary>
        /// Get galaxy alarm comment translation from language callback function.
        /// </summary>
        /// <param name="szUniqID">uniquID of the alarm</param>
        /// <param name="localeID">the LCID of current</param>
        /// <param name="ProviderName">the provider name</param>
        /// <param name="GroupName">the group name</param>
        /// <param name="val">the translate value</param>
        /// <returns>re vlaue</returns>
        [DllImport("LangDll.DLL", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetGalaxyAlmCommentTranslation(string szUniqID, int localeID, string ProviderName, string GroupName, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder val);
    }
}
