/*
 * A custom-drawn Control that implements IButtonControl, whose look is driven by three flags:
 * hover, selected and pressed. Focus and mouse handlers update these flags and invalidate, and
 * DrawBackground then picks a gradient from the pair the flags select. The seven theme colors are
 * loaded in the constructor and can be reloaded with UpdateThemeColors. Mouse clicks come from
 * Control's own Click, while double-click, Space/Return and mnemonic keys all route through
 * PerformClick to OnClick. The base OnPaint draws only the background; subclasses add content, and
 * DrawImageAndText is provided for drawing an image and a label.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Helper class
    /// </summary>
    internal class aaFlatButton : Control, IButtonControl
    {
        #region Constructor

        public aaFlatButton()
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer put all drawing in OnPaint into a
            // buffer, so nothing flickers. Selectable lets the control take focus, which the focus
            // handlers depend on.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.Selectable |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);

            TabStop = true;

            // NoWrap keeps the label on one line. HotkeyPrefix.Show draws the '&' prefix as an
            // underline, matching what ProcessMnemonic responds to.
            this.m_stringformat = new StringFormat(StringFormatFlags.NoWrap);
            this.m_stringformat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            
            // initial colors
            UpdateThemeColors();
        }

        #endregion

        #region Privates and constants

        /// <summary>
        /// This is set while the pointer is over the control, or while it has focus when
        /// m_hoverOverOnFocus is true.
        /// </summary>
        protected bool m_hover;
        protected bool m_selected;
        /// <summary>
        /// This is true between a left-button press inside the control and the release; it shifts
        /// the text by one pixel.
        /// </summary>
        protected bool m_pressed;
        /// <summary>
        /// When true, mouse-up always clears the selection; when false, releasing inside the
        /// control leaves it selected.
        /// </summary>
        protected bool m_pushButton;
        /// <summary>
        /// When true, the one-pixel border is drawn even when the control is idle.
        /// </summary>
        protected bool m_drawBorderAllways;

        protected bool m_imageOnly;
        protected Image m_image = null;
        protected StringAlignment m_stringAlignment;

        /// <summary>
        /// When true, the selection is only shown while the control is also hovered; see
        /// selectionShown in DrawBackground.
        /// </summary>
        protected bool m_showSelectionOnlyOnFocus;
        protected bool m_selectionChangeOnFocus = true;
        protected bool m_hoverOverOnFocus = true;
        /// <summary>
        /// Subclasses use this as their inset, and DrawImageAndText uses it as the gap between the
        /// image and the text.
        /// </summary>
        protected byte m_borderSize = 3;

        /// <summary>
        /// DrawBackground uses these three vertical gradient pairs, one each for hover only,
        /// selected only, and hover plus selected.
        /// </summary>
        protected Color m_hoverStartColor;
        protected Color m_hoverEndColor;
        protected Color m_selectedStartColor;
        protected Color m_selectedEndColor;
        protected Color m_hoverSelectedStartColor;
        protected Color m_hoverSelectedEndColor;
        protected Color m_borderColor;

        protected StringFormat m_stringformat = null;

        private const uint WM_KEYDOWN = 0x100;
       
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Any Image assigned through the Image property is disposed together with this control, so
        /// the same instance should not also be used elsewhere.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }

            if (m_stringformat != null)
            {
                m_stringformat.Dispose();
                m_stringformat = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// These write-only setters do not call Invalidate; the new value takes effect at the next
        /// repaint.
        /// </summary>
        internal bool ImageOnly
        {
            set
            {
                m_imageOnly = value;
            }
        }

        internal StringAlignment TextAlignment
        {
            set
            {
                m_stringAlignment = value;
            }
        }

        public bool ShowSelectionOnlyOnFocus
        {
            set
            {
                m_showSelectionOnlyOnFocus = value;
            }
        }

        internal bool HoverOverOnFocus
        {
            set
            {
                this.m_hoverOverOnFocus = value;
            }

        }

        public Color HoverStartColor
        {
            set
            {
                m_hoverStartColor = value;
            }
        }

        public Color HoverEndColor
        {
            set
            {
                m_hoverEndColor = value;
            }
        }

        public Color BorderLineColor
        {
            set
            {
                m_borderColor = value;
            }
        }

        public bool PushButton
        {
            set
            {
                m_pushButton = value;
            }
        }

        public bool SelectionChangeOnFocus
        {
            set
            {
                this.m_selectionChangeOnFocus = value;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Selected and Hover repaint at once, unlike the write-only settings above.
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_selected;
            }
            set
            {
                m_selected = value;
                Invalidate();
            }
        }

        public bool Hover
        {
            get
            {
                return m_hover;
            }
            set
            {
                m_hover = value;
                Invalidate();
            }
        }

        public Image Image
        {
            get
            {
                return m_image;
            }
            set
            {
                m_image = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Changing this does not invalidate; the border changes at the next paint.
        /// </summary>
        public bool DrawBorderAllways
        {
            get
            {
                return m_drawBorderAllways;
            }
            set
            {
                m_drawBorderAllways = value;
            }
        }

        #endregion

        #region UpdateThemeColors

        /// <summary>
        /// This reads all seven colors from the theme utilities. It does not repaint, so callers
        /// should Invalidate afterwards to show the new colors.
        /// </summary>
        public void UpdateThemeColors()
        {
            this.m_hoverStartColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonButtonHovered);
            this.m_hoverEndColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonButtonActive);

            this.m_selectedStartColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonButtonHoveredAndSelected);
            this.m_selectedEndColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonButtonActiveAndSelected);

            this.m_hoverSelectedStartColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonSelected);
            this.m_hoverSelectedEndColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonSelectedAndHoveredAndActive);

            m_borderColor = Util.aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.ButtonButtonSelectedHoveredLine);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Idle state (neither selected nor hovered) draws at most the border and fills nothing, so
        /// the parent shows through. Otherwise a gradient is chosen: hover with selected uses the
        /// hover-selected pair, hover alone the hover pair, selected alone the selected pair.
        /// </summary>
        protected virtual void DrawBackground(Graphics g)
        {

            Rectangle rect = ClientRectangle;
            if (m_selected == false && m_hover == false)
            {
                if (m_drawBorderAllways)
                {
                    using (Pen borderPen = new Pen(m_borderColor, 1))
                    {
                        g.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    }
                }
                return;
            }

            //Draw gradients here
            Rectangle innerRectangle = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);

            // A disabled control clears both flags here, so later paints take the idle path.
            if (Enabled == false)
            {
                m_hover = false;
                m_selected = false;
                using (SolidBrush brush = new SolidBrush(Color.Transparent))
                {
                        g.FillRectangle(brush, innerRectangle);
                }
                return;
            }
            // For example, a control that is selected but not hovered, with
            // m_showSelectionOnlyOnFocus true, gives false here and gets the plain grey fill
            // instead of the selected gradient.
            bool selectionShown = m_selected && (!m_showSelectionOnlyOnFocus || m_hover);
            Brush innerBrush = null;
            if (m_hover == true)
            {
                if (m_selected == true)
                {
                    innerBrush = new LinearGradientBrush(innerRectangle, m_hoverSelectedStartColor, m_hoverSelectedEndColor, LinearGradientMode.Vertical);
                }
                else
                {
                    innerBrush = new LinearGradientBrush(innerRectangle, m_hoverStartColor, m_hoverEndColor, LinearGradientMode.Vertical);
                }
            }
            else if (m_selected == true) //If not hovered but selected
            {
                innerBrush = new LinearGradientBrush(innerRectangle, m_selectedStartColor, m_selectedEndColor, LinearGradientMode.Vertical);
            }

            if (selectionShown || m_hover)
            {

                if (innerBrush != null)
                {
                    //Paint the insides
                    g.FillRectangle(innerBrush, innerRectangle);
                }
                else
                {
                    //Paint default background
                    using (SolidBrush defaultbrush = new SolidBrush(Color.FromArgb(246, 246, 246)))
                    {
                        g.FillRectangle(defaultbrush, innerRectangle);
                    }
                }
            }
            else
            {
                //Paint default background
                using (SolidBrush defaultbrush = new SolidBrush(Color.FromArgb(246, 246, 246)))
                {
                    g.FillRectangle(defaultbrush, innerRectangle);
                }
            }

            // The border is drawn around the full client area, one pixel inside its right and
            // bottom edges.
            if (selectionShown || m_hover || m_drawBorderAllways)
            {

                //Draw the borderrectangle
                using (Pen borderPen = new Pen(m_borderColor, 1))
                {
                    g.DrawRectangle(borderPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                } //Dispose the pen
            }
        }

        /// <summary>
        /// This centres the image and text as one group when the alignment is Center. Example: a
        /// 16-pixel image, border 3 and 50-pixel text give an overall width of 69; in a 129-pixel
        /// control the start moves right by (129-69)/2 = 30, and the width shrinks to 99.
        /// </summary>
        protected virtual void DrawImageAndText(Graphics g)
        {
            #region Draw Image

            Rectangle textrect = ClientRectangle;

            //If an image and text is drawn
            bool bothDrawn = (!m_imageOnly && m_image != null && Text.Length > 0);

            if (bothDrawn && this.m_stringAlignment == StringAlignment.Center)
            {
                //Draw both image and text, then calculate
                int overallwidth = m_image.Width + m_borderSize;

                SizeF stringsize = g.MeasureString(Text, Font, new Point(0, 0), m_stringformat);
                overallwidth += (int)stringsize.Width;

                textrect.X = textrect.X + (ClientRectangle.Width - overallwidth) / 2;
                textrect.Width = textrect.Width - (ClientRectangle.Width - overallwidth) / 2;

            }

            //Draw the bitmap. If both image and string is shown, draw it at left of coordinates
            int imagex, imagey;
            // An image shown alone is centred and clamped at 0, so an image larger than the
            // control starts at its top-left corner.
            if (m_image != null)
            {
                imagex = 0;
                imagey = 0;
                if (bothDrawn == false)
                {
                    //If image only, draw it at the middle
                    imagex = Math.Max((this.Width - m_image.Width) / 2, 0);
                    imagey = Math.Max((this.Height - m_image.Height) / 2, 0);
                }
                else
                {
                    // When both are drawn, the image sits at the left of the centred group, and
                    // the text is shifted right past it below.
                    imagex = textrect.Left;
                    imagey = textrect.Top;
                }
                if (Enabled)
                {
                    g.DrawImage(m_image, imagex, imagey, m_image.Width, m_image.Height);
                }
                else
                {
                    // The disabled look is drawn against the parent's BackColor, so this path
                    // needs a parent control.
                    ControlPaint.DrawImageDisabled(g, m_image, imagex, imagey, Parent.BackColor);
                }
            }
            #endregion

            #region Draw text

            if (!m_imageOnly && Text.Length > 0)
            {
                //Draw the text a litt bit inside
                textrect.Inflate(-3, -3);

                //If each are drawn, shift
                if (bothDrawn)
                {
                    textrect.X += m_image.Width;
                    textrect.Width = textrect.Width - m_image.Width;
                }

                // A one-pixel offset makes the text look pushed in while the button is held down.
                if (m_pressed == true)
                {
                    textrect.X += 1;
                    textrect.Y += 1;
                }

                // The text uses ForeColor normally, black while selected or hovered, and a fixed
                // grey when disabled.
                Color color = Enabled ? this.ForeColor : Color.FromArgb(178, 161, 183);
                if (m_selected || m_hover)
                {
                    color = Enabled ? Color.Black : Color.FromArgb(178, 161, 183);
                }

                using (SolidBrush brush = new SolidBrush(color))
                {
                    m_stringformat.Alignment = this.m_stringAlignment;
                    // The position has already been computed manually, so Near alignment stops the
                    // text from being centred a second time.
                    if (bothDrawn == true && this.m_stringAlignment == StringAlignment.Center)
                    {
                        m_stringformat.Alignment = StringAlignment.Near;
                    }
                    g.DrawString(Text, Font, brush, textrect, m_stringformat);
                }

            }
            #endregion

            if (Text.Length == 0 && Image == null)
            { //Draw debug rectangle
                g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
            }

        }
        #endregion

        #region Overriden Control methods
        /// <summary>
        /// Only the background is drawn here; subclasses override OnPaint to add content.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawBackground(e.Graphics);
        }


        /// <summary>
        /// Gaining focus can set hover and selected, depending on the two focus flags; this is how
        /// keyboard focus gets the hover look.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this.m_hoverOverOnFocus)
            {
                m_hover = true;
            }
            if (this.m_selectionChangeOnFocus)
            {
                m_selected = true;
            }
            Invalidate();

            base.OnGotFocus(e);
        }


        /// <summary>
        /// Hover is always cleared on focus loss, but selected is cleared only when
        /// m_selectionChangeOnFocus is true.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            m_hover = false;

            if (this.m_selectionChangeOnFocus)
            {
                m_selected = false;
            }
            Invalidate();

            base.OnLostFocus(e);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            m_hover = true;
            Invalidate();

            base.OnMouseEnter(e);
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            m_hover = false;
            Invalidate();

            base.OnMouseLeave(e);
        }


        /// <summary>
        /// This restores hover when the pointer is still inside after a focus loss has cleared it.
        /// It invalidates only on a change, not on every mouse move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {

            if (!m_hover)
            {
                m_hover = true;
                Invalidate();
            }

            base.OnMouseMove(e);
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Right and middle presses return before base.OnMouseDown, so the MouseDown event is
            // not raised for them.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            if (this.ClientRectangle.Contains(e.X, e.Y))
            {
                // Taking focus on a press runs OnGotFocus, which sets hover and selected according
                // to their flags.
                this.Focus();
                m_pressed = true;
                Invalidate();
            }

            base.OnMouseDown(e);
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Non-left releases also skip the base call, so MouseUp is not raised for them either.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                return;
            }

            this.m_pressed = false;
            m_selected = false;

            if (!m_pushButton)
            {
                if (ClientRectangle.Contains(e.X, e.Y))
                {
                    m_selected = true;
                }
            }
            Invalidate();

            base.OnMouseUp(e);
        }

        /// <summary>
        /// The second press of a double click raises DoubleClick rather than Click, so PerformClick
        /// makes that press count as a click too.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            this.PerformClick();
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {

            // Return only arrives here when IsInputKey lets it through, as aaColorButton's
            // override does. Marking the key handled and returning skips base.OnKeyDown.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                this.PerformClick();
                e.Handled = true;
                return;
            }

            base.OnKeyDown(e);
        }

        protected override bool ProcessMnemonic(char charCode)
        {

            // CanSelect is false while the control is hidden or disabled, and then the mnemonic is
            // not consumed.
            if (CanSelect &&
                Control.IsMnemonic(charCode, this.Text))
            {
                this.PerformClick();
                return true;
            }

            return false;
        }
        #endregion

        #region IButtonControl Members

        /// <summary>
        /// This always reports None and ignores assignments, so using the control as a form's
        /// accept button does not set the form's result.
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return DialogResult.None;
            }
            set
            {
            }
        }

        /// <summary>
        /// Every path ends here: keyboard, mnemonic and double-click all go through OnClick, which
        /// raises Click and runs its subscribed handlers.
        /// </summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// The default-button notification is ignored, so the control never shows a default-button
        /// look.
        /// </summary>
        public void NotifyDefault(bool value)
        {
        }

        #endregion
    }
}
