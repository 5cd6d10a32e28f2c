/*
 * Draws a toolbar itself instead of using the native rendering: it paints themed gradient
 * backgrounds, separators, button highlights, images and drop-down arrows. The mouse-move and
 * mouse-leave handlers keep the hovered button in m_currentButton and invalidate only the
 * rectangles that change, so OnPaint redraws the highlight. Mouse hit-tests and painting both go
 * through DrawingRectangle, so the two line up. The file also defines Windows hook helpers.
 * WndProcRetHook listens to its base hook's HookInvoke, reads the call-return record from lParam,
 * and raises WndProcRet for one chosen window, or for every window when that handle is zero.
 * HookEventArgs and CbtEventArgs carry the raw hook parameters, and CbtEventArgs also reads the
 * window's class name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace ElleLix.HistClient.Util
{
    #region ThemedToolBar class
    /// <summary>
    /// Summary description for aaThemedToolBar .
    /// </summary>
    public class aaThemedToolBar : ToolBar
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The button under the pointer, set by the mouse-move handler and cleared on mouse leave;
        /// OnPaint gives it the pre-light or pressed gradient.
        /// </summary>
        private ToolBarButton m_currentButton = null;
        /// <summary>
        /// This is optional; when it is null, the DisabledImageList property returns the normal
        /// ImageList instead.
        /// </summary>
        private ImageList m_disabledImageList = null;
        private bool m_bSizeToButtons = false;
        /// <summary>
        /// This is static, so all toolbars share it; it is loaded the first time any drop-down
        /// button is painted.
        /// </summary>
        private static ImageList s_downArrowImageList = null;

        //*************CONSTRUCTORS
        #region Constructor 
        public aaThemedToolBar()
        {
            // This runs before SetStyle, so the font and the SystemColorsChanged repaint hook are
            // in place first.
            InitializeComponent();
            //Say we are doing our own painting
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            //hook a couple of events for the previewing
            this.MouseMove += new MouseEventHandler(aaThemedToolBar_MouseMove);
            this.MouseLeave += new EventHandler(aaThemedToolBar_MouseLeave);
            // The default is false, so the tool-strip gradient covers the whole control width.
            this.SizeToButtons = false;
        }

        #endregion

        #region Dispose method
        /// <summary>
        /// Only the designer container is released here; the shared static arrow list is left alive
        /// for other instances.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// This function is where we will set the properties and design of the control
        /// WARNING! changes to this routine might be stripped out by the component designer
        /// WARNING! don't reset the font back to the default because we need to set it in this function
        /// </summary>
        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.SystemColorsChanged += new System.EventHandler(this.aaToolBar_SystemColorsChanged);
        }

        #endregion

        //*******************PUBLIC PROPERTIES
        #region public properties
        public ImageList DisabledImageList
        {
            get
            {
                // With no separate disabled list, disabled buttons are drawn from the same images
                // as enabled ones.
                if (m_disabledImageList == null)
                    return this.ImageList;
                return m_disabledImageList;
            }
            set
            {
                m_disabledImageList = value;
            }
        }
        /// <summary>
        /// When this is true, OnPaintBackground ends the tool-strip gradient just past the
        /// rightmost button and shows the menu gradient over the rest of the strip.
        /// </summary>
        public bool SizeToButtons
        {
            get { return m_bSizeToButtons; }
            set { m_bSizeToButtons = value; }
        }
        #endregion


        //*********PROTECTED METHODS
        #region protected methods 
        //this routine will allow us to recreate the window 
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        protected override void OnParentChanged(System.EventArgs e)
        {
            // Parent.Handle is read only when a parent exists, because a toolbar that is removed
            // from its parent has none.
            if (Parent != null)
            {
                //In dotnet, the default is that the parent for a toolbar is the CF and not the CWrapperWindow.  That we used to
                //over ride this via the createParams but it doesn't work in this new aaThemedToolbar.  I then AF to make the parent 
                //the correct window. And recreate the window
                //we need to set the parent on the createParams as well as the real parent for proper cleanup when we get disposed
                this.CreateParams.Parent = this.Parent.Handle;
                // Recreating the handle rebuilds the native window, so the new parent handle set
                // in CreateParams takes effect.
                this.RecreateHandle();
            }
            base.OnParentChanged(e);
        }

        //Only draw the background (no edges)
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A null event argument paints nothing at all.
            if (e == null) return;
            int width = this.Width;
            if (this.SizeToButtons)
            {
                // The width starts at 0 so that Math.Max finds the rightmost button edge; with no
                // buttons it stays 0.
                width = 0;

                //First, we need to fix the painting of the separator buttons that doesn't really cover the whole strip.
                aaThemeUtilities.FillRectangle(e.Graphics, new System.Drawing.Rectangle(0, 0, Width, Height), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_MENU_GRADIENT_BEGIN), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_MENU_GRADIENT_END), LinearGradientMode.Horizontal);

                //then, we get the width from the buttons.
                foreach (ToolBarButton button in this.Buttons)
                {
                    // For example, a button whose right edge is at 100 gives 106. DrawingRectangle
                    // moves rectangles only vertically, so it does not change the right edge.
                    width = Math.Max(width, this.DrawingRectangle(button.Rectangle).Right + 6);
                }
            }
            // This vertical gradient is drawn over the horizontal menu gradient, and only up to
            // the computed width.
            aaThemeUtilities.FillRectangle(e.Graphics, new System.Drawing.Rectangle(0, 0, width, Height), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOL_STRIP_GRADIENT_BEGIN), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOL_STRIP_GRADIENT_END), LinearGradientMode.Vertical);

            using (Pen pen = new Pen(aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOL_STRIP_BORDER)))
            {
                // The border is drawn at y = Height, along the bottom edge of the strip.
                e.Graphics.DrawLine(pen, 0, Height, width, Height);
            }
        }

        //We call the drawToolbars method and pass it the graphics object
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e == null) return;
            //cycle through our buttons
            foreach (ToolBarButton button in this.Buttons)
            {
                // Hidden buttons are skipped completely, so no highlight, image or placeholder is
                // drawn for them.
                if (!button.Visible) continue;
                // This uses the same one-pixel downward shift as the mouse hit-test, so the
                // highlight matches the area the pointer reacts to.
                Rectangle buttonRectangle = this.DrawingRectangle(button.Rectangle);
                // If it's a separator, man is it ugly to draw!
                if (button.Style == ToolBarButtonStyle.Separator)
                {
                    int left = buttonRectangle.Left + 2;
                    Point ptTop = new Point(left, buttonRectangle.Top + 4);
                    Point ptBottom = new Point(left, buttonRectangle.Bottom - 4);

                    using (Pen pen = new Pen(aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_MENU_HILIGHT_BG_BEGIN)))
                    {
                        e.Graphics.DrawLine(pen, ptTop, ptBottom);
                    }

                    ptTop.Offset(1, 1);
                    ptBottom.Offset(1, 1);
                    using (Pen pen = new Pen(Color.FromArgb(0xF1, 0xF9, 0xFF)))
                    {
                        e.Graphics.DrawLine(pen, ptTop, ptBottom);
                    }
                    // Separators never get a highlight, image or placeholder.
                    continue;
                }

                // Only the enabled hovered button gets a hover look; a disabled hovered button
                // falls through to the Pushed check.
                if (button == this.m_currentButton && button.Enabled)
                {
                    //Highlight the rectangle of the button
                    if (Control.MouseButtons != MouseButtons.None || button.Pushed)
                    {
                        // A mouse button held anywhere, or a pushed state, shows the "down"
                        // gradient instead of the pre-light gradient.
                        aaThemeUtilities.FillRectangle(e.Graphics, buttonRectangle, aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_BUTTON_DOWN_BEGIN), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_BUTTON_DOWN_END), LinearGradientMode.Vertical);
                    }
                    else
                    {
                        aaThemeUtilities.FillRectangle(e.Graphics, buttonRectangle, aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_BUTTON_PRELIGHT_BEGIN), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_BUTTON_PRELIGHT_END), LinearGradientMode.Vertical);
                    }

                    aaThemeUtilities.DrawRectangle(e.Graphics, buttonRectangle, aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOL_STRIP_BORDER));
                }
                else if (button.Pushed)
                {
                    // A pushed button that is not hovered still shows the pressed gradient, so
                    // toggle buttons stay visibly on.
                    aaThemeUtilities.FillRectangle(e.Graphics, buttonRectangle, aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOLBARBUTTONDROPDOWN_PRESSED_START), aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOLBARBUTTONDROPDOWN_PRESSED_END), LinearGradientMode.Vertical);
                    aaThemeUtilities.DrawRectangle(e.Graphics, buttonRectangle, aaThemeUtilities.GetColor(ElleLix.CommonUI.ThemeColor.EUserInterfacePart.UI_TOOL_STRIP_BORDER));
                }

                // An index of -1, or one past the end of the image count, draws the fuchsia hatch
                // placeholder in the else branch instead of an image.
                if (button.ImageIndex >= 0 && button.ImageIndex < this.ImageList.Images.Count)
                {
                    Point pt;

                    //Calculate the location of the image
                    if (button.Style == ToolBarButtonStyle.DropDownButton)
                    {
                        // On a drop-down button the image is centred at a quarter of the width and
                        // the arrow at three quarters. For a button at Left 0 that is 40 wide,
                        // these are x = 10 and x = 30.
                        pt = new Point(buttonRectangle.Left + buttonRectangle.Width / 4, (buttonRectangle.Top + buttonRectangle.Bottom) / 2);
                        //Draw the dropdown arrow too
                        Rectangle arrowRect = new Rectangle(new Point(buttonRectangle.Left + (buttonRectangle.Width * 3) / 4, (buttonRectangle.Top + buttonRectangle.Bottom) / 2), new Size(0, 0));
                        // Growing a zero-size rectangle by half the image size centres an
                        // image-sized box on the point. For example, 16x16 around (30,12) gives X
                        // = 22 and Y = 4.
                        arrowRect.Inflate(this.ImageSize.Width / 2, this.ImageSize.Height / 2);
                        // The arrow list is built from embedded resources just once, on first use,
                        // and then kept in the static field.
                        if (s_downArrowImageList == null)
                            s_downArrowImageList = aaUtilities.GetImageList("ArchestrA.HistClient.Util.LookAndFeel.arrow_dn.png", "ArchestrA.HistClient.Util.LookAndFeel.arrow_dn.bmp");
                        // Image 0 of the arrow list is for enabled buttons and image 1 is for
                        // disabled buttons.
                        s_downArrowImageList.Draw(e.Graphics, arrowRect.X, arrowRect.Y, button.Enabled ? 0 : 1);
                    }
                    else
                    {
                        pt = new Point((buttonRectangle.Left + buttonRectangle.Right) / 2, (buttonRectangle.Top + buttonRectangle.Bottom) / 2);
                    }

                    Rectangle buttonBitmapRect = new Rectangle(pt, new Size(0, 0));
                    // The same centring as for the arrow applies, so the image is centred on pt at
                    // ImageSize.
                    buttonBitmapRect.Inflate(this.ImageSize.Width / 2, this.ImageSize.Height / 2);

                    if (button.Enabled)
                    {
                        if (ImageList != null)
                            ImageList.Draw(e.Graphics, buttonBitmapRect.X, buttonBitmapRect.Y, button.ImageIndex);
                    }
                    else
                    {
                        // Through the property getter this falls back to ImageList when no
                        // disabled list was assigned.
                        if (DisabledImageList != null)
                            DisabledImageList.Draw(e.Graphics, buttonBitmapRect.X, buttonBitmapRect.Y, button.ImageIndex);
                    }
                }
                else
                {
                    // The hatch style shows whether the button is enabled even without an image:
                    // dark downward lines when enabled, light upward lines when disabled.
                    using (HatchBrush brush = new HatchBrush(button.Enabled ? HatchStyle.DarkDownwardDiagonal : HatchStyle.LightUpwardDiagonal, Color.Fuchsia))
                    {
                        Rectangle fakeButton = buttonRectangle;
                        // The placeholder is inset 2 pixels on every side, so the button's border
                        // stays visible.
                        fakeButton.Inflate(-2, -2);
                        e.Graphics.FillRectangle(brush, fakeButton);
                    }
                }
            }
        }

        //Other bits of code we need to do
        private void aaToolBar_SystemColorsChanged(object sender, EventArgs e)
        {
            //now redraw
            this.Refresh();
        }
        /// <summary>
        /// The handler hit-tests Control.MousePosition converted to client coordinates, not the
        /// event's location.
        /// </summary>
        private void aaThemedToolBar_MouseMove(object sender, MouseEventArgs e)
        {
            // handle Hot tracking    
            foreach (ToolBarButton button in this.Buttons)
            {
                Rectangle buttonRectangle = this.DrawingRectangle(button.Rectangle);
                if (buttonRectangle.Contains(this.PointToClient(Control.MousePosition)))
                {
                    // Tracking changes only while no mouse button is held, so dragging off a
                    // pressed button keeps it highlighted. When the pointer is over a gap,
                    // m_currentButton keeps its old value.
                    if (button != m_currentButton && Control.MouseButtons == MouseButtons.None)
                    {
                        //Remove the highlight colour off the bar, if we have one and invalidate it
                        if (m_currentButton != null)
                            this.Invalidate(DrawingRectangle(m_currentButton.Rectangle));
                        //Give it the highlight colour and invalidate it
                        this.Invalidate(buttonRectangle);
                        m_currentButton = button;
                    }
                    // The search stops at the first button that contains the pointer.
                    break;
                }
            }
        }
        private void aaThemedToolBar_MouseLeave(object sender, EventArgs e)
        {
            // handle Hot tracking    
            if (m_currentButton != null)
            {
                // The old hover area is repainted and then cleared, so no highlight remains after
                // the pointer leaves.
                this.Invalidate(DrawingRectangle(m_currentButton.Rectangle));
                m_currentButton = null;
            }
        }
        /// <summary>
        /// The function returns a copy moved one pixel down; for example, (10,2,23,22) becomes
        /// (10,3,23,22).
        /// </summary>
        private Rectangle DrawingRectangle(Rectangle buttonRectangle)
        {
            Rectangle drawingRectangle = new Rectangle(buttonRectangle.Location, buttonRectangle.Size);
            drawingRectangle.Offset(0, 1);
            return drawingRectangle;
        }
        #endregion
    }
    #endregion // Themed Toolbar


    /// <summary>
    /// The constructor copies the record that lParam points to into cw, so lParam must point to a
    /// valid record laid out like CwPRetStruct.
    /// </summary>
    public class WndProcRetEventArgs : System.EventArgs
    {
        public IntPtr wParam { get; set; }
        public IntPtr lParam { get; set; }
        public CwPRetStruct cw;

        internal WndProcRetEventArgs(IntPtr wParam, IntPtr lParam)
        {
            this.wParam = wParam;
            this.lParam = lParam;
            cw = new CwPRetStruct();
            cw = (CwPRetStruct)Marshal.PtrToStructure(lParam, typeof(CwPRetStruct));
        }
    }
    /// <summary>
    /// PtrToStructure fills this struct from the hook's lParam following the member order, so the
    /// order and types must match the native call-return record.
    /// </summary>
    public struct CwPRetStruct
    {
        public IntPtr lResult;
        public IntPtr lParam;
        public IntPtr wParam;
        public WindowsMessage message;
        public IntPtr hwnd { get; set; }
    }
    /// <summary>
    /// This class wraps a WH_CALLWNDPROCRET hook and passes each notification on as a WndProcRet
    /// event with the decoded record.
    /// </summary>
    public class WndProcRetHook : WindowsHook
    {
        public delegate void WndProcEventHandler(object sender, WndProcRetEventArgs e);

        public event WndProcEventHandler WndProcRet;

        /// <summary>
        /// A zero handle means notifications from every window are passed on; otherwise only those
        /// for this window are.
        /// </summary>
        private IntPtr hWndHooked;

        public WndProcRetHook(IntPtr hWndHooked)
            : base(HookType.WH_CALLWNDPROCRET)
        {
            this.hWndHooked = hWndHooked;
            // Both constructors route base HookInvoke notifications through WndProcRetHookInvoked;
            // the second one also passes a hook procedure to the base class.
            base.HookInvoke += new HookEventHandler(this.WndProcRetHookInvoked);
        }

        public WndProcRetHook(IntPtr hWndHooked, HookProc func)
            : base(HookType.WH_CALLWNDPROCRET, func)
        {
            this.hWndHooked = hWndHooked;
            base.HookInvoke += new HookEventHandler(this.WndProcRetHookInvoked);
        }

        private void WndProcRetHookInvoked(object sender, HookEventArgs e)
        {
            // The record is decoded before filtering, because the target window handle comes from
            // inside it.
            WndProcRetEventArgs args = new WndProcRetEventArgs(e.wParam, e.lParam);

            if (hWndHooked == IntPtr.Zero || args.cw.hwnd == hWndHooked)
            {
                // With no subscribers the notification is dropped after decoding.
                if (WndProcRet != null) WndProcRet(this, args);
            }
        }
    }

    public class HookEventArgs : System.EventArgs
    {
        public IntPtr wParam { get; set; }
        public IntPtr lParam { get; set; }
        /// <summary>
        /// This holds the raw hook code passed to the hook procedure, kept alongside the two
        /// message parameters.
        /// </summary>
        public int code;

        internal HookEventArgs(int code, IntPtr wParam, IntPtr lParam)
        {
            this.code = code;
            this.wParam = wParam;
            this.lParam = lParam;
        }
    }
    public class CbtEventArgs : System.EventArgs
    {

        public IntPtr wParam { get; set; }
        public IntPtr lParam { get; set; }
        public string className;
        public bool IsDialog;

        /// <summary>
        /// wParam is treated as a window handle, and its class name is read into a buffer that
        /// holds 256 characters.
        /// </summary>
        internal CbtEventArgs(IntPtr wParam, IntPtr lParam)
        {
            this.wParam = wParam;
            this.lParam = lParam;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Capacity = 256;
            WindowsFunction.GetClassName(wParam, sb, 256);

            className = sb.ToString();

            // IsDialog is true only when the class name exactly equals this string.
            IsDialog = (className == "#32770");
        }
    }
}
