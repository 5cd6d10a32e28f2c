using System.Text;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    ///  Class NativeMethods
    /// </summary>
    public sealed class NativeMethods
    {
        /// <summary>
        /// GetProfileString 
        /// </summary>
        /// <param name="lpAppName">lpAppName</param>
        /// <param name="lpKeyName">lpKeyName</param>
        /// <param name="lpDefault">lpDefault</param>
        /// <param name="lpReturnedString">lpReturnedString</param>
        /// <param name="nSize">nSize</param>
        /// <returns>uint</returns>
        [DllImportAttribute("kernel32.dll", CharSet = CharSet.Unicode,
        EntryPoint = "GetProfileString")]
        private static extern uint GetProfileStringNative(string lpAppName,
                                string lpKeyName, string lpDefault,
                                StringBuilder lpReturnedString, uint nSize);

        /// <summary>
        /// Where kernel32 is not there (Mono), the stand-in reads the same win.ini section.
        /// </summary>
        internal static uint GetProfileString(string lpAppName,
                                string lpKeyName, string lpDefault,
                                StringBuilder lpReturnedString, uint nSize)
        {
            try
            {
                return GetProfileStringNative(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize);
            }
            catch (System.DllNotFoundException)
            {
            }
            catch (System.EntryPointNotFoundException)
            {
            }
            return WindowsApi.Kernel32.GetProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize);
        }

        /// <summary>
        /// The private constructor stops instances; the class only holds static imports.
        /// CharSet.Unicode makes GetProfileString resolve to the wide-character entry point.
        /// </summary>
        private NativeMethods() { }
    }
}
