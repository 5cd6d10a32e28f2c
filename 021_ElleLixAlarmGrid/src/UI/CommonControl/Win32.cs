/*
 * Registers a named window message through user32, returning 0 instead of throwing when the
 * library or its entry point cannot be found.
 */
using System;
using System.Runtime.InteropServices;

namespace ElleLix.AlarmGrid.UI.CommonControl
{
    /// <summary>user32 calls of the popup windows. Where user32 is absent a registration gives 0.</summary>
    internal static class Win32
    {
        /// <summary>
        /// The Unicode charset matches the W entry point; the same name gives the same message id
        /// in every process of the session.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegisterWindowMessageW")]
        private static extern uint NativeRegisterWindowMessage(string message);

        public static uint RegisterWindowMessage(string message)
        {
            try
            {
                return NativeRegisterWindowMessage(message);
            }
            catch (DllNotFoundException)
            {
                return 0;
            }
            catch (EntryPointNotFoundException)
            {
                return 0;
            }
        }
    }
}
