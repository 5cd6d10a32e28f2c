/*
 * Pairs a toggle button with a nested text-and-browse edit control so that a value can be switched
 * between static text and an expression or reference. One flag, m_buttonPressed, holds the mode.
 * Clicking the button flips the flag. If an expression is held, the click also sets that
 * expression's expected type, recompiles it and repaints. UpdateImage then brings the button
 * image, the tooltip and the nested browse button's enabled state in line with the flag.
 * Initialize passes the page and site through to the nested control.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{    
    partial class aaStaticTextButtonControl : UserControl
    {
        #region private members
        private Image m_staticTextImage;
        private Image m_expressionImage;
        /// <summary>
        /// False, the default, means static-text mode. IsStaticText returns its inverse, and
        /// UpdateImage reads it.
        /// </summary>
        private bool m_buttonPressed;

       aaBrowserType m_browserType;

       ElleLix.Visualization.GraphicLibraryPublic.IExpression m_exp;

       ToolTip m_expOrRefToolTip;
        #endregion

        #region constructor

        /// <summary>
        /// The constructor initializes the member variables of the class.
        /// The control will be initialized to have static text
        /// </summary>
        public aaStaticTextButtonControl()
        {
            InitializeComponent();
            // load the Images and resources
            m_staticTextImage = Resources.AnimationEditor_StaticString20;
            m_expressionImage = Resources.AnimationEditor_Expression20;
            m_expOrRefToolTip = new ToolTip();
            // Runs only after both images and the tooltip exist, since UpdateImage uses them. With
            // the flag still false, it shows the static-text image and disables the browse button.
            UpdateImage();
        }

        #endregion
        #region public methods

        /// <summary>
        /// This overload leaves m_exp as it is, null unless Expression was set, and with m_exp null
        /// a toggle neither sets an expression type nor recompiles.
        /// </summary>
        public void Initialize(aaPenEditorPage page,
            ICustomConfigurationSite site)
      {
         aaTextButtonEditControl1.Initialize(
            page, site);

         // Dissable the Browse Button since starting 
         // policiy is static text
         aaTextButtonEditControl1.BrowserButton.Enabled = false;

      }

        public void Initialize(aaPenEditorPage page,
            ICustomConfigurationSite site,
            ElleLix.Visualization.GraphicLibraryPublic.IExpression exp)
        {
            m_exp = exp;
            // The expression is kept here and also handed to the nested control, so both refer to
            // the same object.
            aaTextButtonEditControl1.Initialize(page, site, exp);

            // Dissable the Browse Button since starting 
            // policiy is static text
            aaTextButtonEditControl1.BrowserButton.Enabled = false;
        }

        public string ExpressionString
        {
            get
            {
                return aaTextButtonEditControl1.ExpressionString;
            }
            set
            {
                aaTextButtonEditControl1.ExpressionString = value;
            }
        }

        public ElleLix.Visualization.GraphicLibraryPublic.IExpression Expression
        {
            get
            {
                return m_exp;
            }
            set
            {
                // Updates the local field and the nested control together so that toggles act on
                // the expression the nested control shows.
                m_exp = value;
                aaTextButtonEditControl1.Expression = value;
            }
        }

        public bool IsStaticText
        {
            get
            {
                return !m_buttonPressed;
            }
            set
            {
                // Unlike a click, this setter changes the expected type without recompiling or
                // invalidating the nested control.
                if (m_exp != null)
                {
                    if (!value)
                    {
                        m_exp.ExpectedExpressionType =
                                aaExpressionType.NonStaticText;
                    }
                    else
                    {
                        m_exp.ExpectedExpressionType =
                                aaExpressionType.StaticText;
                    }
                }
                m_buttonPressed = !value;
                

                UpdateImage();
            }
        }
        public aaBrowserType BrowserType
        {
            get
            {
                return m_browserType;
            }
            set
            {
                // The chained assignment sets the nested control's browser type first and then
                // stores the same value locally.
                m_browserType = aaTextButtonEditControl1.BrowserType = value;
            }
        }

        #endregion
        #region private methods

        private void UpdateImage()
        {
            btnStatic.Image = m_buttonPressed ? m_expressionImage : m_staticTextImage;
            // The tooltip is chosen by the same flag: the StaticText tooltip in expression mode
            // and the ExpOrRef tooltip in static-text mode.
            m_expOrRefToolTip.SetToolTip(btnStatic, m_buttonPressed ?
                Resources.StaticText_ToolTip : Resources.ExpOrRef_ToolTip);

            // this block of code will enable or dissable the 
            // browser button whenever the button is
            // switched to static text or not.
            if (!m_buttonPressed)
            {
                aaTextButtonEditControl1.BrowserButton.Enabled = false;
            }
            else
            {
                aaTextButtonEditControl1.BrowserButton.Enabled = true;
            }
        }

        #endregion


        #region event handlers

        private void btnStatic_Click(object sender, EventArgs e)
        {           
            // The flag is flipped first so that IsStaticText below reports the new mode.
            m_buttonPressed = !m_buttonPressed;

            if (m_exp != null)
            {
                if (!IsStaticText)
                {
                    m_exp.ExpectedExpressionType = aaExpressionType.NonStaticText;
                }
                else
                {
                    m_exp.ExpectedExpressionType = aaExpressionType.StaticText;
                }

                // The expression is recompiled after its expected type changes, and the nested
                // control is invalidated to repaint the result.
                m_exp.Compile(null);
                aaTextButtonEditControl1.Invalidate();
            }

            // After the visuals update, base.OnClick raises this control's own Click event, since
            // the click landed on the child button.
            UpdateImage();

            // Manually need to call this method
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole client area is filled with the parent's background color, and the nested
            // control takes that color too, so the composite blends into its container.
            Rectangle rc = this.ClientRectangle;
            Rectangle rect = new Rectangle(rc.X, rc.Y, rc.Width, rc.Height);
            using (SolidBrush brush = new SolidBrush(Parent.BackColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            aaTextButtonEditControl1.BackColor = Parent.BackColor;
            aaTextButtonEditControl1.Invalidate();
        }
        #endregion
    }
}
