using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ElleLix.HistClient.Util
{
    /// <summary>The hook procedure that SetWindowsHookEx calls.</summary>
    public delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

    /// <summary>Raised for each call of an installed hook.</summary>
    public delegate void HookEventHandler(object sender, HookEventArgs e);

    /// <summary>
    /// A Windows hook on the current thread. Install and Uninstall add and remove it; each call
    /// of the hook raises HookInvoke. Where Windows Forms are managed (Mono) there are no native
    /// hooks: Install then leaves the hook uninstalled and nothing is raised.
    /// </summary>
    public class WindowsHook
    {
        [DllImport("user32.dll"), SuppressUnmanagedCodeSecurity]
        private static extern IntPtr SetWindowsHookEx(HookType hookType, HookProc hookProc, IntPtr hInstance, int threadId);
        [DllImport("user32.dll"), SuppressUnmanagedCodeSecurity]
        private static extern bool UnhookWindowsHookEx(IntPtr hHook);
        [DllImport("user32.dll"), SuppressUnmanagedCodeSecurity]
        private static extern IntPtr CallNextHookEx(IntPtr hHook, int code, IntPtr wParam, IntPtr lParam);
        [DllImport("kernel32.dll"), SuppressUnmanagedCodeSecurity]
        private static extern int GetCurrentThreadId();

        protected IntPtr m_hhook = IntPtr.Zero;
        protected HookProc m_filterFunc;
        protected HookType m_hookType;

        public event HookEventHandler HookInvoke;

        public WindowsHook(HookType hook)
        {
            m_hookType = hook;
            m_filterFunc = new HookProc(this.CoreHookProc);
        }

        public WindowsHook(HookType hook, HookProc func)
        {
            m_hookType = hook;
            m_filterFunc = func;
        }

        public bool IsInstalled
        {
            get { return m_hhook != IntPtr.Zero; }
        }

        protected void OnHookInvoke(HookEventArgs e)
        {
            if (HookInvoke != null)
            {
                HookInvoke(this, e);
            }
        }

        /// <summary>Raises HookInvoke, then passes the call on to the next hook.</summary>
        protected IntPtr CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code < 0)
            {
                return CallNextHookEx(m_hhook, code, wParam, lParam);
            }
            OnHookInvoke(new HookEventArgs(code, wParam, lParam));
            return CallNextHookEx(m_hhook, code, wParam, lParam);
        }

        public void Install()
        {
            if (m_hhook == IntPtr.Zero && WindowsFunction.NativeWindows)
            {
                m_hhook = SetWindowsHookEx(m_hookType, m_filterFunc, IntPtr.Zero, GetCurrentThreadId());
            }
        }

        public void Uninstall()
        {
            if (m_hhook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(m_hhook);
                m_hhook = IntPtr.Zero;
            }
        }
    }

    /// <summary>A computer-based-training hook: raises WindowActivate when a window is activated.</summary>
    public class CbtHook : WindowsHook
    {
        public delegate void CbtEventHandler(object sender, CbtEventArgs e);

        public event CbtEventHandler WindowActivate;

        public CbtHook()
            : base(HookType.WH_CBT)
        {
            this.HookInvoke += new HookEventHandler(CbtHookInvoked);
        }

        public CbtHook(HookProc func)
            : base(HookType.WH_CBT, func)
        {
            this.HookInvoke += new HookEventHandler(CbtHookInvoked);
        }

        private void CbtHookInvoked(object sender, HookEventArgs e)
        {
            if (e.code == (int)CbtHookAction.HCBT_ACTIVATE && WindowActivate != null)
            {
                WindowActivate(this, new CbtEventArgs(e.wParam, e.lParam));
            }
        }
    }
}
