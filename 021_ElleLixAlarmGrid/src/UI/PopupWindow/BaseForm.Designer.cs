namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    partial class BaseForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "BaseForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
