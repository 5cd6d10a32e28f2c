/*
 * Declares the control fields of a Windows Forms editor that derives from aaBaseEditorForm and is
 * marked for COM with a fixed Guid, a ProgId and an AutoDual class interface. COM activation needs
 * a public parameterless constructor, and the class provides one. The fields hold framework tab
 * pages, labels, text boxes, reference text boxes, combo boxes, check boxes, group boxes, lock
 * icons and security classification icons, plus standard Panel containers. The constructor's only
 * step is InitializeComponent, and the Dispose override releases the components container before
 * handing control to the base form. No method in this file reads or changes any control field, so
 * the only state is those fields and the components container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Security;
using Microsoft.Win32;
using ArchestraEditorFramework;

namespace AnalogDeviceEditor
{
	[Guid("AEC03A56-5802-46af-8484-A7D3BC8F5CC9")]  // ***** Must be unique in all code *****
	[ProgId("Archestra.AnalogDevice.3")]  // ***** Must be unique in all code *****
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public partial class AnalogDeviceEditor :  ArchestraEditorFramework.aaBaseEditorForm
	{
		/// <summary>
		/// This is the first of five tab pages: tabGeneral, tabIO, tabAlarms, tabHistory and
		/// tabControl. All five are private, so only code inside AnalogDeviceEditor can reach them.
		/// Many of the other controls are internal and can be reached from any type in the same
		/// assembly.
		/// </summary>
		private ArchestraEditorFramework.aaTabPage tabGeneral;
		/// <summary>
		/// Internal fields such as this one are visible to every type in the assembly. Renaming or
		/// removing one can break code outside this class even when the form itself still compiles.
		/// Being internal also keeps them off the AutoDual COM class interface, which carries only
		/// public members.
		/// </summary>
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon3;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon4;
		/// <summary>
		/// Security classification icon fields are interleaved with the lock icons. They are
		/// declared internal in some places and private in others, so check the modifier before
		/// referencing one from another type.
		/// </summary>
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon6;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon5;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon7;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon8;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon9;
		/// <summary>
		/// None of the control fields has an initializer, so each is null until some code assigns
		/// it. Touching a member of one before then throws a NullReferenceException.
		/// </summary>
		internal ArchestraEditorFramework.aaLabel aaLabel2;
		internal ArchestraEditorFramework.aaLabel aaLabel3;
		internal ArchestraEditorFramework.aaLabel aaLabel4;
		internal ArchestraEditorFramework.aaTextBox aaTextBox12;
		internal ArchestraEditorFramework.aaTextBox aaTextBox13;
		private ArchestraEditorFramework.aaTabPage tabIO;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon97;
		internal ArchestraEditorFramework.aaLabel aaLabel51;
		/// <summary>
		/// This field is declared as aaTextBoxMxReference rather than aaTextBox, and the two are
		/// distinct framework types. Changing it to a plain aaTextBox changes the field's type, so
		/// any code that uses members particular to aaTextBoxMxReference would stop compiling.
		/// </summary>
		internal ArchestraEditorFramework.aaTextBoxMxReference aaTextBox66;
		private ArchestraEditorFramework.aaTabPage tabAlarms;
		private ArchestraEditorFramework.aaTabPage tabHistory;
		private ArchestraEditorFramework.aaTabPage tabControl;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon10;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon100;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon103;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon104;
		internal ArchestraEditorFramework.aaTextBox aaTextBox67;
		internal ArchestraEditorFramework.aaLabel aaLabel52;
		internal ArchestraEditorFramework.aaLabel aaLabel53;
		/// <summary>
		/// Combo boxes here are declared as the framework aaComboBox type, not as
		/// System.Windows.Forms.ComboBox. Code that fills or reads them goes through that type's
		/// members.
		/// </summary>
		internal ArchestraEditorFramework.aaComboBox aaComboBox10;
		internal ArchestraEditorFramework.aaLabel aaLabel54;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon106;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon107;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon10;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon108;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon117;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon118;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon119;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon120;
		internal ArchestraEditorFramework.aaLabel aaLabel56;
		internal ArchestraEditorFramework.aaLabel aaLabel57;
		internal ArchestraEditorFramework.aaLabel aaLabel58;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon122;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon123;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon16;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon125;
		internal ArchestraEditorFramework.aaTextBox aaTextBox82;
		internal ArchestraEditorFramework.aaLabel aaLabel61;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon128;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon131;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon132;
		internal ArchestraEditorFramework.aaTextBox aaTextBox83;
		internal ArchestraEditorFramework.aaLabel aaLabel62;
		internal ArchestraEditorFramework.aaLabel aaLabel63;
		internal ArchestraEditorFramework.aaLabel aaLabel64;
		/// <summary>
		/// aaLockGroupIcon1 and aaSecurityClassificationGroupIcon1 are the first of the group icon
		/// fields. Four more aaLockGroupIcon fields and three more
		/// aaSecurityClassificationGroupIcon fields are declared further down, and all eight group
		/// icons are private.
		/// </summary>
		private ArchestraEditorFramework.aaLockGroupIcon aaLockGroupIcon1;
		private ArchestraEditorFramework.aaSecurityClassificationGroupIcon aaSecurityClassificationGroupIcon1;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon1;
		internal ArchestraEditorFramework.aaCheckBox aaCheckBox5;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon1;
		internal ArchestraEditorFramework.aaLabel aaLabel12;
		private ArchestraEditorFramework.aaGroupBox aaGroupBox1;
		private ArchestraEditorFramework.aaCheckBox cpuLoadCheckBox;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon7;
		/// <summary>
		/// Panel here is System.Windows.Forms.Panel, brought in by a using directive. It is the
		/// only control type in this class written without the ArchestraEditorFramework qualifier.
		/// Five times in this class, an aaCheckBox, an aaLockIcon and a Panel whose name ends in
		/// HistorizeGroupPanel are declared in a row, and this is the first such trio.
		/// </summary>
		private Panel pvHistorizeGroupPanel;
		private ArchestraEditorFramework.aaLabel aaLabel29;
		private ArchestraEditorFramework.aaLabel aaLabel30;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon22;
		private ArchestraEditorFramework.aaTextBox aaTextBox25;
		private ArchestraEditorFramework.aaLabel aaLabel24;
		private ArchestraEditorFramework.aaLabel aaLabel25;
		private ArchestraEditorFramework.aaLabel aaLabel26;
		private ArchestraEditorFramework.aaLabel aaLabel27;
		private ArchestraEditorFramework.aaTextBox aaTextBox26;
		private ArchestraEditorFramework.aaTextBox aaTextBox27;
		private ArchestraEditorFramework.aaTextBox aaTextBox28;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon23;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon24;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon25;
		private ArchestraEditorFramework.aaLabel aaLabel28;
		private ArchestraEditorFramework.aaLabel schedulerScanPeriodUnitsLabel;
		private ArchestraEditorFramework.aaLabel pvHistorizeInterpolationTypeLabel;
		/// <summary>
		/// The pv interpolation type, rollover value, swinging door and rate dead band controls
		/// form a set in which each input has its own aaLockIcon field. The sp set further down
		/// repeats the same thirteen names with the sp prefix. A change to one set usually has to
		/// be repeated in the other to keep the two matching.
		/// </summary>
		private ArchestraEditorFramework.aaComboBox pvHistorizeInterpolationTypeComboBox;
		private ArchestraEditorFramework.aaLockIcon pvHistorizeInterpolationTypeLockIcon;
		private ArchestraEditorFramework.aaLabel pvHistorizeRolloverValueLabel;
		private ArchestraEditorFramework.aaTextBox pvHistorizeRolloverValueTextBox;
		private ArchestraEditorFramework.aaLockIcon pvHistorizeRolloverValueLockIcon;
		private ArchestraEditorFramework.aaCheckBox pvHistorizeEnableSwingingDoorCheckBox;
		private ArchestraEditorFramework.aaLockIcon pvHistorizeEnableSwingingDoorLockIcon;
		/// <summary>
		/// Panel fields hold no value of their own. Renaming or removing one affects only code that
		/// refers to it by field name, not any stored setting.
		/// </summary>
		private Panel pvHistorizeRateDeadBandPanel;
		private ArchestraEditorFramework.aaLabel pvHistorizeRateDeadBandLabel;
		private ArchestraEditorFramework.aaTextBox pvHistorizeRateDeadBandTextBox;
		private ArchestraEditorFramework.aaLabel pvHistorizeRateDeadBandUnitsLabel;
		private ArchestraEditorFramework.aaLockIcon pvHistorizeRateDeadBandLockIcon;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox7;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon12;
		/// <summary>
		/// This is the sp counterpart of pvHistorizeGroupPanel. The aaCheckBox7 and aaLockIcon12
		/// fields just above it follow the same checkbox, lock icon, panel order as cpuLoadCheckBox
		/// and aaLockIcon7 before the pv panel.
		/// </summary>
		private Panel spHistorizeGroupPanel;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon15;
		private ArchestraEditorFramework.aaTextBox aaTextBox7;
		private ArchestraEditorFramework.aaLabel aaLabel17;
		private ArchestraEditorFramework.aaLabel aaLabel18;
		private ArchestraEditorFramework.aaLabel aaLabel19;
		private ArchestraEditorFramework.aaLabel aaLabel20;
		private ArchestraEditorFramework.aaTextBox aaTextBox8;
		private ArchestraEditorFramework.aaTextBox aaTextBox14;
		private ArchestraEditorFramework.aaTextBox aaTextBox15;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon16;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon17;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon18;
		private ArchestraEditorFramework.aaLabel aaLabel33;
		private ArchestraEditorFramework.aaLabel aaLabel34;
		private ArchestraEditorFramework.aaLabel aaLabel39;
		private ArchestraEditorFramework.aaLabel aaLabel40;
		private ArchestraEditorFramework.aaLabel spHistorizeInterpolationTypeLabel;
		private ArchestraEditorFramework.aaComboBox spHistorizeInterpolationTypeComboBox;
		private ArchestraEditorFramework.aaLockIcon spHistorizeInterpolationTypeLockIcon;
		private ArchestraEditorFramework.aaLabel spHistorizeRolloverValueLabel;
		private ArchestraEditorFramework.aaTextBox spHistorizeRolloverValueTextBox;
		private ArchestraEditorFramework.aaLockIcon spHistorizeRolloverValueLockIcon;
		private ArchestraEditorFramework.aaCheckBox spHistorizeEnableSwingingDoorCheckBox;
		private ArchestraEditorFramework.aaLockIcon spHistorizeEnableSwingingDoorLockIcon;
		private Panel spHistorizeRateDeadBandPanel;
		private ArchestraEditorFramework.aaLabel spHistorizeRateDeadBandLabel;
		private ArchestraEditorFramework.aaTextBox spHistorizeRateDeadBandTextBox;
		private ArchestraEditorFramework.aaLabel spHistorizeRateDeadBandUnitsLabel;
		private ArchestraEditorFramework.aaLockIcon spHistorizeRateDeadBandLockIcon;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox6;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon13;
		/// <summary>
		/// pvModeHistorizeGroupPanel, ctrlModeHistorizeGroupPanel and ctrlTrackHistorizeGroupPanel
		/// complete the five HistorizeGroupPanel trios. Field declaration order has no effect on
		/// where a control appears or which container holds it; that is decided wherever each
		/// control is added to a parent.
		/// </summary>
		private Panel pvModeHistorizeGroupPanel;
		private ArchestraEditorFramework.aaLabel aaLabel13;
		private ArchestraEditorFramework.aaTextBox aaTextBox3;
		private ArchestraEditorFramework.aaLabel aaLabel32;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon11;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox8;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon14;
		private Panel ctrlModeHistorizeGroupPanel;
		private ArchestraEditorFramework.aaTextBox aaTextBox16;
		private ArchestraEditorFramework.aaLabel aaLabel21;
		private ArchestraEditorFramework.aaLabel aaLabel35;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon19;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox9;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon32;
		private Panel ctrlTrackHistorizeGroupPanel;
		private ArchestraEditorFramework.aaLabel aaLabel22;
		private ArchestraEditorFramework.aaTextBox aaTextBox17;
		private ArchestraEditorFramework.aaLabel aaLabel36;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon20;
		/// <summary>
		/// The remaining aaLockGroupIcon fields are private, like aaLockGroupIcon1, so they can
		/// only be referenced from within AnalogDeviceEditor.
		/// </summary>
		private ArchestraEditorFramework.aaLockGroupIcon aaLockGroupIcon2;
		private ArchestraEditorFramework.aaLockGroupIcon aaLockGroupIcon3;
		private ArchestraEditorFramework.aaLockGroupIcon aaLockGroupIcon4;
		private ArchestraEditorFramework.aaLockGroupIcon aaLockGroupIcon5;
		/// <summary>
		/// pvScaledGroupBox and pvScaledCheckBox are both internal, so other types in the assembly
		/// can reach the group box and the checkbox directly.
		/// </summary>
		internal ArchestraEditorFramework.aaGroupBox pvScaledGroupBox;
		internal ArchestraEditorFramework.aaCheckBox pvOverrideEnabledCheckBox;
		internal ArchestraEditorFramework.aaComboBox analogTypeComboBox;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon6;
		/// <summary>
		/// initialPVModePanel is private while the controls declared around it are internal. Code
		/// outside this class can reach those controls but not the panel itself.
		/// </summary>
		private Panel initialPVModePanel;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon5;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon2;
		internal ArchestraEditorFramework.aaLabel aaLabel1;
		internal ArchestraEditorFramework.aaCheckBox pvScaledCheckBox;
		internal ArchestraEditorFramework.aaTextBox aaTextBox2;
		internal ArchestraEditorFramework.aaLabel aaLabel7;
		internal ArchestraEditorFramework.aaLabel aaLabel10;
		internal ArchestraEditorFramework.aaLabel aaLabel8;
		internal ArchestraEditorFramework.aaCheckBox aaCheckBox4;
		internal ArchestraEditorFramework.aaLabel aaLabel6;
		internal ArchestraEditorFramework.aaLabel aaLabel9;
		internal ArchestraEditorFramework.aaTextBox aaTextBox11;
		internal ArchestraEditorFramework.aaComboBox aaComboBox3;
		internal ArchestraEditorFramework.aaTextBox aaTextBox9;
		internal ArchestraEditorFramework.aaTextBox aaTextBox10;
		internal ArchestraEditorFramework.aaComboBox pvModeComboBox;
		/// <summary>
		/// defaultValuePanel is another private Panel. The internal aaLabel5 and aaTextBox1 fields
		/// that follow it are reachable from outside the class.
		/// </summary>
		private Panel defaultValuePanel;
		internal ArchestraEditorFramework.aaLabel aaLabel5;
		internal ArchestraEditorFramework.aaTextBox aaTextBox1;
		private Panel analogOutputEnabledPanel;
		private Panel outputDestDiffersPanel;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon96;
		private Panel pvOutputDestPanel;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBox65;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon95;
		private ArchestraEditorFramework.aaLabel aaLabel50;
		/// <summary>
		/// srPanel sits among internal lock icons, labels and reference text boxes. aaTextBox63 and
		/// aaTextBox64 are aaTextBoxMxReference fields, not plain aaTextBox fields, despite their
		/// names.
		/// </summary>
		private Panel srPanel;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon93;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon92;
		internal ArchestraEditorFramework.aaLabel aaLabel49;
		internal ArchestraEditorFramework.aaTextBoxMxReference aaTextBox64;
		internal ArchestraEditorFramework.aaLabel aaLabel11;
		internal ArchestraEditorFramework.aaTextBoxMxReference aaTextBox63;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon94;
		internal ArchestraEditorFramework.aaCheckBox analogOutputEnabledCheckBox;
		/// <summary>
		/// Despite a name with no CheckBox suffix, spFeedbackAddressDiffers is an aaCheckBox field,
		/// the same type as outputDestDiffersCheckBox declared further down.
		/// </summary>
		internal ArchestraEditorFramework.aaCheckBox spFeedbackAddressDiffers;
		internal ArchestraEditorFramework.aaCheckBox badPVCheckBox;
		/// <summary>
		/// The deviation, rate of change and level alarm group boxes are internal aaGroupBox
		/// fields. Each is declared near an internal aaCheckBox whose name starts with detectPV.
		/// </summary>
		internal ArchestraEditorFramework.aaGroupBox devAlarmsGroupBox;
		internal ArchestraEditorFramework.aaCheckBox detectPVDevAlarmsCheckBox;
		internal ArchestraEditorFramework.aaGroupBox rocAlarmsGroupBox;
		internal ArchestraEditorFramework.aaCheckBox detectPVROCAlarmsCheckBox;
		internal ArchestraEditorFramework.aaCheckBox detectPVLevelAlarmsCheckbox;
		internal ArchestraEditorFramework.aaGroupBox levelAlarmsGroupBox;
		private Panel badPVPriorityPanel;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon121;
		internal ArchestraEditorFramework.aaLabel aaLabel59;
		internal ArchestraEditorFramework.aaTextBox aaTextBox80;
		/// <summary>
		/// setPointPanel and controlSetpointPanel are separate private Panel fields with similar
		/// names, so check which one a change is meant for.
		/// </summary>
		private Panel setPointPanel;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon21;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon2;
		internal ArchestraEditorFramework.aaLabel aaLabel23;
		internal ArchestraEditorFramework.aaTextBox aaTextBox18;
		internal ArchestraEditorFramework.aaCheckBox outputDestDiffersCheckBox;
		private Panel controlSetpointPanel;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon158;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon20;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon160;
		internal ArchestraEditorFramework.aaLabel aaLabel70;
		/// <summary>
		/// aaTextBox109 and aaTextBox110 are private even though the labels, lock icons and
		/// security classification icons declared around them are internal.
		/// </summary>
		private ArchestraEditorFramework.aaTextBox aaTextBox109;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon21;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon161;
		internal ArchestraEditorFramework.aaLabel aaLabel71;
		private ArchestraEditorFramework.aaTextBox aaTextBox110;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon22;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon162;
		internal ArchestraEditorFramework.aaComboBox aaComboBox12;
		internal ArchestraEditorFramework.aaLabel aaLabel72;
		private Panel controlTrackInputSourcePanel;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon159;
		internal ArchestraEditorFramework.aaLabel aaLabel69;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBox108;
		/// <summary>
		/// controlTrackingEnabledCheckBox is internal. The controlTrackInputSourcePanel and
		/// aaTextBox108 fields above it are private, so only code inside this class can reach those
		/// two.
		/// </summary>
		internal ArchestraEditorFramework.aaCheckBox controlTrackingEnabledCheckBox;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon26;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon3;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon27;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon4;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon28;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon29;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon24;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon25;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon30;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon31;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon26;
		/// <summary>
		/// aaTextBox19 is internal even though the fields around it are private. It is one of
		/// several places where the access modifier changes from one field to the next.
		/// </summary>
		internal ArchestraEditorFramework.aaTextBox aaTextBox19;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon15;
		private Panel spFeedbackSourcePanel;
		private ArchestraEditorFramework.aaSecurityClassificationGroupIcon aaSecurityClassificationGroupIcon2;
		private ArchestraEditorFramework.aaSecurityClassificationGroupIcon aaSecurityClassificationGroupIcon3;
		private ArchestraEditorFramework.aaSecurityClassificationGroupIcon aaSecurityClassificationGroupIcon4;
		/// <summary>
		/// The four alarm panels are declared in the order hihi, hi, lo, lolo. Their checkboxes
		/// follow in the reverse order, lolo, lo, hi, hihi, so matching a panel to its checkbox
		/// should go by name rather than by position.
		/// </summary>
		private Panel hihiAlarmPanel;
		private Panel hiAlarmPanel;
		private Panel loAlarmPanel;
		private Panel loloAlarmPanel;
		internal ArchestraEditorFramework.aaCheckBox loloCheckBox;
		internal ArchestraEditorFramework.aaCheckBox loCheckBox;
		internal ArchestraEditorFramework.aaCheckBox hiCheckBox;
		internal ArchestraEditorFramework.aaCheckBox hihiCheckBox;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon14;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon112;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon116;
		internal ArchestraEditorFramework.aaTextBox aaTextBox78;
		internal ArchestraEditorFramework.aaTextBox aaTextBox79;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon13;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon111;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon115;
		internal ArchestraEditorFramework.aaTextBox aaTextBox76;
		internal ArchestraEditorFramework.aaTextBox aaTextBox77;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon12;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon110;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon114;
		internal ArchestraEditorFramework.aaTextBox aaTextBox74;
		internal ArchestraEditorFramework.aaTextBox aaTextBox75;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon11;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon109;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon113;
		internal ArchestraEditorFramework.aaTextBox aaTextBox72;
		internal ArchestraEditorFramework.aaTextBox aaTextBox73;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon9;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon99;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon102;
		internal ArchestraEditorFramework.aaTextBox aaTextBox70;
		internal ArchestraEditorFramework.aaTextBox aaTextBox71;
		/// <summary>
		/// upAlarmPanel, downAlarmPanel, minorAlarmPanel and majorAlarmPanel are private Panels.
		/// Their related checkboxes, upAlarmCheckBox, downAlarmCheckBox, minorDevCheckBox and
		/// majorDevCheckBox, are internal.
		/// </summary>
		private Panel upAlarmPanel;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon8;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon98;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon101;
		internal ArchestraEditorFramework.aaTextBox aaTextBox68;
		internal ArchestraEditorFramework.aaTextBox aaTextBox69;
		private Panel downAlarmPanel;
		private Panel minorAlarmPanel;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon18;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon127;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon130;
		internal ArchestraEditorFramework.aaTextBox aaTextBox86;
		internal ArchestraEditorFramework.aaTextBox aaTextBox87;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon17;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon126;
		internal ArchestraEditorFramework.aaLockIcon aaLockIcon129;
		internal ArchestraEditorFramework.aaTextBox aaTextBox84;
		internal ArchestraEditorFramework.aaTextBox aaTextBox85;
		private Panel majorAlarmPanel;
		internal ArchestraEditorFramework.aaCheckBox majorDevCheckBox;
		internal ArchestraEditorFramework.aaCheckBox minorDevCheckBox;
		internal ArchestraEditorFramework.aaCheckBox downAlarmCheckBox;
		internal ArchestraEditorFramework.aaCheckBox upAlarmCheckBox;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon19;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon23;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon27;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon28;
		internal ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon29;
		private ArchestraEditorFramework.aaLabel aaLabel14;
		internal ArchestraEditorFramework.aaLabel aaLabel15;
		/// <summary>
		/// Nine private fields, aaTextBoxMxReference1 through aaTextBoxMxReference9, are declared
		/// in this class. Six are declared here in a row, and the last three are interleaved with
		/// lock icons and labels further down.
		/// </summary>
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference1;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference2;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference3;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference4;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference5;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference6;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon34;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon35;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon36;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon37;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon38;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon39;
		internal ArchestraEditorFramework.aaLabel aaLabel16;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon40;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference7;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon41;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference8;
		internal ArchestraEditorFramework.aaLabel aaLabel31;
		/// <summary>
		/// aaTextBox4 and aaTextBox5 are internal plain aaTextBox fields that sit between private
		/// aaTextBoxMxReference fields. Being internal makes them reachable from other types in the
		/// assembly.
		/// </summary>
		internal ArchestraEditorFramework.aaTextBox aaTextBox4;
		internal ArchestraEditorFramework.aaLabel aaLabel37;
		internal ArchestraEditorFramework.aaTextBox aaTextBox5;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon33;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon30;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon31;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon42;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon43;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference9;
		/// <summary>
		/// aaLabel38 is the last control field declared, and it is internal like the other labels
		/// around it.
		/// </summary>
		internal ArchestraEditorFramework.aaLabel aaLabel38;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The constructor's only step is InitializeComponent. Any further setup added here should
		/// come after that call, because the control fields declared above are null until something
		/// assigns them.
		/// </summary>
		public AnalogDeviceEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only when disposing is true, which happens on an
			// explicit Dispose call. When the call comes from finalization, other managed objects
			// may already have been finalized, so they are left alone. For example, Dispose(false)
			// skips straight to base.Dispose(false).
			if( disposing )
			{
				// The container is initialized to null and is disposed only if something has
				// assigned it. For example, Dispose(true) with components still null skips to
				// base.Dispose(true) without a NullReferenceException.
				if (components != null) 
				{
					// Disposing the Container also disposes every component that was added to it,
					// so components created through it do not need their own Dispose calls here.
					components.Dispose();
				}
			}
			// The base form's Dispose runs in every case, after the container, so the base class
			// can release its own controls and window handle even when components was null.
			base.Dispose( disposing );
		}
		#endregion
	}
}
