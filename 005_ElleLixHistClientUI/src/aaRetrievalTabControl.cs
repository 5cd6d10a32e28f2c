/*
 * Lets the user choose how history data is retrieved: a retrieval mode plus the cycle, deadband,
 * row-limit, rule, state, version and analog-filter settings that go with it, spread over two tab
 * pages. PopulateControls fills the combo boxes from aaPopulationServer lists while m_bPopulating
 * mutes the handlers, and SetDefaults then picks starting values. Most control changes go through
 * ControlSelectionChanged, which runs EnableControls to enable or hide groups for the effective
 * mode, server version, UI variant and config mode, and then raises SelectionChanged. Typed
 * properties read and write the control values. AnalogFilter converts between the filter input
 * boxes and a culture-invariant text such as SnapTo(0.01,1.5,2).
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Diagnostics;

using aaDBModules = ElleLix.HistClient.Database;
using aaUtil = ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// PopulateControls reads Server, UseStringHistory and UIForAddIn, so these affect the bound
    /// lists only if they are set before it is called.
    /// </summary>
    public class aaRetrievalTabControl : UserControl
    {
        /// <summary>
        /// Invariant decimal point used in the stored analog-filter text; the AnalogFilter setter
        /// swaps it for the current culture's decimal separator when it fills the boxes.
        /// </summary>
        private const string DECIMAL_SYSMBOL = ".";
        /// <summary>
        /// Invariant separator between SnapTo base values in the stored filter text; the setter
        /// swaps it for the culture's list separator before showing the values.
        /// </summary>
        private const string LIST_SEPRATOR = ",";
        /// <summary>
        /// Supplies the localized filter labels, the SnapTo tooltip format and the log message
        /// formats used further down.
        /// </summary>
        private static aaUtil.aaLocalizer s_localizer =
            aaUtil.aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        /// <summary>
        /// Raised with true when the resolution picker gains focus and with false when it loses
        /// focus.
        /// </summary>
        public delegate void ResolutionPickerEventDelegate(object sender, ResolutionControlEventArgs args);
        /// <summary>
        /// Signature of SelectionChanged; the sender passed on is the child control whose change
        /// triggered it, not this tab control.
        /// </summary>
        public delegate void SelectionChangedDelegate(object sender, EventArgs args);

        private TabControl tabControlRetrieval;
        private TabPage tabPagePrimaryOptions;
        private TabPage tabPageOtherOptions;
        private GroupBox grpRetrievalMode;
        private ComboBox cboRetrievalMode;
        private GroupBox grpCyclicAttributes;
        private GroupBox grpDeadbands;
        private GroupBox grpRowLimit;
        private GroupBox grpHistoryVersion;
        private GroupBox grpRules;
        private ComboBox cboQualityRule;
        private ComboBox cboTimeStampRule;
        private RadioButton rdoOriginal;
        private RadioButton rdoLatest;
        private TextBox txtState;
        private RadioButton rdoResolution;
        private RadioButton rdoCycleCount;
        private CheckBox chkManualCycles;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label11;
        private NumericUpDown numValueDeadband;
        private NumericUpDown numTimeDeadband;
        private NumericUpDown numRowLimit;
        private ComboBox cboStateCalculation;
        private CheckBox chkUseState;
        private ComboBox cboInterpolationType;
        private NumericUpDown numCycleCount;
        private GroupBox grpState;

        /// <summary>
        /// Stays null unless designer code assigns it; Dispose disposes it only when it is set.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Server whose version flags gate the version-specific lists and controls. With null,
        /// EnableControls assumes a version 9 or later server, and every 10.2 check reads false.
        /// </summary>
        private aaDBModules.IServerBase m_Server;
        /// <summary>
        /// Last string built by the AnalogFilter getter, starting as NONE; the setter's catch picks
        /// the filter back out of it.
        /// </summary>
        private string m_AnalogFilter = aaDBModules.aaAnalogFilter.NONE.ToString();
        /// <summary>
        /// True only while PopulateControls runs. EnableControls and FireSelectionChanged return at
        /// once while it is set, so rebinding the combo boxes neither changes enabling nor notifies
        /// subscribers.
        /// </summary>
        private bool m_bPopulating;
        /// <summary>
        /// Set through WideFormat; makes EnableControls disable the quality rule for the ValueState
        /// modes.
        /// </summary>
        private bool m_bWideFormat;
        /// <summary>
        /// EnableControls uses it for both the visibility and the enabled state of chkManualCycles.
        /// </summary>
        private bool m_bUserCanToggleAutoCycles;
        /// <summary>
        /// Passed to GetRetrievalModes by PopulateControls, so it shapes the mode list only at
        /// population time.
        /// </summary>
        private bool m_bUseStringHistory;
        private Label lblCycleCount;
        private string m_ProcessName = Process.GetCurrentProcess().ProcessName;
        private Label lblStateCalculation;
        /// <summary>
        /// When true, EnableControls enables every group except the retrieval mode and skips all
        /// mode-specific rules.
        /// </summary>
        private bool m_bSpecialStyleConfigMode;
        private Label label3;
        private Label lblState; //used when UserCanToggleUserCanToggleStateUsage is false.
        private aaResolutionPicker rpResolution;
        /// <summary>
        /// When false, state use is forced on: UseState reads true, lblState takes the place of
        /// chkUseState, and txtState is editable whenever its group is.
        /// </summary>
        private bool m_bUserCanToggleStateUsage;
        /// <summary>
        /// Concrete mode that EnableControls uses when AppSpecific is selected; it starts as
        /// CycleCount, and because the AppRetrievalMode setter ignores AppSpecific it can never
        /// hold AppSpecific itself.
        /// </summary>
        private aaDBModules.aaRetrievalMode m_AppRetrievalMode;
        private System.Windows.Forms.CheckBox chkPhantomCycle;
        /// <summary>
        /// Each spin box has one of these strings: the text recorded on Enter, or when a change was
        /// last reported. The Leave handler compares the value with it to decide whether a change
        /// still needs reporting.
        /// </summary>
        private string m_RowLimitOnEnter;
        private string m_CycleCountOnEnter;
        private System.Windows.Forms.GroupBox grpPhantomFilter;
        private string m_TimeDeadbandOnEnter;
        private string m_ValueDeadbandOnEnter;
        private GroupBox grpAnalogFilter;
        private TextBox textFilterSecondParam;
        private Label lblDiscreteLabel2;
        private Label lblFilterFirstParam;
        private Label lblFilterSecParam;
        private TextBox textFilterFirstParam;
        private ComboBox cboDiscreteOperator;
        private TextBox txtSecFilterParam;
        private Label lblSecParam;
        private TextBox textDiscreteCutOffVal;
        private Label lblDiscreteValues;
        private ComboBox cboAnalogFilters;
        /// <summary>
        /// Last text in each filter box that parsed. AnalogFilterParam_Validated restores it when a
        /// new entry fails, and cboAnalogFilters_SelectedIndexChanged seeds it with the defaults it
        /// writes.
        /// </summary>
        private string sLastValidStdDeviation = string.Empty;
        private string sLastValidCutOff = string.Empty;
        private string sLastValidTolerance = string.Empty;
        private string sLastValidBaseValues = string.Empty;
        /// <summary>
        /// Mirrors whether the four spin boxes' TextChanged handlers are currently attached.
        /// </summary>
        private bool m_bFireApplyEvent;
        private bool m_trendItemLevelSelected;
        /// <summary>
        /// Set through UserDefinedConfigMode; makes EnableControls apply its user-defined overrides
        /// after all other rules.
        /// </summary>
        private bool m_UserDefinedConfigMode;

        /// <summary>
        /// Suppressed while PopulateControls runs. Most paths run EnableControls first, but the
        /// resolution picker and the filter inputs raise it directly.
        /// </summary>
        public event SelectionChangedDelegate      SelectionChanged;
        /// <summary>
        /// Lets the host react to the resolution picker gaining or losing focus.
        /// </summary>
        public event ResolutionPickerEventDelegate ResolutionControlEvent;

        [System.Security.Permissions.PermissionSet( System.Security.Permissions.SecurityAction.Demand, Name = "Execution" )]
        public aaRetrievalTabControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.Server = null;
            m_bPopulating = false;
            this.FireResolutionEventOnTextChange = true;
            m_bWideFormat = false;
            m_bUserCanToggleAutoCycles = true;
            m_bUseStringHistory = false;
            m_bSpecialStyleConfigMode = false;
            m_bUserCanToggleStateUsage = true;
            m_bFireApplyEvent = false;

            //
            // numTimeDeadband
            //
            numTimeDeadband.Minimum = 0;
            // An upper bound of int.MaxValue keeps every allowed value inside the int range that
            // TimeDeadband casts to, so the cast cannot overflow; the zero minimum rejects
            // negatives.
            numTimeDeadband.Maximum = int.MaxValue;
            // Empty until Enter, Return, ValueChanged or TextChanged records the text. A Leave
            // that comes before any of these finds the strings unequal and reports a change.
            m_TimeDeadbandOnEnter = "";
            //
            // numValueDeadband
            //
            numValueDeadband.Minimum = 0;
            // The value deadband is limited to 0 to 100 and shown with two decimals (DecimalPlaces
            // is 2 in InitializeComponent); assigning ValueDeadband outside this range throws.
            numValueDeadband.Maximum = 100;
            m_ValueDeadbandOnEnter = "";
            //
            // numRowLimit
            //
            numRowLimit.Minimum = 0;
            numRowLimit.Maximum = int.MaxValue;
            m_RowLimitOnEnter = "";

            //
            // numCycleCount
            //
            numCycleCount.Minimum = 0;
            numCycleCount.Maximum = int.MaxValue;
            m_CycleCountOnEnter = "";
            
            // Place the lblState after the chkUseState so as to not have the state label move when populating.
            lblState.Location = new System.Drawing.Point( chkUseState.Location.X + 33, chkUseState.Location.Y );
            // Starts hidden with the checkbox shown, which matches the initial
            // m_bUserCanToggleStateUsage of true; EnableControls swaps the two when that flag is
            // false.
            lblState.Visible = false;
            chkUseState.Visible = true;

            m_AppRetrievalMode = aaDBModules.aaRetrievalMode.CycleCount;
            grpAnalogFilter.Visible = true;
            grpPhantomFilter.Visible = true;
            // If this changes the box, CheckedChanged reaches EnableControls. With no server yet,
            // that leaves grpAnalogFilter and grpPhantomFilter disabled, though still visible.
            chkPhantomCycle.Checked = true;

            // All four filter parameter boxes share one key filter and one post-edit parse check.
            // Both look at the selected filter to decide which characters are allowed and which
            // last-valid slot applies.
            textDiscreteCutOffVal.KeyPress += new KeyPressEventHandler(KeyPress_Validation);
            txtSecFilterParam.KeyPress += new KeyPressEventHandler(KeyPress_Validation);
            textFilterFirstParam.KeyPress += new KeyPressEventHandler(KeyPress_Validation);
            textFilterSecondParam.KeyPress += new KeyPressEventHandler(KeyPress_Validation);
            textDiscreteCutOffVal.Validated += new EventHandler(AnalogFilterParam_Validated);
            txtSecFilterParam.Validated += new EventHandler(AnalogFilterParam_Validated);
            textFilterFirstParam.Validated += new EventHandler(AnalogFilterParam_Validated);
            textFilterSecondParam.Validated += new EventHandler(AnalogFilterParam_Validated);

            //Set explicitly because the AddIn path is selected in the product path most
            this.UIForAddIn = aaDBModules.ExpectedUI.AddIn;
        }

        /// <summary>
        /// Runs after a filter box has lost focus and validated. It parses the text and, on
        /// success, stores it as the last valid value for the selected filter; on any exception it
        /// logs and puts the last valid text back.
        /// </summary>
        private void AnalogFilterParam_Validated(object sender, EventArgs e)
        {
            // The cast relies on the sender being one of the four text boxes wired in the
            // constructor.
            TextBox tb = (TextBox)sender;

            try
            {
                if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
                {
                    // The SnapTo base-value box is parsed item by item, in the current culture.
                    // Example in de-DE: "1,5;2" parses as 1.5 and 2, while "1,5;" fails on the
                    // empty last item.
                    if (textFilterSecondParam.Name.Equals(tb.Name))
                    {
                        //Check if we can accept space delimited base values
                        string[] delimiters = { System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator };
                        string[] vals = tb.Text.Split(delimiters, StringSplitOptions.None);
                        foreach (string str in vals)
                        {
                            // In en-US the list separator is a comma, so "1.5,2" splits into 1.5
                            // and 2 and is accepted.
                            double val = double.Parse(str);
                        }
                    }
                }
                // The Sigma, cut-off and tolerance boxes each hold one number.
                if (!textFilterSecondParam.Name.Equals(tb.Name))
                {
                    // Empty text also fails to parse here, so clearing a box brings back its last
                    // valid value.
                    double val = double.Parse(tb.Text);
                }

                // The slot to update follows the selected filter. Under Sigma and
                // ExceptionDeviation, whichever box was validated writes that filter's single
                // slot.
                if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.Sigma.ToString()))
                {
                    sLastValidStdDeviation = tb.Text;
                }

                else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString()))
                {
                    sLastValidCutOff = tb.Text;
                }

                else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
                {
                    // SnapTo has two boxes, so the box name decides between the tolerance slot and
                    // the base-values slot.
                    if (tb.Name.Equals(textFilterFirstParam.Name))
                    {
                        sLastValidTolerance = tb.Text;
                    }
                    else if (tb.Name.Equals(textFilterSecondParam.Name))
                    {
                        sLastValidBaseValues = tb.Text;
                    }
                }
            }

            catch (Exception ex)
            {
                // Every exception type lands here, including parse failures; it is traced, not
                // shown to the user.
                ElleLix.Diagnostics.Logger.LogTrace(ex.ToString());

                // Reads the same slot the success path would have written, so the box reverts to
                // its last text that parsed.
                if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.Sigma.ToString()))
                {
                    tb.Text = sLastValidStdDeviation;
                }

                else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString()))
                {
                    tb.Text = sLastValidCutOff;
                }

                else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
                {
                    if (tb.Name.Equals(textFilterFirstParam.Name))
                    {
                        tb.Text = sLastValidTolerance;
                    }
                    else if (tb.Name.Equals(textFilterSecondParam.Name))
                    {
                        tb.Text = sLastValidBaseValues;
                    }
                }
            }
        }

        /// <summary>
        /// Filters keystrokes one character at a time. A key passes if it can appear anywhere in a
        /// number, but order is not checked, so "1-e" gets through here and is reverted later by
        /// AnalogFilterParam_Validated.
        /// </summary>
        void KeyPress_Validation(object sender, KeyPressEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
            // groupSeparator holds the culture's negative sign, so the minus key is let through by
            // the check below.
            string groupSeparator = numberFormatInfo.NegativeSign;
            string positiveSeparator = numberFormatInfo.PositiveSign;
            string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar))
            {
                return;
            }

            //For 'e' || 'E', allow key e.Handled = false case
            if (e.KeyChar.Equals('e') || e.KeyChar.Equals('E'))
            {
                return;
            }

            else if (decimalSeparator.Contains(keyInput) || keyInput.Equals(groupSeparator))
            {
                // Contains lets through any single character of a multi-character decimal
                // separator.
                return;
            }

            else if (keyInput.Equals(positiveSeparator))
            {
                return;
            }

            else if (e.KeyChar == 8) //Allow Backspace
            {
                return;
            }

            else if (e.KeyChar == 32) //Allow Space bar
            {
                // Space passes for every box. double.Parse with default styles allows leading and
                // trailing white space, so " 2.5 " still validates in en-US.
                return;
            }

            else if (cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
            {
                // The list separator key is allowed only in the SnapTo base-value box, the one box
                // that holds several values.
                if (textFilterSecondParam.Name.Equals(tb.Name))
                {
                    if (CultureInfo.CurrentCulture.TextInfo.ListSeparator.Contains(keyInput))
                    {
                        return;
                    }
                }
            }

            // Marking the event handled drops the keystroke before it reaches the text box.
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the designer components; the base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows.Forms Designer.
        // It can be modified using the Windows.Forms Designer.
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaRetrievalTabControl));
            this.tabControlRetrieval = new System.Windows.Forms.TabControl();
            this.tabPagePrimaryOptions = new System.Windows.Forms.TabPage();
            this.grpDeadbands = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numValueDeadband = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numTimeDeadband = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.grpRowLimit = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numRowLimit = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.grpCyclicAttributes = new System.Windows.Forms.GroupBox();
            this.rpResolution = new ElleLix.HistClient.UI.aaResolutionPicker();
            this.lblCycleCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cboInterpolationType = new System.Windows.Forms.ComboBox();
            this.numCycleCount = new System.Windows.Forms.NumericUpDown();
            this.rdoResolution = new System.Windows.Forms.RadioButton();
            this.rdoCycleCount = new System.Windows.Forms.RadioButton();
            this.chkManualCycles = new System.Windows.Forms.CheckBox();
            this.grpRetrievalMode = new System.Windows.Forms.GroupBox();
            this.cboRetrievalMode = new System.Windows.Forms.ComboBox();
            this.tabPageOtherOptions = new System.Windows.Forms.TabPage();
            this.grpPhantomFilter = new System.Windows.Forms.GroupBox();
            this.chkPhantomCycle = new System.Windows.Forms.CheckBox();
            this.grpAnalogFilter = new System.Windows.Forms.GroupBox();
            this.textFilterSecondParam = new System.Windows.Forms.TextBox();
            this.lblDiscreteLabel2 = new System.Windows.Forms.Label();
            this.lblFilterFirstParam = new System.Windows.Forms.Label();
            this.lblFilterSecParam = new System.Windows.Forms.Label();
            this.textFilterFirstParam = new System.Windows.Forms.TextBox();
            this.cboDiscreteOperator = new System.Windows.Forms.ComboBox();
            this.txtSecFilterParam = new System.Windows.Forms.TextBox();
            this.lblSecParam = new System.Windows.Forms.Label();
            this.textDiscreteCutOffVal = new System.Windows.Forms.TextBox();
            this.lblDiscreteValues = new System.Windows.Forms.Label();
            this.cboAnalogFilters = new System.Windows.Forms.ComboBox();
            this.grpState = new System.Windows.Forms.GroupBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.chkUseState = new System.Windows.Forms.CheckBox();
            this.lblState = new System.Windows.Forms.Label();
            this.lblStateCalculation = new System.Windows.Forms.Label();
            this.cboStateCalculation = new System.Windows.Forms.ComboBox();
            this.grpRules = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboQualityRule = new System.Windows.Forms.ComboBox();
            this.cboTimeStampRule = new System.Windows.Forms.ComboBox();
            this.grpHistoryVersion = new System.Windows.Forms.GroupBox();
            this.rdoOriginal = new System.Windows.Forms.RadioButton();
            this.rdoLatest = new System.Windows.Forms.RadioButton();
            this.tabControlRetrieval.SuspendLayout();
            this.tabPagePrimaryOptions.SuspendLayout();
            this.grpDeadbands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValueDeadband)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeDeadband)).BeginInit();
            this.grpRowLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRowLimit)).BeginInit();
            this.grpCyclicAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCycleCount)).BeginInit();
            this.grpRetrievalMode.SuspendLayout();
            this.tabPageOtherOptions.SuspendLayout();
            this.grpPhantomFilter.SuspendLayout();
            this.grpAnalogFilter.SuspendLayout();
            this.grpState.SuspendLayout();
            this.grpRules.SuspendLayout();
            this.grpHistoryVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlRetrieval
            // 
            this.tabControlRetrieval.Controls.Add(this.tabPagePrimaryOptions);
            this.tabControlRetrieval.Controls.Add(this.tabPageOtherOptions);
            resources.ApplyResources(this.tabControlRetrieval, "tabControlRetrieval");
            this.tabControlRetrieval.Name = "tabControlRetrieval";
            this.tabControlRetrieval.SelectedIndex = 0;
            // 
            // tabPagePrimaryOptions
            // 
            this.tabPagePrimaryOptions.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePrimaryOptions.Controls.Add(this.grpDeadbands);
            this.tabPagePrimaryOptions.Controls.Add(this.grpRowLimit);
            this.tabPagePrimaryOptions.Controls.Add(this.grpCyclicAttributes);
            this.tabPagePrimaryOptions.Controls.Add(this.grpRetrievalMode);
            resources.ApplyResources(this.tabPagePrimaryOptions, "tabPagePrimaryOptions");
            this.tabPagePrimaryOptions.Name = "tabPagePrimaryOptions";
            this.tabPagePrimaryOptions.UseVisualStyleBackColor = true;
            // 
            // grpDeadbands
            // 
            this.grpDeadbands.Controls.Add(this.label8);
            this.grpDeadbands.Controls.Add(this.numValueDeadband);
            this.grpDeadbands.Controls.Add(this.label7);
            this.grpDeadbands.Controls.Add(this.label4);
            this.grpDeadbands.Controls.Add(this.numTimeDeadband);
            this.grpDeadbands.Controls.Add(this.label11);
            resources.ApplyResources(this.grpDeadbands, "grpDeadbands");
            this.grpDeadbands.Name = "grpDeadbands";
            this.grpDeadbands.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numValueDeadband
            // 
            this.numValueDeadband.DecimalPlaces = 2;
            resources.ApplyResources(this.numValueDeadband, "numValueDeadband");
            this.numValueDeadband.Name = "numValueDeadband";
            this.numValueDeadband.ValueChanged += new System.EventHandler(this.numValueDeadband_ValueChanged);
            this.numValueDeadband.Leave += new System.EventHandler(this.numValueDeadband_Leave);
            this.numValueDeadband.Enter += new System.EventHandler(this.numValueDeadband_Enter);
            this.numValueDeadband.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numValueDeadband_KeyDown);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numTimeDeadband
            // 
            resources.ApplyResources(this.numTimeDeadband, "numTimeDeadband");
            this.numTimeDeadband.Name = "numTimeDeadband";
            this.numTimeDeadband.ValueChanged += new System.EventHandler(this.numTimeDeadband_ValueChanged);
            this.numTimeDeadband.Leave += new System.EventHandler(this.numTimeDeadband_Leave);
            this.numTimeDeadband.Enter += new System.EventHandler(this.numTimeDeadband_Enter);
            this.numTimeDeadband.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numTimeDeadband_KeyDown);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // grpRowLimit
            // 
            this.grpRowLimit.Controls.Add(this.label6);
            this.grpRowLimit.Controls.Add(this.numRowLimit);
            this.grpRowLimit.Controls.Add(this.label5);
            resources.ApplyResources(this.grpRowLimit, "grpRowLimit");
            this.grpRowLimit.Name = "grpRowLimit";
            this.grpRowLimit.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numRowLimit
            // 
            resources.ApplyResources(this.numRowLimit, "numRowLimit");
            this.numRowLimit.Name = "numRowLimit";
            this.numRowLimit.ValueChanged += new System.EventHandler(this.numRowLimit_ValueChanged);
            this.numRowLimit.Leave += new System.EventHandler(this.numRowLimit_Leave);
            this.numRowLimit.Enter += new System.EventHandler(this.numRowLimit_Enter);
            this.numRowLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numRowLimit_KeyDown);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // grpCyclicAttributes
            // 
            this.grpCyclicAttributes.Controls.Add(this.rpResolution);
            this.grpCyclicAttributes.Controls.Add(this.lblCycleCount);
            this.grpCyclicAttributes.Controls.Add(this.label3);
            this.grpCyclicAttributes.Controls.Add(this.cboInterpolationType);
            this.grpCyclicAttributes.Controls.Add(this.numCycleCount);
            this.grpCyclicAttributes.Controls.Add(this.rdoResolution);
            this.grpCyclicAttributes.Controls.Add(this.rdoCycleCount);
            this.grpCyclicAttributes.Controls.Add(this.chkManualCycles);
            resources.ApplyResources(this.grpCyclicAttributes, "grpCyclicAttributes");
            this.grpCyclicAttributes.Name = "grpCyclicAttributes";
            this.grpCyclicAttributes.TabStop = false;
            // 
            // rpResolution
            // 
            this.rpResolution.FireOnTextChange = true;
            resources.ApplyResources(this.rpResolution, "rpResolution");
            this.rpResolution.Name = "rpResolution";
            this.rpResolution.Resolution = 0;
            this.rpResolution.Leave += new System.EventHandler(this.rpResolution_Leave);
            this.rpResolution.Enter += new System.EventHandler(this.rpResolution_Enter);
            this.rpResolution.ResolutionChanged += new ElleLix.HistClient.UI.aaResolutionPicker.ResolutionChangedDelegate(this.rpResolution_ResolutionChanged);
            // 
            // lblCycleCount
            // 
            resources.ApplyResources(this.lblCycleCount, "lblCycleCount");
            this.lblCycleCount.Name = "lblCycleCount";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cboInterpolationType
            // 
            this.cboInterpolationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboInterpolationType, "cboInterpolationType");
            this.cboInterpolationType.Name = "cboInterpolationType";
            this.cboInterpolationType.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // numCycleCount
            // 
            resources.ApplyResources(this.numCycleCount, "numCycleCount");
            this.numCycleCount.Name = "numCycleCount";
            this.numCycleCount.ValueChanged += new System.EventHandler(this.numCycleCount_ValueChanged);
            this.numCycleCount.Leave += new System.EventHandler(this.numCycleCount_Leave);
            this.numCycleCount.Enter += new System.EventHandler(this.numCycleCount_Enter);
            this.numCycleCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numCycleCount_KeyDown);
            // 
            // rdoResolution
            // 
            resources.ApplyResources(this.rdoResolution, "rdoResolution");
            this.rdoResolution.Name = "rdoResolution";
            // 
            // rdoCycleCount
            // 
            resources.ApplyResources(this.rdoCycleCount, "rdoCycleCount");
            this.rdoCycleCount.Name = "rdoCycleCount";
            this.rdoCycleCount.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // chkManualCycles
            // 
            resources.ApplyResources(this.chkManualCycles, "chkManualCycles");
            this.chkManualCycles.Name = "chkManualCycles";
            this.chkManualCycles.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // grpRetrievalMode
            // 
            this.grpRetrievalMode.Controls.Add(this.cboRetrievalMode);
            resources.ApplyResources(this.grpRetrievalMode, "grpRetrievalMode");
            this.grpRetrievalMode.Name = "grpRetrievalMode";
            this.grpRetrievalMode.TabStop = false;
            // 
            // cboRetrievalMode
            // 
            this.cboRetrievalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboRetrievalMode, "cboRetrievalMode");
            this.cboRetrievalMode.Name = "cboRetrievalMode";
            this.cboRetrievalMode.SelectedIndexChanged += new System.EventHandler(this.cboRetrievalMode_SelectedIndexChanged);
            // 
            // tabPageOtherOptions
            // 
            this.tabPageOtherOptions.BackColor = System.Drawing.Color.Transparent;
            this.tabPageOtherOptions.Controls.Add(this.grpPhantomFilter);
            this.tabPageOtherOptions.Controls.Add(this.grpAnalogFilter);
            this.tabPageOtherOptions.Controls.Add(this.grpState);
            this.tabPageOtherOptions.Controls.Add(this.grpRules);
            this.tabPageOtherOptions.Controls.Add(this.grpHistoryVersion);
            resources.ApplyResources(this.tabPageOtherOptions, "tabPageOtherOptions");
            this.tabPageOtherOptions.Name = "tabPageOtherOptions";
            this.tabPageOtherOptions.UseVisualStyleBackColor = true;
            this.tabPageOtherOptions.Click += new System.EventHandler(this.tabPageOtherOptions_Click);
            // 
            // grpPhantomFilter
            // 
            this.grpPhantomFilter.Controls.Add(this.chkPhantomCycle);
            resources.ApplyResources(this.grpPhantomFilter, "grpPhantomFilter");
            this.grpPhantomFilter.Name = "grpPhantomFilter";
            this.grpPhantomFilter.TabStop = false;
            // 
            // chkPhantomCycle
            // 
            resources.ApplyResources(this.chkPhantomCycle, "chkPhantomCycle");
            this.chkPhantomCycle.Name = "chkPhantomCycle";
            this.chkPhantomCycle.UseVisualStyleBackColor = true;
            this.chkPhantomCycle.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // grpAnalogFilter
            // 
            this.grpAnalogFilter.Controls.Add(this.textFilterSecondParam);
            this.grpAnalogFilter.Controls.Add(this.lblDiscreteLabel2);
            this.grpAnalogFilter.Controls.Add(this.lblFilterFirstParam);
            this.grpAnalogFilter.Controls.Add(this.lblFilterSecParam);
            this.grpAnalogFilter.Controls.Add(this.textFilterFirstParam);
            this.grpAnalogFilter.Controls.Add(this.cboDiscreteOperator);
            this.grpAnalogFilter.Controls.Add(this.txtSecFilterParam);
            this.grpAnalogFilter.Controls.Add(this.lblSecParam);
            this.grpAnalogFilter.Controls.Add(this.textDiscreteCutOffVal);
            this.grpAnalogFilter.Controls.Add(this.lblDiscreteValues);
            this.grpAnalogFilter.Controls.Add(this.cboAnalogFilters);
            resources.ApplyResources(this.grpAnalogFilter, "grpAnalogFilter");
            this.grpAnalogFilter.Name = "grpAnalogFilter";
            this.grpAnalogFilter.TabStop = false;
            // 
            // textFilterSecondParam
            // 
            resources.ApplyResources(this.textFilterSecondParam, "textFilterSecondParam");
            this.textFilterSecondParam.Name = "textFilterSecondParam";
            this.textFilterSecondParam.TextChanged += new System.EventHandler(this.textFilterSecondParam_TextChanged);
            this.textFilterSecondParam.Enter += new System.EventHandler(this.textFilterSecondParam_Enter);
            // 
            // lblDiscreteLabel2
            // 
            resources.ApplyResources(this.lblDiscreteLabel2, "lblDiscreteLabel2");
            this.lblDiscreteLabel2.Name = "lblDiscreteLabel2";
            // 
            // lblFilterFirstParam
            // 
            resources.ApplyResources(this.lblFilterFirstParam, "lblFilterFirstParam");
            this.lblFilterFirstParam.Name = "lblFilterFirstParam";
            // 
            // lblFilterSecParam
            // 
            resources.ApplyResources(this.lblFilterSecParam, "lblFilterSecParam");
            this.lblFilterSecParam.Name = "lblFilterSecParam";
            // 
            // textFilterFirstParam
            // 
            resources.ApplyResources(this.textFilterFirstParam, "textFilterFirstParam");
            this.textFilterFirstParam.Name = "textFilterFirstParam";
            this.textFilterFirstParam.TextChanged += new System.EventHandler(this.textFilterFirstParam_TextChanged);
            // 
            // cboDiscreteOperator
            // 
            this.cboDiscreteOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDiscreteOperator.FormattingEnabled = true;
            this.cboDiscreteOperator.Items.AddRange(new object[] {
            resources.GetString("cboDiscreteOperator.Items"),
            resources.GetString("cboDiscreteOperator.Items1"),
            resources.GetString("cboDiscreteOperator.Items2"),
            resources.GetString("cboDiscreteOperator.Items3")});
            resources.ApplyResources(this.cboDiscreteOperator, "cboDiscreteOperator");
            this.cboDiscreteOperator.Name = "cboDiscreteOperator";
            this.cboDiscreteOperator.SelectedIndexChanged += new System.EventHandler(this.cboDiscreteOperator_SelectedIndexChanged);
            // 
            // txtSecFilterParam
            // 
            resources.ApplyResources(this.txtSecFilterParam, "txtSecFilterParam");
            this.txtSecFilterParam.Name = "txtSecFilterParam";
            this.txtSecFilterParam.TextChanged += new System.EventHandler(this.txtSecFilterParam_TextChanged);
            // 
            // lblSecParam
            // 
            resources.ApplyResources(this.lblSecParam, "lblSecParam");
            this.lblSecParam.Name = "lblSecParam";
            // 
            // textDiscreteCutOffVal
            // 
            resources.ApplyResources(this.textDiscreteCutOffVal, "textDiscreteCutOffVal");
            this.textDiscreteCutOffVal.Name = "textDiscreteCutOffVal";
            this.textDiscreteCutOffVal.TextChanged += new System.EventHandler(this.textDiscreteCutOffVal_TextChanged);
            // 
            // lblDiscreteValues
            // 
            resources.ApplyResources(this.lblDiscreteValues, "lblDiscreteValues");
            this.lblDiscreteValues.Name = "lblDiscreteValues";
            // 
            // cboAnalogFilters
            // 
            this.cboAnalogFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAnalogFilters.FormattingEnabled = true;
            resources.ApplyResources(this.cboAnalogFilters, "cboAnalogFilters");
            this.cboAnalogFilters.Name = "cboAnalogFilters";
            this.cboAnalogFilters.SelectedIndexChanged += new System.EventHandler(this.cboAnalogFilters_SelectedIndexChanged);
            // 
            // grpState
            // 
            this.grpState.Controls.Add(this.txtState);
            this.grpState.Controls.Add(this.chkUseState);
            this.grpState.Controls.Add(this.lblState);
            this.grpState.Controls.Add(this.lblStateCalculation);
            this.grpState.Controls.Add(this.cboStateCalculation);
            resources.ApplyResources(this.grpState, "grpState");
            this.grpState.Name = "grpState";
            this.grpState.TabStop = false;
            // 
            // txtState
            // 
            resources.ApplyResources(this.txtState, "txtState");
            this.txtState.Name = "txtState";
            this.txtState.TextChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // chkUseState
            // 
            resources.ApplyResources(this.chkUseState, "chkUseState");
            this.chkUseState.Name = "chkUseState";
            this.chkUseState.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // lblState
            // 
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // lblStateCalculation
            // 
            resources.ApplyResources(this.lblStateCalculation, "lblStateCalculation");
            this.lblStateCalculation.Name = "lblStateCalculation";
            // 
            // cboStateCalculation
            // 
            this.cboStateCalculation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboStateCalculation, "cboStateCalculation");
            this.cboStateCalculation.Name = "cboStateCalculation";
            this.cboStateCalculation.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // grpRules
            // 
            this.grpRules.Controls.Add(this.label2);
            this.grpRules.Controls.Add(this.label1);
            this.grpRules.Controls.Add(this.cboQualityRule);
            this.grpRules.Controls.Add(this.cboTimeStampRule);
            resources.ApplyResources(this.grpRules, "grpRules");
            this.grpRules.Name = "grpRules";
            this.grpRules.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboQualityRule
            // 
            this.cboQualityRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQualityRule.DropDownWidth = 165;
            resources.ApplyResources(this.cboQualityRule, "cboQualityRule");
            this.cboQualityRule.Name = "cboQualityRule";
            this.cboQualityRule.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // cboTimeStampRule
            // 
            this.cboTimeStampRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboTimeStampRule, "cboTimeStampRule");
            this.cboTimeStampRule.Name = "cboTimeStampRule";
            this.cboTimeStampRule.SelectedIndexChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // grpHistoryVersion
            // 
            this.grpHistoryVersion.Controls.Add(this.rdoOriginal);
            this.grpHistoryVersion.Controls.Add(this.rdoLatest);
            resources.ApplyResources(this.grpHistoryVersion, "grpHistoryVersion");
            this.grpHistoryVersion.Name = "grpHistoryVersion";
            this.grpHistoryVersion.TabStop = false;
            // 
            // rdoOriginal
            // 
            resources.ApplyResources(this.rdoOriginal, "rdoOriginal");
            this.rdoOriginal.Name = "rdoOriginal";
            // 
            // rdoLatest
            // 
            resources.ApplyResources(this.rdoLatest, "rdoLatest");
            this.rdoLatest.Name = "rdoLatest";
            this.rdoLatest.CheckedChanged += new System.EventHandler(this.ControlSelectionChanged);
            // 
            // aaRetrievalTabControl
            // 
            this.Controls.Add(this.tabControlRetrieval);
            this.Name = "aaRetrievalTabControl";
            resources.ApplyResources(this, "$this");
            this.tabControlRetrieval.ResumeLayout(false);
            this.tabPagePrimaryOptions.ResumeLayout(false);
            this.grpDeadbands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numValueDeadband)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeDeadband)).EndInit();
            this.grpRowLimit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRowLimit)).EndInit();
            this.grpCyclicAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCycleCount)).EndInit();
            this.grpRetrievalMode.ResumeLayout(false);
            this.tabPageOtherOptions.ResumeLayout(false);
            this.grpPhantomFilter.ResumeLayout(false);
            this.grpAnalogFilter.ResumeLayout(false);
            this.grpAnalogFilter.PerformLayout();
            this.grpState.ResumeLayout(false);
            this.grpState.PerformLayout();
            this.grpRules.ResumeLayout(false);
            this.grpHistoryVersion.ResumeLayout(false);
            this.ResumeLayout(false);

        }//InitializeComponent

        /// <summary>
        /// Binds the lists as typed pairs: Mono's list binding takes the item properties from the
        /// array's element type, so over an object[] ValueMember "Object" is not found and
        /// SelectedValue returns the pair itself.
        /// </summary>
        private static aaUtil.aaStringObjectPair[] Pairs(object[] items)
        {
            // The cast throws InvalidCastException if any element returned by aaPopulationServer
            // is not an aaStringObjectPair.
            return Array.ConvertAll(items, item => (aaUtil.aaStringObjectPair)item);
        }

        ///
        ///Sets all the controls for all the enums on this form - properties of the trend
        ///and all other controls
        ///
        public void PopulateControls(bool bItemLevel)
        {
            try
            {
                // Set first so that the selection events raised by each DataSource assignment
                // below neither change enabling nor notify subscribers.
                m_bPopulating = true;
                // Stays false without a server, so a null Server gets the pre-10.2 lists.
                bool serverVersion10pt2orHigher = false;

                if (this.Server != null)
                {
                    serverVersion10pt2orHigher = this.Server.IsVersion10Pt2OrHigher;
                }

                //Set the Retrieval modes On Retrieval mode combo box
                cboRetrievalMode.DataSource = Pairs(aaDBModules.aaPopulationServer.GetRetrievalModes(this.Server, bItemLevel, this.UseStringHistory, this.UIForAddIn));
                cboRetrievalMode.DisplayMember = "DisplayString";
                // ValueMember "Object" makes SelectedValue yield the pair's enum value, which the
                // typed properties cast back to their enum types.
                cboRetrievalMode.ValueMember = "Object";

                if (serverVersion10pt2orHigher)
                {
                    // The test is on the enum name's text. A mode whose name contains RoundTrip or
                    // ValueState gets a family-specific state-calculation list, and only in the
                    // add-in UI.
                    if ((cboRetrievalMode.SelectedValue.ToString().Contains("RoundTrip") || cboRetrievalMode.SelectedValue.ToString().Contains("ValueState")) && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn)
                    {
                        // isRoundTrip asks GetStateCalculations for the round-trip list. It
                        // becomes true only for a RoundTrip mode; a ValueState mode leaves it
                        // false.
                        bool isRoundTrip = false;
                        if (cboRetrievalMode.SelectedValue.ToString().Contains("RoundTrip"))
                        {
                            isRoundTrip = true;
                        }
                        else if (cboRetrievalMode.SelectedValue.ToString().Contains("ValueState"))
                        {
                            isRoundTrip = false;
                        }

                        cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(bItemLevel, isRoundTrip));
                    }

                    else
                    {
                        cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(bItemLevel));
                    }
                }
                else
                {
                    //Set the State calculations
                    cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(bItemLevel));
                }
                cboStateCalculation.DisplayMember = "DisplayString";
                cboStateCalculation.ValueMember = "Object";

                //Set the Time Stamp Rule
                cboTimeStampRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetTimeStampRules(bItemLevel));
                cboTimeStampRule.DisplayMember = "DisplayString";
                cboTimeStampRule.ValueMember = "Object";

                // Both the extended quality list and the analog-filter list need a 10.2 server and
                // the add-in UI. Otherwise cboAnalogFilters keeps whatever source it already had.
                if (serverVersion10pt2orHigher && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn)
                {
                    bool bcounterOrIntegral = false;
                    // Any mode name containing Counter or Integral selects the quality list built
                    // with the counter-or-integral flag set.
                    if (cboRetrievalMode.SelectedValue.ToString().Contains("Counter") || cboRetrievalMode.SelectedValue.ToString().Contains("Integral"))
                    {
                        bcounterOrIntegral = true;
                    }

                    cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(bItemLevel, true, bcounterOrIntegral));

                    cboAnalogFilters.DataSource = Pairs(aaDBModules.aaPopulationServer.GetAnalogFilters(bItemLevel));
                    cboAnalogFilters.DisplayMember = "DisplayString";
                    cboAnalogFilters.ValueMember = "Object";
                }
                else
                {
                    cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(bItemLevel));
                }
                cboQualityRule.DisplayMember = "DisplayString";
                cboQualityRule.ValueMember = "Object";

                //Set the Rules - interpolation types
                cboInterpolationType.DataSource = Pairs(aaDBModules.aaPopulationServer.GetInterpolationTypes(bItemLevel));
                cboInterpolationType.DisplayMember = "DisplayString";
                cboInterpolationType.ValueMember = "Object";

                // Also cleared in the catch below, which logs the failure and rethrows nothing.
                m_bPopulating = false;
            }//try

            catch (Exception e)
            {
                m_bPopulating = false;
                ElleLix.Diagnostics.Logger.LogWarning(string.Format("Error in PopualteControls : {0}", e.Message));
            }//catch
        } //PopulateControls

        /// <summary>
        /// Assigns starting values with m_bPopulating off, so each assignment that changes a
        /// control runs its handler. The retrieval mode is set first because its change handler can
        /// rebuild the state-calculation and quality lists, which would discard values chosen
        /// before it.
        /// </summary>
        public void SetDefaults()
        {
            //Set on all screens
            cboRetrievalMode.SelectedValue = aaDBModules.aaRetrievalMode.CycleCount;
            cboStateCalculation.SelectedValue = aaDBModules.aaStateCalculation.TimeWeighted;
            chkUseState.Checked = false;
            numTimeDeadband.Value = 0;
            numValueDeadband.Value = 0;
            rdoLatest.Checked = true;
            numRowLimit.Value = 0;
            cboTimeStampRule.SelectedValue = aaDBModules.aaTimeStampRules.EndTime;
            cboQualityRule.SelectedValue = aaDBModules.aaQualityRules.Normal;
            // With cycle count chosen and chkManualCycles checked below, UseAutoCycles reads false
            // and the 100-cycle count is in force. The 1000 resolution waits for the user to
            // switch to resolution.
            rdoCycleCount.Checked = true;
            numCycleCount.Value = 100;
            rpResolution.Resolution = 1000;
            cboInterpolationType.SelectedValue = aaDBModules.aaInterpolationType.Undefined;
            chkManualCycles.Checked = true;
            chkPhantomCycle.Checked = true;

        }//SetDefaults

        #region Enabling & Disabling controls
        /// <summary>
        /// Recomputes which controls are enabled or shown from the current selections, the server
        /// version, the UI variant and the config modes. It writes only Enabled and Visible flags,
        /// except in user-defined mode, where it also rebinds two lists.
        /// </summary>
        public void EnableControls()
        {
            bool serverVersion10pt2orHigher = false;

            if (this.Server != null)
            {
                serverVersion10pt2orHigher = this.Server.IsVersion10Pt2OrHigher;
            }

            // Returns before touching any control while PopulateControls is filling the lists.
            if (m_bPopulating)
                return;

            // Only one of chkUseState and lblState is visible at a time. The two overlap, and
            // BringToFront keeps the visible one on top.
            if (UserCanToggleStateUsage)
            {
                chkUseState.BringToFront();
                lblState.Visible = false;
                chkUseState.Visible = true;
            }
            else
            {
                lblState.BringToFront();
                chkUseState.Visible = false;
                lblState.Visible = true;
            }

            // Special-style mode turns on every group except the retrieval mode, then returns, so
            // none of the mode, server or user-defined rules below apply.
            if (m_bSpecialStyleConfigMode)
            {
                //
                // Retrieval Mode
                //
                grpRetrievalMode.Enabled = false;

                //
                // RowLimit
                //
                grpRowLimit.Enabled = true;

                //
                // Cyclic Attributes
                //
                grpCyclicAttributes.Enabled = true;
                cboInterpolationType.Enabled = true;

                //
                // Deadbands
                //
                grpDeadbands.Enabled = true;

                grpHistoryVersion.Enabled = true;
                grpRules.Enabled = true;
                cboTimeStampRule.Enabled = true;
                cboQualityRule.Enabled = true;
                grpState.Enabled = true;
                txtState.Enabled = true;

                return;
            }

            // Without a server, the version 9 or later rules are assumed.
            bool hist9DataServer = true;
            if (null != m_Server)
            {
                hist9DataServer = m_Server.IsVersion9OrHigher;
            }

            //
            // Retrieval Mode Defaults
            //
            grpRetrievalMode.Enabled = cboRetrievalMode.Enabled = true;

            // AppSpecific stands for the mode the host set through AppRetrievalMode. On a pre-9
            // server only CycleCount and Delta are kept, and anything else is handled as
            // CycleCount. Example: AppRetrievalMode Interpolated on a pre-9 server enables
            // controls as for CycleCount.
            aaDBModules.aaRetrievalMode aaRetrievalMode = this.RetrievalMode;
            if (aaRetrievalMode == aaDBModules.aaRetrievalMode.AppSpecific)
            {
                aaRetrievalMode = m_AppRetrievalMode;
                if (false == hist9DataServer &&
                    (aaRetrievalMode != aaDBModules.aaRetrievalMode.CycleCount && aaRetrievalMode != aaDBModules.aaRetrievalMode.Delta))
                {
                    aaRetrievalMode = aaDBModules.aaRetrievalMode.CycleCount;
                }
            }

            
            //
            // State
            //
            bool bEnable = true;    // Default for most case
            // Neither the history version group nor the row-limit group is turned off anywhere
            // later in this method.
            grpHistoryVersion.Enabled = bEnable;

            //
            // RowLimit
            //
            grpRowLimit.Enabled = bEnable;

            
            //
            // State Group Box
            //
            bEnable = (aaRetrievalMode == aaDBModules.aaRetrievalMode.ValueStateTime || aaRetrievalMode == aaDBModules.aaRetrievalMode.ValueStateSingle);
            // Only the ValueStateTime and ValueStateSingle modes enable the state group here;
            // user-defined mode can turn it on later.
            grpState.Enabled = bEnable;
            // txtState is editable when its group is on and either chkUseState is ticked or state
            // use is forced. Example: ValueStateSingle, box unticked, toggling allowed gives an
            // enabled group with a disabled text box.
            bool bTxtState_Enabled = (chkUseState.Checked || (!UserCanToggleStateUsage));
            txtState.Enabled = (!bEnable) ? false : bTxtState_Enabled;
            // When the host forbids toggling auto cycles, the manual-cycles box is hidden
            // outright, not just disabled.
            chkManualCycles.Visible = UserCanToggleAutoCycles;

            //
            // Deadbands
            //
            bEnable = (aaRetrievalMode == aaDBModules.aaRetrievalMode.Delta);
            // Deadbands start enabled only for Delta. The switch below never disables them again,
            // and user-defined mode re-enables them.
            grpDeadbands.Enabled = bEnable;

            aaDBModules.aaRetrievalMode sAnalogFilter = aaRetrievalMode;
            // Newer-server branch. Each case sets the rules, cyclic attributes and interpolation
            // for one group of modes. The cyclic part repeats: with manual cycles the radio pair
            // decides whether numCycleCount or rpResolution is editable; with auto cycles all four
            // inputs are disabled.
            if (null == m_Server || hist9DataServer)
            {
                //
                // Use hist9 or better rules for cyclic attributes
                //
                switch (sAnalogFilter)
                {
                    case aaDBModules.aaRetrievalMode.CycleCount:
                        {
                            grpRules.Enabled = true;
                            cboTimeStampRule.Enabled = true;
                            // CycleCount offers the time-stamp rule but neither the quality rule
                            // nor an interpolation type.
                            cboQualityRule.Enabled = false;
                            
                            //Cyclic Attributes
                            grpCyclicAttributes.Enabled = true;
                            chkManualCycles.Enabled = UserCanToggleAutoCycles;
                            if (!this.UseAutoCycles)
                            {
                                rdoCycleCount.Enabled = true;
                                rdoResolution.Enabled = true;

                                if (rdoCycleCount.Checked)
                                {
                                    numCycleCount.Enabled = true;
                                    rpResolution.Enabled = false;
                                }
                                else
                                {
                                    numCycleCount.Enabled = false;
                                    rpResolution.Enabled = true;
                                }
                            }

                            else
                            {
                                rdoCycleCount.Enabled = false;
                                rdoResolution.Enabled = false;
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = false;
                            }

                            cboInterpolationType.Enabled = false;
                        }//CycleCount
                        break;

                    // Delta turns off the rules and cyclic attribute groups. Their child controls
                    // keep their own flags but cannot be used while the group is disabled.
                    case aaDBModules.aaRetrievalMode.Delta:
                        //Delta
                        {
                            grpDeadbands.Enabled = true;

                            grpRules.Enabled = false;
                            grpCyclicAttributes.Enabled = false;
                        }//Delta
                        break;

                    // Only the two groups are switched off; the individual rule and interpolation
                    // flags keep the values from the previous pass.
                    case aaDBModules.aaRetrievalMode.BestFit:
                        {
                            grpRules.Enabled = false;
                            grpCyclicAttributes.Enabled = false;
                        }
                        break;

                    // Full, EntryExit and BestFitAdv enable both rules and the interpolation type.
                    case aaDBModules.aaRetrievalMode.Full:
                    case aaDBModules.aaRetrievalMode.EntryExit:
                    case aaDBModules.aaRetrievalMode.BestFitAdv:
                    {   
                        grpRules.Enabled = true;
                        cboTimeStampRule.Enabled = true;
                        cboQualityRule.Enabled = true;

                        //Cyclic Attributes
                        grpCyclicAttributes.Enabled = true;
                        chkManualCycles.Enabled = UserCanToggleAutoCycles;
                        if (!this.UseAutoCycles)
                        {
                            rdoCycleCount.Enabled = true;
                            rdoResolution.Enabled = true;

                            if (rdoCycleCount.Checked)
                            {
                                numCycleCount.Enabled = true;
                                rpResolution.Enabled = false;
                            }
                            else
                            {
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = true;
                            }
                        }

                        else
                        {
                            rdoCycleCount.Enabled = false;
                            rdoResolution.Enabled = false;
                            numCycleCount.Enabled = false;
                            rpResolution.Enabled = false;
                        }

                        cboInterpolationType.Enabled = true;
                    }//Full
                    break;

	                // Interpolated keeps the quality rule and interpolation type but disables the
	                // time-stamp rule.
	                case aaDBModules.aaRetrievalMode.Interpolated:
                    {
                        grpRules.Enabled = true;
                        cboTimeStampRule.Enabled = false;
                        cboQualityRule.Enabled = true;

                        //Cyclic Attributes
                        grpCyclicAttributes.Enabled = true;
                        chkManualCycles.Enabled = UserCanToggleAutoCycles;
                        if (!this.UseAutoCycles)
                        {
                            rdoCycleCount.Enabled = true;
                            rdoResolution.Enabled = true;

                            if (rdoCycleCount.Checked)
                            {
                                numCycleCount.Enabled = true;
                                rpResolution.Enabled = false;
                            }
                            else
                            {
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = true;
                            }
                        }

                        else
                        {
                            rdoCycleCount.Enabled = false;
                            rdoResolution.Enabled = false;
                            numCycleCount.Enabled = false;
                            rpResolution.Enabled = false;
                        }

                        cboInterpolationType.Enabled = true;
                    }//Interpolated
                    break;

                    //FullTrusted, 
                    case aaDBModules.aaRetrievalMode.FullTrusted:
                    //BestFitAdvTrusted
                    case aaDBModules.aaRetrievalMode.BestFitAdvTrusted:
                    {
                        //Cyclic Attributes
                        grpRules.Enabled = true;
                        // Both trusted modes offer the quality rule only, with no time-stamp rule
                        // and no interpolation type.
                        cboTimeStampRule.Enabled = false;
                        cboQualityRule.Enabled = true;
                        grpCyclicAttributes.Enabled = true;
                        chkManualCycles.Enabled = UserCanToggleAutoCycles;
                        if (!this.UseAutoCycles)
                        {
                            rdoCycleCount.Enabled = true;
                            rdoResolution.Enabled = true;

                            if (rdoCycleCount.Checked)
                            {
                                numCycleCount.Enabled = true;
                                rpResolution.Enabled = false;
                            }
                            else
                            {
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = true;
                            }
                        }

                        else
                        {
                            rdoCycleCount.Enabled = false;
                            rdoResolution.Enabled = false;
                            numCycleCount.Enabled = false;
                            rpResolution.Enabled = false;
                        }

                        cboInterpolationType.Enabled = false;
	                }//FullTrusted
                    break;

                    // Average keeps only the quality rule and turns the cyclic attributes off.
                    case aaDBModules.aaRetrievalMode.Average:
                    {
                        grpRules.Enabled = true;
                        cboTimeStampRule.Enabled = false;
                        cboQualityRule.Enabled = true;

                        grpCyclicAttributes.Enabled = false;
                    }//Average
                    break;

                    // RoundTrip enables both rules but not the interpolation type.
                    case aaDBModules.aaRetrievalMode.RoundTrip:
                    {
                        //Cyclic Attributes
                        grpRules.Enabled = true;
                        cboTimeStampRule.Enabled = true;
                        cboQualityRule.Enabled = true;
                        grpCyclicAttributes.Enabled = true;
                        chkManualCycles.Enabled = UserCanToggleAutoCycles;
                        if (!this.UseAutoCycles)
                        {
                            rdoCycleCount.Enabled = true;
                            rdoResolution.Enabled = true;

                            if (rdoCycleCount.Checked)
                            {
                                numCycleCount.Enabled = true;
                                rpResolution.Enabled = false;
                            }
                            else
                            {
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = true;
                            }
                        }

                        else
                        {
                            rdoCycleCount.Enabled = false;
                            rdoResolution.Enabled = false;
                            numCycleCount.Enabled = false;
                            rpResolution.Enabled = false;
                        }

                        cboInterpolationType.Enabled = false;
                    }//RoundTrip
                    break;

                    // ValueState modes enable grpState again (the check above already did). They
                    // drop the quality rule when WideFormat is set.
                    case aaDBModules.aaRetrievalMode.ValueStateTime:
                    case aaDBModules.aaRetrievalMode.ValueStateSingle:
                    {
                        //Enable state grp box
                        grpState.Enabled = true;

                        //Cyclic Attributes
                        grpRules.Enabled = true;
                        cboTimeStampRule.Enabled = true;
                        cboQualityRule.Enabled = (this.m_bWideFormat) ? false : true;
                        grpCyclicAttributes.Enabled = true;
                        chkManualCycles.Enabled = UserCanToggleAutoCycles;
                        if (!this.UseAutoCycles)
                        {
                            rdoCycleCount.Enabled = true;
                            rdoResolution.Enabled = true;

                            if (rdoCycleCount.Checked)
                            {
                                numCycleCount.Enabled = true;
                                rpResolution.Enabled = false;
                            }
                            else
                            {
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = true;
                            }
                        }

                        else
                        {
                            rdoCycleCount.Enabled = false;
                            rdoResolution.Enabled = false;
                            numCycleCount.Enabled = false;
                            rpResolution.Enabled = false;
                        }

                        cboInterpolationType.Enabled = false;
                    }//ValueState
                    break;                                   

                    //AppSpecific:
                    default:
                        // A mode with no case leaves rules, cyclic attributes and interpolation as
                        // the previous pass left them.
                        break;
                }//switch
            }//if server is hist9.0 or better

            else
            {
                //
                // Rules
                //

                //Old hist, Disable the controls that are not applicable.
                //1. Interpolation type
                cboInterpolationType.Enabled = false;

                //2. Group box
                grpRules.Enabled = false;

                sAnalogFilter = aaRetrievalMode;

                // Pre-9 servers handle only CycleCount and Delta here. Any other mode keeps the
                // cyclic group's previous state.
                switch (sAnalogFilter)
                {
                    case aaDBModules.aaRetrievalMode.CycleCount:
                        //Cyclic Attributes
                        grpCyclicAttributes.Enabled = true;
                        chkManualCycles.Enabled = UserCanToggleAutoCycles;
                        if (!this.UseAutoCycles)
                        {
                            rdoCycleCount.Enabled = true;
                            rdoResolution.Enabled = true;

                            if (rdoCycleCount.Checked)
                            {
                                numCycleCount.Enabled = true;
                                rpResolution.Enabled = false;
                            }
                            else
                            {
                                numCycleCount.Enabled = false;
                                rpResolution.Enabled = true;
                            }
                        }

                        else
                        {
                            rdoCycleCount.Enabled = false;
                            rdoResolution.Enabled = false;
                            numCycleCount.Enabled = false;
                            rpResolution.Enabled = false;
                        }
                        break;

                    case aaDBModules.aaRetrievalMode.Delta:
                        //Delta
                        grpDeadbands.Enabled = true;

                        grpCyclicAttributes.Enabled = false;
                        break;
                }//switch
            }//hist 8.0 or less
            
            // The filter groups are shown and enabled only for a 10.2 server in the add-in UI.
            // Otherwise they are disabled, and their visibility is left unchanged.
            if (serverVersion10pt2orHigher && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn)
            {
                //
                // Enable PhantomCycle GroupBox
                //
                grpAnalogFilter.Visible = true;
                grpPhantomFilter.Visible = true;
                grpAnalogFilter.Enabled = true;
                grpPhantomFilter.Enabled = true;
            }

            else
            {
                grpAnalogFilter.Enabled = false;
                grpPhantomFilter.Enabled = false;
            }

            // User-defined mode runs last and overrides the mode rules: almost everything is
            // enabled, interpolation is turned off and both filter groups are hidden.
            if (m_UserDefinedConfigMode)
            {
                //Set the controls except Retrieval mode
                //
                // Cyclic Attributes
                //
                cboInterpolationType.Enabled = false;

                //
                // Deadbands
                //
                grpDeadbands.Enabled = true;
                grpState.Enabled = true;
                // Unlike the mode rules, this enables txtState whether or not chkUseState is
                // ticked.
                txtState.Visible = true;
                txtState.Enabled = true; 

                //Cyclic Attributes
                grpCyclicAttributes.Enabled = true;

                grpHistoryVersion.Enabled = true;
                grpRules.Enabled = true;
                cboTimeStampRule.Enabled = true;

                //Additional for user defined mode - show more controls
                grpAnalogFilter.Visible = false;
                grpPhantomFilter.Visible = false;

                cboQualityRule.Enabled = true;
                // The lists are rebound for the level in TrendItemLevelSelected. With 10.2 and the
                // add-in UI, the quality list uses the same arguments PopulateControls uses for a
                // Counter or Integral mode, and the state list is the non-round-trip one.
                if (serverVersion10pt2orHigher && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn)
                {
                    cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(TrendItemLevelSelected, true, true));

                    //Set the State calculations
                    cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(TrendItemLevelSelected, false));
                }
                else
                {
                    cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(TrendItemLevelSelected));

                    //Set the State calculations
                    cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(TrendItemLevelSelected));
                }
            }
        }//EnableControls
        #endregion

        #region Properties
        /// <summary>
        /// Sets the group directly; the next EnableControls run overwrites this.
        /// </summary>
        public bool EnableAnalogFilter
        {
            set { this.grpAnalogFilter.Enabled = value; } 
            get { return this.grpAnalogFilter.Enabled; }
        }//EnableAnalogFilter

        /// <summary>
        /// EnableControls and UserDefinedConfigMode can change this visibility again later.
        /// </summary>
        public bool ShowAnalogFilter
        {
            set { this.grpAnalogFilter.Visible = value; }
            get { return this.grpAnalogFilter.Visible; }
        }//ShowAnalogFilter

        /// <summary>
        /// EnableControls and UserDefinedConfigMode can change this visibility again later.
        /// </summary>
        public bool ShowPhantomFilter
        {
            set { this.grpPhantomFilter.Visible = value; }
            get { return this.grpPhantomFilter.Visible; }
        }//ShowPhantomFilter
        #endregion

        #region Event Handling Routines
        /// <summary>
        /// Single exit point for SelectionChanged. It does nothing while populating or when there
        /// are no subscribers.
        /// </summary>
        private void FireSelectionChanged(object sender, EventArgs e)
        {
            if (m_bPopulating)
                return;

            if (SelectionChanged != null)
            {
                this.SelectionChanged(sender, e);
            }
        }//FireSelectionChanged

        /// <summary>
        /// Shared handler. Enabling is refreshed before subscribers are told, so they see the new
        /// enabled state. Exceptions from either step, including ones thrown by subscribers, are
        /// logged as warnings and not rethrown.
        /// </summary>
        private void ControlSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                //First make sure anything that needs to be disabled is disabled
                EnableControls();

                //Now fire the event to call all the subscribers
                FireSelectionChanged(sender, e);
            }//try

            catch (Exception exception)
            {
                ElleLix.Diagnostics.Logger.LogWarning( "Exception in ControlSelectionChanged : " + exception.Message );
            }//catch
        }//ControlSelectionChanged

        /// <summary>
        /// Records the text shown when the box gets focus, so Leave can tell whether anything
        /// changed.
        /// </summary>
        private void numRowLimit_Enter(object sender, EventArgs e)
        {
            m_RowLimitOnEnter = numRowLimit.Text;
        }

        /// <summary>
        /// Reports on leaving only when the value's string differs from the recorded text. The
        /// other handlers refresh that text whenever they report, so a change they already sent is
        /// not sent twice.
        /// </summary>
        private void numRowLimit_Leave(object sender, EventArgs e)
        {
            string valueOnLeave = numRowLimit.Value.ToString();
            if (valueOnLeave.CompareTo(m_RowLimitOnEnter) != 0)
            {
                this.ControlSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Attached only while FireApplyEvent is true. It reports on every text edit and records
        /// the text so that the next Leave stays quiet.
        /// </summary>
        private void numRowLimit_TextChanged(object sender, EventArgs e)
        {
            if (this.FireApplyEvent)
            {
                m_RowLimitOnEnter = numRowLimit.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Return reports at once instead of waiting for the box to lose focus.
        /// </summary>
        private void numRowLimit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_RowLimitOnEnter = numRowLimit.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Raised for spinner clicks and for code that sets Value, such as SetDefaults or the
        /// RowLimit property; each report runs EnableControls again.
        /// </summary>
        private void numRowLimit_ValueChanged(object sender, EventArgs e)
        {
            m_RowLimitOnEnter = numRowLimit.Text;
            this.ControlSelectionChanged(sender, e);
        }

        /// <summary>
        /// Uses the same record-and-compare scheme as the row-limit handlers.
        /// </summary>
        private void numCycleCount_Enter(object sender, EventArgs e)
        {
            m_CycleCountOnEnter = numCycleCount.Text;
        }

        private void numCycleCount_Leave(object sender, EventArgs e)
        {
            string valueOnLeave = numCycleCount.Value.ToString();
            if (valueOnLeave.CompareTo(m_CycleCountOnEnter) != 0)
            {
                this.ControlSelectionChanged(sender, e);
            }
        }
        
        private void numCycleCount_TextChanged(object sender, EventArgs e)
        {
            if (this.FireApplyEvent)
            {
                m_CycleCountOnEnter = numCycleCount.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        private void numCycleCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_CycleCountOnEnter = numCycleCount.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Also raised by the CycleCount property and by SetDefaults, which sets 100.
        /// </summary>
        private void numCycleCount_ValueChanged(object sender, EventArgs e)
        {
            m_CycleCountOnEnter = numCycleCount.Text;
            this.ControlSelectionChanged(sender, e);
        }

        /// <summary>
        /// Uses the same record-and-compare scheme as the row-limit handlers.
        /// </summary>
        private void numTimeDeadband_Enter(object sender, EventArgs e)
        {
            m_TimeDeadbandOnEnter = numTimeDeadband.Text;
        }

        private void numTimeDeadband_Leave(object sender, EventArgs e)
        {
            string valueOnLeave = numTimeDeadband.Value.ToString();
            if (valueOnLeave.CompareTo(m_TimeDeadbandOnEnter) != 0)
            {
                this.ControlSelectionChanged(sender, e);
            }
        }

        private void numTimeDeadband_TextChanged(object sender, EventArgs e)
        {
            if (this.FireApplyEvent)
            {
                m_TimeDeadbandOnEnter = numTimeDeadband.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        private void numTimeDeadband_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_TimeDeadbandOnEnter = numTimeDeadband.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// ValueChanged is wired permanently in InitializeComponent, whereas TextChanged is
        /// attached only through FireApplyEvent.
        /// </summary>
        private void numTimeDeadband_ValueChanged(object sender, EventArgs e)
        {
            m_TimeDeadbandOnEnter = numTimeDeadband.Text;
            this.ControlSelectionChanged(sender, e);
        }

        /// <summary>
        /// Uses the same record-and-compare scheme as the row-limit handlers.
        /// </summary>
        private void numValueDeadband_Enter(object sender, EventArgs e)
        {
            m_ValueDeadbandOnEnter = numValueDeadband.Text;
        }

        private void numValueDeadband_Leave(object sender, EventArgs e)
        {
            string valueOnLeave = numValueDeadband.Value.ToString();
            if (valueOnLeave.CompareTo(m_ValueDeadbandOnEnter) != 0)
            {
                this.ControlSelectionChanged(sender, e);
            }
        }

        private void numValueDeadband_TextChanged(object sender, EventArgs e)
        {
            if (this.FireApplyEvent)
            {
                m_ValueDeadbandOnEnter = numValueDeadband.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        private void numValueDeadband_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                m_ValueDeadbandOnEnter = numValueDeadband.Text;
                this.ControlSelectionChanged(sender, e);
            }
        }

        private void numValueDeadband_ValueChanged(object sender, EventArgs e)
        {
            m_ValueDeadbandOnEnter = numValueDeadband.Text;
            this.ControlSelectionChanged(sender, e);
        }

        /// <summary>
        /// Goes straight to subscribers without EnableControls. EnableControls never reads the
        /// resolution value, so there is nothing to re-enable.
        /// </summary>
        private void rpResolution_ResolutionChanged(object sender, EventArgs args)
        {
            FireSelectionChanged(sender, args);
        }

        /// <summary>
        /// Tells listeners that the picker now has focus (true); Leave sends false.
        /// </summary>
        private void rpResolution_Enter(object sender, EventArgs e)
        {
            if (this.ResolutionControlEvent != null)
            {
                ResolutionControlEventArgs al = new ResolutionControlEventArgs(true);

                this.ResolutionControlEvent (sender, al);
            }
        }

        private void rpResolution_Leave(object sender, EventArgs e)
        {
            if ( this.ResolutionControlEvent != null )
            {
                ResolutionControlEventArgs al = new ResolutionControlEventArgs ( false );
                
                this.ResolutionControlEvent ( sender, al );
            }
        }
        #endregion

        #region Ordinary Properties
        /// <summary>
        /// The setter only stores the reference. PopulateControls and EnableControls must run
        /// afterwards for the new server's version to show in the lists and enabling.
        /// </summary>
        public aaDBModules.IServerBase Server
        {
            get { return m_Server; }
            set { m_Server = value; }
        }

        /// <summary>
        /// Read only by PopulateControls when it asks for the retrieval modes.
        /// </summary>
        public bool UseStringHistory
        {
            get
            {
                return m_bUseStringHistory;
            }
            set
            {
                m_bUseStringHistory = value;
            }
        }

        #region ConfigMode
        /// <summary>
        /// Write-only. When on, it hides the mode, cycle and state-calculation inputs, then re-runs
        /// EnableControls, which takes its special-style branch.
        /// </summary>
        public bool SpecialStyleConfigMode
        {
            set
            {
                m_bSpecialStyleConfigMode = value;

                cboRetrievalMode.Visible = !m_bSpecialStyleConfigMode;
                chkManualCycles.Visible = !m_bSpecialStyleConfigMode;
                rdoCycleCount.Visible = !m_bSpecialStyleConfigMode;
                numCycleCount.Visible = !m_bSpecialStyleConfigMode;
                lblCycleCount.Visible = !m_bSpecialStyleConfigMode;
                rdoResolution.Visible = !m_bSpecialStyleConfigMode;
                rpResolution.Visible = !m_bSpecialStyleConfigMode;
                lblStateCalculation.Visible = !m_bSpecialStyleConfigMode;
                cboStateCalculation.Visible = !m_bSpecialStyleConfigMode;

                EnableControls();
            }//set
        }//SpecialStyleConfigMode

        /// <summary>
        /// Setting it hides the filter, row-limit and retrieval-mode groups and re-runs
        /// EnableControls; clearing it shows those groups again.
        /// </summary>
        public bool UserDefinedConfigMode
        {
            get
            {
                return m_UserDefinedConfigMode;
            }

            set
            {
                m_UserDefinedConfigMode = value;
  
                grpAnalogFilter.Visible = !m_UserDefinedConfigMode;
                grpPhantomFilter.Visible = !m_UserDefinedConfigMode;
                grpRowLimit.Visible = !m_UserDefinedConfigMode;
                grpRetrievalMode.Visible = !m_UserDefinedConfigMode;
                EnableControls();
            }
        }//ConfigMode
        #endregion

        /// <summary>
        /// Write-only. EnableControls reads it for the ValueState modes the next time it runs.
        /// </summary>
        public bool WideFormat
        {
            set { m_bWideFormat = value; }
        }//WideFormat

        /// <summary>
        /// Auto cycles are the inverse of the manual-cycles box: unchecked means auto.
        /// </summary>
        public bool UseAutoCycles
        {
            get
            {
                if ( false == chkManualCycles.Checked )
                {
                    return true;
                }//if

                else
                {
                    return false;
                }//else
            }//get

            set
            {
                // The box is checked first and then cleared for auto. Setting true on an already
                // unchecked box therefore toggles it twice and raises CheckedChanged, and with it
                // ControlSelectionChanged, twice.
                chkManualCycles.Checked = true;

                if (value)
                {
                    chkManualCycles.Checked = false;
                }//if
            }//set
        }//UseAutoCycles

        /// <summary>
        /// Stored only; EnableControls reads it to show and enable chkManualCycles on its next run.
        /// </summary>
        public bool UserCanToggleAutoCycles
        {
            get { return m_bUserCanToggleAutoCycles; }
            set { m_bUserCanToggleAutoCycles = value; }
        }//UserCanToggleAutoCycles

        public bool FireResolutionEventOnTextChange
        {
            get { return this.rpResolution.FireOnTextChange; }
            set { this.rpResolution.FireOnTextChange = value; }
        }

        /// <summary>
        /// Reads CycleCount when nothing is selected. Otherwise it casts SelectedValue, which holds
        /// the enum because ValueMember is Object.
        /// </summary>
        public aaDBModules.aaRetrievalMode RetrievalMode
        {
            get 
            {
                if (null == cboRetrievalMode.SelectedItem)
                {
                    return aaDBModules.aaRetrievalMode.CycleCount;
                }

                return (aaDBModules.aaRetrievalMode)cboRetrievalMode.SelectedValue;
            }

            set
            {
                // Captured before the assignment, so a failed or unmatched value can fall back to
                // it.
                aaDBModules.aaRetrievalMode oldRetrievalMode = this.RetrievalMode;
                try
                {
                    cboRetrievalMode.SelectedValue = value;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());
                    cboRetrievalMode.SelectedValue = oldRetrievalMode;
                }
                
                // If the assignment leaves nothing selected, for example because the mode is
                // missing from the bound list, the previous mode is selected again.
                if (null == cboRetrievalMode.SelectedValue)
                {
                    cboRetrievalMode.SelectedValue = oldRetrievalMode;
                } 
            }
        }//RetrievalMode

        /// <summary>
        /// Write-only. AppSpecific is ignored, so EnableControls always has a concrete mode to use
        /// in its place.
        /// </summary>
        public aaDBModules.aaRetrievalMode AppRetrievalMode
        {
            set
            {
                if (value != aaDBModules.aaRetrievalMode.AppSpecific)
                {
                    m_AppRetrievalMode = value;
                }
            }
        }

        /// <summary>
        /// Reads TimeWeighted when nothing is selected. An assignment that throws is logged and the
        /// previous calculation is selected again.
        /// </summary>
        public aaDBModules.aaStateCalculation StateCalculation
        {
            get
            {
                if (null == cboStateCalculation.SelectedItem)
                {
                    return aaDBModules.aaStateCalculation.TimeWeighted;
                }

                return (aaDBModules.aaStateCalculation)cboStateCalculation.SelectedValue;
            }

            set 
            {
                aaDBModules.aaStateCalculation oldStateCalc = this.StateCalculation;
                try
                {
                    cboStateCalculation.SelectedValue = value;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());

                    cboStateCalculation.SelectedValue = oldStateCalc;
                }
            }
        }//StateCalculation

        public bool EnablePhantomCycle
        {
            get { return grpPhantomFilter.Enabled; }
            set { grpPhantomFilter.Enabled = value; }
        }

        public bool PhantomCycleSelected
        {
            set { chkPhantomCycle.Checked = value; }
            get { return ((this.grpPhantomFilter.Enabled) && (chkPhantomCycle.Checked)); }    //If the group is disabled then nothing
                                                                                             //is selected both for add-in and product.
        }

        /// <summary>
        /// When the host forbids toggling, the box is ticked whatever the value, and the getter
        /// then reports true in any case.
        /// </summary>
        public bool UseState
        {
            set
            {
                bool oldBool = value;
                if (!UserCanToggleStateUsage)
                {
                    oldBool = true;
                }
           
                bool oldState = this.chkUseState.Checked;
                try
                {
                    this.chkUseState.Checked = oldBool;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());

                    this.chkUseState.Checked = oldState;
                }
            }//set

            get 
            {
                if(!UserCanToggleStateUsage)
                {
                    return true;
                }

                return chkUseState.Checked;
            }
        }//UseState

        /// <summary>
        /// Stored only; EnableControls swaps chkUseState and lblState on its next run.
        /// </summary>
        public bool UserCanToggleStateUsage
        {
            set { m_bUserCanToggleStateUsage = value; }			
            get { return m_bUserCanToggleStateUsage; }
        }

        /// <summary>
        /// Setting the text raises TextChanged, which re-runs enabling and notifies subscribers.
        /// </summary>
        public string State
        {
            set 
            {
                string oldText = txtState.Text;

                try
                {
                    txtState.Text = value;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());

                    txtState.Text = oldText;
                }
            }//set

            get { return txtState.Text; }
        }//State

        /// <summary>
        /// Reads EndTime when nothing is selected; an assignment that throws is logged and the
        /// previous rule is restored.
        /// </summary>
        public aaDBModules.aaTimeStampRules TimeStampRule
        {
            get
            {
                if (null == cboTimeStampRule.SelectedItem)
                {
                    return aaDBModules.aaTimeStampRules.EndTime;
                }

                return (aaDBModules.aaTimeStampRules)cboTimeStampRule.SelectedValue;
            }

            set
            {
                aaDBModules.aaTimeStampRules oldTimeStampRule = this.TimeStampRule;
                try
                {
                    cboTimeStampRule.SelectedValue = value;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());

                    cboTimeStampRule.SelectedValue = oldTimeStampRule;
                }
            }
        }//TimeStampRule

        /// <summary>
        /// Reads Normal when nothing is selected; an assignment that throws is logged and the
        /// previous rule is restored.
        /// </summary>
        public aaDBModules.aaQualityRules QualityRule
        {
            get
            {
                if (null == cboQualityRule.SelectedItem)
                {
                    return aaDBModules.aaQualityRules.Normal;
                }

                return (aaDBModules.aaQualityRules)cboQualityRule.SelectedValue;
            }

            set
            {
                aaDBModules.aaQualityRules oldQualityRule = this.QualityRule;
                try
                {
                    cboQualityRule.SelectedValue = value;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());

                    cboQualityRule.SelectedValue = oldQualityRule;
                }
            }
        }//QualityRule

        /// <summary>
        /// The getter truncates the decimal toward zero. The setter throws
        /// ArgumentOutOfRangeException for negative values because of the spin box's zero minimum.
        /// </summary>
        public int TimeDeadband
        {
            get { return (int)numTimeDeadband.Value; }
            set { numTimeDeadband.Value = value; }
        }//TimeDeadband

        /// <summary>
        /// Converts double to decimal and back; setting a value outside 0 to 100 throws.
        /// </summary>
        public double ValueDeadband
        {
            get { return (double)numValueDeadband.Value; }
            set { numValueDeadband.Value = (decimal)value; }
        }//ValueDeadband

        /// <summary>
        /// Any value other than Original selects Latest.
        /// </summary>
        public aaDBModules.aaRetrievalVersion HistoryVersion
        {
            get
            {
                if (true == rdoLatest.Checked)
                {
                    return aaDBModules.aaRetrievalVersion.Latest;
                }

                return aaDBModules.aaRetrievalVersion.Original;
            }

            set
            {
                if (value == aaDBModules.aaRetrievalVersion.Original)
                {
                    rdoOriginal.Checked = true;
                    rdoLatest.Checked = false;
                }

                else
                {
                    rdoOriginal.Checked = false;
                    rdoLatest.Checked = true;
                }
            }
        }//HistoryVersion

        /// <summary>
        /// True selects resolution and false selects cycle count. Either change raises the cyclic
        /// handlers, which re-run EnableControls.
        /// </summary>
        public bool UseResolution
        {
            get
            {
                return rdoResolution.Checked;
            }

            set
            {
                if (value)
                {
                    rdoResolution.Checked = true;
                    rdoCycleCount.Checked = false;
                }

                else
                {
                    rdoResolution.Checked = false;
                    rdoCycleCount.Checked = true;
                }
            }
        }//UseResolution

        /// <summary>
        /// The setter throws for negative values because of the zero minimum; the getter truncates
        /// any fraction.
        /// </summary>
        public int CycleCount
        {
            get { return (int)numCycleCount.Value; }
            set { numCycleCount.Value = (decimal)value; }
        }//CycleCount

        public int Resolution
        {
            get { return rpResolution.Resolution; }
            set { rpResolution.Resolution = value; }
        }//Resolution

        /// <summary>
        /// Zero is allowed and is the default set by SetDefaults; negative values throw on set.
        /// </summary>
        public int RowLimit
        {
            get { return (int)numRowLimit.Value; }
            set { numRowLimit.Value = value; }
        }//HistoryRetrievalMode

        /// <summary>
        /// Reads Undefined when nothing is selected; an assignment that throws is logged and the
        /// previous type is restored.
        /// </summary>
        public aaDBModules.aaInterpolationType InterpolationType
        {
            get
            {
                if (null == cboInterpolationType.SelectedItem)
                {
                    return aaDBModules.aaInterpolationType.Undefined;
                }

                return (aaDBModules.aaInterpolationType)cboInterpolationType.SelectedValue;
            }

            set
            {
                aaDBModules.aaInterpolationType oldInterpType = this.InterpolationType;
                try
                {
                    cboInterpolationType.SelectedValue = value;
                }
                catch (Exception ex)
                {
                    ElleLix.Diagnostics.Logger.LogError(ex.ToString());

                    cboInterpolationType.SelectedValue = oldInterpType;
                }
            }
        }//InterpolationType

        /// <summary>
        /// Adds or removes the four TextChanged handlers. Removing them first whenever they are
        /// attached means setting true twice still leaves one subscription each; removal with a new
        /// delegate works because delegates compare by target and method.
        /// </summary>
        public bool FireApplyEvent
        {
            get
            {
                return m_bFireApplyEvent;
            }
            set
            {
                if (m_bFireApplyEvent)
                {
                    this.numRowLimit.TextChanged -= new System.EventHandler(this.numRowLimit_TextChanged);
                    this.numCycleCount.TextChanged -= new System.EventHandler(this.numCycleCount_TextChanged);
                    this.numTimeDeadband.TextChanged -= new System.EventHandler(this.numTimeDeadband_TextChanged);
                    this.numValueDeadband.TextChanged -= new System.EventHandler(this.numValueDeadband_TextChanged);
                }

                m_bFireApplyEvent = value;

                if (m_bFireApplyEvent)
                {
                    this.numRowLimit.TextChanged += new System.EventHandler(this.numRowLimit_TextChanged);
                    this.numCycleCount.TextChanged += new System.EventHandler(this.numCycleCount_TextChanged);
                    this.numTimeDeadband.TextChanged += new System.EventHandler(this.numTimeDeadband_TextChanged);
                    this.numValueDeadband.TextChanged += new System.EventHandler(this.numValueDeadband_TextChanged);
                }
            }
        }

        /// <summary>
        /// Level used when EnableControls rebinds lists in user-defined mode and when the
        /// retrieval-mode handler rebuilds the quality list; PopulateControls takes the level as a
        /// parameter instead.
        /// </summary>
        public bool TrendItemLevelSelected
        {
            get
            {
                return m_trendItemLevelSelected;
            }
            set
            {
                m_trendItemLevelSelected = value;
            }
        }//TrendItemLevelSelcted

        public string AnalogFilter
        {
            get 
            {
                // Rebuilt on every read. The field keeps the last result so the setter can restore
                // from it.
                m_AnalogFilter = string.Empty;
               
                // Enabled reads false while grpAnalogFilter is disabled, so a disabled filter
                // group yields an empty string, not NONE.
                if (this.cboAnalogFilters != null && this.cboAnalogFilters.SelectedValue != null && this.cboAnalogFilters.Enabled == true)
                {
                    string finalString = string.Empty;
                    string sValue = string.Empty;
                    string sSecVal = string.Empty;
                    if (this.cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.Sigma.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        finalString = aaDBModules.aaAnalogFilter.Sigma.ToString() + "(";
                        if (!string.IsNullOrEmpty(this.textFilterFirstParam.Text.Trim()))
                        {
                            // The culture's decimal separator becomes "." so the text is
                            // invariant. Example in de-DE: "2,5" gives Sigma(2.5); an empty box
                            // gives Sigma().
                            sValue = this.textFilterFirstParam.Text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                            finalString += sValue.Trim();
                        }
                        finalString += ")";                        
                    }//Sigma param

                    else if (this.cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        finalString = aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString() + "(";
                        if (!string.IsNullOrEmpty(this.textDiscreteCutOffVal.Text.Trim()))
                        {
                            sValue = this.textDiscreteCutOffVal.Text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                            finalString += sValue.Trim();
                        }
                        if (!string.IsNullOrEmpty(this.cboDiscreteOperator.Text.Trim()))
                        {
                            // The operator text follows a comma; with no operator chosen the
                            // result is ExceptionDeviation(value).
                            finalString += "," + this.cboDiscreteOperator.Text.Trim();
                        }
                        finalString += ")";
                    }//ExceptionDeviation param

                    else if (this.cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.SnapTo.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        finalString = aaDBModules.aaAnalogFilter.SnapTo.ToString() + "(";
                        if (!string.IsNullOrEmpty(this.textFilterFirstParam.Text.Trim()))
                        {
                            sValue = this.textFilterFirstParam.Text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                            finalString += sValue.Trim();
                        }
                        if (!string.IsNullOrEmpty(this.textFilterSecondParam.Text.Trim()))
                        {
                            // Decimal separators are replaced before list separators. In de-DE
                            // "1,5;2" becomes "1.5;2" and then "1.5,2", so with tolerance "0,01"
                            // the result is SnapTo(0.01,1.5,2); the other order would turn it into
                            // "1.5.2".
                            sSecVal = this.textFilterSecondParam.Text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".").Replace(CultureInfo.CurrentCulture.TextInfo.ListSeparator, ",");
                            finalString += "," + sSecVal.Trim();
                        }
                        finalString += ")";
                    }//SnapTo param

                    else if (this.cboAnalogFilters.SelectedValue.ToString().Equals(aaDBModules.aaAnalogFilter.SwingingDoor.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        // SwingingDoor has no parameters and so no parentheses.
                        finalString = aaDBModules.aaAnalogFilter.SwingingDoor.ToString();
                    }//SwingingDoor param

                    else
                    {
                        // Any other selection, including NONE, reads back as NONE.
                        finalString = aaDBModules.aaAnalogFilter.NONE.ToString();
                    } //NONE Param
                    m_AnalogFilter = finalString;
                }

                return m_AnalogFilter; 
            }
            set 
            {
                // Holds the string from the last getter call, or the initial NONE; the catch picks
                // the filter back out of it.
                string currentVal = m_AnalogFilter;
                string tmpXParam = string.Empty;
                string tmpYParam = string.Empty;
                try
                {
                    // Match appropriate members in the string    
                    if (value.Contains(aaDBModules.aaAnalogFilter.NONE.ToString()))
                    {
                        // The tests run in this order on substrings, so the first filter name
                        // found in the text wins. A null value throws here and is handled by the
                        // catch.
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.NONE;
                    }

                    else if (value.Contains(aaDBModules.aaAnalogFilter.Sigma.ToString()))
                    {
                        // Selecting the filter runs cboAnalogFilters_SelectedIndexChanged, which
                        // writes default parameters. The parsed values below are written
                        // afterwards and replace them. Example: "Sigma(3.5)" first shows 2.0, then
                        // 3.5 in the culture's format.
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.Sigma;
                        // Example: "Sigma(3.5)" gives group 1 "3.5"; if there is no match, the
                        // defaults stay in the box.
                        Regex regex = new Regex(@".+\((.*).*\)");
                        Match match = regex.Match(value);
                        if (match.Success)
                        {
                            tmpXParam = Convert.ToString(match.Groups[1]);
                            this.textFilterFirstParam.Text = tmpXParam.Replace(DECIMAL_SYSMBOL, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                        }
                    }

                    else if (value.Contains(aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.ExceptionDeviation;
                        // Example: "ExceptionDeviation(0.5,>=)" gives group 1 "0.5" and group 2
                        // ">=". An operator without < or > makes the match fail, and the defaults
                        // stay.
                        Regex regex = new Regex(@".+\((.*).*,([>,<]=?)\)");
                        Match match = regex.Match(value);
                        if (match.Success)
                        {
                            tmpXParam = Convert.ToString(match.Groups[1]);
                            this.textDiscreteCutOffVal.Text = (tmpXParam.Replace(DECIMAL_SYSMBOL, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            this.cboDiscreteOperator.SelectedItem = Convert.ToString(match.Groups[2]);
                        }
                    }

                    else if (value.Contains(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.SnapTo;
                        // Group 1 is the tolerance up to the first comma or ")", and group 2 is
                        // the rest up to ")". Example: "SnapTo(0.01,1.5,2)" gives "0.01" and
                        // "1.5,2".
                        Regex regex = new Regex(@".+\(([^,,)]*),?([^)]+)?");
                        Match match = regex.Match(value);
                        if (match.Success)
                        {
                            tmpXParam = Convert.ToString(match.Groups[1]);
                            this.textFilterFirstParam.Text = tmpXParam.Replace(DECIMAL_SYSMBOL, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            // This works in the opposite order to the getter: list separators
                            // first, then decimal points. In de-DE "1.5,2" becomes "1.5;2" and
                            // then "1,5;2".
                            tmpYParam = Convert.ToString(match.Groups[2]).Replace(LIST_SEPRATOR, CultureInfo.CurrentCulture.TextInfo.ListSeparator).Replace(DECIMAL_SYSMBOL, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            this.textFilterSecondParam.Text = tmpYParam;
                        }
                    }

                    else if (value.Contains(aaDBModules.aaAnalogFilter.SwingingDoor.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.SwingingDoor;
                    }
                }//try

                catch (Exception ex)
                {
                    // Any failure, including one thrown from the selection handler, is logged at
                    // info level, and the filter named in currentVal is selected again.
                    ElleLix.Diagnostics.Logger.LogInfo(s_localizer.Format("UI_RetrTab_Cntrl_Err", ex.ToString()));

                    if (currentVal.Contains(aaDBModules.aaAnalogFilter.NONE.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.NONE;
                    }
                    else if (currentVal.Contains(aaDBModules.aaAnalogFilter.Sigma.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.Sigma;
                    }
                    else if (currentVal.Contains(aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.ExceptionDeviation;
                    }
                    else if (currentVal.Contains(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.SnapTo;
                    }
                    else if (currentVal.Contains(aaDBModules.aaAnalogFilter.SwingingDoor.ToString()))
                    {
                        this.cboAnalogFilters.SelectedValue = aaDBModules.aaAnalogFilter.SwingingDoor;
                    }
                }//catch

                // If nothing is selected after this, the last composed filter text is assigned as
                // the selected value.
                if (null == this.cboAnalogFilters.SelectedValue)
                {
                    this.cboAnalogFilters.SelectedValue = currentVal;
                }
            }
        }//AnalogFilter

        /// <summary>
        /// Selects the UI variant. The constructor sets AddIn, and PopulateControls,
        /// EnableControls, the retrieval-mode handler and ApplyQualityRule all test it.
        /// </summary>
        public aaDBModules.ExpectedUI UIForAddIn
        {
            get;
            set;
        }
        #endregion

        private void tabPageOtherOptions_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows only the inputs the chosen filter uses, seeds them with defaults written with the
        /// culture's decimal separator, and records those defaults as last valid. Writing the text
        /// raises TextChanged on those boxes, which can notify subscribers before the final call
        /// below does.
        /// </summary>
        private void cboAnalogFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Contains tests run in this order. A value that matches none of them, such as
            // SwingingDoor, falls to the last branch, which hides every parameter input.
            if (this.cboAnalogFilters.SelectedValue.ToString().Contains(aaDBModules.aaAnalogFilter.NONE.ToString()))
            {
                this.lblDiscreteValues.Visible = false;
                this.lblDiscreteLabel2.Visible = false;
                this.lblFilterFirstParam.Visible = false;
                this.lblFilterSecParam.Visible = false;
                this.cboDiscreteOperator.Visible = false;
                this.textDiscreteCutOffVal.Visible = false;
                this.textFilterFirstParam.Visible = false;
                this.textFilterSecondParam.Visible = false;
            }

            else if (this.cboAnalogFilters.SelectedValue.ToString().Contains(aaDBModules.aaAnalogFilter.Sigma.ToString()))
            {
                this.lblDiscreteValues.Visible = false;
                this.lblDiscreteLabel2.Visible = false;
                this.lblFilterFirstParam.Visible = true;
                this.lblFilterSecParam.Visible = false;
                this.cboDiscreteOperator.Visible = false;
                this.textDiscreteCutOffVal.Visible = false;
                this.textFilterFirstParam.Visible = true;
                this.textFilterSecondParam.Visible = false;
                this.lblFilterFirstParam.Text = s_localizer.GetString("aaAnalogFilter.SigmaFilter.StandardDeviations");
                this.textFilterFirstParam.Text = "2" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
                sLastValidStdDeviation = textFilterFirstParam.Text;
            }

            else if (this.cboAnalogFilters.SelectedValue.ToString().Contains(aaDBModules.aaAnalogFilter.ExceptionDeviation.ToString()))
            {
                this.lblDiscreteValues.Visible = true;
                this.lblDiscreteLabel2.Visible = true;
                this.lblFilterFirstParam.Visible = false;
                this.lblFilterSecParam.Visible = false;
                this.cboDiscreteOperator.Visible = true;
                this.textDiscreteCutOffVal.Visible = true;
                this.textFilterFirstParam.Visible = false;
                this.textFilterSecondParam.Visible = false;
                this.textDiscreteCutOffVal.Text = "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
                // Selects the first operator item from the resources as the default.
                this.cboDiscreteOperator.SelectedIndex = 0;
                sLastValidCutOff = textDiscreteCutOffVal.Text;
            }

            else if (this.cboAnalogFilters.SelectedValue.ToString().Contains(aaDBModules.aaAnalogFilter.SnapTo.ToString()))
            {
                this.lblDiscreteValues.Visible = false;
                this.lblDiscreteLabel2.Visible = false;
                this.lblFilterFirstParam.Visible = true;
                this.lblFilterSecParam.Visible = true;
                this.cboDiscreteOperator.Visible = false;
                this.textDiscreteCutOffVal.Visible = false;
                this.textFilterFirstParam.Visible = true;
                this.textFilterSecondParam.Visible = true;
                this.lblFilterFirstParam.Text = s_localizer.GetString("aaAnalogFilter.SnapTo.Tolerance");
                this.lblFilterSecParam.Text = s_localizer.GetString("aaAnalogFilter.SnapTo.BaseValue");
                this.textFilterFirstParam.Text = "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "01";
                this.textFilterSecondParam.Text = "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "0";
                sLastValidTolerance = textFilterFirstParam.Text;
                sLastValidBaseValues = textFilterSecondParam.Text;
            }

            else
            {
                this.lblDiscreteValues.Visible = false;
                this.lblDiscreteLabel2.Visible = false;
                this.lblFilterFirstParam.Visible = false;
                this.lblFilterSecParam.Visible = false;
                this.cboDiscreteOperator.Visible = false;
                this.textDiscreteCutOffVal.Visible = false;
                this.textFilterFirstParam.Visible = false;
                this.textFilterSecondParam.Visible = false;
            }

            FireSelectionChanged(sender, e);
        }

        private void cboDiscreteOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            FireSelectionChanged(sender, e);
        }

        /// <summary>
        /// Subscribers hear about a cut-off edit only when the new text parses; a half-typed or
        /// empty entry stays silent.
        /// </summary>
        private void textDiscreteCutOffVal_TextChanged(object sender, EventArgs e)
        {
            if (CheckBaseValue(textDiscreteCutOffVal.Text))
            {
                FireSelectionChanged(sender, e);
            }
        }

        private void textFilterFirstParam_TextChanged(object sender, EventArgs e)
        {
            if (CheckBaseValue(textFilterFirstParam.Text))
            {
                FireSelectionChanged(sender, e);
            }
        }

        private void txtSecFilterParam_TextChanged(object sender, EventArgs e)
        {
            FireSelectionChanged(sender, e);
        }

        /// <summary>
        /// The base-value box may hold several values; CheckBaseValue checks each one.
        /// </summary>
        private void textFilterSecondParam_TextChanged(object sender, EventArgs e)
        {
            if (CheckBaseValue(textFilterSecondParam.Text))
            {
                FireSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Returns true when every piece between list separators parses as a number after the
        /// culture's decimal separator becomes ".". Example in de-DE: "1,5;2" gives "1.5" and "2",
        /// so true; "1,5;" leaves an empty last piece and gives false, as does empty text.
        /// </summary>
        private static bool CheckBaseValue(string text)
        {
            bool valueCheck = true;
            try
            {
                // Each character of the separator string splits the text on its own.
                char[] delimiterChars = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();
                string[] words = text.Split(delimiterChars);
                foreach (string s in words)
                {
                    // The parsed number is thrown away; only whether parsing succeeds matters.
                    double value = Double.Parse(s.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            catch(ArgumentNullException)
            {
                valueCheck = false;
            }
            catch(FormatException)
            {
                valueCheck = false;
            }
            catch(OverflowException) 
            {
                valueCheck = false;
            }
            // Only these three parse exceptions become false; any other exception propagates to
            // the TextChanged handler.
            return valueCheck;
        }

        /// <summary>
        /// Rebuilds the state-calculation and quality lists to suit the newly chosen mode, keeps
        /// the old choices where they still apply, then refreshes enabling and notifies
        /// subscribers.
        /// </summary>
        private void cboRetrievalMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The first list entry skips the rebuild, and so does a null Server;
                // ControlSelectionChanged still runs at the end in both cases.
                if (cboRetrievalMode.SelectedIndex > 0)
                {
                    bool serverVersion10pt2orHigher = false;
                    if (this.Server != null)
                    {
                        serverVersion10pt2orHigher = this.Server.IsVersion10Pt2OrHigher;

                        if (cboRetrievalMode.SelectedValue != null)
                        {
                            // Save the old quality rule and state calc rule, in that order
                            object oldQualityRule = cboQualityRule.SelectedValue;
                            // Both selections are taken before any DataSource is replaced, because
                            // rebinding a list resets its selection.
                            object oldStateCalc = cboStateCalculation.SelectedValue;
                            bool bStateCalcUpdated = false;

                            if (serverVersion10pt2orHigher)
                            {
                                // Add-In case, old retrieval mode is State UnTrusted or State Trusted
                                if (cboRetrievalMode.SelectedValue.ToString().Contains(aaDBModules.aaRetrievalMode.ValueStateTime.ToString())
                                    || cboRetrievalMode.SelectedValue.ToString().Contains(aaDBModules.aaRetrievalMode.ValueStateSingle.ToString()))
                                {
                                    // Only the add-in UI on a 10.2 server with a ValueState mode
                                    // gets a mode-specific state list; every other path goes
                                    // through the !bStateCalcUpdated branch.
                                    if (this.UIForAddIn == aaDBModules.ExpectedUI.AddIn)
                                    {
                                        //Check it new retrieval mode is value/state or roundtrip
                                        bool isRoundTrip = false;

                                        // isRoundTrip is true for ValueStateTime and false for
                                        // ValueStateSingle; it chooses the list
                                        // GetStateCalculations returns.
                                        if (cboRetrievalMode.SelectedValue.ToString().Contains(aaDBModules.aaRetrievalMode.ValueStateTime.ToString()))
                                        {
                                            isRoundTrip = true;
                                        }

                                        else if (cboRetrievalMode.SelectedValue.ToString().Contains(aaDBModules.aaRetrievalMode.ValueStateSingle.ToString()))
                                        {
                                            isRoundTrip = false;
                                        }

                                        //Update the List for SC as per the retrieval mode
                                        cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(false, isRoundTrip));
                                        
                                        // With the round-trip list, the old calculation is kept
                                        // only if it is LastKnownValue, InterpolatedState or
                                        // AvgContained; otherwise AvgContained is chosen. Example:
                                        // TimeWeighted before gives AvgContained after.
                                        if (isRoundTrip)
                                        {
                                            //Selected state calc is in valid range (Discard if old one is not valid)
                                            if (oldStateCalc.ToString().Contains(aaDBModules.aaStateCalculation.LastKnownValue.ToString())
                                            || oldStateCalc.ToString().Contains(aaDBModules.aaStateCalculation.InterpolatedState.ToString())
                                            || oldStateCalc.ToString().Contains(aaDBModules.aaStateCalculation.AvgContained.ToString()))
                                            {
                                                cboStateCalculation.SelectedValue = oldStateCalc;
                                            }
                                            else
                                            {
                                                cboStateCalculation.SelectedValue = aaDBModules.aaStateCalculation.AvgContained;
                                            }
                                        }
                                        else
                                        {
                                            // With the non-round-trip list the old selection is
                                            // kept as it was.
                                            cboStateCalculation.SelectedValue = oldStateCalc;
                                        }

                                        bStateCalcUpdated = true;
                                    }
                                }
                            }

                            // On the default list, the three calculations above are swapped for
                            // TimeWeighted and anything else is kept; example: AvgContained before
                            // gives TimeWeighted after. If no calculation was selected,
                            // oldStateCalc is null and ToString throws, so the outer catch logs a
                            // warning and ControlSelectionChanged is not reached.
                            if (!bStateCalcUpdated)
                            {
                                //Update the List for SC as per the retrieval mode
                                cboStateCalculation.DataSource = Pairs(aaDBModules.aaPopulationServer.GetStateCalculations(false));

                                //Selected state calc is in valid range (Discard if old one is not valid)
                                if (oldStateCalc.ToString().Contains(aaDBModules.aaStateCalculation.LastKnownValue.ToString()) || oldStateCalc.ToString().Contains(aaDBModules.aaStateCalculation.InterpolatedState.ToString()) || oldStateCalc.ToString().Contains(aaDBModules.aaStateCalculation.AvgContained.ToString()))
                                {
                                    cboStateCalculation.SelectedValue = aaDBModules.aaStateCalculation.TimeWeighted;
                                }
                                else
                                {
                                    cboStateCalculation.SelectedValue = oldStateCalc;
                                }
                            }

                            // Modes whose names contain Counter or Integral get the extended
                            // quality list and keep the old rule. Other modes get the list without
                            // that flag, where Good becomes Normal. Example: Good stays Good under
                            // an Integral mode but becomes Normal on a switch to CycleCount.
                            if (cboRetrievalMode.SelectedValue.ToString().Contains("Counter") || cboRetrievalMode.SelectedValue.ToString().Contains("Integral"))
                            {
                                cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected, serverVersion10pt2orHigher && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn, true));
                                cboQualityRule.SelectedValue = oldQualityRule;
                            }
                        
                            else
                            {
                                cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(this.TrendItemLevelSelected, serverVersion10pt2orHigher && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn, false));
                            
                                //Check if the Quality selected is in range (FT - excluded done)
                                if (oldQualityRule.ToString().Contains(aaDBModules.aaQualityRules.Good.ToString()))
                                {
                                    cboQualityRule.SelectedValue = aaDBModules.aaQualityRules.Normal;
                                }
                                else
                                {
                                    cboQualityRule.SelectedValue = oldQualityRule;
                                }
                            }
                        }
                    }
                }

                // Trigger new retrieval Options for AverageTime and IntegralTime
                ControlSelectionChanged(sender, e);
            }
            catch (Exception ex)
            {
                // Logs at warning level; the new mode stays selected even when the lists could not
                // be rebuilt.
                ElleLix.Diagnostics.Logger.LogWarning(s_localizer.Format("UI_RetrTab_Cntrl_Retr_Err", ex.Message));
            }
        }

        /// <summary>
        /// Public counterpart of the quality-list rebuild in the retrieval-mode handler. It always
        /// uses item level false, with the caller's server-version flag and previous selection. It
        /// returns true when the rebuild finished and false when anything threw, for example with
        /// no retrieval mode selected.
        /// </summary>
        public bool ApplyQualityRule(bool bServerVersion10pt2orHigher, object oldSelectedValue)
        {
            bool result = false;
            try
            {
                if (cboRetrievalMode.SelectedValue.ToString().Contains("Counter") || cboRetrievalMode.SelectedValue.ToString().Contains("Integral"))
                {
                    cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(false, bServerVersion10pt2orHigher && this.UIForAddIn == aaDBModules.ExpectedUI.AddIn, true));
                    cboQualityRule.SelectedValue = oldSelectedValue;
                }

                else
                {
                    // Here non-counter modes use the single-argument list, whereas the
                    // retrieval-mode handler passes the version flag as well.
                    cboQualityRule.DataSource = Pairs(aaDBModules.aaPopulationServer.GetQualityRules(false));
                    if (oldSelectedValue.ToString().Contains(aaDBModules.aaQualityRules.Good.ToString()))
                    {
                        cboQualityRule.SelectedValue = aaDBModules.aaQualityRules.Normal;
                    }
                    else
                    {
                        cboQualityRule.SelectedValue = oldSelectedValue;
                    }
                }
                result = true;
            }

            catch (Exception ex)
            {
                ElleLix.Diagnostics.Logger.LogWarning(s_localizer.Format("UI_RetrTab_Cntrl_QR_Err", ex.Message));
            }

            return result;
        }

        /// <summary>
        /// Sets the tooltip each time the box is entered, so its text shows the list separator of
        /// the culture in force at that moment.
        /// </summary>
        private void textFilterSecondParam_Enter(object sender, EventArgs e)
        {
            ToolTip t = new ToolTip();
            t.SetToolTip(this.textFilterSecondParam, string.Format(CultureInfo.CurrentCulture, s_localizer.GetString("aaSnapToBaseValueTooltip"), CultureInfo.CurrentCulture.TextInfo.ListSeparator));
        }
    }//aaRetrievalTabControl
}//ElleLix.HistClient.UI
