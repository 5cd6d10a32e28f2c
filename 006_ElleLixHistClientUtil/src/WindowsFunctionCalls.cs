/*
 * Gives the utilities one entry point for each Windows call they make and picks the backend
 * through the NativeWindows flag. On native Win32 each wrapper forwards to a user32 or kernel32
 * P/Invoke. Under Mono each wrapper finds the managed Control behind the handle with
 * Control.FromHandle and acts on it, and profile integers are read from a win.ini file. Most
 * wrappers return 0, false or IntPtr.Zero when no managed control lies behind a handle. The flag,
 * set once when the type is initialized, is the only shared state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// The Windows calls the utilities make. On the .NET Framework under Windows they go to
    /// user32/kernel32; under Mono, whose Windows Forms are managed, they act on the managed
    /// controls behind the handles and read the profile from a win.ini file.
    /// </summary>
    public static class WindowsFunction
    {
        /// <summary>True where Windows Forms sits on native Win32 windows.</summary>
        internal static readonly bool NativeWindows =
            Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null;

        /// <summary>
        /// The win.ini section that GetFormStartPosition reads its three keys from.
        /// </summary>
        private const string ProfileSection = "HistClient";

        #region Native
        /// <summary>
        /// Every import below is called only from a wrapper that has checked NativeWindows first.
        /// SuppressUnmanagedCodeSecurity skips the security stack walk on each call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto), SuppressUnmanagedCodeSecurity]
        private static extern int GetClassNameNative(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
        [DllImport("kernel32.dll", EntryPoint = "GetProfileIntW", CharSet = CharSet.Unicode), SuppressUnmanagedCodeSecurity]
        private static extern int GetProfileIntNative(string appName, string keyName, int defaultValue);
        [DllImport("user32.dll", EntryPoint = "GetWindowRect"), SuppressUnmanagedCodeSecurity]
        private static extern bool GetWindowRectNative(IntPtr hWnd, ref RECT rect);
        [DllImport("user32.dll", EntryPoint = "MessageBoxW", CharSet = CharSet.Unicode), SuppressUnmanagedCodeSecurity]
        private static extern int MessageBoxNative(IntPtr hWnd, string text, string caption, int type);
        [DllImport("user32.dll", EntryPoint = "MoveWindow"), SuppressUnmanagedCodeSecurity]
        private static extern bool MoveWindowNative(IntPtr hWnd, int x, int y, int width, int height, bool repaint);
        [DllImport("user32.dll", EntryPoint = "SetParent"), SuppressUnmanagedCodeSecurity]
        private static extern IntPtr SetParentNative(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll", EntryPoint = "GetParent"), SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetParentNative(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "MessageBeep"), SuppressUnmanagedCodeSecurity]
        private static extern bool MessageBeepNative(uint type);
        [DllImport("user32.dll", EntryPoint = "SendMessage"), SuppressUnmanagedCodeSecurity]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, int wParam, int lParam);
        #endregion

        /// <summary>Copies the window's class name into the buffer; returns its length.</summary>
        public static int GetClassName(IntPtr hWnd, StringBuilder className, int maxCount)
        {
            // NativeWindows is true only on an NT-platform OS where no Mono.Runtime type can be
            // loaded.
            if (NativeWindows)
            {
                return GetClassNameNative(hWnd, className, maxCount);
            }
            // Managed forms have no window class, so the control's .NET type name is used instead.
            // It is cut to maxCount - 1 characters, e.g. a ListView with maxCount 5 appends
            // "List".
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return 0;
            }
            string name = control.GetType().Name;
            className.Append(name, 0, Math.Min(name.Length, maxCount - 1));
            // Returns the builder's whole length, so any text it held before the call is counted
            // too.
            return className.Length;
        }

        /// <summary>Reads an integer from the [section] of win.ini.</summary>
        public static int GetProfileInt(string section, string key, int defaultValue)
        {
            if (NativeWindows)
            {
                return GetProfileIntNative(section, key, defaultValue);
            }
            // A missing file, section or key, or text that is not an integer, yields defaultValue;
            // e.g. "FormStartLeft = abc" returns defaultValue.
            string value = ReadProfileString(section, key);
            int result;
            return (value != null && int.TryParse(value, out result)) ? result : defaultValue;
        }

        /// <summary>win.ini in %WINDIR%, else in the user's home folder.</summary>
        internal static string ProfilePath
        {
            get
            {
                // Where WINDIR is unset or empty, win.ini is looked for in the user's home folder.
                string folder = Environment.GetEnvironmentVariable("WINDIR");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                }
                return Path.Combine(folder, "win.ini");
            }
        }

        private static string ReadProfileString(string section, string key)
        {
            string path = ProfilePath;
            if (!File.Exists(path))
            {
                return null;
            }
            // Works in a single pass: each [section] header turns inSection on or off, so keys
            // match only between the wanted header and the next one. Names compare
            // case-insensitively, and the first match wins.
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection)
                {
                    // equals > 0 skips lines with no '=' and lines that start with '='. Example:
                    // "FormStartTop = 40" gives key "FormStartTop" and, after trimming, value
                    // "40".
                    int equals = line.IndexOf('=');
                    if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(equals + 1).Trim();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The start position set for the client's dialogs in win.ini ([HistClient]
        /// FormStartPosition, FormStartLeft, FormStartTop): 0 default, 1 manual at left/top.
        /// </summary>
        public static int GetFormStartPosition(out int left, out int top)
        {
            // Each key defaults to 0, so a missing win.ini or section gives position 0 with left
            // and top both 0.
            left = GetProfileInt(ProfileSection, "FormStartLeft", 0);
            top = GetProfileInt(ProfileSection, "FormStartTop", 0);
            return GetProfileInt(ProfileSection, "FormStartPosition", 0);
        }

        internal static bool GetWindowRect(IntPtr hWnd, ref RECT rect)
        {
            if (NativeWindows)
            {
                return GetWindowRectNative(hWnd, ref rect);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            // Win32 window rectangles are in screen coordinates. A top-level control's Bounds
            // already are, but a child's are relative to its parent's client area and are
            // converted with RectangleToScreen. Example: a child at (10, 20) in a parent whose
            // client origin is at screen (100, 200) gives left 110 and top 220.
            Rectangle bounds = control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
            rect.left = bounds.Left;
            rect.top = bounds.Top;
            rect.right = bounds.Right;
            rect.bottom = bounds.Bottom;
            return true;
        }

        /// <summary>A message box with Win32 MB_ style bits; returns the ID of the button pressed.</summary>
        public static int MessageBox(IntPtr hWnd, string text, string caption, int type)
        {
            if (NativeWindows)
            {
                return MessageBoxNative(hWnd, text, caption, type);
            }
            // A handle with no managed control behind it gives a null owner, so the box is shown
            // without an owner.
            IWin32Window owner = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            // The low nibble of type holds the MB_ button set and the next nibble the MB_ICON
            // bits. Both share their numbers with MessageBoxButtons and MessageBoxIcon, and
            // DialogResult shares IDOK, IDYES and the rest, so the cast back matches the native
            // result. Example: 0x34 shows YesNo with the warning icon, and pressing Yes returns 6.
            return (int)System.Windows.Forms.MessageBox.Show(owner, text, caption,
                (MessageBoxButtons)(type & 0x0F), (MessageBoxIcon)(type & 0xF0));
        }

        /// <summary>
        /// repaint is an int flag: any nonzero value repaints. The native call is passed true, and
        /// under managed forms the control is invalidated after SetBounds.
        /// </summary>
        public static bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, int repaint)
        {
            if (NativeWindows)
            {
                return MoveWindowNative(hWnd, x, y, width, height, repaint != 0);
            }
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            // SetBounds uses the coordinates the native call expects: parent-client coordinates
            // for a child and screen coordinates for a top-level form.
            control.SetBounds(x, y, width, height);
            if (repaint != 0)
            {
                control.Invalidate();
            }
            return true;
        }

        /// <summary>Moves the child window under the new parent; returns the old parent.</summary>
        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            if (NativeWindows)
            {
                return SetParentNative(hWndChild, hWndNewParent);
            }
            Control child = Control.FromHandle(hWndChild);
            if (child == null)
            {
                return IntPtr.Zero;
            }
            // The old parent's handle is read before the child is reparented, because it is the
            // return value, as it is for native SetParent.
            IntPtr old = child.Parent == null ? IntPtr.Zero : child.Parent.Handle;
            // A new parent handle with no managed control behind it gives null, which detaches the
            // child.
            child.Parent = Control.FromHandle(hWndNewParent);
            return old;
        }

        public static IntPtr WrapperGetParent(IntPtr hWnd)
        {
            if (NativeWindows)
            {
                return GetParentNative(hWnd);
            }
            Control control = Control.FromHandle(hWnd);
            return (control == null || control.Parent == null) ? IntPtr.Zero : control.Parent.Handle;
        }

        public static bool WrapperMessageBeep(uint type)
        {
            if (NativeWindows)
            {
                return MessageBeepNative(type);
            }
            // Ignores type, always plays the system beep and reports success.
            SystemSounds.Beep.Play();
            return true;
        }

        /// <summary>
        /// Sends a window message. Under Mono there is no native window to receive it: the
        /// callers handle that case themselves, and 0 is returned.
        /// </summary>
        public static IntPtr WrapperSendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            // Under managed forms nothing is sent, and IntPtr.Zero is returned for every msg.
            return NativeWindows ? SendMessageNative(hWnd, msg, wParam, lParam) : IntPtr.Zero;
        }
    }
}
