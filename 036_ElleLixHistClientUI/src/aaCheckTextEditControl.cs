/*
 * A user control that pairs a text box with an optional check box and serves as an inline cell
 * editor. Its properties pass the text and checked state straight through to the child controls.
 * ShowCheckBox can hide the box and widen the text box into its space. Command keys go through
 * ProcessCmdKey, which swallows some combinations outright, lets subscribers of
 * KeyboardShortcutProcessed veto the control's own copy and undo handling, and passes the rest to
 * the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
    internal class aaCheckTextEditControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised for each command key that is not swallowed first; a handler may set the event
        /// args' Flag to false to stop the control from acting on the key itself.
        /// </summary>
        public event aaBoolChangedEventHandler KeyboardShortcutProcessed;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// ShowCheckBox returns this cached choice rather than the check box's Visible value, which
        /// in Windows Forms also depends on whether the parents are shown.
        /// </summary>
        private bool showCheckBox;

        /// <summary>
        /// default constructor
        /// </summary>
        public aaCheckTextEditControl()
        {
            InitializeComponent();
            // Starts from the check box visibility that the resource-driven layout in
            // InitializeComponent leaves, so this line has to follow that call.
            showCheckBox = this.checkBox1.Visible;
        }

        #region Properties

        public string Expression
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }
        /// <summary>
        /// Exposes the inner text box so a host can focus it and select its text directly.
        /// </summary>
        public System.Windows.Forms.TextBox InlineTextBox
        {
            get
            {
                return textBox1;
            }
        }
        public bool Checked
        {
            get
            {
                return this.checkBox1.Checked;
            }
            set
            {
                this.checkBox1.Checked = value;
            }
        }

        public bool ShowCheckBox
        {
            get
            {
                return showCheckBox;
            }
            set
            {
                showCheckBox = value;
                this.checkBox1.Visible = value;
                // Only hiding changes the layout. The text box moves left to where the check box
                // starts and widens so its right edge stays put: a text box with Right 200 and a
                // check box with Left 2 give Left 2 and Width 198. Showing the box again leaves
                // the text box as it is.
                if (showCheckBox == false)
                {
                    int iDiff = textBox1.Right - checkBox1.Left;
                    textBox1.Left = checkBox1.Left;
                    textBox1.Width = iDiff;
                }
            }
        }
        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // do not pickup shortcut key for CTRL+A, CTRL+A is used for select all 
            switch (keyData)
            {
                case Keys.Control | Keys.A:
                case Keys.Control | Keys.Shift | Keys.MButton | Keys.RButton | Keys.Space:
                case Keys.Control | Keys.Shift | Keys.Back | Keys.Space:
                    // Returning true marks these keys as handled, so neither the event nor the
                    // base class ever sees them.
                    return true;
            }
            if (keyData == (Keys.Control | Keys.Shift | Keys.LButton | Keys.Space)
               || keyData == (Keys.Control | Keys.Shift | Keys.RButton | Keys.Space)
               || keyData == (Keys.Shift | Keys.LButton | Keys.Space)
               || keyData == (Keys.Shift | Keys.RButton | Keys.Space))
            {
                return true;
            }
            // Flag starts true, meaning the control handles the key itself unless a subscriber
            // clears it.
            bool flag = true;
            aaBoolChangedEventArgs e = new aaBoolChangedEventArgs(flag, keyData);
            if (KeyboardShortcutProcessed != null)
            {
                KeyboardShortcutProcessed(this, e);
            }
            flag = e.Flag;
            if (flag == true)
            {
                switch (keyData)
                {
                    case Keys.Control | Keys.C:
                        textBox1.Copy();
                        return true;
                    case Keys.Control | Keys.B:
                        // Ctrl+B is neither handled nor consumed here and falls through to the
                        // base processing.
                        break;
                    case Keys.Control | Keys.Z:
                        textBox1.Undo();
                        return true;
                    case Keys.Control | Keys.A:
                        textBox1.SelectAll();
                        return true;
                }
            }
            // Keys not consumed above get the normal Windows Forms command-key handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaCheckTextEditControl));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // aaCheckTextEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.checkBox1);
            this.Name = "aaCheckTextEditControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
