namespace ElleLix.HistClient.UI
{
    partial class aaTrendOptionEditorPage
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaTrendOptionEditorPage));
            this.m_TimeRangePicker = new ElleLix.HistClient.UI.aaTimeRangePicker();
            this.lblTrendDuration = new System.Windows.Forms.Label();
            this.cboRetrievalMode = new System.Windows.Forms.ComboBox();
            this.lblRetrievalMode = new System.Windows.Forms.Label();
            this.lblRefreshSecond = new System.Windows.Forms.Label();
            this.lblRefreshInterval = new System.Windows.Forms.Label();
            this.chkFreeze = new System.Windows.Forms.CheckBox();
            this.chkShowSelector = new System.Windows.Forms.CheckBox();
            this.lblFreeze = new System.Windows.Forms.Label();
            this.lblFreezeSecond = new System.Windows.Forms.Label();
            this.numFreezeSecond = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numRefreshChartInterval = new System.Windows.Forms.NumericUpDown();
            this.chkRefreshChartInterval = new System.Windows.Forms.CheckBox();
            this.numericRefreshSecond = new System.Windows.Forms.NumericUpDown();
            this.chkShowContextMenu = new System.Windows.Forms.CheckBox();
            this.lblDecimalPlaces = new System.Windows.Forms.Label();
            this.cboDecimalPlaces = new System.Windows.Forms.ComboBox();
            this.lblTrendBackGroundColor = new System.Windows.Forms.Label();
            this.btnTrendBackGroundColor = new ElleLix.HistClient.Util.aaColorButton();
            this.lblRetrieval = new System.Windows.Forms.Label();
            this.lblChartOptions = new System.Windows.Forms.Label();
            this.lblRefresh = new System.Windows.Forms.Label();
            this.lblChartLabels = new System.Windows.Forms.Label();
            this.cboTrendLabelsDisplay = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numFreezeSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshChartInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRefreshSecond)).BeginInit();
            this.SuspendLayout();
            // 
            // m_TimeRangePicker
            // 
            this.m_TimeRangePicker.BackColor = System.Drawing.Color.Transparent;
            this.m_TimeRangePicker.DurationMS = ((long)(300000));
            this.m_TimeRangePicker.EndDateControl.Enabled = false;
            resources.ApplyResources(this.m_TimeRangePicker, "m_TimeRangePicker");
            this.m_TimeRangePicker.Name = "m_TimeRangePicker";
            this.m_TimeRangePicker.StartDateControl.Enabled = false;
            this.m_TimeRangePicker.TimeDuration = ElleLix.HistClient.UI.aaTimeRangeEnumeration.OneMinute;
            this.m_TimeRangePicker.TrendMode = 0;
            this.m_TimeRangePicker.UpdateToCurrentTimeState = ElleLix.HistClient.UI.aaUpdateToCurrentTimeState.UpdateToCurrentTimeUnSuported;
            this.m_TimeRangePicker.WebPanelOrientation = false;
            this.m_TimeRangePicker.Leave += new System.EventHandler(this.m_TimeRangePicker_Leave);
            // 
            // lblTrendDuration
            // 
            resources.ApplyResources(this.lblTrendDuration, "lblTrendDuration");
            this.lblTrendDuration.Name = "lblTrendDuration";
            // 
            // cboRetrievalMode
            // 
            this.cboRetrievalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRetrievalMode.FormattingEnabled = true;
            this.cboRetrievalMode.Items.AddRange(new object[] {
            resources.GetString("cboRetrievalMode.Items"),
            resources.GetString("cboRetrievalMode.Items1")});
            resources.ApplyResources(this.cboRetrievalMode, "cboRetrievalMode");
            this.cboRetrievalMode.Name = "cboRetrievalMode";
            this.cboRetrievalMode.SelectedIndexChanged += new System.EventHandler(this.cboRetrievalMode_SelectedIndexChanged);
            // 
            // lblRetrievalMode
            // 
            resources.ApplyResources(this.lblRetrievalMode, "lblRetrievalMode");
            this.lblRetrievalMode.Name = "lblRetrievalMode";
            // 
            // lblRefreshSecond
            // 
            resources.ApplyResources(this.lblRefreshSecond, "lblRefreshSecond");
            this.lblRefreshSecond.Name = "lblRefreshSecond";
            // 
            // lblRefreshInterval
            // 
            resources.ApplyResources(this.lblRefreshInterval, "lblRefreshInterval");
            this.lblRefreshInterval.Name = "lblRefreshInterval";
            // 
            // chkFreeze
            // 
            resources.ApplyResources(this.chkFreeze, "chkFreeze");
            this.chkFreeze.Checked = true;
            this.chkFreeze.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFreeze.Name = "chkFreeze";
            this.chkFreeze.UseVisualStyleBackColor = true;
            this.chkFreeze.CheckedChanged += new System.EventHandler(this.chkFreeze_CheckedChanged);
            // 
            // chkShowSelector
            // 
            resources.ApplyResources(this.chkShowSelector, "chkShowSelector");
            this.chkShowSelector.Name = "chkShowSelector";
            this.chkShowSelector.UseVisualStyleBackColor = true;
            // 
            // lblFreeze
            // 
            resources.ApplyResources(this.lblFreeze, "lblFreeze");
            this.lblFreeze.Name = "lblFreeze";
            // 
            // lblFreezeSecond
            // 
            resources.ApplyResources(this.lblFreezeSecond, "lblFreezeSecond");
            this.lblFreezeSecond.Name = "lblFreezeSecond";
            // 
            // numFreezeSecond
            // 
            this.numFreezeSecond.DecimalPlaces = 3;
            resources.ApplyResources(this.numFreezeSecond, "numFreezeSecond");
            this.numFreezeSecond.Increment = new decimal(new int[] {
            250,
            0,
            0,
            196608});
            this.numFreezeSecond.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numFreezeSecond.Name = "numFreezeSecond";
            this.numFreezeSecond.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numRefreshChartInterval
            // 
            resources.ApplyResources(this.numRefreshChartInterval, "numRefreshChartInterval");
            this.numRefreshChartInterval.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numRefreshChartInterval.Name = "numRefreshChartInterval";
            this.numRefreshChartInterval.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // chkRefreshChartInterval
            // 
            resources.ApplyResources(this.chkRefreshChartInterval, "chkRefreshChartInterval");
            this.chkRefreshChartInterval.Checked = true;
            this.chkRefreshChartInterval.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRefreshChartInterval.Name = "chkRefreshChartInterval";
            this.chkRefreshChartInterval.UseVisualStyleBackColor = true;
            this.chkRefreshChartInterval.CheckedChanged += new System.EventHandler(this.chkRefreshChartInterval_CheckedChanged);
            // 
            // numericRefreshSecond
            // 
            this.numericRefreshSecond.DecimalPlaces = 3;
            resources.ApplyResources(this.numericRefreshSecond, "numericRefreshSecond");
            this.numericRefreshSecond.Increment = new decimal(new int[] {
            250,
            0,
            0,
            196608});
            this.numericRefreshSecond.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericRefreshSecond.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            196608});
            this.numericRefreshSecond.Name = "numericRefreshSecond";
            this.numericRefreshSecond.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkShowContextMenu
            // 
            resources.ApplyResources(this.chkShowContextMenu, "chkShowContextMenu");
            this.chkShowContextMenu.Checked = true;
            this.chkShowContextMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowContextMenu.Name = "chkShowContextMenu";
            this.chkShowContextMenu.UseVisualStyleBackColor = true;
            // 
            // lblDecimalPlaces
            // 
            resources.ApplyResources(this.lblDecimalPlaces, "lblDecimalPlaces");
            this.lblDecimalPlaces.Name = "lblDecimalPlaces";
            // 
            // cboDecimalPlaces
            // 
            this.cboDecimalPlaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDecimalPlaces.FormattingEnabled = true;
            this.cboDecimalPlaces.Items.AddRange(new object[] {
            resources.GetString("cboDecimalPlaces.Items"),
            resources.GetString("cboDecimalPlaces.Items1"),
            resources.GetString("cboDecimalPlaces.Items2"),
            resources.GetString("cboDecimalPlaces.Items3"),
            resources.GetString("cboDecimalPlaces.Items4"),
            resources.GetString("cboDecimalPlaces.Items5"),
            resources.GetString("cboDecimalPlaces.Items6"),
            resources.GetString("cboDecimalPlaces.Items7"),
            resources.GetString("cboDecimalPlaces.Items8"),
            resources.GetString("cboDecimalPlaces.Items9"),
            resources.GetString("cboDecimalPlaces.Items10"),
            resources.GetString("cboDecimalPlaces.Items11"),
            resources.GetString("cboDecimalPlaces.Items12"),
            resources.GetString("cboDecimalPlaces.Items13"),
            resources.GetString("cboDecimalPlaces.Items14"),
            resources.GetString("cboDecimalPlaces.Items15")});
            resources.ApplyResources(this.cboDecimalPlaces, "cboDecimalPlaces");
            this.cboDecimalPlaces.Name = "cboDecimalPlaces";
            // 
            // lblTrendBackGroundColor
            // 
            resources.ApplyResources(this.lblTrendBackGroundColor, "lblTrendBackGroundColor");
            this.lblTrendBackGroundColor.Name = "lblTrendBackGroundColor";
            // 
            // btnTrendBackGroundColor
            // 
            this.btnTrendBackGroundColor.BackColor = System.Drawing.Color.White;
            this.btnTrendBackGroundColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnTrendBackGroundColor, "btnTrendBackGroundColor");
            this.btnTrendBackGroundColor.Name = "btnTrendBackGroundColor";
            this.btnTrendBackGroundColor.UseVisualStyleBackColor = false;
            // 
            // lblRetrieval
            // 
            resources.ApplyResources(this.lblRetrieval, "lblRetrieval");
            this.lblRetrieval.Name = "lblRetrieval";
            // 
            // lblChartOptions
            // 
            resources.ApplyResources(this.lblChartOptions, "lblChartOptions");
            this.lblChartOptions.Name = "lblChartOptions";
            // 
            // lblRefresh
            // 
            resources.ApplyResources(this.lblRefresh, "lblRefresh");
            this.lblRefresh.Name = "lblRefresh";
            // 
            // lblChartLabels
            // 
            resources.ApplyResources(this.lblChartLabels, "lblChartLabels");
            this.lblChartLabels.Name = "lblChartLabels";
            // 
            // cboTrendLabelsDisplay
            // 
            this.cboTrendLabelsDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTrendLabelsDisplay.FormattingEnabled = true;
            this.cboTrendLabelsDisplay.Items.AddRange(new object[] {
            resources.GetString("cboTrendLabelsDisplay.Items"),
            resources.GetString("cboTrendLabelsDisplay.Items1")});
            resources.ApplyResources(this.cboTrendLabelsDisplay, "cboTrendLabelsDisplay");
            this.cboTrendLabelsDisplay.Name = "cboTrendLabelsDisplay";
            this.cboTrendLabelsDisplay.SelectedIndexChanged += new System.EventHandler(this.cboTrendLabelsDisplay_SelectedIndexChanged);
            // 
            // aaTrendOptionEditorPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboTrendLabelsDisplay);
            this.Controls.Add(this.lblChartLabels);
            this.Controls.Add(this.lblRefresh);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblChartOptions);
            this.Controls.Add(this.numRefreshChartInterval);
            this.Controls.Add(this.lblFreezeSecond);
            this.Controls.Add(this.chkRefreshChartInterval);
            this.Controls.Add(this.numFreezeSecond);
            this.Controls.Add(this.numericRefreshSecond);
            this.Controls.Add(this.lblRetrieval);
            this.Controls.Add(this.lblRefreshInterval);
            this.Controls.Add(this.lblRefreshSecond);
            this.Controls.Add(this.lblFreeze);
            this.Controls.Add(this.chkFreeze);
            this.Controls.Add(this.lblRetrievalMode);
            this.Controls.Add(this.cboRetrievalMode);
            this.Controls.Add(this.btnTrendBackGroundColor);
            this.Controls.Add(this.lblTrendDuration);
            this.Controls.Add(this.lblTrendBackGroundColor);
            this.Controls.Add(this.m_TimeRangePicker);
            this.Controls.Add(this.cboDecimalPlaces);
            this.Controls.Add(this.lblDecimalPlaces);
            this.Controls.Add(this.chkShowContextMenu);
            this.Controls.Add(this.chkShowSelector);
            this.Name = "aaTrendOptionEditorPage";
            ((System.ComponentModel.ISupportInitialize)(this.numFreezeSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRefreshChartInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRefreshSecond)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
