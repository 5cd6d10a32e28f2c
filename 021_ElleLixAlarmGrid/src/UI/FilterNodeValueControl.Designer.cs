using ElleLix.AlarmGrid.Common.Util;
namespace ElleLix.AlarmGrid.UI
{
   partial class FilterNodeValueControl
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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterNodeValueControl));
         this.txtValue = new System.Windows.Forms.TextBox();
         this.txtDays = new System.Windows.Forms.TextBox();
         this.txtTime = new System.Windows.Forms.MaskedTextBox();
         this.txtMileSecond = new System.Windows.Forms.TextBox();
         this.cmbACKState = new System.Windows.Forms.ComboBox();
         this.nameDescBindingSource = new System.Windows.Forms.BindingSource(this.components);
         this.dtpDateTime = new System.Windows.Forms.DateTimePicker();
         this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
         this.txtNumeric = new System.Windows.Forms.TextBox();
         this.txtRange = new System.Windows.Forms.TextBox();
         ((System.ComponentModel.ISupportInitialize)(this.nameDescBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
         this.SuspendLayout();
         // 
         // txtValue
         // 
         resources.ApplyResources(this.txtValue, "txtValue");
         this.txtValue.Name = "txtValue";
         this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
         // 
         // txtDays
         // 
         resources.ApplyResources(this.txtDays, "txtDays");
         this.txtDays.Name = "txtDays";
         this.txtDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDays_KeyPress);
         this.txtDays.Validating += new System.ComponentModel.CancelEventHandler(this.txtDays_Validating);
         // 
         // txtTime
         // 
         resources.ApplyResources(this.txtTime, "txtTime");
         this.txtTime.Name = "txtTime";
         this.txtTime.RejectInputOnFirstFailure = true;
         // 
         // txtMileSecond
         // 
         resources.ApplyResources(this.txtMileSecond, "txtMileSecond");
         this.txtMileSecond.Name = "txtMileSecond";
         this.txtMileSecond.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMileSecond_KeyPress);
         this.txtMileSecond.Validating += new System.ComponentModel.CancelEventHandler(this.txtMileSecond_Validating);
         // 
         // cmbACKState
         // 
         this.cmbACKState.DataSource = this.nameDescBindingSource;
         this.cmbACKState.DisplayMember = "Name";
         this.cmbACKState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbACKState.FormattingEnabled = true;
         resources.ApplyResources(this.cmbACKState, "cmbACKState");
         this.cmbACKState.Name = "cmbACKState";
         this.cmbACKState.ValueMember = "Description";
         // 
         // nameDescBindingSource
         // 
         this.nameDescBindingSource.DataSource = typeof(ElleLix.AlarmGrid.Common.Util.EnumDescriptionAttribute.NameDesc);
         // 
         // dtpDateTime
         // 
         resources.ApplyResources(this.dtpDateTime, "dtpDateTime");
         this.dtpDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dtpDateTime.Name = "dtpDateTime";
         this.dtpDateTime.Value = new System.DateTime(2008, 3, 26, 0, 0, 0, 0);
         // 
         // errorProvider1
         // 
         this.errorProvider1.ContainerControl = this;
         // 
         // txtNumeric
         // 
         resources.ApplyResources(this.txtNumeric, "txtNumeric");
         this.txtNumeric.Name = "txtNumeric";
         this.txtNumeric.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumberic_KeyPress);
         this.txtNumeric.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumberic_Validating);
         // 
         // txtRange
         // 
         resources.ApplyResources(this.txtRange, "txtRange");
         this.txtRange.Name = "txtRange";
         this.txtRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRange_KeyPress);
         // 
         // FilterNodeValueControl
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.txtRange);
         this.Controls.Add(this.txtNumeric);
         this.Controls.Add(this.dtpDateTime);
         this.Controls.Add(this.cmbACKState);
         this.Controls.Add(this.txtMileSecond);
         this.Controls.Add(this.txtTime);
         this.Controls.Add(this.txtDays);
         this.Controls.Add(this.txtValue);
         this.Name = "FilterNodeValueControl";
         ((System.ComponentModel.ISupportInitialize)(this.nameDescBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.TextBox txtValue;
      private System.Windows.Forms.TextBox txtDays;
      private System.Windows.Forms.MaskedTextBox txtTime;
      private System.Windows.Forms.TextBox txtMileSecond;
      private System.Windows.Forms.ComboBox cmbACKState;
      private System.Windows.Forms.DateTimePicker dtpDateTime;
      private System.Windows.Forms.BindingSource nameDescBindingSource;
      private System.Windows.Forms.ErrorProvider errorProvider1;
      private System.Windows.Forms.TextBox txtNumeric;
      private System.Windows.Forms.TextBox txtRange;
   }
}
