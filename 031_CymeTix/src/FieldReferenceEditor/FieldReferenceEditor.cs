/*
 * Builds a form editor for a field reference object and keeps its controls consistent with the
 * chosen settings. InitializeComponent creates one General tab holding data type, access mode,
 * initial PV, engineering units, event, history and I/O controls. Each control is tied by its
 * Attribute string to a value that the framework loads and saves. The framework raises Initialized
 * first, where instance views lock the data type. EditorLoaded then sets m_Initialized and
 * m_isTemplate and applies the access-mode and data-type rules. After that, handlers on the two
 * combos and three checkboxes enable or disable panels so that only fields that apply to the
 * current choices can be edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace FieldReferenceEditor {
    /// <summary>
    /// A custom editor for the FieldReference primitive.
    /// </summary>
    /// <remarks>
    /// This class inherits from the aaBaseEditorForm class, which provides a foundation
    /// for the editor and sets standard properties.
    /// 
    /// There are three approaches to writing a custom editor.  You can use
    /// the controls from the toolbox, derive from a predefined control, or write a custom control.
    /// 
    /// Use controls from the toolbox when your requirements are similar to a predefined control or
    /// you need to update an attribute as soon as the data in the control changes.  For example, an
    /// editor for an analog input might use a TextBox control for the Eng_Units and a LimitCtrl for
    /// the Eng_zero and Eng_full.
    /// 
    /// Derive from a predefined control when you need to customize a control's behavior and that
    /// behavior is applicable in multiple editors.  For example, if you need a text box that only
    /// accepts alpha-numeric input and you need this behavior in several editors, you might derive
    /// a custom control from a TextBox to meet this requirement.
    /// 
    /// The most difficult approach is to write a custom control from scratch.  This is not simple
    /// and requires either an intimate understanding of the editor framework or a simple design.
    /// If you need this level of customization, it's simpler to use either an existing control
    /// or derive from an existing control.
    /// 
    /// A final note about layout.  The control framework uses its own layout scheme rather than
    /// using the built-in Anchoring and Docking scheme of .NET.
    /// </remarks>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("Archestra.FieldReference.3")]
    [Guid("57989FFD-4A52-4338-92DF-F37CC92A351F")]
    public class FieldReferenceEditor : aaBaseEditorForm
    {
        #region Internal State
        /// <summary>
        /// Gate for AccessModeChanged: it stays false until EditorLoaded, so access-mode handling
        /// ignores combo changes that happen while values are still being loaded.
        /// </summary>
        bool m_Initialized = false;
        /// <summary>
        /// Read from the _IsTemplate data point in EditorLoaded; AccessModeChanged enables
        /// security_PV and initialPVLockIcon only when this is true.
        /// </summary>
        bool m_isTemplate;
        #endregion

        #region Visual Control Members
        /// <summary>
        /// Required by the visual designer.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private aaTabPage General;
        private aaLabel label_AccessMode;
        private aaLockIcon lock_DataType;
        private aaLabel label_DataType;
        private aaTextBox text_PVEngUnits;
        private aaCheckBox check_PVLogDataChangeEvent;
        private aaTextBox text_PV;
        private aaComboBox combo_AccessMode;
        private aaComboBox combo_Datatype;
        private aaLockIcon lock_AccessMode;
        private aaLockIcon lock_PVEngUnits;
        private aaLockIcon lock_PVLogDataChangeEvent;
        private aaSecurityClassificationIcon security_PVLogDataChangeEvent;
        private aaSecurityClassificationIcon security_PV;
        private aaLabel label_PV;
        private aaLabel label_PVEngUnits;
        #endregion
        /// <summary>
        /// Bound to PV.Historized; its CheckStateChanged handler enables historizePVGroupBox and,
        /// by data type, the numeric history panels inside it.
        /// </summary>
        private aaCheckBox historzePVCheckBox;
        private aaLockIcon aaLockIcon2;
        /// <summary>
        /// Starts disabled in InitializeComponent and is enabled only while historzePVCheckBox is
        /// checked.
        /// </summary>
        private aaGroupBox historizePVGroupBox;
        private aaLockIcon aaLockIcon22;
        private aaTextBox aaTextBox25;
        private aaLabel aaLabel24;
        private aaLockGroupIcon aaLockGroupIcon1;
        private aaGroupBox aaGroupBox1;
        private aaLabel aaLabel9;
        private aaLockIcon aaLockIcon4;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon2;
        private aaLockIcon aaLockIcon5;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon4;
        private aaLockIcon aaLockIcon6;
        private aaLabel aaLabel11;
        private aaSecurityClassificationGroupIcon aaSecurityClassificationGroupIcon1;
        /// <summary>
        /// Bound to DiffOutputDest; checking it enables outputDestPanel, and AccessModeChanged
        /// reads the same value to decide that panel in read-write mode.
        /// </summary>
        private aaCheckBox differentOutputDestCheckBox;
        private Panel outputDestPanel;
        private Panel differentOutputDestPanel;
        private Panel inputSourcePanel;
        private aaLabel aaLabel2;
        private Panel dataTypePanel;
        private Panel trendHiPanel;
        private aaLabel aaLabel27;
        private aaTextBox aaTextBox28;
        private aaLockIcon aaLockIcon24;
        private aaLabel aaLabel1;
        private aaLabel aaLabel7;
        private aaLabel aaLabel8;
        private aaTextBox aaTextBox4;
        private aaLockIcon aaLockIcon7;
        private aaLabel aaLabel10;
        private aaLabel aaLabel12;
        private aaTextBox aaTextBox5;
        private aaLockIcon aaLockIcon8;
        private aaLabel aaLabel14;
        private aaLabel aaLabel15;
        private aaTextBox aaTextBox6;
        private aaLockIcon aaLockIcon9;
        private aaLabel aaLabel16;
        /// <summary>
        /// Besides the visible deadband row, this panel also holds aaLabel10, aaLabel12,
        /// aaTextBox5, aaLockIcon8 and aaLabel14. Their y positions of 107, -103 and 26 lie outside
        /// the panel's 24-pixel height, so they fall outside its visible area.
        /// </summary>
        private Panel valueDeadbandPanel;
        private Panel trendLoPanel;
        private Panel PVnumericHistoryPanel;
        private Panel PVhistoryInterpolationPanel;
        private aaLabel PVhistoryInterpolationTypeLabel;
        private aaComboBox PVhistoryInterpolationTypeComboBox;
        private aaLockIcon PVhistoryInterpolationTypeLockIcon;
        private aaLabel PVhistoryRolloverValueLabel;
        private aaTextBox PVhistoryRolloverValueTextBox;
        private aaLockIcon PVhistoryRolloverValueLockIcon;
        private aaCheckBox PVhistoryEnableSwingingDoorCheckBox;
        private aaLockIcon PVhistoryEnableSwingingDoorLockIcon;
        private Panel PVhistoryRateDeadBandPanel;
        private aaLabel PVhistoryRateDeadBandLabel;
        private aaTextBox PVhistoryRateDeadBandTextBox;
        private aaLabel PVhistoryRateDeadBandUnitsLabel;
        private aaLockIcon PVhistoryRateDeadBandLockIcon;
        /// <summary>
        /// Bound to PV.Input.InputSource, inside inputSourcePanel; access mode decides whether that
        /// panel is enabled.
        /// </summary>
        private aaTextBoxMxReference aaTextBoxMxReference1;
        /// <summary>
        /// Bound to PV.Output.OutputDest, inside outputDestPanel, which is enabled for write-only
        /// or when the output destination differs from the input source.
        /// </summary>
        private aaTextBoxMxReference aaTextBoxMxReference2;
        /// <summary>
        /// Lock icon for PV; in write-only mode its lock state decides whether text_PV and this
        /// icon can be edited.
        /// </summary>
        private aaLockIcon initialPVLockIcon;
        private aaLockGroupIcon aaLockGroupIcon2;
        #region FieldRefernceEdtor
        /// <summary>
        /// Create an instance of the class.
        /// </summary>
        /// <remarks>
        /// Create the editor form and initialize the controls.  The InitializeComponent()
        /// function is required for the visual designer to function.  It is best to perform
        /// your own initialization after the InitializeComponent() function so that it will not get
        /// eliminated by the designer.
        /// </remarks>
        public FieldReferenceEditor()
        {
            // Creates every control and subscribes the Initialized and EditorLoaded handlers, so
            // the handler order described below depends on this call running in the constructor.
            InitializeComponent();
        }
        #endregion

        #region Class Destructors.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If true, releases both managed and unmanaged resources; false releases only unmanaged resources.</param>
        /// <remarks>
        /// The destructor does not normally require any additional code.  Anything that implements the
        /// IDisposable interface might need to be explicitly disposed of here.
        /// </remarks>
        protected override void Dispose( bool disposing )
        {
            // Managed members are released only on an explicit Dispose; the finalizer path skips
            // them.
            if (disposing)
            {
                // components is null unless something assigns a container, so the null check keeps
                // Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base form's cleanup runs on both the explicit and finalizer paths.
            base.Dispose(disposing);
        }
        #endregion

        #region Visual Designer Generated Code
        /// <summary>
        /// Positions in the History group come from the local offsets. For example, trendLoPanel
        /// sits at (8+256, 16+26) = (264, 42), and its children subtract 256, putting the text box
        /// at 350-256=94, the EU label at 424-256=168 and the lock at 448-256=192. The History
        /// group is 72+72=144 high at y 208, so it ends at 352, just above the I/O group at
        /// 288+72=360. The rate deadband panel is 448-256+25=217 wide.
        /// </summary>
        private void InitializeComponent()
        {
			#region defines

			int LeftIndent = 8;
			int HeaderVertOffsetLabel = 16;
			int HeaderVertOffsetText = 72;
			int HeaderHorzOffset = 0;
			int HeaderOffsetText = 120;
			int HeaderOffsetIcon = 198;
			int EUsIconHorzOffset = 216;
			int TrendHighLoHorzOffset = 256;
			int TrendHighLowWidth = 350;
			int TrendHighLowEUHorzOffset = 424;
			int TrendHighLowLockHorzOffset = 448;
			int VertOffsetHighLoLocksIcon = 2;
			int VertOffsetEnableSwingingDoorIcon = 26;
			int VertOffsetDeadBandLabel = 50;
			int VertOffsetHistoryIetType = 74;
			int VertOffsetEnableSwingingDoor = 98;
			#endregion

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FieldReferenceEditor));
            this.General = new ArchestraEditorFramework.aaTabPage();
            this.dataTypePanel = new System.Windows.Forms.Panel();
            this.trendHiPanel = new System.Windows.Forms.Panel();
            this.lock_DataType = new ArchestraEditorFramework.aaLockIcon();
            this.combo_Datatype = new ArchestraEditorFramework.aaComboBox();
            this.label_DataType = new ArchestraEditorFramework.aaLabel();
            this.aaGroupBox1 = new ArchestraEditorFramework.aaGroupBox();
            this.aaLockGroupIcon2 = new ArchestraEditorFramework.aaLockGroupIcon();
            this.aaSecurityClassificationGroupIcon1 = new ArchestraEditorFramework.aaSecurityClassificationGroupIcon();
            this.outputDestPanel = new System.Windows.Forms.Panel();
            this.aaSecurityClassificationIcon4 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.aaLockIcon6 = new ArchestraEditorFramework.aaLockIcon();
            this.aaLabel11 = new ArchestraEditorFramework.aaLabel();
            this.aaTextBoxMxReference2 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.differentOutputDestPanel = new System.Windows.Forms.Panel();
            this.differentOutputDestCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.aaLockIcon5 = new ArchestraEditorFramework.aaLockIcon();
            this.inputSourcePanel = new System.Windows.Forms.Panel();
            this.aaTextBoxMxReference1 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.aaLockIcon4 = new ArchestraEditorFramework.aaLockIcon();
            this.aaSecurityClassificationIcon2 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.aaLabel9 = new ArchestraEditorFramework.aaLabel();
            this.historizePVGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.trendLoPanel = new System.Windows.Forms.Panel();
            this.aaLabel15 = new ArchestraEditorFramework.aaLabel();
            this.aaTextBox6 = new ArchestraEditorFramework.aaTextBox();
            this.aaLockIcon9 = new ArchestraEditorFramework.aaLockIcon();
            this.aaLabel16 = new ArchestraEditorFramework.aaLabel();
            this.valueDeadbandPanel = new System.Windows.Forms.Panel();
            this.aaLabel7 = new ArchestraEditorFramework.aaLabel();
            this.aaLabel8 = new ArchestraEditorFramework.aaLabel();
            this.aaTextBox4 = new ArchestraEditorFramework.aaTextBox();
            this.aaLockIcon7 = new ArchestraEditorFramework.aaLockIcon();
            this.aaLabel10 = new ArchestraEditorFramework.aaLabel();
            this.aaLabel12 = new ArchestraEditorFramework.aaLabel();
            this.aaTextBox5 = new ArchestraEditorFramework.aaTextBox();
            this.aaLockIcon8 = new ArchestraEditorFramework.aaLockIcon();
            this.aaLabel14 = new ArchestraEditorFramework.aaLabel();
            this.aaLockGroupIcon1 = new ArchestraEditorFramework.aaLockGroupIcon();
            this.aaLockIcon22 = new ArchestraEditorFramework.aaLockIcon();
            this.PVnumericHistoryPanel = new System.Windows.Forms.Panel();
            this.PVhistoryInterpolationPanel = new System.Windows.Forms.Panel();
            this.PVhistoryInterpolationTypeLabel = new ArchestraEditorFramework.aaLabel();
            this.PVhistoryInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
            this.PVhistoryInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVhistoryRolloverValueLabel = new ArchestraEditorFramework.aaLabel();
            this.PVhistoryRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
            this.PVhistoryRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVhistoryEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.PVhistoryEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVhistoryRateDeadBandPanel = new System.Windows.Forms.Panel();
            this.PVhistoryRateDeadBandLabel = new ArchestraEditorFramework.aaLabel();
            this.PVhistoryRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
            this.PVhistoryRateDeadBandUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.PVhistoryRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBox25 = new ArchestraEditorFramework.aaTextBox();
            this.aaLabel24 = new ArchestraEditorFramework.aaLabel();
            this.aaLabel27 = new ArchestraEditorFramework.aaLabel();
            this.aaTextBox28 = new ArchestraEditorFramework.aaTextBox();
            this.aaLockIcon24 = new ArchestraEditorFramework.aaLockIcon();
            this.aaLabel1 = new ArchestraEditorFramework.aaLabel();
            this.aaLabel2 = new ArchestraEditorFramework.aaLabel();
            this.label_PVEngUnits = new ArchestraEditorFramework.aaLabel();
            this.label_PV = new ArchestraEditorFramework.aaLabel();
            this.security_PV = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.security_PVLogDataChangeEvent = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.lock_PVLogDataChangeEvent = new ArchestraEditorFramework.aaLockIcon();
            this.lock_PVEngUnits = new ArchestraEditorFramework.aaLockIcon();
            this.lock_AccessMode = new ArchestraEditorFramework.aaLockIcon();
            this.label_AccessMode = new ArchestraEditorFramework.aaLabel();
            this.text_PVEngUnits = new ArchestraEditorFramework.aaTextBox();
            this.check_PVLogDataChangeEvent = new ArchestraEditorFramework.aaCheckBox();
            this.text_PV = new ArchestraEditorFramework.aaTextBox();
            this.combo_AccessMode = new ArchestraEditorFramework.aaComboBox();
            this.historzePVCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.aaLockIcon2 = new ArchestraEditorFramework.aaLockIcon();
            this.initialPVLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.CaptionPanel.SuspendLayout();
            this.MainTabControl.SuspendLayout();
            this.General.SuspendLayout();
            this.dataTypePanel.SuspendLayout();
            this.aaGroupBox1.SuspendLayout();
            this.outputDestPanel.SuspendLayout();
            this.differentOutputDestPanel.SuspendLayout();
            this.inputSourcePanel.SuspendLayout();
            this.historizePVGroupBox.SuspendLayout();
            this.trendLoPanel.SuspendLayout();
            this.valueDeadbandPanel.SuspendLayout();
            this.trendHiPanel.SuspendLayout();
            this.PVnumericHistoryPanel.SuspendLayout();
            this.PVhistoryInterpolationPanel.SuspendLayout();
            this.PVhistoryRateDeadBandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.General});
            this.MainTabControl.Size = new System.Drawing.Size(624, 648);
            this.MainTabControl.TabIndex = 0;
            // 
            // General
            // 
            this.General.AutoScroll = true;
            this.General.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.General.BackColor = System.Drawing.SystemColors.Window;
            this.General.CausesValidation = false;
            this.General.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.dataTypePanel,
                                                                                 this.aaGroupBox1,
                                                                                 this.historizePVGroupBox,
                                                                                 this.label_PVEngUnits,
                                                                                 this.label_PV,
                                                                                 this.security_PV,
                                                                                 this.security_PVLogDataChangeEvent,
                                                                                 this.lock_PVLogDataChangeEvent,
                                                                                 this.lock_PVEngUnits,
                                                                                 this.lock_AccessMode,
                                                                                 this.label_AccessMode,
                                                                                 this.text_PVEngUnits,
                                                                                 this.check_PVLogDataChangeEvent,
                                                                                 this.text_PV,
                                                                                 this.combo_AccessMode,
                                                                                 this.historzePVCheckBox,
                                                                                 this.aaLockIcon2,
                                                                                 this.initialPVLockIcon});
            this.General.Dictionary = null;
            this.General.Location = new System.Drawing.Point(4, 22);
            this.General.Name = "General";
            this.General.PhraseID = "11002";
            this.General.Size = new System.Drawing.Size(616, 622);
            this.General.TabIndex = 0;
            this.General.Text = "General";
            // 
            // dataTypePanel
            // 
            this.dataTypePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.lock_DataType,
                                                                                        this.combo_Datatype,
                                                                                        this.label_DataType});
            this.dataTypePanel.Location = new System.Drawing.Point(8, 16);
            this.dataTypePanel.Name = "dataTypePanel";
            this.dataTypePanel.Size = new System.Drawing.Size(296, 32);
            this.dataTypePanel.TabIndex = 0;
            // 
            // lock_DataType
            // 
            this.lock_DataType.Attribute = "Datatype";
            this.lock_DataType.BackColor = System.Drawing.Color.Transparent;
            this.lock_DataType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lock_DataType.Image = ((System.Drawing.Bitmap)(resources.GetObject("lock_DataType.Image")));
            this.lock_DataType.Location = new System.Drawing.Point(272, 8);
            this.lock_DataType.Name = "lock_DataType";
            this.lock_DataType.Size = new System.Drawing.Size(20, 20);
            this.lock_DataType.TabIndex = 6;
            this.lock_DataType.TabStop = false;
            // 
            // combo_Datatype
            // 
            this.combo_Datatype.Attribute = "Datatype";
            this.combo_Datatype.BackColor = System.Drawing.Color.Transparent;
            this.combo_Datatype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_Datatype.Location = new System.Drawing.Point(120, 8);
            this.combo_Datatype.Name = "combo_Datatype";
            this.combo_Datatype.Size = new System.Drawing.Size(144, 21);
            this.combo_Datatype.TabIndex = 1;
            this.combo_Datatype.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.combo_Datatype_DataChanged);
            // 
            // label_DataType
            // 
            this.label_DataType.Attribute = null;
            this.label_DataType.BackColor = System.Drawing.Color.Transparent;
            this.label_DataType.Dictionary = "Archestra:FieldReference3.aadct";
            this.label_DataType.Location = new System.Drawing.Point(8, 8);
            this.label_DataType.Name = "label_DataType";
            this.label_DataType.PhraseID = "11004";
            this.label_DataType.Size = new System.Drawing.Size(100, 20);
            this.label_DataType.TabIndex = 0;
            this.label_DataType.Text = "Data type:";
            this.label_DataType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaGroupBox1
            // 
            this.aaGroupBox1.Attribute = null;
            this.aaGroupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                this.aaLockGroupIcon2,
                                                                                this.aaSecurityClassificationGroupIcon1,
                                                                                this.outputDestPanel,
                                                                                this.differentOutputDestPanel,
                                                                                this.inputSourcePanel});
            this.aaGroupBox1.Dictionary = null;
            this.aaGroupBox1.Location = new System.Drawing.Point(16, 288+ HeaderVertOffsetText);
            this.aaGroupBox1.Name = "aaGroupBox1";
            this.aaGroupBox1.PhraseID = "11009";
            this.aaGroupBox1.Size = new System.Drawing.Size(488, 112);
            this.aaGroupBox1.TabIndex = 11;
            this.aaGroupBox1.TabStop = false;
            this.aaGroupBox1.Text = "I/O";
            // 
            // aaLockGroupIcon2
            // 
            this.aaLockGroupIcon2.BackColor = System.Drawing.Color.Transparent;
            this.aaLockGroupIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockGroupIcon2.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockGroupIcon2.Image")));
            this.aaLockGroupIcon2.Location = new System.Drawing.Point(26, -3);
            this.aaLockGroupIcon2.Name = "aaLockGroupIcon2";
            this.aaLockGroupIcon2.Size = new System.Drawing.Size(20, 20);
            this.aaLockGroupIcon2.TabIndex = 13;
            this.aaLockGroupIcon2.TabStop = false;
            // 
            // aaSecurityClassificationGroupIcon1
            // 
            this.aaSecurityClassificationGroupIcon1.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationGroupIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationGroupIcon1.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaSecurityClassificationGroupIcon1.Image")));
            this.aaSecurityClassificationGroupIcon1.Location = new System.Drawing.Point(47, -2);
            this.aaSecurityClassificationGroupIcon1.Name = "aaSecurityClassificationGroupIcon1";
            this.aaSecurityClassificationGroupIcon1.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationGroupIcon1.TabIndex = 12;
            this.aaSecurityClassificationGroupIcon1.TabStop = false;
            
            // 
            // outputDestPanel
            // 
            this.outputDestPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.aaSecurityClassificationIcon4,
                                                                                          this.aaLockIcon6,
                                                                                          this.aaLabel11,
                                                                                          this.aaTextBoxMxReference2});
            this.outputDestPanel.Location = new System.Drawing.Point(8, 72);
            this.outputDestPanel.Name = "outputDestPanel";
            this.outputDestPanel.Size = new System.Drawing.Size(472, 24);
            this.outputDestPanel.TabIndex = 2;
            // 
            // aaSecurityClassificationIcon4
            // 
            this.aaSecurityClassificationIcon4.Attribute = "PV.Output.OutputDest";
            this.aaSecurityClassificationIcon4.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIcon4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIcon4.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaSecurityClassificationIcon4.Image")));
            this.aaSecurityClassificationIcon4.Location = new System.Drawing.Point(368, 0);
            this.aaSecurityClassificationIcon4.Name = "aaSecurityClassificationIcon4";
            this.aaSecurityClassificationIcon4.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIcon4.TabIndex = 7;
            this.aaSecurityClassificationIcon4.TabStop = false;
            // 
            // aaLockIcon6
            // 
            this.aaLockIcon6.Attribute = "PV.Output.OutputDest";
            this.aaLockIcon6.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon6.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon6.Image")));
            this.aaLockIcon6.Location = new System.Drawing.Point(344, 0);
            this.aaLockIcon6.Name = "aaLockIcon6";
            this.aaLockIcon6.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon6.TabIndex = 6;
            this.aaLockIcon6.TabStop = false;
            // 
            // aaLabel11
            // 
            this.aaLabel11.Attribute = null;
            this.aaLabel11.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel11.Dictionary = null;
            this.aaLabel11.Name = "aaLabel11";
            this.aaLabel11.PhraseID = "11012";
            this.aaLabel11.Size = new System.Drawing.Size(120, 20);
            this.aaLabel11.TabIndex = 0;
            this.aaLabel11.Text = "PV output destination:";
            this.aaLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBoxMxReference2
            // 
            this.aaTextBoxMxReference2.Attribute = "PV.Output.OutputDest";
            this.aaTextBoxMxReference2.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxMxReference2.Location = new System.Drawing.Point(128, 0);
            this.aaTextBoxMxReference2.Name = "aaTextBoxMxReference2";
            this.aaTextBoxMxReference2.Size = new System.Drawing.Size(208, 21);
            this.aaTextBoxMxReference2.TabIndex = 1;
            this.aaTextBoxMxReference2.TabStop = false;
            // 
            // differentOutputDestPanel
            // 
            this.differentOutputDestPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                    this.differentOutputDestCheckBox,
                                                                                                    this.aaLockIcon5});
            this.differentOutputDestPanel.Location = new System.Drawing.Point(8, 45);
            this.differentOutputDestPanel.Name = "differentOutputDestPanel";
            this.differentOutputDestPanel.Size = new System.Drawing.Size(472, 24);
            this.differentOutputDestPanel.TabIndex = 1;
            // 
            // differentOutputDestCheckBox
            // 
            this.differentOutputDestCheckBox.Attribute = "DiffOutputDest";
            this.differentOutputDestCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.differentOutputDestCheckBox.Dictionary = "Archestra:FieldReference3.aadct";
            this.differentOutputDestCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.differentOutputDestCheckBox.Name = "differentOutputDestCheckBox";
            this.differentOutputDestCheckBox.PhraseID = "11013";
            this.differentOutputDestCheckBox.Size = new System.Drawing.Size(256, 20);
            this.differentOutputDestCheckBox.TabIndex = 0;
            this.differentOutputDestCheckBox.Text = "Output destination differs from input source";
            this.differentOutputDestCheckBox.CheckStateChanged += new System.EventHandler(this.differentOutputDestCheckBox_CheckStateChanged);
            // 
            // aaLockIcon5
            // 
            this.aaLockIcon5.Attribute = "DiffOutputDest";
            this.aaLockIcon5.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon5.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon5.Image")));
            this.aaLockIcon5.Location = new System.Drawing.Point(344, 0);
            this.aaLockIcon5.Name = "aaLockIcon5";
            this.aaLockIcon5.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon5.TabIndex = 10;
            this.aaLockIcon5.TabStop = false;
            // 
            // inputSourcePanel
            // 
            this.inputSourcePanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.aaTextBoxMxReference1,
                                                                                           this.aaLockIcon4,
                                                                                           this.aaSecurityClassificationIcon2,
                                                                                           this.aaLabel9});
            this.inputSourcePanel.Location = new System.Drawing.Point(8, 16);
            this.inputSourcePanel.Name = "inputSourcePanel";
            this.inputSourcePanel.Size = new System.Drawing.Size(472, 32);
            this.inputSourcePanel.TabIndex = 0;
            // 
            // aaTextBoxMxReference1
            // 
            this.aaTextBoxMxReference1.Attribute = "PV.Input.InputSource";
            this.aaTextBoxMxReference1.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxMxReference1.Location = new System.Drawing.Point(128, 5);
            this.aaTextBoxMxReference1.Name = "aaTextBoxMxReference1";
            this.aaTextBoxMxReference1.Size = new System.Drawing.Size(208, 21);
            this.aaTextBoxMxReference1.TabIndex = 1;
            this.aaTextBoxMxReference1.TabStop = false;
            // 
            // aaLockIcon4
            // 
            this.aaLockIcon4.Attribute = "PV.Input.InputSource";
            this.aaLockIcon4.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon4.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon4.Image")));
            this.aaLockIcon4.Location = new System.Drawing.Point(344, 5);
            this.aaLockIcon4.Name = "aaLockIcon4";
            this.aaLockIcon4.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon4.TabIndex = 2;
            this.aaLockIcon4.TabStop = false;
            // 
            // aaSecurityClassificationIcon2
            // 
            this.aaSecurityClassificationIcon2.Attribute = "PV.Input.InputSource";
            this.aaSecurityClassificationIcon2.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIcon2.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaSecurityClassificationIcon2.Image")));
            this.aaSecurityClassificationIcon2.Location = new System.Drawing.Point(368, 5);
            this.aaSecurityClassificationIcon2.Name = "aaSecurityClassificationIcon2";
            this.aaSecurityClassificationIcon2.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIcon2.TabIndex = 3;
            this.aaSecurityClassificationIcon2.TabStop = false;
            // 
            // aaLabel9
            // 
            this.aaLabel9.Attribute = null;
            this.aaLabel9.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel9.Dictionary = null;
            this.aaLabel9.Location = new System.Drawing.Point(0, 5);
            this.aaLabel9.Name = "aaLabel9";
            this.aaLabel9.PhraseID = "11011";
            this.aaLabel9.Size = new System.Drawing.Size(104, 20);
            this.aaLabel9.TabIndex = 0;
            this.aaLabel9.Text = "PV input source:";
            this.aaLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // historizePVGroupBox
            // 
            this.historizePVGroupBox.Attribute = null;
            this.historizePVGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                               this.aaLabel24,
                                                                                               this.aaTextBox25,
                                                                                               this.aaLockIcon22,
                                                                                               this.aaLabel2,
                                                                                               this.trendHiPanel,
                                                                                               this.trendLoPanel,
                                                                                               this.valueDeadbandPanel,
                                                                                               this.PVnumericHistoryPanel,
                                                                                               this.PVhistoryInterpolationPanel,
                                                                                               this.aaLockGroupIcon1});
            this.historizePVGroupBox.Dictionary = null;
            this.historizePVGroupBox.Enabled = false;
            this.historizePVGroupBox.Location = new System.Drawing.Point(16, 208);
            this.historizePVGroupBox.Name = "historizePVGroupBox";
            this.historizePVGroupBox.PhraseID = "11015";
            this.historizePVGroupBox.Size = new System.Drawing.Size(488, 72+ HeaderVertOffsetText);
            this.historizePVGroupBox.TabIndex = 10;
            this.historizePVGroupBox.TabStop = false;
            this.historizePVGroupBox.Text = "History";
            // 
            // trendLoPanel
            // 
            this.trendLoPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.aaLabel15,
                                                                                       this.aaTextBox6,
                                                                                       this.aaLockIcon9,
                                                                                       this.aaLabel16});
            this.trendLoPanel.Location = new System.Drawing.Point(LeftIndent + TrendHighLoHorzOffset, HeaderVertOffsetLabel + VertOffsetEnableSwingingDoorIcon);
            this.trendLoPanel.Name = "trendLoPanel";
            this.trendLoPanel.Size = new System.Drawing.Size(222, 24);
            this.trendLoPanel.TabIndex = 5;
            // 
            // aaLabel15
            // 
            this.aaLabel15.Attribute = null;
            this.aaLabel15.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel15.Dictionary = null;
            this.aaLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel15.Location = new System.Drawing.Point(TrendHighLoHorzOffset - TrendHighLoHorzOffset, 0);
            this.aaLabel15.Name = "aaLabel15";
            this.aaLabel15.PhraseID = "11020";
            this.aaLabel15.Size = new System.Drawing.Size(82, 20);
            this.aaLabel15.TabIndex = 0;
            this.aaLabel15.Text = "Trend Low:";
            this.aaLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBox6
            // 
            this.aaTextBox6.Attribute = "PV.TrendLo";
            this.aaTextBox6.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox6.Location = new System.Drawing.Point(TrendHighLowWidth - TrendHighLoHorzOffset, 0);
            this.aaTextBox6.Name = "aaTextBox6";
            this.aaTextBox6.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox6.TabIndex = 1;
            this.aaTextBox6.Text = "";
            // 
            // aaLockIcon9
            // 
            this.aaLockIcon9.Attribute = "PV.TrendLo";
            this.aaLockIcon9.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon9.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon9.Image")));
            this.aaLockIcon9.Location = new System.Drawing.Point(TrendHighLowLockHorzOffset - TrendHighLoHorzOffset, 0);
            this.aaLockIcon9.Name = "aaLockIcon9";
            this.aaLockIcon9.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon9.TabIndex = 129;
            this.aaLockIcon9.TabStop = false;
            // 
            // aaLabel16
            // 
            this.aaLabel16.Attribute = null;
            this.aaLabel16.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel16.Dictionary = null;
            this.aaLabel16.Location = new System.Drawing.Point(TrendHighLowEUHorzOffset - TrendHighLoHorzOffset, 0);
            this.aaLabel16.Name = "aaLabel16";
            this.aaLabel16.PhraseID = "11024";
            this.aaLabel16.Size = new System.Drawing.Size(20, 20);
            this.aaLabel16.TabIndex = 2;
            this.aaLabel16.Text = "EU";
            this.aaLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valueDeadbandPanel
            // 
            this.valueDeadbandPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                             this.aaLabel8,
                                                                                             this.aaTextBox4,
                                                                                             this.aaLockIcon7,
                                                                                             this.aaLabel7,
                                                                                             this.aaLabel10,
                                                                                             this.aaLabel12,
                                                                                             this.aaTextBox5,
                                                                                             this.aaLockIcon8,
                                                                                             this.aaLabel14});
            this.valueDeadbandPanel.Location = new System.Drawing.Point(LeftIndent + HeaderHorzOffset, HeaderVertOffsetLabel + VertOffsetEnableSwingingDoorIcon);
            this.valueDeadbandPanel.Name = "valueDeadbandPanel";
            this.valueDeadbandPanel.Size = new System.Drawing.Size(240, 24);
            this.valueDeadbandPanel.TabIndex = 4;
            // 
            // aaLabel7
            // 
            this.aaLabel7.Attribute = "PV.ValueDeadband";
            this.aaLabel7.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel7.Dictionary = null;
            this.aaLabel7.Location = new System.Drawing.Point(HeaderOffsetIcon - HeaderHorzOffset, 0);
            this.aaLabel7.Name = "aaLabel7";
            this.aaLabel7.PhraseID = "11024";
            this.aaLabel7.Size = new System.Drawing.Size(20, 20);
            this.aaLabel7.TabIndex = 134;
            this.aaLabel7.Text = "EU";
            this.aaLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel8
            // 
            this.aaLabel8.Attribute = null;
            this.aaLabel8.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel8.Dictionary = null;
            this.aaLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel8.Location = new System.Drawing.Point(HeaderHorzOffset - HeaderHorzOffset, 0);
            this.aaLabel8.Name = "aaLabel8";
            this.aaLabel8.PhraseID = "11018";
            this.aaLabel8.Size = new System.Drawing.Size(120, 20);
            this.aaLabel8.TabIndex = 0;
            this.aaLabel8.Text = "Value deadband:";
            this.aaLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBox4
            // 
            this.aaTextBox4.Attribute = "PV.ValueDeadband";
            this.aaTextBox4.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox4.Location = new System.Drawing.Point(HeaderOffsetText - HeaderHorzOffset, 0);
            this.aaTextBox4.Name = "aaTextBox4";
            this.aaTextBox4.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox4.TabIndex = 1;
            this.aaTextBox4.Text = "";
            // 
            // aaLockIcon7
            // 
            this.aaLockIcon7.Attribute = "PV.ValueDeadband";
            this.aaLockIcon7.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon7.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon7.Image")));
            this.aaLockIcon7.Location = new System.Drawing.Point(EUsIconHorzOffset - HeaderHorzOffset, 0);
            this.aaLockIcon7.Name = "aaLockIcon7";
            this.aaLockIcon7.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon7.TabIndex = 133;
            this.aaLockIcon7.TabStop = false;
            // 
            // aaLabel10
            // 
            this.aaLabel10.Attribute = "Scheduler.HousekeepingTimeAvg.ValueDeadband";
            this.aaLabel10.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel10.Dictionary = null;
            this.aaLabel10.Location = new System.Drawing.Point(201, 107);
            this.aaLabel10.Name = "aaLabel10";
            this.aaLabel10.PhraseID = "11024";
            this.aaLabel10.Size = new System.Drawing.Size(20, 20);
            this.aaLabel10.TabIndex = 1;
            this.aaLabel10.Text = "EU";
            this.aaLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel12
            // 
            this.aaLabel12.Attribute = null;
            this.aaLabel12.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel12.Dictionary = null;
            this.aaLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel12.Location = new System.Drawing.Point(-6, -103);
            this.aaLabel12.Name = "aaLabel12";
            this.aaLabel12.PhraseID = "11018";
            this.aaLabel12.Size = new System.Drawing.Size(120, 20);
            this.aaLabel12.TabIndex = 2;
            this.aaLabel12.Text = "Value deadband:";
            this.aaLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBox5
            // 
            this.aaTextBox5.Attribute = "PV.ValueDeadband";
            this.aaTextBox5.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox5.Location = new System.Drawing.Point(114, -103);
            this.aaTextBox5.Name = "aaTextBox5";
            this.aaTextBox5.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox5.TabIndex = 128;
            this.aaTextBox5.Text = "";
            // 
            // aaLockIcon8
            // 
            this.aaLockIcon8.Attribute = "PV.ValueDeadband";
            this.aaLockIcon8.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon8.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon8.Image")));
            this.aaLockIcon8.Location = new System.Drawing.Point(210, -103);
            this.aaLockIcon8.Name = "aaLockIcon8";
            this.aaLockIcon8.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon8.TabIndex = 129;
            this.aaLockIcon8.TabStop = false;
            // 
            // aaLabel14
            // 
            this.aaLabel14.Attribute = null;
            this.aaLabel14.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel14.Dictionary = null;
            this.aaLabel14.Location = new System.Drawing.Point(HeaderOffsetIcon, VertOffsetEnableSwingingDoorIcon);
            this.aaLabel14.Name = "aaLabel14";
            this.aaLabel14.PhraseID = "11024";
            this.aaLabel14.Size = new System.Drawing.Size(20, 20);
            this.aaLabel14.TabIndex = 2;
            this.aaLabel14.Text = "EU";
            this.aaLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLockGroupIcon1
            // 
            this.aaLockGroupIcon1.BackColor = System.Drawing.Color.Transparent;
            this.aaLockGroupIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockGroupIcon1.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockGroupIcon1.Image")));
            this.aaLockGroupIcon1.Location = new System.Drawing.Point(43, -3);
            this.aaLockGroupIcon1.Name = "aaLockGroupIcon1";
            this.aaLockGroupIcon1.Size = new System.Drawing.Size(20, 20);
            this.aaLockGroupIcon1.TabIndex = 15;
            this.aaLockGroupIcon1.TabStop = false;
            // 
            // aaLockIcon22
            // 
            this.aaLockIcon22.Attribute = "PV.ForceStoragePeriod";
            this.aaLockIcon22.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon22.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon22.Image")));
            this.aaLockIcon22.Location = new System.Drawing.Point(LeftIndent + EUsIconHorzOffset, HeaderVertOffsetLabel + VertOffsetHighLoLocksIcon);
            this.aaLockIcon22.Name = "aaLockIcon22";
            this.aaLockIcon22.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon22.TabIndex = 13;
            this.aaLockIcon22.TabStop = false;
            // 
            // aaTextBox25
            // 
            this.aaTextBox25.Attribute = "PV.ForceStoragePeriod";
            this.aaTextBox25.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox25.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox25.Location = new System.Drawing.Point(LeftIndent + HeaderOffsetText, HeaderVertOffsetLabel + VertOffsetHighLoLocksIcon);
            this.aaTextBox25.Name = "aaTextBox25";
            this.aaTextBox25.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox25.TabIndex = 1;
            this.aaTextBox25.Text = "";
            // 
            // aaLabel24
            // 
            this.aaLabel24.Attribute = null;
            this.aaLabel24.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel24.Dictionary = null;
            this.aaLabel24.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel24.Location = new System.Drawing.Point(LeftIndent + HeaderHorzOffset, HeaderVertOffsetLabel + VertOffsetHighLoLocksIcon);
            this.aaLabel24.Name = "aaLabel24";
            this.aaLabel24.PhraseID = "11019";
            this.aaLabel24.Size = new System.Drawing.Size(120, 20);
            this.aaLabel24.TabIndex = 0;
            this.aaLabel24.Text = "Force storage period:";
            this.aaLabel24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trendHiPanel
            // 
            this.trendHiPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.aaLabel27,
                                                                                       this.aaTextBox28,
                                                                                       this.aaLockIcon24,
                                                                                       this.aaLabel1});
            this.trendHiPanel.Location = new System.Drawing.Point(LeftIndent + TrendHighLoHorzOffset, HeaderVertOffsetLabel + VertOffsetHighLoLocksIcon);
            this.trendHiPanel.Name = "trendHiPanel";
            this.trendHiPanel.Size = new System.Drawing.Size(222, 24);
            this.trendHiPanel.TabIndex = 3;
            // 
            // aaLabel27
            // 
            this.aaLabel27.Attribute = null;
            this.aaLabel27.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel27.Dictionary = null;
            this.aaLabel27.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel27.Location = new System.Drawing.Point(TrendHighLoHorzOffset - TrendHighLoHorzOffset, 0);
            this.aaLabel27.Name = "aaLabel27";
            this.aaLabel27.PhraseID = "11021";
            this.aaLabel27.Size = new System.Drawing.Size(80, 20);
            this.aaLabel27.TabIndex = 0;
            this.aaLabel27.Text = "Trend High:";
            this.aaLabel27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBox28
            // 
            this.aaTextBox28.Attribute = "PV.TrendHi";
            this.aaTextBox28.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox28.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox28.Location = new System.Drawing.Point(TrendHighLowWidth - TrendHighLoHorzOffset, 0);
            this.aaTextBox28.Name = "aaTextBox28";
            this.aaTextBox28.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox28.TabIndex = 1;
            this.aaTextBox28.Text = "";
            // 
            // aaLockIcon24
            // 
            this.aaLockIcon24.Attribute = "PV.TrendHi";
            this.aaLockIcon24.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon24.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon24.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon24.Image")));
            this.aaLockIcon24.Location = new System.Drawing.Point(TrendHighLowLockHorzOffset - TrendHighLoHorzOffset, 0);
            this.aaLockIcon24.Name = "aaLockIcon24";
            this.aaLockIcon24.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon24.TabIndex = 129;
            this.aaLockIcon24.TabStop = false;
            // 
            // aaLabel1
            // 
            this.aaLabel1.Attribute = null;
            this.aaLabel1.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel1.Dictionary = null;
            this.aaLabel1.Location = new System.Drawing.Point(TrendHighLowEUHorzOffset - TrendHighLoHorzOffset, 0);
            this.aaLabel1.Name = "aaLabel1";
            this.aaLabel1.PhraseID = "11024";
            this.aaLabel1.Size = new System.Drawing.Size(20, 20);
            this.aaLabel1.TabIndex = 2;
            this.aaLabel1.Text = "EU";
            this.aaLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel2
            // 
            this.aaLabel2.Attribute = null;
            this.aaLabel2.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel2.Dictionary = null;
            this.aaLabel2.Location = new System.Drawing.Point(LeftIndent + HeaderOffsetIcon, HeaderVertOffsetLabel + VertOffsetHighLoLocksIcon);
            this.aaLabel2.Name = "aaLabel2";
            this.aaLabel2.PhraseID = "11025";
            this.aaLabel2.Size = new System.Drawing.Size(20, 20);
            this.aaLabel2.TabIndex = 2;
            this.aaLabel2.Text = "ms";
            this.aaLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVnumericHistoryPanel Contents
            // 
            this.PVnumericHistoryPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                this.PVhistoryRolloverValueLabel,
                                                                                                this.PVhistoryRolloverValueTextBox,
                                                                                                this.PVhistoryRolloverValueLockIcon,
                                                                                                this.PVhistoryEnableSwingingDoorCheckBox,
                                                                                                this.PVhistoryEnableSwingingDoorLockIcon,
                                                                                                this.PVhistoryRateDeadBandPanel});
            this.PVnumericHistoryPanel.Location = new System.Drawing.Point(LeftIndent + HeaderHorzOffset, HeaderVertOffsetLabel + VertOffsetHistoryIetType);
            this.PVnumericHistoryPanel.Name = "PVnumericHistoryPanel";
            this.PVnumericHistoryPanel.Size = new System.Drawing.Size(478, 48);
            this.PVnumericHistoryPanel.TabIndex = 8;
            // 
            // PVhistoryInterpolationPanel Contents
            // 
            this.PVhistoryInterpolationPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                      this.PVhistoryInterpolationTypeLabel,
                                                                                                      this.PVhistoryInterpolationTypeComboBox,
                                                                                                      this.PVhistoryInterpolationTypeLockIcon});
            this.PVhistoryInterpolationPanel.Location = new System.Drawing.Point(LeftIndent + HeaderHorzOffset, HeaderVertOffsetLabel + VertOffsetDeadBandLabel);
            this.PVhistoryInterpolationPanel.Name = "PVnumericHistoryPanel";
            this.PVhistoryInterpolationPanel.Size = new System.Drawing.Size(240, 24);
            this.PVhistoryInterpolationPanel.TabIndex = 6;
            // 
            // PVhistoryInterpolationTypeLabel
            // 
            this.PVhistoryInterpolationTypeLabel.Attribute = "PV.InterpolationType";
            this.PVhistoryInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryInterpolationTypeLabel.Dictionary = "Archestra:FieldReference3.aadct";
            this.PVhistoryInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryInterpolationTypeLabel.Location = new System.Drawing.Point(HeaderHorzOffset - HeaderHorzOffset, 0);
            this.PVhistoryInterpolationTypeLabel.Name = "PVhistoryInterpolationTypeLabel";
            this.PVhistoryInterpolationTypeLabel.PhraseID = "11028";
            this.PVhistoryInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
            this.PVhistoryInterpolationTypeLabel.TabIndex = 2;
            this.PVhistoryInterpolationTypeLabel.Text = "Interpolation Type:";
            this.PVhistoryInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVhistoryInterpolationTypeComboBox
            // 
            this.PVhistoryInterpolationTypeComboBox.Attribute = "PV.InterpolationType";
            this.PVhistoryInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PVhistoryInterpolationTypeComboBox.Location = new System.Drawing.Point(HeaderOffsetText - HeaderHorzOffset, 0);
            this.PVhistoryInterpolationTypeComboBox.Name = "PVhistoryInterpolationTypeComboBox";
            this.PVhistoryInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 20);
            this.PVhistoryInterpolationTypeComboBox.TabIndex = 6;
            // 
            // PVhistoryInterpolationTypeLockIcon
            // 
            this.PVhistoryInterpolationTypeLockIcon.Attribute = "PV.InterpolationType";
            this.PVhistoryInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVhistoryInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryInterpolationTypeLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("PVhistoryInterpolationTypeLockIcon.Image")));
            this.PVhistoryInterpolationTypeLockIcon.Location = new System.Drawing.Point(EUsIconHorzOffset - HeaderHorzOffset, 0);
            this.PVhistoryInterpolationTypeLockIcon.Name = "PVhistoryInterpolationTypeLockIcon";
            this.PVhistoryInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVhistoryInterpolationTypeLockIcon.TabIndex = 2;
            this.PVhistoryInterpolationTypeLockIcon.TabStop = false;
            // 
            // PVhistoryRolloverValueLabel
            // 
            this.PVhistoryRolloverValueLabel.Attribute = "PV.RolloverValue";
            this.PVhistoryRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRolloverValueLabel.Dictionary = "Archestra:FieldReference3.aadct";
            this.PVhistoryRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRolloverValueLabel.Location = new System.Drawing.Point(HeaderHorzOffset, VertOffsetHistoryIetType - VertOffsetHistoryIetType);
            this.PVhistoryRolloverValueLabel.Name = "PVhistoryRolloverValueLabel";
            this.PVhistoryRolloverValueLabel.PhraseID = "11030";
            this.PVhistoryRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.PVhistoryRolloverValueLabel.TabIndex = 2;
            this.PVhistoryRolloverValueLabel.Text = "Rollover Value:";
            this.PVhistoryRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVhistoryRolloverValueTextBox
            // 
            this.PVhistoryRolloverValueTextBox.Attribute = "PV.RolloverValue";
            this.PVhistoryRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRolloverValueTextBox.Location = new System.Drawing.Point(HeaderOffsetText, VertOffsetHistoryIetType - VertOffsetHistoryIetType);
            this.PVhistoryRolloverValueTextBox.MaxLength = 0;
            this.PVhistoryRolloverValueTextBox.Name = "PVhistoryRolloverValueTextBox";
            this.PVhistoryRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.PVhistoryRolloverValueTextBox.TabIndex = 13;
            this.PVhistoryRolloverValueTextBox.Text = "";
            // 
            // PVhistoryRolloverValueLockIcon
            // 
            this.PVhistoryRolloverValueLockIcon.Attribute = "PV.RolloverValue";
            this.PVhistoryRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVhistoryRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRolloverValueLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("PVhistoryRolloverValueLockIcon.Image")));
            this.PVhistoryRolloverValueLockIcon.Location = new System.Drawing.Point(EUsIconHorzOffset, VertOffsetHistoryIetType - VertOffsetHistoryIetType);
            this.PVhistoryRolloverValueLockIcon.Name = "PVhistoryRolloverValueLockIcon";
            this.PVhistoryRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVhistoryRolloverValueLockIcon.TabIndex = 2;
            this.PVhistoryRolloverValueLockIcon.TabStop = false;
            // 
            // PVhistoryEnableSwingingDoorCheckBox
            // 
            this.PVhistoryEnableSwingingDoorCheckBox.Attribute = "PV.EnableSwingingDoor";
            this.PVhistoryEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryEnableSwingingDoorCheckBox.Dictionary = "Archestra:FieldReference3.aadct";
            this.PVhistoryEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PVhistoryEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(TrendHighLoHorzOffset, VertOffsetHistoryIetType - VertOffsetHistoryIetType);
            this.PVhistoryEnableSwingingDoorCheckBox.Name = "PVhistoryEnableSwingingDoorCheckBox";
            this.PVhistoryEnableSwingingDoorCheckBox.PhraseID = "11031";
            this.PVhistoryEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.PVhistoryEnableSwingingDoorCheckBox.TabIndex = 15;
            this.PVhistoryEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.PVhistoryEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.PVhistoryEnableSwingingDoorCheckBox_DataChanged);
            // 
            // PVhistoryEnableSwingingDoorLockIcon
            // 
            this.PVhistoryEnableSwingingDoorLockIcon.Attribute = "PV.EnableSwingingDoor";
            this.PVhistoryEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVhistoryEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryEnableSwingingDoorLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("PVhistoryEnableSwingingDoorLockIcon.Image")));
            this.PVhistoryEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(TrendHighLowLockHorzOffset, VertOffsetHistoryIetType - VertOffsetHistoryIetType);
            this.PVhistoryEnableSwingingDoorLockIcon.Name = "PVhistoryEnableSwingingDoorLockIcon";
            this.PVhistoryEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVhistoryEnableSwingingDoorLockIcon.TabIndex = 2;
            this.PVhistoryEnableSwingingDoorLockIcon.TabStop = false;
            // 
            // PVhistoryRateDeadBandPanel Contents and Panel
            // 
            this.PVhistoryRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRateDeadBandPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                     this.PVhistoryRateDeadBandLabel,
                                                                                                     this.PVhistoryRateDeadBandTextBox,
                                                                                                     this.PVhistoryRateDeadBandUnitsLabel,
                                                                                                     this.PVhistoryRateDeadBandLockIcon});
            this.PVhistoryRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRateDeadBandPanel.Location = new System.Drawing.Point(TrendHighLoHorzOffset, VertOffsetEnableSwingingDoor - VertOffsetHistoryIetType);
            this.PVhistoryRateDeadBandPanel.Name = "PVhistoryRateDeadBandPanel";
            this.PVhistoryRateDeadBandPanel.Size = new System.Drawing.Size(TrendHighLowLockHorzOffset - TrendHighLoHorzOffset + 25, 22);
            this.PVhistoryRateDeadBandPanel.TabIndex = 17;
            // 
            // PVhistoryRateDeadBandLabel
            // 
            this.PVhistoryRateDeadBandLabel.Attribute = "PV.RateDeadBand";
            this.PVhistoryRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRateDeadBandLabel.Dictionary = "Archestra:FieldReference3.aadct";
            this.PVhistoryRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRateDeadBandLabel.Location = new System.Drawing.Point(TrendHighLoHorzOffset - TrendHighLoHorzOffset, 0);
            this.PVhistoryRateDeadBandLabel.Name = "PVhistoryRateDeadBandLabel";
            this.PVhistoryRateDeadBandLabel.PhraseID = "11032";
            this.PVhistoryRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.PVhistoryRateDeadBandLabel.TabIndex = 2;
            this.PVhistoryRateDeadBandLabel.Text = "Rate DeadBand:";
            this.PVhistoryRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVhistoryRateDeadBandTextBox
            // 
            this.PVhistoryRateDeadBandTextBox.Attribute = "PV.RateDeadBand";
            this.PVhistoryRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRateDeadBandTextBox.Location = new System.Drawing.Point(TrendHighLowWidth - TrendHighLoHorzOffset, 0);
            this.PVhistoryRateDeadBandTextBox.MaxLength = 0;
            this.PVhistoryRateDeadBandTextBox.Name = "PVhistoryRateDeadBandTextBox";
            this.PVhistoryRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.PVhistoryRateDeadBandTextBox.TabIndex = 19;
            this.PVhistoryRateDeadBandTextBox.Text = "";
            // 
            // PVhistoryRateDeadBandUnitsLabel
            // 
            this.PVhistoryRateDeadBandUnitsLabel.Attribute = "PV.RateDeadBand";
            this.PVhistoryRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRateDeadBandUnitsLabel.Dictionary = "Archestra:FieldReference3.aadct";
            this.PVhistoryRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRateDeadBandUnitsLabel.Location = new System.Drawing.Point(TrendHighLowEUHorzOffset - TrendHighLoHorzOffset, 0);
            this.PVhistoryRateDeadBandUnitsLabel.Name = "PVhistoryRateDeadBandUnitsLabel";
            this.PVhistoryRateDeadBandUnitsLabel.PhraseID = "11033";
            this.PVhistoryRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            this.PVhistoryRateDeadBandUnitsLabel.TabIndex = 2;
            this.PVhistoryRateDeadBandUnitsLabel.Text = "%";
            this.PVhistoryRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVhistoryRateDeadBandLockIcon
            // 
            this.PVhistoryRateDeadBandLockIcon.Attribute = "PV.RateDeadBand";
            this.PVhistoryRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVhistoryRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVhistoryRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PVhistoryRateDeadBandLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("PVhistoryRateDeadBandLockIcon.Image")));
            this.PVhistoryRateDeadBandLockIcon.Location = new System.Drawing.Point(TrendHighLowLockHorzOffset - TrendHighLoHorzOffset, 0);
            this.PVhistoryRateDeadBandLockIcon.Name = "PVhistoryRateDeadBandLockIcon";
            this.PVhistoryRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVhistoryRateDeadBandLockIcon.TabIndex = 2;
            this.PVhistoryRateDeadBandLockIcon.TabStop = false;
            // 
            // label_PVEngUnits
            // 
            this.label_PVEngUnits.Attribute = null;
            this.label_PVEngUnits.BackColor = System.Drawing.Color.Transparent;
            this.label_PVEngUnits.Dictionary = "Archestra:FieldReference3.aadct";
            this.label_PVEngUnits.Location = new System.Drawing.Point(16, 120);
            this.label_PVEngUnits.Name = "label_PVEngUnits";
            this.label_PVEngUnits.PhraseID = "11007";
            this.label_PVEngUnits.Size = new System.Drawing.Size(100, 20);
            this.label_PVEngUnits.TabIndex = 5;
            this.label_PVEngUnits.Text = "Engineering units:";
            this.label_PVEngUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_PV
            // 
            this.label_PV.Attribute = null;
            this.label_PV.BackColor = System.Drawing.Color.Transparent;
            this.label_PV.Dictionary = "Archestra:FieldReference3.aadct";
            this.label_PV.Location = new System.Drawing.Point(16, 88);
            this.label_PV.Name = "label_PV";
            this.label_PV.PhraseID = "11006";
            this.label_PV.Size = new System.Drawing.Size(100, 20);
            this.label_PV.TabIndex = 3;
            this.label_PV.Text = "Initial PV:";
            this.label_PV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // security_PV
            // 
            this.security_PV.Attribute = "PV";
            this.security_PV.BackColor = System.Drawing.Color.Transparent;
            this.security_PV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.security_PV.Image = ((System.Drawing.Bitmap)(resources.GetObject("security_PV.Image")));
            this.security_PV.Location = new System.Drawing.Point(304, 88);
            this.security_PV.Name = "security_PV";
            this.security_PV.Size = new System.Drawing.Size(20, 20);
            this.security_PV.TabIndex = 12;
            this.security_PV.TabStop = false;
            // 
            // security_PVLogDataChangeEvent
            // 
            this.security_PVLogDataChangeEvent.Attribute = "PV.LogDataChangeEvent";
            this.security_PVLogDataChangeEvent.BackColor = System.Drawing.Color.Transparent;
            this.security_PVLogDataChangeEvent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.security_PVLogDataChangeEvent.Image = ((System.Drawing.Bitmap)(resources.GetObject("security_PVLogDataChangeEvent.Image")));
            this.security_PVLogDataChangeEvent.Location = new System.Drawing.Point(304, 152);
            this.security_PVLogDataChangeEvent.Name = "security_PVLogDataChangeEvent";
            this.security_PVLogDataChangeEvent.Size = new System.Drawing.Size(20, 20);
            this.security_PVLogDataChangeEvent.TabIndex = 11;
            this.security_PVLogDataChangeEvent.TabStop = false;
            // 
            // lock_PVLogDataChangeEvent
            // 
            this.lock_PVLogDataChangeEvent.Attribute = "PV.LogDataChangeEvent";
            this.lock_PVLogDataChangeEvent.BackColor = System.Drawing.Color.Transparent;
            this.lock_PVLogDataChangeEvent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lock_PVLogDataChangeEvent.Image = ((System.Drawing.Bitmap)(resources.GetObject("lock_PVLogDataChangeEvent.Image")));
            this.lock_PVLogDataChangeEvent.Location = new System.Drawing.Point(280, 152);
            this.lock_PVLogDataChangeEvent.Name = "lock_PVLogDataChangeEvent";
            this.lock_PVLogDataChangeEvent.Size = new System.Drawing.Size(20, 20);
            this.lock_PVLogDataChangeEvent.TabIndex = 10;
            this.lock_PVLogDataChangeEvent.TabStop = false;
            // 
            // lock_PVEngUnits
            // 
            this.lock_PVEngUnits.Attribute = "PV.EngUnits";
            this.lock_PVEngUnits.BackColor = System.Drawing.Color.Transparent;
            this.lock_PVEngUnits.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lock_PVEngUnits.Image = ((System.Drawing.Bitmap)(resources.GetObject("lock_PVEngUnits.Image")));
            this.lock_PVEngUnits.Location = new System.Drawing.Point(280, 120);
            this.lock_PVEngUnits.Name = "lock_PVEngUnits";
            this.lock_PVEngUnits.Size = new System.Drawing.Size(20, 20);
            this.lock_PVEngUnits.TabIndex = 9;
            this.lock_PVEngUnits.TabStop = false;
            // 
            // lock_AccessMode
            // 
            this.lock_AccessMode.Attribute = "AccessMode";
            this.lock_AccessMode.BackColor = System.Drawing.Color.Transparent;
            this.lock_AccessMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lock_AccessMode.Image = ((System.Drawing.Bitmap)(resources.GetObject("lock_AccessMode.Image")));
            this.lock_AccessMode.Location = new System.Drawing.Point(280, 56);
            this.lock_AccessMode.Name = "lock_AccessMode";
            this.lock_AccessMode.Size = new System.Drawing.Size(20, 20);
            this.lock_AccessMode.TabIndex = 8;
            this.lock_AccessMode.TabStop = false;
            // 
            // label_AccessMode
            // 
            this.label_AccessMode.Attribute = null;
            this.label_AccessMode.BackColor = System.Drawing.Color.Transparent;
            this.label_AccessMode.Dictionary = "Archestra:FieldReference3.aadct";
            this.label_AccessMode.Location = new System.Drawing.Point(16, 56);
            this.label_AccessMode.Name = "label_AccessMode";
            this.label_AccessMode.PhraseID = "11005";
            this.label_AccessMode.Size = new System.Drawing.Size(100, 20);
            this.label_AccessMode.TabIndex = 1;
            this.label_AccessMode.Text = "Access mode:";
            this.label_AccessMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // text_PVEngUnits
            // 
            this.text_PVEngUnits.Attribute = "PV.EngUnits";
            this.text_PVEngUnits.BackColor = System.Drawing.Color.Transparent;
            this.text_PVEngUnits.Location = new System.Drawing.Point(128, 120);
            this.text_PVEngUnits.Name = "text_PVEngUnits";
            this.text_PVEngUnits.Size = new System.Drawing.Size(144, 21);
            this.text_PVEngUnits.TabIndex = 6;
            this.text_PVEngUnits.Text = "";
            // 
            // check_PVLogDataChangeEvent
            // 
            this.check_PVLogDataChangeEvent.Attribute = "PV.LogDataChangeEvent";
            this.check_PVLogDataChangeEvent.BackColor = System.Drawing.Color.Transparent;
            this.check_PVLogDataChangeEvent.Dictionary = "Archestra:FieldReference3.aadct";
            this.check_PVLogDataChangeEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.check_PVLogDataChangeEvent.Location = new System.Drawing.Point(16, 152);
            this.check_PVLogDataChangeEvent.Name = "check_PVLogDataChangeEvent";
            this.check_PVLogDataChangeEvent.PhraseID = "11008";
            this.check_PVLogDataChangeEvent.Size = new System.Drawing.Size(256, 20);
            this.check_PVLogDataChangeEvent.TabIndex = 8;
            this.check_PVLogDataChangeEvent.Text = "Generate event upon PV change";
            // 
            // text_PV
            // 
            this.text_PV.Attribute = "PV";
            this.text_PV.BackColor = System.Drawing.Color.Transparent;
            this.text_PV.Location = new System.Drawing.Point(128, 88);
            this.text_PV.Name = "text_PV";
            this.text_PV.Size = new System.Drawing.Size(144, 21);
            this.text_PV.TabIndex = 4;
            this.text_PV.Text = "";
            // 
            // combo_AccessMode
            // 
            this.combo_AccessMode.Attribute = "AccessMode";
            this.combo_AccessMode.BackColor = System.Drawing.Color.Transparent;
            this.combo_AccessMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_AccessMode.Location = new System.Drawing.Point(128, 56);
            this.combo_AccessMode.Name = "combo_AccessMode";
            this.combo_AccessMode.Size = new System.Drawing.Size(144, 21);
            this.combo_AccessMode.TabIndex = 2;
            this.combo_AccessMode.SelectedIndexChanged += new System.EventHandler(this.combo_AccessMode_SelectedIndexChanged);
            
            // 
            // PV History
            // 
            this.historzePVCheckBox.Attribute = "PV.Historized";
            this.historzePVCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.historzePVCheckBox.Dictionary = "Archestra:FieldReference3.aadct";
            this.historzePVCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.historzePVCheckBox.Location = new System.Drawing.Point(16, 184);
            this.historzePVCheckBox.Name = "historzePVCheckBox";
            this.historzePVCheckBox.PhraseID = "11023";
            this.historzePVCheckBox.Size = new System.Drawing.Size(256, 20);
            this.historzePVCheckBox.TabIndex = 9;
            this.historzePVCheckBox.Text = "Historize PV";
            this.historzePVCheckBox.CheckStateChanged += new System.EventHandler(this.historzePVCheckBox_CheckStateChanged);
            // 
            // aaLockIcon2
            // 
            this.aaLockIcon2.Attribute = "PV.Historized";
            this.aaLockIcon2.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon2.Image = ((System.Drawing.Bitmap)(resources.GetObject("aaLockIcon2.Image")));
            this.aaLockIcon2.Location = new System.Drawing.Point(280, 184);
            this.aaLockIcon2.Name = "aaLockIcon2";
            this.aaLockIcon2.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon2.TabIndex = 10;
            this.aaLockIcon2.TabStop = false;
            // 
            // initialPVLockIcon
            // 
            this.initialPVLockIcon.Attribute = "PV";
            this.initialPVLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.initialPVLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.initialPVLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("initialPVLockIcon.Image")));
            this.initialPVLockIcon.Location = new System.Drawing.Point(280, 88);
            this.initialPVLockIcon.Name = "initialPVLockIcon";
            this.initialPVLockIcon.Size = new System.Drawing.Size(20, 20);
            this.initialPVLockIcon.TabIndex = 9;
            this.initialPVLockIcon.TabStop = false;
            // 
            // FieldReferenceEditor
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.CaptionPanel,
                                                                           this.MainTabControl});
            this.Dictionary = "Archestra:FieldReference3.aadct";
            this.Icon = ((System.Drawing.Image)(resources.GetObject("$this.Icon")));
            this.Name = "FieldReferenceEditor";
            this.Size = new System.Drawing.Size(640, 700);
            this.Watermark = ((System.Drawing.Image)(resources.GetObject("$this.Watermark")));
            this.Initialized += new ArchestraEditorFramework.InitializedEventHandler(this.FieldReferenceEditor_Initialized);
            this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.FieldReferenceEditor_EditorLoaded);
            this.CaptionPanel.ResumeLayout(false);
            this.MainTabControl.ResumeLayout(false);
            this.General.ResumeLayout(false);
            this.dataTypePanel.ResumeLayout(false);
            this.aaGroupBox1.ResumeLayout(false);
            this.outputDestPanel.ResumeLayout(false);
            this.differentOutputDestPanel.ResumeLayout(false);
            this.inputSourcePanel.ResumeLayout(false);
            this.historizePVGroupBox.ResumeLayout(false);
            this.trendLoPanel.ResumeLayout(false);
            this.valueDeadbandPanel.ResumeLayout(false);
            this.trendHiPanel.ResumeLayout(false);
            this.PVnumericHistoryPanel.ResumeLayout(false);
            this.PVhistoryInterpolationPanel.ResumeLayout(false);
            this.PVhistoryRateDeadBandPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region FRE Event Handlers
        /// <summary>
        /// Handle the EditorLoaded event from the base class
        /// </summary>
        /// <remarks>
        /// EditorLoaded is fired AFTER all of the Initialized events from our
        /// children are completed.  The difference between FieldReferenceEditor_EditorLoaded and
        /// FieldReferenceEditor_Initialized is that the branch information is available so this is
        /// where we determine if we're showing the object in a template-only view or not.
        /// 
        /// The m_Initialized flag is used to prevent
        /// the AccessModeChanged() function from executing until AFTER it's values have been
        /// set from the database.
        /// </remarks>
        /// <param name="sender">Object sending this event</param>
        /// <param name="e">Empty event arguments</param>		
        private void FieldReferenceEditor_EditorLoaded(object sender, System.EventArgs e)
        {
            // Must be set before AccessModeChanged is called two lines below, otherwise that
            // method returns at once and the access-mode rules are never applied to the loaded
            // values.
            m_Initialized = true;
            // this data point gets set to true by the framework if
            // we are at the template level
            m_isTemplate = Convert.ToBoolean(GetData("_IsTemplate"));

            // Applies the enable/disable rules for whatever access mode was loaded from the stored
            // data.
            AccessModeChanged();
			// automatically uncheck the PV.Historized check box for any data type that does not support historization 
			// and disable the PV.Historized check box
			string selectedDataType = null;
			// Text holds the selected item's text for a drop-down list combo.
			selectedDataType = (System.Convert.ToString(combo_Datatype.Text));
			// Repeats the time rule from combo_Datatype_DataChanged for the loaded value, since
			// that handler may not have applied it when data was first filled in.
			if(null != selectedDataType)
			{
				// Lowercasing makes the comparison ignore case, so "Time" and "TIME" both match.
				string lowerCaseDataType = selectedDataType.ToLower();
			
				// if the data type is time disable the PV.Historized
				if("time" == lowerCaseDataType)
				{
					// Unchecking comes before disabling so that the stored Historized value is
					// false and cannot be changed back.
					historzePVCheckBox.Checked = false;
					historzePVCheckBox.Enabled = false;
					aaLockIcon2.Enabled = false;
				}
			}
	}



	/// <summary>
	/// The PV.Historized checkbox drives the History group. The group follows the check state, and
	/// the numeric-only panels follow the data type. For example, with Datatype "Boolean" and the
	/// box checked, the group is enabled but the trend, deadband, interpolation and numeric history
	/// panels stay disabled.
	/// </summary>
	private void historzePVCheckBox_CheckStateChanged(object sender, System.EventArgs e)
	{
		historizePVGroupBox.Enabled = (historzePVCheckBox.CheckState == CheckState.Checked);
		// Uses the stored Datatype value rather than the combo text, so it reflects the saved data
		// type.
		string selectedDataType = (string)GetData("Datatype");
		string lowerCaseDataType = selectedDataType.ToLower();
		// enable only for numeric data types
		bool isStrOrBool = ("string" == lowerCaseDataType || "boolean" == lowerCaseDataType);
		trendHiPanel.Enabled =  !isStrOrBool;
		trendLoPanel.Enabled =  !isStrOrBool;
		valueDeadbandPanel.Enabled = !isStrOrBool;
		PVnumericHistoryPanel.Enabled = !isStrOrBool;
		PVhistoryInterpolationPanel.Enabled = !isStrOrBool;

			// When historization is turned off, the interpolation selection is cleared by setting
			// the index to -1, which leaves the combo with no item selected.
			if(historzePVCheckBox.CheckState != CheckState.Checked)
			{
				PVhistoryInterpolationTypeComboBox.SelectedIndex = -1;
		}

		}
		//Disable the rate dead band editing if box is not checked.
		private void PVhistoryEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
	{

	
			// The rate deadband fields are editable only while swinging door is checked; this runs
			// on every DataChanged of that checkbox.
			PVhistoryRateDeadBandPanel.Enabled = (PVhistoryEnableSwingingDoorCheckBox.CheckState == CheckState.Checked);
		

	}

        /// <summary>
        /// Handle the check state changed event of the differentOutputDestCheckBox checkbox.
        /// </summary>
        /// <remarks>
        /// We only enable the control if the checkbox is checked, thats all.
        /// </remarks>
        /// <param name="sender">Object sending this event</param>
        /// <param name="e">Empty event arguments</param>		
        private void differentOutputDestCheckBox_CheckStateChanged(object sender, System.EventArgs e)
        {
            // The output destination fields follow this checkbox directly, regardless of access
            // mode; AccessModeChanged can override this on its next run.
            outputDestPanel.Enabled = (differentOutputDestCheckBox.CheckState == CheckState.Checked);
        }

        /// <summary>
        /// Handles the selected index changed on the Access Mode dropdown
        /// </summary>
        /// <remarks>
        /// Simply kick off the AccessModeChanged() function to handle enabling/disabling
        /// the appropriate controls when the user selects a new access mode.
        /// </remarks>
        /// <param name="sender">The object firing the event</param>
        /// <param name="e">Event arguments</param>
        private void combo_AccessMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each new selection reapplies the rules, but nothing happens before EditorLoaded
            // because of the m_Initialized gate.
            AccessModeChanged();
        }

        /// <summary>
        /// Routine to handle enabling / disabling controls based on the selected access mode.
        /// </summary>
        /// <remarks>
        /// This is the only tricky function in the entire editor.  We need to be able to enable
        /// or disable controls based on the access mode setting.  Additionally, we need to handle
        /// the initialization of the controls from the database.
        /// 
        /// The AccessModeChanged() function is called from a couple of different events including
        /// FieldReferenceEditor_EditorLoaded() and combo_AccessMode_SelectedIndexChanged().
        /// We need to make sure that the function only executes once the data has been loaded.
        /// 
        /// To solve this problem, I used a member variable m_Initialized.  When the InitializeComponent()
        /// function is called, the component is in the process of loading the data from the database
        /// and will call the FieldReferenceEditor_EditorLoaded method when the data is all loaded.  This
        /// sets the m_Initialized member to true, so the function will not "early-out" and you can see
        /// the control's state as it was loaded from the database.
        /// </remarks>
        private void AccessModeChanged()
        {
            // do not execute until we are initialized
            if (!m_Initialized)
            {
                // Early return while loading; EditorLoaded makes the first real call.
                return;
            }
            // the numbers are not used here because this allows to the
            // ArchestraEditorFramework.SecurityValue.Enum to be extended as needed.  Our custom
            // primitives may not be the only thing using the editor.
            int lockState;
            // Holds the DiffOutputDest value; despite the name, true means the output destination
            // differs and its panel is enabled.
            bool bOutputDestSameAsInputSource;

            // Matches the lowercased drop-down text. Any value other than the three cases falls to
            // default and leaves every control as it was.
            switch (combo_AccessMode.Text.ToLower())
            {
                case "readonly":
                    aaTextBoxMxReference1.Attribute = aaTextBoxMxReference1.Attribute;
                    aaTextBoxMxReference2.Attribute = aaTextBoxMxReference2.Attribute;

                    // Read-only keeps only the input source editable; output settings, initial PV
                    // and its security and lock icons are all disabled.
                    inputSourcePanel.Enabled = true;
                    differentOutputDestPanel.Enabled = false;
                    outputDestPanel.Enabled = false;
                    security_PV.Enabled = false;
                    text_PV.Enabled = false;
                    initialPVLockIcon.Enabled = false;

                    break;
                case "readwrite":
                    aaTextBoxMxReference1.Attribute = aaTextBoxMxReference1.Attribute;
                    aaTextBoxMxReference2.Attribute = aaTextBoxMxReference2.Attribute;

                    // Read-write enables both the input source and the "differs" checkbox; the
                    // output panel depends on the stored checkbox value.
                    inputSourcePanel.Enabled = true;
                    differentOutputDestPanel.Enabled = true;
                    bOutputDestSameAsInputSource = Convert.ToBoolean(GetData("DiffOutputDest"));


                    // Example: DiffOutputDest stored as true enables outputDestPanel; false
                    // disables it, so the output fields stay unavailable until the box is checked.
                    if (true == bOutputDestSameAsInputSource) 	// output dest!=input source
                    {
                        outputDestPanel.Enabled = true;
                    }
                    else
                    {
                        outputDestPanel.Enabled = false;
                    }
                    // Initial PV is not editable in read-write mode.
                    text_PV.Enabled = false;
                    initialPVLockIcon.Enabled = false;

                    // security_PV is enabled only for templates; at instance level this branch
                    // leaves it in whatever state it already had.
                    if (true == m_isTemplate)
                    {
                        security_PV.Enabled = true;
                    }
                    break;
                case "writeonly":   // aaThree - WO
                    aaTextBoxMxReference1.Attribute = aaTextBoxMxReference1.Attribute;
                    aaTextBoxMxReference2.Attribute = aaTextBoxMxReference2.Attribute;

                    // Write-only disables the input side and the "differs" checkbox and always
                    // enables the output destination.
                    inputSourcePanel.Enabled = false;
                    differentOutputDestPanel.Enabled = false;
                    outputDestPanel.Enabled = true;
                    // The lock state is read as a number and compared with the framework's
                    // Protected value rather than with a fixed literal.
                    lockState = Convert.ToInt32(initialPVLockIcon.GetLockState());
                    // Initial PV stays editable unless its lock is Protected; this check runs for
                    // both template and instance views.
                    text_PV.Enabled = ((Int32)ArchestraEditorFramework.SecurityValue.Protected != lockState); 

                    if (true == m_isTemplate)
                    {
                        security_PV.Enabled = true;
                        // In a template, the lock icon itself is disabled once the PV lock state
                        // is Protected.
                        initialPVLockIcon.Enabled = ((Int32)ArchestraEditorFramework.SecurityValue.Protected != lockState);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handle the Initialized event from the base class
        /// </summary>
        /// <remarks>
        /// Initialized is fired BEFORE all of the EditorLoaded events from our
        /// children are completed.  The difference between FieldReferenceEditor_EditorLoaded and
        /// FieldReferenceEditor_Initialized is that the branch information is NOT available so this is
        /// where we need to hide controls that we want to be visible only at the template level.  If
        /// we were to hide anything other than the data type in this function, it would be instantly
        /// reloaded from the database and not actually disabled.  We should disable any functionality
        /// that prevents any permanent changes from being made so that you can only use the editor
        /// in template view.
        /// 
        /// </remarks>
        /// <param name="sender">Object sending this event</param>
        /// <param name="e">Empty event arguments</param>		
        private void FieldReferenceEditor_Initialized(object sender, System.EventArgs e)
        {
            // At instance level the whole data type row is disabled, so the type can be changed
            // only on a template.
            if (!(bool)GetData("_IsTemplate"))
            {
                dataTypePanel.Enabled = false;
            }
            //DATATYPE -- disable permanent data alteration functionality
            lock_DataType.Enabled = false;
        }

        /// <summary>
        /// Reacts only when the changed sub-item is "value". String and boolean keep history
        /// available but disable the numeric options. Time turns history off completely. Any other
        /// type, such as "Float", re-enables every numeric panel.
        /// </summary>
        private void combo_Datatype_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            string tmp = null;
            tmp = Convert.ToString(e.SubItem);
            if (null != tmp)
            {
                if ("value" == tmp.ToLower())
                {
                    string dataType = e.Value.ToString().ToLower();
                    if((dataType == "string") || (dataType == "boolean"))
                    {
                        trendHiPanel.Enabled = false;
                        trendLoPanel.Enabled = false;
                        valueDeadbandPanel.Enabled = false;

                        PVnumericHistoryPanel.Enabled = false;
                        // Swinging door is unchecked and its rate deadband panel is disabled here
                        // directly, so neither stays active for a non-numeric type.
                        PVhistoryEnableSwingingDoorCheckBox.Checked = false;
                        PVhistoryRateDeadBandPanel.Enabled = false;
                        PVhistoryInterpolationPanel.Enabled = false;
                        historzePVCheckBox.Enabled =true;
                        // Only when PV is already historized are the rate deadband text reset to
                        // "0.0" and the interpolation type set to "SystemDefault".
                        if(historzePVCheckBox.Checked == true)
                        {
                            PVhistoryRateDeadBandTextBox.Text= "0.0";
                            PVhistoryInterpolationTypeComboBox.SelectedItem = "SystemDefault";
                        }
                        aaLockIcon2.Enabled = true;
                    }
                    else if(dataType == "time")
                    {
                        // Same time rule as in EditorLoaded: history is forced off and locked; the
                        // trend and deadband panels are not changed in this branch.
                        historzePVCheckBox.Checked = false;
                        historzePVCheckBox.Enabled = false;
                        PVnumericHistoryPanel.Enabled = false;
                        PVhistoryInterpolationPanel.Enabled = false;
                        aaLockIcon2.Enabled = false;
                    }
                    else
                    {
                        // Numeric types re-enable every panel that the string, boolean or time
                        // branches may have disabled, including the Historized checkbox and its
                        // lock.
                        trendHiPanel.Enabled = true;
                        trendLoPanel.Enabled = true;
                        valueDeadbandPanel.Enabled = true;

                        PVnumericHistoryPanel.Enabled = true;
                        PVhistoryInterpolationPanel.Enabled = true;
                        historzePVCheckBox.Enabled =true;
                        aaLockIcon2.Enabled = true;
                    }

                }

        }

        }
        #endregion

    }
}
