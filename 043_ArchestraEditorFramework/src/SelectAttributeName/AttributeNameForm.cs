/*
 * Shows a fixed-size dialog that asks for an attribute name. The caller supplies the caption,
 * message, label, button texts and default name. The result is left in the public attrName field:
 * it starts as the default, becomes the text box contents on OK and an empty string on Cancel.
 * Enter and Escape are routed to the OK and Cancel buttons through AcceptButton and CancelButton,
 * which also set the dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace SelectAttributeName
{
    public class AttributeNameForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Attribute name TextBox
        /// </summary>
        /// <remarks></remarks>
        private System.Windows.Forms.TextBox attrNameTextBox;
        /// <summary>
        /// Nameclash Message
        /// </summary>
        /// <remarks></remarks>
        private System.Windows.Forms.Label nameClashMessage;
        /// <summary>
        /// OK Button
        /// </summary>
        /// <remarks></remarks>
        private System.Windows.Forms.Button OKButton1;
        /// <summary>
        /// Cancel Button
        /// </summary>
        /// <remarks></remarks>
        private System.Windows.Forms.Button CancelButton1;

        /// <summary>
        /// OK Button Handler
        /// </summary>
        /// <remarks></remarks>
        private void OKButton1_Click(object sender, System.EventArgs e)
        {
            // Copied before Close so the value is still readable after the dialog has closed.
            attrName = attrNameTextBox.Text;
            Close();
        }

        /// <summary>
        /// Cancel Button Handler
        /// </summary>
        /// <remarks></remarks>
        private void CancelButton1_Click(object sender, System.EventArgs e)
        {
            // An empty attrName is what the caller sees for Cancel, the same as OK with an empty
            // box.
            attrName = "";
            Close();
        }

        public AttributeNameForm()
        {
            InitializeComponent();
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        /// <remarks></remarks>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Name Label
        /// </summary>
        /// <remarks></remarks>
        private System.Windows.Forms.Label lblName;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.attrNameTextBox = new System.Windows.Forms.TextBox();
            this.nameClashMessage = new System.Windows.Forms.Label();
            this.OKButton1 = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // attrNameTextBox
            // 
            this.attrNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
            this.attrNameTextBox.Location = new System.Drawing.Point(67, 68);
            this.attrNameTextBox.Name = "attrNameTextBox";
            this.attrNameTextBox.Size = new System.Drawing.Size(279, 22);
            this.attrNameTextBox.TabIndex = 0;
            this.attrNameTextBox.Text = "";
            // 
            // nameClashMessage
            // 
            this.nameClashMessage.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.nameClashMessage.Location = new System.Drawing.Point(8, 9);
            this.nameClashMessage.Name = "nameClashMessage";
            this.nameClashMessage.Size = new System.Drawing.Size(330, 40);
            this.nameClashMessage.TabIndex = 1;
            this.nameClashMessage.Text = "NameClashMessage";
            // 
            // OKButton1
            // 
            this.OKButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton1.Location = new System.Drawing.Point(192, 101);
            this.OKButton1.Name = "OKButton1";
            this.OKButton1.TabIndex = 2;
            this.OKButton1.Text = "OK";
            this.OKButton1.Click += new System.EventHandler(this.OKButton1_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelButton1.Location = new System.Drawing.Point(272, 101);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.TabIndex = 3;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1_Click);
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblName.Location = new System.Drawing.Point(8, 72);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(48, 16);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name";
            // 
            // AttributeNameForm
            // 
            this.AcceptButton = this.OKButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(354, 130);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OKButton1);
            this.Controls.Add(this.nameClashMessage);
            this.Controls.Add(this.attrNameTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AttributeNameForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NameClashCaption";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Entered attribute name
        /// </summary>
        /// <remarks></remarks>
        public string attrName;

        /// <summary>
        /// Runs the designer setup through this() first, then replaces the placeholder caption,
        /// message and button texts with the caller's.
        /// </summary>
        public AttributeNameForm(string CaptionMessage, string TextMessage, string strNameLabel, string OKText, string CancelText, string defaultAttrName)
            : this()
        {
            this.Icon = null;
            this.nameClashMessage.Text = TextMessage;
            this.Text = CaptionMessage;
            this.attrNameTextBox.Text = defaultAttrName;
            this.OKButton1.Text = OKText;
            this.CancelButton1.Text = CancelText;
            this.lblName.Text = strNameLabel;
            // Seeded with the default, so a dialog closed without either button, such as from the
            // title bar, returns the default name.
            attrName = defaultAttrName;
        }
    }
}
