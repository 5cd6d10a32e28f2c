/*
 * A button that shows a color swatch and lets the user change the color through the standard
 * ColorDialog. The constructor hooks ColorButton_Click onto Click, so every click opens the dialog
 * seeded with the current color, and OK writes the result back through the Color setter, which
 * repaints. OnPaint layers the base background, a swatch inset by the border size, a small
 * down-arrow box in the bottom-right corner and, when idle, a one-pixel outline. CellPreview mode
 * thins the border to 2 and drops the arrow so the swatch fits a grid cell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Colorpicker button
    /// </summary>
    internal class aaColorButton : aaFlatButton
    {
        #region private & protected attributes

        private Size m_arrowRectSize; 
        private Color m_color;
        private bool m_readOnly;
        private bool m_cellPreview;

        protected bool m_updateEditorPreview = true;
        protected bool m_useTransparency = true;  //Currently always true
        protected int m_checkerImageScale = 3;
        
        #endregion

        #region constructor/destructor

        public aaColorButton()
            : base()
        {
            // The default color is opaque white.
            m_color = Color.FromArgb(255, 255, 255, 255);

            // The swatch is inset this many pixels on every side; CellPreview switches it between
            // 2 and 3.
            m_borderSize = 3;

            // The triangle points drawn in OnPaint lie at offsets 1 to 7 across and 1 to 5 down,
            // so they fit inside this 8x6 box.
            m_arrowRectSize = new Size(8, 6);

            // In push-button mode the base OnMouseUp always clears the selection, so the button
            // does not stay highlighted after a click.
            m_pushButton = true;
            m_drawBorderAllways = true;

            // SuppressClickHandle detaches this handler again.
            Click += new EventHandler(ColorButton_Click);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region public methods & properties

        public bool ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The border drops to 2 in a cell and OnPaint skips the arrow, which leaves more room for
        /// the color.
        /// </summary>
        public bool CellPreview
        {
            get { return m_cellPreview; }
            set
            {
                m_cellPreview = value;
                m_borderSize = m_cellPreview ? (byte)2 : (byte)3;
            }
        }

        /// <summary>
        /// After this call, clicks no longer open the dialog. Calling it a second time changes
        /// nothing, because removing a delegate that is not attached is a no-op.
        /// </summary>
        public void SuppressClickHandle()
        {
            Click -= ColorButton_Click;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Declaring Return an input key routes it to the base OnKeyDown, which performs a click,
        /// instead of letting the form consume it.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                return true;
            }

            return base.IsInputKey(keyData);
        }
        #endregion

        #region private methods

        /// <summary>
        /// The order matters, because each layer paints over the one before it: background, swatch,
        /// arrow, then outline.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.DrawBackground(e.Graphics);
            this.DrawFillStyle(e.Graphics);

            if (!m_cellPreview)
            {
                // For example, a 40x20 button with border 3 gets the arrow box at (29, 11), sized
                // 8x6, just inside the bottom-right border.
                Rectangle rect = new Rectangle(Width - (int)m_borderSize - this.m_arrowRectSize.Width, Height - (int)m_borderSize - this.m_arrowRectSize.Height, this.m_arrowRectSize.Width, this.m_arrowRectSize.Height);

                #region Draw the indicator triangle/background

                e.Graphics.FillRectangle(Brushes.White, rect);

                Point[] allpoints = new Point[3];
                allpoints[0] = new Point(rect.Left + 1, rect.Top + 1);
                allpoints[1] = new Point(rect.Left + 7, rect.Top + 1);
                allpoints[2] = new Point(rect.Left + 4, rect.Top + 5);

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                Color up = Enabled ? Color.Black : Color.FromArgb(178, 161, 183);
                using (Brush brushup = new SolidBrush(up))
                {
                    e.Graphics.FillPolygon(brushup, allpoints);
                }
                #endregion
            }
            //Do no include border at window selection
            if (m_selected == false && m_hover == false)
            {
                // The outline is drawn only when the button is idle; when it is hovered or
                // selected, DrawBackground has already drawn its own border.
                Color c = Enabled ? m_borderColor : Color.FromArgb(178, 161, 183);
                using (Pen pen1 = new Pen(c))
                {
                    Rectangle rect = this.ClientRectangle;
                    e.Graphics.DrawRectangle(pen1, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                }
            }
        }

        private void DrawFillStyle(Graphics g)
        {
            // For a 40x20 button with border 3, the swatch rectangle is (3, 3, 34, 14).
            Rectangle rect = new Rectangle(m_borderSize, m_borderSize, Width - m_borderSize * 2, Height - m_borderSize * 2);

            if (this.Color != null)
            {
                Brush brush = new SolidBrush(this.Color);
                g.FillRectangle(brush, rect);
            }
        }

        private void ColorButton_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = this.Color;

            // Cancel leaves the current color unchanged.
            if (cd.ShowDialog() == DialogResult.OK)
            {
                this.Color = cd.Color;
            }
        }
        #endregion
    }
}
