namespace ElleLix.HistClient.UI
{
    internal partial class aaStaticTextButtonControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaStaticTextButtonControl));
            this.btnStatic = new System.Windows.Forms.Button();
            this.aaTextButtonEditControl1 = new ElleLix.HistClient.UI.aaTextButtonEditControl();
            this.SuspendLayout();
            // 
            // btnStatic
            // 
            this.btnStatic.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnStatic, "btnStatic");
            this.btnStatic.Name = "btnStatic";
            this.btnStatic.UseVisualStyleBackColor = false;
            this.btnStatic.Click += new System.EventHandler(this.btnStatic_Click);
            // 
            // aaTextButtonEditControl1
            // 
            resources.ApplyResources(this.aaTextButtonEditControl1, "aaTextButtonEditControl1");
            this.aaTextButtonEditControl1.BackColor = System.Drawing.SystemColors.Control;
            this.aaTextButtonEditControl1.BrowserType = ElleLix.HistClient.UI.aaBrowserType.GalaxyBrowser;
            this.aaTextButtonEditControl1.Expression = null;
            this.aaTextButtonEditControl1.ExpressionString = "";
            this.aaTextButtonEditControl1.Name = "aaTextButtonEditControl1";
            // 
            // aaStaticTextButtonControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.aaTextButtonEditControl1);
            this.Controls.Add(this.btnStatic);
            this.Name = "aaStaticTextButtonControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnStatic;
        private aaTextButtonEditControl aaTextButtonEditControl1;

    }
}
