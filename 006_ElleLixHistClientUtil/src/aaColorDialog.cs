/*
 * Extends the standard colour dialog with an opacity percentage box, so the chosen Color carries
 * an alpha channel. The constructor builds a label and a numeric box from localized resources. The
 * hook procedure moves both into the dialog window when it receives WM_INITDIALOG. On non-native
 * platforms, RunDialog calls the hook itself after the base call and enlarges the window to fit
 * them. The Color property converts between the 0–100 percentage and the 0–255 alpha.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;



namespace ElleLix.HistClient.Util {
public class aaColorDialog : System.Windows.Forms.ColorDialog,IDisposable
{
    // user32 where the windows are native, the managed controls under Mono.
    private static int SetParent(IntPtr hWndChild, IntPtr hWndNewParent) { return WindowsFunction.SetParent(hWndChild, hWndNewParent).ToInt32(); }

    private static bool MoveWindow(IntPtr hWnd,int X,int Y,int nWidth,int nHeight,bool bRepaint) { return WindowsFunction.MoveWindow(hWnd, X, Y, nWidth, nHeight, bRepaint ? 1 : 0); }

    private Label m_lblOpacityPercentage;
    private NumericUpDown m_nudOpacityPercentage;

    public aaColorDialog()
    {
        this.m_lblOpacityPercentage=new Label();
        this.m_lblOpacityPercentage.Text = s_localizer.GetString("aaColorDialog_Opacity");
        this.m_lblOpacityPercentage.Location = (Point)s_localizer.ResourceManager.GetObject("aaColorDialog_lblOpacityPercentage.Location");
        this.m_lblOpacityPercentage.AutoSize=true;

        this.m_nudOpacityPercentage=new NumericUpDown();
        this.m_nudOpacityPercentage.Minimum=0;
        this.m_nudOpacityPercentage.Maximum=100;
        this.m_nudOpacityPercentage.Increment=5;
        this.m_nudOpacityPercentage.Value=100;
        this.m_nudOpacityPercentage.TextAlign=HorizontalAlignment.Right;
        // The box sits 10 pixels right of the label and 2 pixels above its top, so its bounds
        // follow the localized label location.
        this.m_nudOpacityPercentage.Bounds=new Rectangle(this.m_lblOpacityPercentage.Right+10,this.m_lblOpacityPercentage.Top-2,50,20);
    }

    public void Dispose()
    {
        // The null check makes a second call do nothing.
        if (this.m_lblOpacityPercentage!=null)
        {
            this.m_lblOpacityPercentage.Dispose();
            this.m_nudOpacityPercentage.Dispose();
            this.m_lblOpacityPercentage=null;
            this.m_nudOpacityPercentage=null;
            base.Dispose();
        }
    }

    // Managed controls belong to the UI thread and are not touched from the finalizer thread.
    ~aaColorDialog(){}

    public new Color Color
    {
        get
        {
            // The percentage is scaled to 0–255 and rounded, so 50% gives Math.Round(127.5) = 128;
            // the clamps keep the result a valid alpha.
            return(Color.FromArgb((int)Math.Min(255,Math.Max(0,Math.Round(255.0*(int)this.m_nudOpacityPercentage.Value/100.0))),base.Color));
        }
        set
        {
            // This is the reverse mapping: alpha 128 gives round(50.196) = 50 percent. The base
            // colour is stored opaque, so only the box holds the transparency.
            this.m_nudOpacityPercentage.Value=(int)Math.Min(100,Math.Max(0,Math.Round(100.0*value.A/255.0)));
            base.Color=Color.FromArgb(255,value);
        }
    }

    private const int WM_INITDIALOG=0x0110;

    /// <summary>
    /// Mono's managed colour dialog calls no hook procedure: its window (hwndOwner here) gets
    /// the opacity controls as the native dialog does on WM_INITDIALOG.
    /// </summary>
    protected override bool RunDialog(IntPtr hwndOwner)
    {
        bool result=base.RunDialog(hwndOwner);
        if (!WindowsFunction.NativeWindows)
        {
            HookProc(hwndOwner,WM_INITDIALOG,IntPtr.Zero,IntPtr.Zero);
            // That window has no room below its buttons: it grows to show the controls.
            Control dialog=Control.FromHandle(hwndOwner);
            // The height needed is the box's bottom plus an 8-pixel margin; the window is only
            // grown, never shrunk.
            if (dialog!=null && dialog.ClientSize.Height<this.m_nudOpacityPercentage.Bottom+8)
            {
                dialog.ClientSize=new Size(dialog.ClientSize.Width,this.m_nudOpacityPercentage.Bottom+8);
            }
        }
        return result;
    }

    [PermissionSet(SecurityAction.Demand,Name="Execution")]
    protected override IntPtr HookProc(IntPtr hWnd,int msg,IntPtr wParam,IntPtr lParam)
    {
        switch (msg)
        {
            case WM_INITDIALOG:
                // SetParent moves each control into the dialog window, and MoveWindow reapplies
                // the control's own coordinates relative to that new parent.
                SetParent(this.m_lblOpacityPercentage.Handle,hWnd);
                MoveWindow(this.m_lblOpacityPercentage.Handle,this.m_lblOpacityPercentage.Left,this.m_lblOpacityPercentage.Top,this.m_lblOpacityPercentage.Width,this.m_lblOpacityPercentage.Height,true);
                this.m_lblOpacityPercentage.BringToFront();
                SetParent(this.m_nudOpacityPercentage.Handle,hWnd);
                MoveWindow(this.m_nudOpacityPercentage.Handle,this.m_nudOpacityPercentage.Left,this.m_nudOpacityPercentage.Top,this.m_nudOpacityPercentage.Width,this.m_nudOpacityPercentage.Height,true);
                this.m_nudOpacityPercentage.BringToFront();
                break;
        }
        // Every message, including WM_INITDIALOG, still goes to the base hook so the dialog's
        // default handling continues.
        return(base.HookProc(hWnd,msg,wParam,lParam));
    }
    static aaLocalizer s_localizer=aaLocalizer.GetLocalizer("ElleLix.HistClient.Util.Localization");
}
}
