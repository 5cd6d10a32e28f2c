using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArchestraEditorFramework;
using IaaEditorFormLib;

namespace UserDefinedEditor
{
	/// <summary>Image indexes in imageListIcons (attributetypes_filmstrip_32x16.png).</summary>
	public enum enumAttrIconIndex
	{
		aiDiscrete = 0,
		aiAnalog = 1,
	}

	public abstract partial class UserDefinedEditor
	{
		private System.ComponentModel.IContainer components;
		private System.Collections.ArrayList AnalogAttrList;
		private System.Collections.ArrayList DiscreteAttrList;
		private ArchestraEditorFramework.aaTextBox EUMaxTextBox;
		private ArchestraEditorFramework.aaTextBox EUMinTextBox;
		private ArchestraEditorFramework.aaTextBox EURangeMaxTextBox;
		private ArchestraEditorFramework.aaTextBox EURangeMinTextBox;
		private ArchestraEditorFramework.aaCheckBox LogDataChangeEventCheckBox;
		private ArchestraEditorFramework.aaCheckBox ROCAlarmedCheckBox;
		private ArchestraEditorFramework.aaLockIcon aaDiscreteValueLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaDiscreteValueSecurityClassificationIcon;
		private ArchestraEditorFramework.aaCheckBox aaValueCheckBox;
		private ArchestraEditorFramework.aaTextBox aaValueDeadband;
		private ArchestraEditorFramework.aaLockIcon aaValueLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaValueSecurityClassificationIcon;
		private ArchestraEditorFramework.aaTextBox aaValueTextBox;
		private ArchestraEditorFramework.aaComboBox activeAlarmStateComboBox;
		private System.Windows.Forms.Panel analogAlarmsPanel;
		private ArchestraEditorFramework.aaCheckBox analogBadAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference analogBadDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox analogBadPriorityTextBox;
		private System.Collections.ArrayList attrList;
		private System.Windows.Forms.TextBox attrNameTextBox;
		private System.Windows.Forms.ColumnHeader attrType;
		private ArchestraEditorFramework.aaListView2 attributeListView;
		private ArchestraEditorFramework.aaCheckBox autoResetOnBadInputCheckBox;
		private bool bHideAnalogBadAlarm;
		private bool bHideAnalogStat;
		private bool bHideBoolBadAlarm;
		private bool bHideBoolHistory;
		private bool bHideBoolLabels;
		private bool bHideBoolStat;
		private bool bHideBoolStateAlarm;
		private bool bHideHistory;
		private bool bHideLevelAlarms;
		private bool bHideROCAlarms;
		private bool bHideScaling;
		private bool bHideTDAlarms;
		private bool bLastSelectionIsDiscrete;
		private bool bListBoxItemChanging;
		private bool bReceivedFirstDataUpdate;
		private ArchestraEditorFramework.aaTextBox boolTimeDeadband;
		private ArchestraEditorFramework.aaCheckBox booleanAlarmCheckBox;
		private System.Windows.Forms.Panel booleanAlarmsPanel;
		private ArchestraEditorFramework.aaCheckBox booleanBadAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference booleanBadDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox booleanBadPriorityTextBox;
		private ArchestraEditorFramework.aaCheckBox booleanLogDataChangeEventCheckBox;
		private System.Windows.Forms.Button btnAddAnalog;
		private System.Windows.Forms.Button btnAddBool;
		private System.Windows.Forms.Button btnCollapseAnalogBadAlarm;
		private System.Windows.Forms.Button btnCollapseAnalogStat;
		private System.Windows.Forms.Button btnCollapseBoolBadAlarm;
		private System.Windows.Forms.Button btnCollapseBoolHistory;
		private System.Windows.Forms.Button btnCollapseBoolLabels;
		private System.Windows.Forms.Button btnCollapseBoolStat;
		private System.Windows.Forms.Button btnCollapseBoolStateAlarm;
		private System.Windows.Forms.Button btnCollapseHistory;
		private System.Windows.Forms.Button btnCollapseLA;
		private System.Windows.Forms.Button btnCollapseROCA;
		private System.Windows.Forms.Button btnCollapseScaling;
		private System.Windows.Forms.Button btnCollapseTDA;
		private System.Windows.Forms.CheckBox bufferedCheckBox;
		private System.Windows.Forms.ComboBox cBoxBoolState;
		private System.Windows.Forms.ComboBox cBoxFieldAttrType;
		private System.Windows.Forms.ComboBox categoryComboBox;
		private ArchestraEditorFramework.aaComboBox cbBoolAlarmCategory;
		private ArchestraEditorFramework.aaCheckBox checkBoolInvert;
		private ArchestraEditorFramework.aaCheckBox checkEnableOnOffMsg;
		private ArchestraEditorFramework.aaCheckBox checkOutputDiffers;
		private ArchestraEditorFramework.aaCheckBox clampEnabledCheckBox;
		private System.Windows.Forms.Panel commonConfigPanel;
		private ArchestraEditorFramework.aaComboBox conversionModeComboBox;
		private System.Windows.Forms.Button deleteAttrButton;
		private ArchestraEditorFramework.aaLockIcon descLockIcon;
		private ArchestraEditorFramework.aaTextBox descTextBox;
		private ArchestraEditorFramework.aaTextBox devDeadbandTextBox;
		private ArchestraEditorFramework.aaCheckBox devMajorAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference devMajorDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox devMajorLimitTextBox;
		private ArchestraEditorFramework.aaTextBox devMajorPriorityTextBox;
		private ArchestraEditorFramework.aaCheckBox devMinorAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference devMinorDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox devMinorLimitTextBox;
		private ArchestraEditorFramework.aaTextBox devMinorPriorityTextBox;
		private ArchestraEditorFramework.aaTextBox devSettlingPeriodTextBox;
		private ArchestraEditorFramework.aaTextBox devTargetTextBox;
		private ArchestraEditorFramework.aaCheckBox deviationAlarmedCheckBox;
		private ArchestraEditorFramework.aaCheckBox enableBoolAutoReset;
		private ArchestraEditorFramework.aaCheckBox enableBoolStat;
		private ArchestraEditorFramework.aaTextBox engUnitsTextBox;
		private ArchestraEditorFramework.aaCheckBox hiAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference hiDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaCheckBox hiHiAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference hiHiDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox hiHiLimitTextBox;
		private ArchestraEditorFramework.aaTextBox hiHiPriorityTextBox;
		private ArchestraEditorFramework.aaTextBox hiLimitTextBox;
		private ArchestraEditorFramework.aaTextBox hiPriorityTextBox;
		private ArchestraEditorFramework.aaCheckBox historizeBoolCheckBox;
		private ArchestraEditorFramework.aaCheckBox historizeCheckBox;
		private ArchestraEditorFramework.aaTextBox historyBoolForceStoragePeriodTextBox;
		private ArchestraEditorFramework.aaCheckBox historyEnableSwingingDoorCheckBox;
		private ArchestraEditorFramework.aaLockIcon historyEnableSwingingDoorLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon historyEnableSwingingDoorSecurity;
		private ArchestraEditorFramework.aaTextBox historyForceStoragePeriodTextBox;
		private ArchestraEditorFramework.aaComboBox historyInterpolationTypeComboBox;
		private ArchestraEditorFramework.aaLockIcon historyInterpolationTypeLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon historyInterpolationTypeSecurity;
		private System.Windows.Forms.Panel historyPanel;
		private ArchestraEditorFramework.aaLockIcon historyRateDeadBandLockIcon;
		private System.Windows.Forms.Panel historyRateDeadBandPanel;
		private ArchestraEditorFramework.aaSecurityClassificationIcon historyRateDeadBandSecurity;
		private ArchestraEditorFramework.aaTextBox historyRateDeadBandTextBox;
		private ArchestraEditorFramework.aaLockIcon historyRolloverValueLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon historyRolloverValueSecurity;
		private ArchestraEditorFramework.aaTextBox historyRolloverValueTextBox;
		private ArchestraEditorFramework.aaTextBox historyTrendHiTextBox;
		private ArchestraEditorFramework.aaTextBox historyTrendLoTextBox;
		private ArchestraEditorFramework.aaTextBox historyValueDeadbandTextBox;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.ListView inheritedAttributeListView;
		private ArchestraEditorFramework.aaTextBoxMxReference inputSourceTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblDataType;
		private System.Windows.Forms.Label lblName;
		private ArchestraEditorFramework.aaLabel lblResetAnalogStat;
		private ArchestraEditorFramework.aaLabel lblResetBoolStat;
		private ArchestraEditorFramework.aaTextBox levelAlarmValueDeadbandTextBox;
		private ArchestraEditorFramework.aaCheckBox levelAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBox levelTimeDeadband;
		private System.Xml.XmlDocument listViewXmlDoc;
		private ArchestraEditorFramework.aaCheckBox loAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference loDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox loLimitTextBox;
		private ArchestraEditorFramework.aaCheckBox loLoAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference loLoDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox loLoLimitTextBox;
		private ArchestraEditorFramework.aaTextBox loLoPriorityTextBox;
		private ArchestraEditorFramework.aaTextBox loPriorityTextBox;
		private ArchestraEditorFramework.aaLockIcon lockAutoReset;
		private ArchestraEditorFramework.aaLockIcon lockBoolAlarmCategory;
		private ArchestraEditorFramework.aaLockIcon lockBoolAutoResetOnBad;
		private ArchestraEditorFramework.aaLockIcon lockBoolBadPVAlarmDscr;
		private ArchestraEditorFramework.aaLockIcon lockBoolBadPVAlarmPriority;
		private ArchestraEditorFramework.aaLockIcon lockBoolForceStoragePeriod;
		private ArchestraEditorFramework.aaLockIcon lockBoolTimeDeadband;
		private ArchestraEditorFramework.aaLockIcon lockBooleanActiveAlarmState;
		private ArchestraEditorFramework.aaLockIcon lockBooleanAlarmMessage;
		private ArchestraEditorFramework.aaLockIcon lockBooleanAlarmPriority;
		private ArchestraEditorFramework.aaLockIcon lockBooleanLogDataChangeEvent;
		private ArchestraEditorFramework.aaLockIcon lockConversionMode;
		private ArchestraEditorFramework.aaLockIcon lockEUMax;
		private ArchestraEditorFramework.aaLockIcon lockEUMin;
		private ArchestraEditorFramework.aaLockIcon lockEURangeMax;
		private ArchestraEditorFramework.aaLockIcon lockEURangeMin;
		private ArchestraEditorFramework.aaLockIcon lockEngUnits;
		private ArchestraEditorFramework.aaLockIcon lockForceStoragePeriod;
		private ArchestraEditorFramework.aaLockIcon lockHistoryThrendHi;
		private ArchestraEditorFramework.aaLockIcon lockHistoryThrendLow;
		private ArchestraEditorFramework.aaLockIcon lockHistoryValueDeadband;
		private ArchestraEditorFramework.aaLockIcon lockInputSource;
		private ArchestraEditorFramework.aaLockIcon lockInvert;
		private ArchestraEditorFramework.aaLockIcon lockLevelTimDeadband;
		private ArchestraEditorFramework.aaLockIcon lockLoAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockLoLoAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockLogDataChangeEvent;
		private ArchestraEditorFramework.aaLockIcon lockOffMsg;
		private ArchestraEditorFramework.aaLockIcon lockOnMsg;
		private ArchestraEditorFramework.aaLockIcon lockOutputDestination;
		private ArchestraEditorFramework.aaLockIcon lockOutputDiffer;
		private ArchestraEditorFramework.aaLockIcon lockRawMax;
		private ArchestraEditorFramework.aaLockIcon lockRawMin;
		private ArchestraEditorFramework.aaLockIcon lockSampleSize;
		private ArchestraEditorFramework.aaLockIcon lockValueDeadband;
		private ArchestraEditorFramework.aaLockIcon lockanalogBadDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockanalogBadPriority;
		private ArchestraEditorFramework.aaLockIcon lockclampEnabled;
		private ArchestraEditorFramework.aaLockIcon lockdevDeadband;
		private ArchestraEditorFramework.aaLockIcon lockdevMajorAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockdevMajorDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockdevMajorLimit;
		private ArchestraEditorFramework.aaLockIcon lockdevMajorPriority;
		private ArchestraEditorFramework.aaLockIcon lockdevMinorAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockdevMinorDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockdevMinorLimit;
		private ArchestraEditorFramework.aaLockIcon lockdevMinorPriority;
		private ArchestraEditorFramework.aaLockIcon lockdevSettlingPeriod;
		private ArchestraEditorFramework.aaLockIcon lockdevTarget;
		private ArchestraEditorFramework.aaLockIcon lockhiAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockhiDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockhiHiAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockhiHiDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockhiHiLimit;
		private ArchestraEditorFramework.aaLockIcon lockhiHiPriority;
		private ArchestraEditorFramework.aaLockIcon lockhiLimit;
		private ArchestraEditorFramework.aaLockIcon lockhiPriority;
		private ArchestraEditorFramework.aaLockIcon locklevelAlarmValueDeadband;
		private ArchestraEditorFramework.aaLockIcon lockloDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockloLimit;
		private ArchestraEditorFramework.aaLockIcon lockloLoDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockloLoLimit;
		private ArchestraEditorFramework.aaLockIcon lockloLoPriority;
		private ArchestraEditorFramework.aaLockIcon lockloPriority;
		private ArchestraEditorFramework.aaLockIcon lockrocDecreasingHiAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockrocDecreasingHiDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockrocDecreasingHiLimit;
		private ArchestraEditorFramework.aaLockIcon lockrocDecreasingHiPriority;
		private ArchestraEditorFramework.aaLockIcon lockrocEvalPeriod;
		private ArchestraEditorFramework.aaLockIcon lockrocIncreasingHiAlarmed;
		private ArchestraEditorFramework.aaLockIcon lockrocIncreasingHiDescAttrName;
		private ArchestraEditorFramework.aaLockIcon lockrocIncreasingHiLimit;
		private ArchestraEditorFramework.aaLockIcon lockrocIncreasingHiPriority;
		private ArchestraEditorFramework.aaLockIcon lockrocRateUnits;
		private System.Windows.Forms.ImageList m_addAnaImgList;
		private System.Windows.Forms.ImageList m_addDiscImgList;
		private AttrCategoryOptions m_attrCalc;
		private AttrCategoryOptions m_attrCalcR;
		private AttrCategoryOptions m_attrObjWrite;
		private AttrCategoryOptions m_attrUserWrite;
		private bool m_bEditorInitialized;
		private bool m_bEditorIsBeingDisposed;
		private bool m_bForcingAttributeUnselect;
		private bool m_bForcingInheritedAttributeUnselect;
		private System.Windows.Forms.ImageList m_delAttrImgList;
		private bool m_deletingAttribute;
		private bool m_editorIsReadOnly;
		private bool m_isTemplate;
		private bool m_lastSelectdedWasInherited;
		private bool m_selectedAttributeIsInherited;
		private ArchestraEditorFramework.aaComboBox modeComboBox;
		private ArchestraEditorFramework.aaTextBox offMsgTextBox;
		private ArchestraEditorFramework.aaTextBox onMsgTextBox;
		private ArchestraEditorFramework.aaTextBoxMxReference outputDestinationTextBox;
		private System.Windows.Forms.Panel panelAnalog1;
		private System.Windows.Forms.Panel panelAnalog2;
		private System.Windows.Forms.Panel panelAnalogBadAlarmEnable;
		private System.Windows.Forms.Panel panelAnalogLevelAlarm;
		private System.Windows.Forms.Panel panelAnalogROCAlarm;
		private System.Windows.Forms.Panel panelAnalogROCAlarmShow;
		private System.Windows.Forms.Panel panelAnalogStat;
		private System.Windows.Forms.Panel panelAnalogStatEnable;
		private System.Windows.Forms.Panel panelAnalogTDAlarm;
		private System.Windows.Forms.Panel panelAnalogTDAlarmShow;
		private System.Windows.Forms.Panel panelBool2;
		private System.Windows.Forms.Panel panelBoolBadAlarm;
		private System.Windows.Forms.Panel panelBoolHistory;
		private System.Windows.Forms.Panel panelBoolMsg;
		private System.Windows.Forms.Panel panelBoolStat;
		private System.Windows.Forms.Panel panelOptionalAnalog;
		private System.Windows.Forms.Panel panelOptionalBool;
		private System.Windows.Forms.PictureBox pictChevronDown;
		private System.Windows.Forms.PictureBox pictChevronUp;
		private ArchestraEditorFramework.aaTextBox rawMaxTextBox;
		private ArchestraEditorFramework.aaTextBox rawMinTextBox;
		private ArchestraEditorFramework.aaCheckBox rocDecreasingHiAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference rocDecreasingHiDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox rocDecreasingHiLimitTextBox;
		private ArchestraEditorFramework.aaTextBox rocDecreasingHiPriorityTextBox;
		private ArchestraEditorFramework.aaTextBox rocEvalPeriodTextBox;
		private ArchestraEditorFramework.aaCheckBox rocIncreasingHiAlarmedCheckBox;
		private ArchestraEditorFramework.aaTextBoxMxReference rocIncreasingHiDescAttrNameTextBoxMxReference;
		private ArchestraEditorFramework.aaTextBox rocIncreasingHiLimitTextBox;
		private ArchestraEditorFramework.aaTextBox rocIncreasingHiPriorityTextBox;
		private ArchestraEditorFramework.aaComboBox rocRateUnitsComboBox;
		private ArchestraEditorFramework.aaTextBox sampleSizeTextBox;
		private ArchestraEditorFramework.aaCheckBox scaledCheckBox;
		private System.Windows.Forms.Panel scalingPanel;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityAnalogReset;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityAutoReset;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityBoolAlarmCategory;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityBoolAutoResetOnBad;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityBoolHistoryForceStoragePeriod;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityBoolReset;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityBoolTimeDeadband;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityBooleanLogDataChangeEvent;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityEUMax;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityEUMin;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityEURangeMax;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityEURangeMin;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityHistoryForceStoragePeriod;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityHistoryThrendHi;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityHistoryThrendLow;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityHistoryValueDeadband;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityInputSource;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityLevelTimDeadband;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityLogDataChangeEvent;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityOutputDestination;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityRawMax;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityRawMin;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitySampleSize;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityValueDeadband;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityclampEnabled;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitydevDeadband;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitydevMajorLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitydevMinorLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitydevSettlingPeriod;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitydevTarget;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityhiHiLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityhiLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securitylevelAlarmValueDeadband;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityloLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityloLoLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityrocDecreasingHiLimit;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityrocEvalPeriod;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityrocIncreasingHiLimit;
		private ArchestraEditorFramework.aaCheckBox statisticsCheckBox;
		private string strAnalogLabel;
		private string strDiscrLabel;
		private string strDoubleLabel;
		private string strFalseLabel;
		private string strFloatLabel;
		private string strIntegerLabel;
		private string strLastAnalogAttrName;
		private string strLastDiscreteAttrName;
		private string strTrueLabel;
		private ArchestraEditorFramework.aaTextBox textBoxBooleanAlarmMessage;
		private ArchestraEditorFramework.aaTextBox textBoxBooleanAlarmPriority;
		private System.Windows.Forms.ComboBox typeComboBox;

		private const int LabelW = 130, RowH = 26;

		private static Control Put(Control parent, Control c, int x, int y, int w, int h)
		{
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			parent.Controls.Add(c);
			return c;
		}

		private static Label Caption(Control parent, int x, int y, int w, string text)
		{
			Label label = new Label();
			label.Text = text;
			Put(parent, label, x, y + 3, w, 18);
			return label;
		}

		/// <summary>
		/// One row: its label (or the check box's own text), the value control, then its lock and
		/// security icons. The attributes are bound when an attribute is selected (UpdateUIControls).
		/// </summary>
		private static void Row(Control parent, int x, int y, string text, Control value, int width, params Control[] icons)
		{
			int vx = x;
			if (value is CheckBox)
			{
				value.Text = text;
			}
			else if (text != null)
			{
				Caption(parent, x, y, LabelW, text);
				vx = x + LabelW + 4;
			}
			Put(parent, value, vx, y, width, 22);
			int ix = vx + width + 4;
			foreach (Control icon in icons)
			{
				Put(parent, icon, ix, y + 3, 16, 16);
				ix += 20;
			}
		}

		/// <summary>An alarm line: check box and its lock, limit with lock and security, priority and lock, message and lock.</summary>
		private static void AlarmRow(Control parent, int y, string text, aaCheckBox check, aaLockIcon checkLock,
			Control limit, aaLockIcon limitLock, aaSecurityClassificationIcon limitSecurity,
			aaTextBox priority, aaLockIcon priorityLock, Control message, aaLockIcon messageLock)
		{
			check.Text = text;
			Put(parent, check, 8, y, 96, 22);
			Put(parent, checkLock, 106, y + 3, 16, 16);
			Put(parent, limit, 128, y, 70, 22);
			Put(parent, limitLock, 202, y + 3, 16, 16);
			Put(parent, limitSecurity, 222, y + 3, 16, 16);
			Put(parent, priority, 244, y, 50, 22);
			Put(parent, priorityLock, 298, y + 3, 16, 16);
			Put(parent, message, 320, y, 170, 22);
			Put(parent, messageLock, 494, y + 3, 16, 16);
		}

		private static void AlarmHeaders(Control parent, string limit)
		{
			Caption(parent, 128, 0, 90, limit);
			Caption(parent, 244, 0, 60, "Priority");
			Caption(parent, 320, 0, 120, "Alarm message");
		}

		/// <summary>A section header: the check box that enables the section and its collapse button.</summary>
		private static void Header(Control parent, int y, aaCheckBox check, string text, Button collapse)
		{
			check.Text = text;
			check.Font = new Font(parent.Font, FontStyle.Bold);
			Put(parent, check, 8, y, 300, 22);
			Put(parent, collapse, 490, y, 22, 22);
		}

		private static Bitmap Chevron(bool up)
		{
			Bitmap b = new Bitmap(12, 12);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.FillPolygon(Brushes.DimGray, up ? new[] { new Point(1, 9), new Point(6, 3), new Point(11, 9) }
				                                  : new[] { new Point(1, 3), new Point(6, 9), new Point(11, 3) });
			}
			return b;
		}

		#region Component Designer generated code
		/// <summary>
		/// Creates the attribute lists on the left and the settings of the selected attribute on the
		/// right: the common settings, then the analog or the discrete sections.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.EUMaxTextBox = new ArchestraEditorFramework.aaTextBox();
			this.EUMinTextBox = new ArchestraEditorFramework.aaTextBox();
			this.EURangeMaxTextBox = new ArchestraEditorFramework.aaTextBox();
			this.EURangeMinTextBox = new ArchestraEditorFramework.aaTextBox();
			this.LogDataChangeEventCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.ROCAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaDiscreteValueLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaDiscreteValueSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaValueCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaValueDeadband = new ArchestraEditorFramework.aaTextBox();
			this.aaValueLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaValueSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaValueTextBox = new ArchestraEditorFramework.aaTextBox();
			this.activeAlarmStateComboBox = new ArchestraEditorFramework.aaComboBox();
			this.analogAlarmsPanel = new System.Windows.Forms.Panel();
			this.analogBadAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.analogBadDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.analogBadPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.attrNameTextBox = new System.Windows.Forms.TextBox();
			this.attrType = new System.Windows.Forms.ColumnHeader();
			this.attributeListView = new ArchestraEditorFramework.aaListView2();
			this.autoResetOnBadInputCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.boolTimeDeadband = new ArchestraEditorFramework.aaTextBox();
			this.booleanAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.booleanAlarmsPanel = new System.Windows.Forms.Panel();
			this.booleanBadAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.booleanBadDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.booleanBadPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.booleanLogDataChangeEventCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.btnAddAnalog = new System.Windows.Forms.Button();
			this.btnAddBool = new System.Windows.Forms.Button();
			this.btnCollapseAnalogBadAlarm = new System.Windows.Forms.Button();
			this.btnCollapseAnalogStat = new System.Windows.Forms.Button();
			this.btnCollapseBoolBadAlarm = new System.Windows.Forms.Button();
			this.btnCollapseBoolHistory = new System.Windows.Forms.Button();
			this.btnCollapseBoolLabels = new System.Windows.Forms.Button();
			this.btnCollapseBoolStat = new System.Windows.Forms.Button();
			this.btnCollapseBoolStateAlarm = new System.Windows.Forms.Button();
			this.btnCollapseHistory = new System.Windows.Forms.Button();
			this.btnCollapseLA = new System.Windows.Forms.Button();
			this.btnCollapseROCA = new System.Windows.Forms.Button();
			this.btnCollapseScaling = new System.Windows.Forms.Button();
			this.btnCollapseTDA = new System.Windows.Forms.Button();
			this.bufferedCheckBox = new System.Windows.Forms.CheckBox();
			this.cBoxBoolState = new System.Windows.Forms.ComboBox();
			this.cBoxFieldAttrType = new System.Windows.Forms.ComboBox();
			this.categoryComboBox = new System.Windows.Forms.ComboBox();
			this.cbBoolAlarmCategory = new ArchestraEditorFramework.aaComboBox();
			this.checkBoolInvert = new ArchestraEditorFramework.aaCheckBox();
			this.checkEnableOnOffMsg = new ArchestraEditorFramework.aaCheckBox();
			this.checkOutputDiffers = new ArchestraEditorFramework.aaCheckBox();
			this.clampEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.commonConfigPanel = new System.Windows.Forms.Panel();
			this.conversionModeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.deleteAttrButton = new System.Windows.Forms.Button();
			this.descLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.descTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devDeadbandTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devMajorAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.devMajorDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.devMajorLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devMajorPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devMinorAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.devMinorDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.devMinorLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devMinorPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devSettlingPeriodTextBox = new ArchestraEditorFramework.aaTextBox();
			this.devTargetTextBox = new ArchestraEditorFramework.aaTextBox();
			this.deviationAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.enableBoolAutoReset = new ArchestraEditorFramework.aaCheckBox();
			this.enableBoolStat = new ArchestraEditorFramework.aaCheckBox();
			this.engUnitsTextBox = new ArchestraEditorFramework.aaTextBox();
			this.hiAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.hiDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.hiHiAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.hiHiDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.hiHiLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.hiHiPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.hiLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.hiPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historizeBoolCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.historizeCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.historyBoolForceStoragePeriodTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historyEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.historyEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.historyEnableSwingingDoorSecurity = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.historyForceStoragePeriodTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historyInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.historyInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.historyInterpolationTypeSecurity = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.historyPanel = new System.Windows.Forms.Panel();
			this.historyRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.historyRateDeadBandPanel = new System.Windows.Forms.Panel();
			this.historyRateDeadBandSecurity = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.historyRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historyRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.historyRolloverValueSecurity = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.historyRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historyTrendHiTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historyTrendLoTextBox = new ArchestraEditorFramework.aaTextBox();
			this.historyValueDeadbandTextBox = new ArchestraEditorFramework.aaTextBox();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.inheritedAttributeListView = new System.Windows.Forms.ListView();
			this.inputSourceTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblDataType = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblResetAnalogStat = new ArchestraEditorFramework.aaLabel();
			this.lblResetBoolStat = new ArchestraEditorFramework.aaLabel();
			this.levelAlarmValueDeadbandTextBox = new ArchestraEditorFramework.aaTextBox();
			this.levelAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.levelTimeDeadband = new ArchestraEditorFramework.aaTextBox();
			this.loAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.loDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.loLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.loLoAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.loLoDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.loLoLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.loLoPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.loPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.lockAutoReset = new ArchestraEditorFramework.aaLockIcon();
			this.lockBoolAlarmCategory = new ArchestraEditorFramework.aaLockIcon();
			this.lockBoolAutoResetOnBad = new ArchestraEditorFramework.aaLockIcon();
			this.lockBoolBadPVAlarmDscr = new ArchestraEditorFramework.aaLockIcon();
			this.lockBoolBadPVAlarmPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockBoolForceStoragePeriod = new ArchestraEditorFramework.aaLockIcon();
			this.lockBoolTimeDeadband = new ArchestraEditorFramework.aaLockIcon();
			this.lockBooleanActiveAlarmState = new ArchestraEditorFramework.aaLockIcon();
			this.lockBooleanAlarmMessage = new ArchestraEditorFramework.aaLockIcon();
			this.lockBooleanAlarmPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockBooleanLogDataChangeEvent = new ArchestraEditorFramework.aaLockIcon();
			this.lockConversionMode = new ArchestraEditorFramework.aaLockIcon();
			this.lockEUMax = new ArchestraEditorFramework.aaLockIcon();
			this.lockEUMin = new ArchestraEditorFramework.aaLockIcon();
			this.lockEURangeMax = new ArchestraEditorFramework.aaLockIcon();
			this.lockEURangeMin = new ArchestraEditorFramework.aaLockIcon();
			this.lockEngUnits = new ArchestraEditorFramework.aaLockIcon();
			this.lockForceStoragePeriod = new ArchestraEditorFramework.aaLockIcon();
			this.lockHistoryThrendHi = new ArchestraEditorFramework.aaLockIcon();
			this.lockHistoryThrendLow = new ArchestraEditorFramework.aaLockIcon();
			this.lockHistoryValueDeadband = new ArchestraEditorFramework.aaLockIcon();
			this.lockInputSource = new ArchestraEditorFramework.aaLockIcon();
			this.lockInvert = new ArchestraEditorFramework.aaLockIcon();
			this.lockLevelTimDeadband = new ArchestraEditorFramework.aaLockIcon();
			this.lockLoAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockLoLoAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockLogDataChangeEvent = new ArchestraEditorFramework.aaLockIcon();
			this.lockOffMsg = new ArchestraEditorFramework.aaLockIcon();
			this.lockOnMsg = new ArchestraEditorFramework.aaLockIcon();
			this.lockOutputDestination = new ArchestraEditorFramework.aaLockIcon();
			this.lockOutputDiffer = new ArchestraEditorFramework.aaLockIcon();
			this.lockRawMax = new ArchestraEditorFramework.aaLockIcon();
			this.lockRawMin = new ArchestraEditorFramework.aaLockIcon();
			this.lockSampleSize = new ArchestraEditorFramework.aaLockIcon();
			this.lockValueDeadband = new ArchestraEditorFramework.aaLockIcon();
			this.lockanalogBadDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockanalogBadPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockclampEnabled = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevDeadband = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMajorAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMajorDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMajorLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMajorPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMinorAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMinorDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMinorLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevMinorPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevSettlingPeriod = new ArchestraEditorFramework.aaLockIcon();
			this.lockdevTarget = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiHiAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiHiDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiHiLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiHiPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockhiPriority = new ArchestraEditorFramework.aaLockIcon();
			this.locklevelAlarmValueDeadband = new ArchestraEditorFramework.aaLockIcon();
			this.lockloDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockloLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockloLoDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockloLoLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockloLoPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockloPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocDecreasingHiAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocDecreasingHiDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocDecreasingHiLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocDecreasingHiPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocEvalPeriod = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocIncreasingHiAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocIncreasingHiDescAttrName = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocIncreasingHiLimit = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocIncreasingHiPriority = new ArchestraEditorFramework.aaLockIcon();
			this.lockrocRateUnits = new ArchestraEditorFramework.aaLockIcon();
			this.modeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.offMsgTextBox = new ArchestraEditorFramework.aaTextBox();
			this.onMsgTextBox = new ArchestraEditorFramework.aaTextBox();
			this.outputDestinationTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.panelAnalog1 = new System.Windows.Forms.Panel();
			this.panelAnalog2 = new System.Windows.Forms.Panel();
			this.panelAnalogBadAlarmEnable = new System.Windows.Forms.Panel();
			this.panelAnalogLevelAlarm = new System.Windows.Forms.Panel();
			this.panelAnalogROCAlarm = new System.Windows.Forms.Panel();
			this.panelAnalogROCAlarmShow = new System.Windows.Forms.Panel();
			this.panelAnalogStat = new System.Windows.Forms.Panel();
			this.panelAnalogStatEnable = new System.Windows.Forms.Panel();
			this.panelAnalogTDAlarm = new System.Windows.Forms.Panel();
			this.panelAnalogTDAlarmShow = new System.Windows.Forms.Panel();
			this.panelBool2 = new System.Windows.Forms.Panel();
			this.panelBoolBadAlarm = new System.Windows.Forms.Panel();
			this.panelBoolHistory = new System.Windows.Forms.Panel();
			this.panelBoolMsg = new System.Windows.Forms.Panel();
			this.panelBoolStat = new System.Windows.Forms.Panel();
			this.panelOptionalAnalog = new System.Windows.Forms.Panel();
			this.panelOptionalBool = new System.Windows.Forms.Panel();
			this.pictChevronDown = new System.Windows.Forms.PictureBox();
			this.pictChevronUp = new System.Windows.Forms.PictureBox();
			this.rawMaxTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rawMinTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rocDecreasingHiAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.rocDecreasingHiDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.rocDecreasingHiLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rocDecreasingHiPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rocEvalPeriodTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rocIncreasingHiAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.rocIncreasingHiDescAttrNameTextBoxMxReference = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.rocIncreasingHiLimitTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rocIncreasingHiPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.rocRateUnitsComboBox = new ArchestraEditorFramework.aaComboBox();
			this.sampleSizeTextBox = new ArchestraEditorFramework.aaTextBox();
			this.scaledCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.scalingPanel = new System.Windows.Forms.Panel();
			this.securityAnalogReset = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityAutoReset = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityBoolAlarmCategory = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityBoolAutoResetOnBad = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityBoolHistoryForceStoragePeriod = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityBoolReset = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityBoolTimeDeadband = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityBooleanLogDataChangeEvent = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityEUMax = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityEUMin = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityEURangeMax = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityEURangeMin = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityHistoryForceStoragePeriod = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityHistoryThrendHi = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityHistoryThrendLow = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityHistoryValueDeadband = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityInputSource = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityLevelTimDeadband = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityLogDataChangeEvent = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityOutputDestination = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityRawMax = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityRawMin = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitySampleSize = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityValueDeadband = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityclampEnabled = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitydevDeadband = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitydevMajorLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitydevMinorLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitydevSettlingPeriod = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitydevTarget = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityhiHiLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityhiLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securitylevelAlarmValueDeadband = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityloLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityloLoLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityrocDecreasingHiLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityrocEvalPeriod = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.securityrocIncreasingHiLimit = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.statisticsCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.textBoxBooleanAlarmMessage = new ArchestraEditorFramework.aaTextBox();
			this.textBoxBooleanAlarmPriority = new ArchestraEditorFramework.aaTextBox();
			this.typeComboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			aaTabPage page = new aaTabPage();
			page.Text = "UDAs";
			page.AutoScroll = true;

			// ---- the attribute lists ----
			this.btnAddAnalog.Text = "Analog";
			Put(page, this.btnAddAnalog, 8, 8, 70, 24);
			this.btnAddBool.Text = "Discrete";
			Put(page, this.btnAddBool, 80, 8, 76, 24);
			this.deleteAttrButton.Text = "Delete";
			Put(page, this.deleteAttrButton, 158, 8, 70, 24);
			this.imageListIcons.ImageSize = new Size(16, 16);
			this.attrType.Text = "";
			this.attrType.Width = 24;
			ColumnHeader nameColumn = new ColumnHeader();
			nameColumn.Text = "Attribute";
			nameColumn.Width = 190;
			this.attributeListView.Name = "attributeListView";
			this.attributeListView.Columns.AddRange(new ColumnHeader[] { this.attrType, nameColumn });
			this.attributeListView.View = View.Details;
			this.attributeListView.FullRowSelect = true;
			this.attributeListView.HideSelection = false;
			this.attributeListView.MultiSelect = false;
			this.attributeListView.SmallImageList = this.imageListIcons;
			Put(page, this.attributeListView, 8, 36, 220, 300);
			Caption(page, 8, 342, 220, "Inherited attributes:");
			ColumnHeader inheritedType = new ColumnHeader();
			inheritedType.Text = "";
			inheritedType.Width = 24;
			ColumnHeader inheritedName = new ColumnHeader();
			inheritedName.Text = "Attribute [template]";
			inheritedName.Width = 190;
			this.inheritedAttributeListView.Name = "inheritedAttributeListView";
			this.inheritedAttributeListView.Columns.AddRange(new ColumnHeader[] { inheritedType, inheritedName });
			this.inheritedAttributeListView.View = View.Details;
			this.inheritedAttributeListView.FullRowSelect = true;
			this.inheritedAttributeListView.HideSelection = false;
			this.inheritedAttributeListView.MultiSelect = false;
			this.inheritedAttributeListView.SmallImageList = this.imageListIcons;
			Put(page, this.inheritedAttributeListView, 8, 362, 220, 160);
			this.pictChevronUp.Image = Chevron(true);
			this.pictChevronDown.Image = Chevron(false);
			this.pictChevronUp.Visible = false;
			this.pictChevronDown.Visible = false;
			Put(page, this.pictChevronUp, 8, 530, 12, 12);
			Put(page, this.pictChevronDown, 24, 530, 12, 12);

			// ---- common settings of the selected attribute ----
			const int X = 236;
			Panel c = this.commonConfigPanel;
			Put(page, c, X, 8, 540, 416);
			this.lblName.Text = "Name:";
			Put(c, this.lblName, 0, 3, LabelW, 18);
			Put(c, this.attrNameTextBox, LabelW + 4, 0, 160, 22);
			this.cBoxFieldAttrType.DropDownStyle = ComboBoxStyle.DropDownList;
			Put(c, this.cBoxFieldAttrType, LabelW + 170, 0, 100, 22);
			this.lblDataType.Text = "Data type:";
			Put(c, this.lblDataType, 0, RowH + 3, LabelW, 18);
			this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			Put(c, this.typeComboBox, LabelW + 4, RowH, 100, 22);
			this.bufferedCheckBox.Text = "Buffered";
			Put(c, this.bufferedCheckBox, LabelW + 170, RowH, 100, 22);
			this.categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			Row(c, 0, 2 * RowH, "Category:", this.categoryComboBox, 160);
			Row(c, 0, 3 * RowH, "Description:", this.descTextBox, 240, this.descLockIcon);
			this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			Row(c, 0, 4 * RowH, "I/O access:", this.modeComboBox, 120);
			Row(c, 0, 5 * RowH, "Input source:", this.inputSourceTextBox, 240, this.lockInputSource, this.securityInputSource);
			Row(c, 0, 6 * RowH, "Output destination differs from the input source", this.checkOutputDiffers, 300, this.lockOutputDiffer);
			Row(c, 0, 7 * RowH, "Output destination:", this.outputDestinationTextBox, 240, this.lockOutputDestination, this.securityOutputDestination);
			Put(c, this.panelAnalog2, 0, 8 * RowH, 540, 4 * RowH);
			Row(this.panelAnalog2, 0, 0, "Value:", this.aaValueTextBox, 120, this.aaValueLockIcon, this.aaValueSecurityClassificationIcon);
			Row(this.panelAnalog2, 0, RowH, "Engineering units:", this.engUnitsTextBox, 120, this.lockEngUnits);
			Row(this.panelAnalog2, 0, 2 * RowH, "Value deadband:", this.aaValueDeadband, 120, this.lockValueDeadband, this.securityValueDeadband);
			Row(this.panelAnalog2, 0, 3 * RowH, "Log data change events", this.LogDataChangeEventCheckBox, 260, this.lockLogDataChangeEvent, this.securityLogDataChangeEvent);
			Put(c, this.panelBool2, 0, 12 * RowH, 540, 4 * RowH);
			Row(this.panelBool2, 0, 0, "Value", this.aaValueCheckBox, 120, this.aaDiscreteValueLockIcon, this.aaDiscreteValueSecurityClassificationIcon);
			this.cBoxBoolState.DropDownStyle = ComboBoxStyle.DropDownList;
			Row(this.panelBool2, 0, RowH, "Initial state:", this.cBoxBoolState, 100);
			Row(this.panelBool2, 0, 2 * RowH, "Invert value", this.checkBoolInvert, 260, this.lockInvert);
			Row(this.panelBool2, 0, 3 * RowH, "Log data change events", this.booleanLogDataChangeEventCheckBox, 260, this.lockBooleanLogDataChangeEvent, this.securityBooleanLogDataChangeEvent);

			// ---- analog sections (each collapses under its header) ----
			Panel a = this.panelOptionalAnalog;
			int y = 0;
			Header(a, y, this.scaledCheckBox, "Scaling", this.btnCollapseScaling);
			Put(a, this.scalingPanel, 0, y += RowH, 540, 7 * RowH);
			Row(this.scalingPanel, 16, 0, "Raw minimum:", this.rawMinTextBox, 90, this.lockRawMin, this.securityRawMin);
			Row(this.scalingPanel, 16, RowH, "Raw maximum:", this.rawMaxTextBox, 90, this.lockRawMax, this.securityRawMax);
			Row(this.scalingPanel, 16, 2 * RowH, "EU minimum:", this.EUMinTextBox, 90, this.lockEUMin, this.securityEUMin);
			Row(this.scalingPanel, 16, 3 * RowH, "EU maximum:", this.EUMaxTextBox, 90, this.lockEUMax, this.securityEUMax);
			Row(this.scalingPanel, 16, 4 * RowH, "EU range minimum:", this.EURangeMinTextBox, 90, this.lockEURangeMin, this.securityEURangeMin);
			Row(this.scalingPanel, 16, 5 * RowH, "EU range maximum:", this.EURangeMaxTextBox, 90, this.lockEURangeMax, this.securityEURangeMax);
			Row(this.scalingPanel, 16, 6 * RowH, "Conversion:", this.conversionModeComboBox, 90, this.lockConversionMode);
			Row(this.scalingPanel, 300, 6 * RowH, "Clamp", this.clampEnabledCheckBox, 80, this.lockclampEnabled, this.securityclampEnabled);
			Header(a, y += 7 * RowH + 4, this.historizeCheckBox, "History", this.btnCollapseHistory);
			Put(a, this.historyPanel, 0, y += RowH, 540, 8 * RowH);
			Panel h = this.historyPanel;
			Row(h, 16, 0, "Force storage period:", this.historyForceStoragePeriodTextBox, 90, this.lockForceStoragePeriod, this.securityHistoryForceStoragePeriod);
			Row(h, 16, RowH, "Trend high:", this.historyTrendHiTextBox, 90, this.lockHistoryThrendHi, this.securityHistoryThrendHi);
			Row(h, 16, 2 * RowH, "Trend low:", this.historyTrendLoTextBox, 90, this.lockHistoryThrendLow, this.securityHistoryThrendLow);
			Row(h, 16, 3 * RowH, "Value deadband:", this.historyValueDeadbandTextBox, 90, this.lockHistoryValueDeadband, this.securityHistoryValueDeadband);
			Row(h, 16, 4 * RowH, "Interpolation type:", this.historyInterpolationTypeComboBox, 110, this.historyInterpolationTypeLockIcon, this.historyInterpolationTypeSecurity);
			Row(h, 16, 5 * RowH, "Rollover value:", this.historyRolloverValueTextBox, 90, this.historyRolloverValueLockIcon, this.historyRolloverValueSecurity);
			Row(h, 16, 6 * RowH, "Enable swinging door", this.historyEnableSwingingDoorCheckBox, 240, this.historyEnableSwingingDoorLockIcon, this.historyEnableSwingingDoorSecurity);
			Put(h, this.historyRateDeadBandPanel, 16, 7 * RowH, 500, RowH);
			Row(this.historyRateDeadBandPanel, 0, 0, "Rate deadband (%):", this.historyRateDeadBandTextBox, 90, this.historyRateDeadBandLockIcon, this.historyRateDeadBandSecurity);
			Header(a, y += 8 * RowH + 4, this.levelAlarmedCheckBox, "Level alarms", this.btnCollapseLA);
			Put(a, this.panelAnalogLevelAlarm, 0, y += RowH, 540, 7 * RowH);
			Panel l = this.panelAnalogLevelAlarm;
			AlarmHeaders(l, "Limit");
			AlarmRow(l, RowH, "HiHi", this.hiHiAlarmedCheckBox, this.lockhiHiAlarmed, this.hiHiLimitTextBox, this.lockhiHiLimit, this.securityhiHiLimit, this.hiHiPriorityTextBox, this.lockhiHiPriority, this.hiHiDescAttrNameTextBoxMxReference, this.lockhiHiDescAttrName);
			AlarmRow(l, 2 * RowH, "Hi", this.hiAlarmedCheckBox, this.lockhiAlarmed, this.hiLimitTextBox, this.lockhiLimit, this.securityhiLimit, this.hiPriorityTextBox, this.lockhiPriority, this.hiDescAttrNameTextBoxMxReference, this.lockhiDescAttrName);
			AlarmRow(l, 3 * RowH, "Lo", this.loAlarmedCheckBox, this.lockLoAlarmed, this.loLimitTextBox, this.lockloLimit, this.securityloLimit, this.loPriorityTextBox, this.lockloPriority, this.loDescAttrNameTextBoxMxReference, this.lockloDescAttrName);
			AlarmRow(l, 4 * RowH, "LoLo", this.loLoAlarmedCheckBox, this.lockLoLoAlarmed, this.loLoLimitTextBox, this.lockloLoLimit, this.securityloLoLimit, this.loLoPriorityTextBox, this.lockloLoPriority, this.loLoDescAttrNameTextBoxMxReference, this.lockloLoDescAttrName);
			Row(l, 8, 5 * RowH, "Value deadband:", this.levelAlarmValueDeadbandTextBox, 90, this.locklevelAlarmValueDeadband, this.securitylevelAlarmValueDeadband);
			Row(l, 8, 6 * RowH, "Time deadband (ms):", this.levelTimeDeadband, 90, this.lockLevelTimDeadband, this.securityLevelTimDeadband);
			Put(a, this.panelAnalogROCAlarmShow, 0, y += 7 * RowH + 4, 540, RowH);
			Header(this.panelAnalogROCAlarmShow, 0, this.ROCAlarmedCheckBox, "Rate of change alarms", this.btnCollapseROCA);
			Put(a, this.panelAnalogROCAlarm, 0, y += RowH, 540, 5 * RowH);
			Panel r = this.panelAnalogROCAlarm;
			AlarmHeaders(r, "Rate");
			AlarmRow(r, RowH, "Increasing", this.rocIncreasingHiAlarmedCheckBox, this.lockrocIncreasingHiAlarmed, this.rocIncreasingHiLimitTextBox, this.lockrocIncreasingHiLimit, this.securityrocIncreasingHiLimit, this.rocIncreasingHiPriorityTextBox, this.lockrocIncreasingHiPriority, this.rocIncreasingHiDescAttrNameTextBoxMxReference, this.lockrocIncreasingHiDescAttrName);
			AlarmRow(r, 2 * RowH, "Decreasing", this.rocDecreasingHiAlarmedCheckBox, this.lockrocDecreasingHiAlarmed, this.rocDecreasingHiLimitTextBox, this.lockrocDecreasingHiLimit, this.securityrocDecreasingHiLimit, this.rocDecreasingHiPriorityTextBox, this.lockrocDecreasingHiPriority, this.rocDecreasingHiDescAttrNameTextBoxMxReference, this.lockrocDecreasingHiDescAttrName);
			Row(r, 8, 3 * RowH, "Rate units:", this.rocRateUnitsComboBox, 90, this.lockrocRateUnits);
			Row(r, 8, 4 * RowH, "Evaluation period:", this.rocEvalPeriodTextBox, 90, this.lockrocEvalPeriod, this.securityrocEvalPeriod);
			Put(a, this.panelAnalogTDAlarmShow, 0, y += 5 * RowH + 4, 540, RowH);
			Header(this.panelAnalogTDAlarmShow, 0, this.deviationAlarmedCheckBox, "Target deviation alarms", this.btnCollapseTDA);
			Put(a, this.panelAnalogTDAlarm, 0, y += RowH, 540, 6 * RowH);
			Panel d = this.panelAnalogTDAlarm;
			AlarmHeaders(d, "Tolerance");
			AlarmRow(d, RowH, "Minor", this.devMinorAlarmedCheckBox, this.lockdevMinorAlarmed, this.devMinorLimitTextBox, this.lockdevMinorLimit, this.securitydevMinorLimit, this.devMinorPriorityTextBox, this.lockdevMinorPriority, this.devMinorDescAttrNameTextBoxMxReference, this.lockdevMinorDescAttrName);
			AlarmRow(d, 2 * RowH, "Major", this.devMajorAlarmedCheckBox, this.lockdevMajorAlarmed, this.devMajorLimitTextBox, this.lockdevMajorLimit, this.securitydevMajorLimit, this.devMajorPriorityTextBox, this.lockdevMajorPriority, this.devMajorDescAttrNameTextBoxMxReference, this.lockdevMajorDescAttrName);
			Row(d, 8, 3 * RowH, "Target:", this.devTargetTextBox, 90, this.lockdevTarget, this.securitydevTarget);
			Row(d, 8, 4 * RowH, "Deadband:", this.devDeadbandTextBox, 90, this.lockdevDeadband, this.securitydevDeadband);
			Row(d, 8, 5 * RowH, "Settling period (ms):", this.devSettlingPeriodTextBox, 90, this.lockdevSettlingPeriod, this.securitydevSettlingPeriod);
			Put(a, this.panelAnalogBadAlarmEnable, 0, y += 6 * RowH + 4, 540, RowH);
			Header(this.panelAnalogBadAlarmEnable, 0, this.analogBadAlarmedCheckBox, "Bad value alarm", this.btnCollapseAnalogBadAlarm);
			Put(a, this.analogAlarmsPanel, 0, y += RowH, 540, 2 * RowH);
			Row(this.analogAlarmsPanel, 16, 0, "Priority:", this.analogBadPriorityTextBox, 60, this.lockanalogBadPriority);
			Row(this.analogAlarmsPanel, 16, RowH, "Alarm message:", this.analogBadDescAttrNameTextBoxMxReference, 240, this.lockanalogBadDescAttrName);
			Put(a, this.panelAnalogStatEnable, 0, y += 2 * RowH + 4, 540, RowH);
			Header(this.panelAnalogStatEnable, 0, this.statisticsCheckBox, "Statistics", this.btnCollapseAnalogStat);
			Put(a, this.panelAnalog1, 0, y += RowH, 540, 3 * RowH);
			Put(this.panelAnalog1, this.panelAnalogStat, 0, 0, 540, 3 * RowH);
			Row(this.panelAnalogStat, 16, 0, "Reset automatically on bad input", this.autoResetOnBadInputCheckBox, 260, this.lockAutoReset, this.securityAutoReset);
			Row(this.panelAnalogStat, 16, RowH, "Sample size:", this.sampleSizeTextBox, 90, this.lockSampleSize, this.securitySampleSize);
			this.lblResetAnalogStat.Text = "Reset statistics";
			Row(this.panelAnalogStat, 16, 2 * RowH, null, this.lblResetAnalogStat, 130, this.securityAnalogReset);
			Put(page, a, X, 8 + 16 * RowH + 8, 540, y + 3 * RowH);

			// ---- discrete sections ----
			Panel b = this.panelOptionalBool;
			y = 0;
			Header(b, y, this.checkEnableOnOffMsg, "On/off messages", this.btnCollapseBoolLabels);
			Put(b, this.panelBoolMsg, 0, y += RowH, 540, 2 * RowH);
			this.label6.Text = "On message:";
			Put(this.panelBoolMsg, this.label6, 16, 3, LabelW, 18);
			Put(this.panelBoolMsg, this.onMsgTextBox, 16 + LabelW + 4, 0, 200, 22);
			Put(this.panelBoolMsg, this.lockOnMsg, 16 + LabelW + 208, 3, 16, 16);
			this.label5.Text = "Off message:";
			Put(this.panelBoolMsg, this.label5, 16, RowH + 3, LabelW, 18);
			Put(this.panelBoolMsg, this.offMsgTextBox, 16 + LabelW + 4, RowH, 200, 22);
			Put(this.panelBoolMsg, this.lockOffMsg, 16 + LabelW + 208, RowH + 3, 16, 16);
			Header(b, y += 2 * RowH + 4, this.historizeBoolCheckBox, "History", this.btnCollapseBoolHistory);
			Put(b, this.panelBoolHistory, 0, y += RowH, 540, RowH);
			Row(this.panelBoolHistory, 16, 0, "Force storage period:", this.historyBoolForceStoragePeriodTextBox, 90, this.lockBoolForceStoragePeriod, this.securityBoolHistoryForceStoragePeriod);
			Header(b, y += RowH + 4, this.booleanAlarmCheckBox, "State alarm", this.btnCollapseBoolStateAlarm);
			Put(b, this.booleanAlarmsPanel, 0, y += RowH, 540, 5 * RowH);
			Panel s = this.booleanAlarmsPanel;
			Row(s, 16, 0, "Active alarm state:", this.activeAlarmStateComboBox, 90, this.lockBooleanActiveAlarmState);
			Row(s, 16, RowH, "Priority:", this.textBoxBooleanAlarmPriority, 60, this.lockBooleanAlarmPriority);
			Row(s, 16, 2 * RowH, "Alarm message:", this.textBoxBooleanAlarmMessage, 240, this.lockBooleanAlarmMessage);
			Row(s, 16, 3 * RowH, "Category:", this.cbBoolAlarmCategory, 120, this.lockBoolAlarmCategory, this.securityBoolAlarmCategory);
			Row(s, 16, 4 * RowH, "Time deadband (ms):", this.boolTimeDeadband, 90, this.lockBoolTimeDeadband, this.securityBoolTimeDeadband);
			Header(b, y += 5 * RowH + 4, this.booleanBadAlarmedCheckBox, "Bad value alarm", this.btnCollapseBoolBadAlarm);
			Put(b, this.panelBoolBadAlarm, 0, y += RowH, 540, 2 * RowH);
			Row(this.panelBoolBadAlarm, 16, 0, "Priority:", this.booleanBadPriorityTextBox, 60, this.lockBoolBadPVAlarmPriority);
			Row(this.panelBoolBadAlarm, 16, RowH, "Alarm message:", this.booleanBadDescAttrNameTextBoxMxReference, 240, this.lockBoolBadPVAlarmDscr);
			Header(b, y += 2 * RowH + 4, this.enableBoolStat, "Statistics", this.btnCollapseBoolStat);
			Put(b, this.panelBoolStat, 0, y += RowH, 540, 2 * RowH);
			Row(this.panelBoolStat, 16, 0, "Reset automatically on bad input", this.enableBoolAutoReset, 260, this.lockBoolAutoResetOnBad, this.securityBoolAutoResetOnBad);
			this.lblResetBoolStat.Text = "Reset statistics";
			Row(this.panelBoolStat, 16, RowH, null, this.lblResetBoolStat, 130, this.securityBoolReset);
			Put(page, b, X, a.Top, 540, y + 3 * RowH);

			// ---- handlers ----
			this.btnAddAnalog.Click += new EventHandler(this.createAttributeButton_Click);
			this.btnAddBool.Click += new EventHandler(this.btnAddBool_Click);
			this.deleteAttrButton.Click += new EventHandler(this.deleteAttributeButton_Click);
			this.attributeListView.SelectedIndexChanged += new EventHandler(this.attributeListView_SelectedIndexChanged);
			this.attributeListView.Editing += new aaListView.EditingEventHandler(this.attributeListView_Editing);
			this.inheritedAttributeListView.SelectedIndexChanged += new EventHandler(this.inheritedAttributeListView_SelectedIndexChanged);
			this.typeComboBox.SelectedIndexChanged += new EventHandler(this.typeComboBox_SelectedIndexChanged);
			this.categoryComboBox.SelectedIndexChanged += new EventHandler(this.categoryComboBox_SelectedIndexChanged);
			this.bufferedCheckBox.CheckedChanged += new EventHandler(this.bufferedCheckBox_CheckedChanged);
			this.checkOutputDiffers.CheckedChanged += new EventHandler(this.checkOutputDiffers_CheckedChanged);
			this.modeComboBox.DataChanged += new DataChangedEventHandler(this.modeComboBox_DataChanged);
			this.checkEnableOnOffMsg.DataChanged += new DataChangedEventHandler(this.checkEnableOnOffMsg_DataChanged);
			this.historyEnableSwingingDoorCheckBox.DataChanged += new DataChangedEventHandler(this.historyEnableSwingingDoorCheckBox_DataChanged);
			foreach (aaCheckBox section in new[] { this.scaledCheckBox, this.historizeCheckBox, this.levelAlarmedCheckBox, this.ROCAlarmedCheckBox,
				this.deviationAlarmedCheckBox, this.analogBadAlarmedCheckBox, this.statisticsCheckBox, this.historizeBoolCheckBox,
				this.booleanAlarmCheckBox, this.booleanBadAlarmedCheckBox, this.enableBoolStat, this.hiHiAlarmedCheckBox, this.hiAlarmedCheckBox,
				this.loAlarmedCheckBox, this.loLoAlarmedCheckBox, this.rocIncreasingHiAlarmedCheckBox, this.rocDecreasingHiAlarmedCheckBox,
				this.devMinorAlarmedCheckBox, this.devMajorAlarmedCheckBox })
			{
				section.DataChanged += new DataChangedEventHandler(this.sectionCheckBox_DataChanged);
			}
			this.btnCollapseLA.Click += new EventHandler(this.btnCollapseLA_Click);
			this.btnCollapseROCA.Click += new EventHandler(this.btnCollapseROCA_Click);
			this.btnCollapseTDA.Click += new EventHandler(this.btnCollapseTDA_Click);
			this.btnCollapseScaling.Click += new EventHandler(this.btnCollapseScaling_Click);
			this.btnCollapseHistory.Click += new EventHandler(this.btnCollapseHistory_Click);
			this.btnCollapseAnalogBadAlarm.Click += new EventHandler(this.btnCollapseAnalogBadAlarm_Click);
			this.btnCollapseAnalogStat.Click += new EventHandler(this.btnCollapseAnalogStat_Click);
			this.btnCollapseBoolLabels.Click += new EventHandler(this.btnCollapseBoolLabels_Click);
			this.btnCollapseBoolHistory.Click += new EventHandler(this.btnCollapseBoolHistory_Click);
			this.btnCollapseBoolStateAlarm.Click += new EventHandler(this.btnCollapseBoolStateAlarm_Click);
			this.btnCollapseBoolBadAlarm.Click += new EventHandler(this.btnCollapseBoolBadAlarm_Click);
			this.btnCollapseBoolStat.Click += new EventHandler(this.btnCollapseBoolStat_Click);
			this.Initialized += new InitializedEventHandler(this.UserDefinedEditor_Initialized);
			this.EditorLoaded += new EditorLoadedEventHandler(this.UserDefinedEditor_EditorLoaded);

			this.MainTabControl.Controls.Add(page);
			this.Name = "UserDefinedEditor";
			this.Size = new Size(800, 640);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>True while the category combo is set from the attribute, so it writes nothing back.</summary>
		private bool m_bUpdatingCategory;

		/// <summary>Controls of the selected attribute are editable only in an own attribute of an editable object.</summary>
		private bool Editable
		{
			get { return !m_editorIsReadOnly && !m_selectedAttributeIsInherited; }
		}

		/// <summary>The add buttons and the delete button (delete only with an own attribute selected).</summary>
		public void EnableAddDeleteFunc(bool bEnable)
		{
			bool add = bEnable && !m_editorIsReadOnly;
			btnAddAnalog.Enabled = add;
			btnAddBool.Enabled = add;
			deleteAttrButton.Enabled = add && attributeListView.SelectedItems.Count > 0;
			ShowEnabledImage(btnAddAnalog, m_addAnaImgList);
			ShowEnabledImage(btnAddBool, m_addDiscImgList);
			ShowEnabledImage(deleteAttrButton, m_delAttrImgList);
		}

		/// <summary>Index 0 of the button's image list is its disabled image, index 1 its enabled one.</summary>
		private static void ShowEnabledImage(Button button, ImageList images)
		{
			if (images != null && images.Images.Count > 1)
			{
				button.Image = images.Images[button.Enabled ? 1 : 0];
			}
		}

		private void btnAddBool_Click(object sender, EventArgs e)
		{
			AddAttribute(true);
		}

		/// <summary>The access mode of an access-mode name: Input, InputOutput or Output.</summary>
		private int GetAccessModeValueFromName(string name)
		{
			if (string.Compare(name, strAccessInput, true) == 0)
				return (int)eAccessMode.eAccessRO;
			if (string.Compare(name, strAccessInputOutput, true) == 0)
				return (int)eAccessMode.eAccessRW;
			if (string.Compare(name, strAccessOutput, true) == 0)
				return (int)eAccessMode.eAccessWO;
			return (int)eAccessMode.eAccessUnknown;
		}

		/// <summary>
		/// A name not yet used in the object, from the last one given: "Analog_000" gives
		/// "Analog_001" (or the next free number). The name is kept as the last one.
		/// </summary>
		private string UniqueAttributeName(ref string lastName)
		{
			int digits = 0;
			while (digits < lastName.Length && char.IsDigit(lastName[lastName.Length - 1 - digits]))
				digits++;
			string stem = lastName.Substring(0, lastName.Length - digits);
			int width = Math.Max(digits, 3);
			int n = digits > 0 ? int.Parse(lastName.Substring(lastName.Length - digits)) : 0;
			string name;
			do
			{
				n++;
				name = stem + n.ToString().PadLeft(width, '0');
			}
			while (m_CAS.get_Data(name, "type") != null);
			lastName = name;
			return name;
		}

		/// <summary>
		/// Renames the own attribute at <paramref name="index"/> of the list (in-place edit of its
		/// name); a name the object refuses leaves the old one and says why.
		/// </summary>
		private void RenameAttribute(int index, string newName)
		{
			ListViewItem item = attributeListView.Items[index];
			strOldAttributeName = item.SubItems[1].Text;
			newName = newName.Trim();
			if (newName == "" || newName == strOldAttributeName)
				return;
			m_CAS.set_Data("_command", "", "RENAME:" + strOldAttributeName + ":" + newName);
			if ((int)m_CAS.get_Data("beo:ErrorCode", "") != 0)
			{
				MessageBox.Show(string.Format(m_CAS.get_LocalizedText("AttributeNameFormMessage", "Archestra:userdefined4.aadct"), newName),
					m_CAS.get_LocalizedText("ArchestraIDE", "Archestra:userdefined4.aadct"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			MarkDirty();
			item.SubItems[1].Text = newName;
			// Rebind every control to the new name.
			m_lastAttributeName = "";
			UpdateUIControls(newName, false, Convert.ToInt32(m_CAS.get_Data(newName, "type")));
		}

		/// <summary>Shows the selected attribute's category in the category combo.</summary>
		private void UpdateAttributeCategorySelect()
		{
			int category = Convert.ToInt32(m_CAS.get_Data(attrNameTextBox.Text, "attributecategory"));
			m_bUpdatingCategory = true;
			categoryComboBox.SelectedIndex = -1;
			foreach (AttrCategoryOptions option in categoryComboBox.Items)
			{
				if (option.category == category)
				{
					categoryComboBox.SelectedItem = option;
				}
			}
			m_bUpdatingCategory = false;
		}

		private void categoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			AttrCategoryOptions option = categoryComboBox.SelectedItem as AttrCategoryOptions;
			if (m_bUpdatingCategory || option == null || !Editable)
				return;
			SetData(attrNameTextBox.Text, "attributecategory", option.category);
		}

		/// <summary>Shows the discrete or the analog kind in the field type combo and switches the panels.</summary>
		private void UpdateFieldAttributeType(bool discrete)
		{
			bool changing = bListBoxItemChanging;
			bListBoxItemChanging = true;
			cBoxFieldAttrType.SelectedIndex = cBoxFieldAttrType.Items.IndexOf(discrete ? strDiscrLabel : strAnalogLabel);
			bListBoxItemChanging = changing;
			AdjustPanels();
		}

		/// <summary>
		/// The I/O controls follow the access mode: the input source for Input and InputOutput, the
		/// output destination for Output, and for InputOutput only when it differs from the input.
		/// </summary>
		private void DoModeEnableDisableLogic()
		{
			bool editable = Editable;
			bool input = m_lastAccessMode == (int)eAccessMode.eAccessRO || m_lastAccessMode == (int)eAccessMode.eAccessRW;
			bool output = m_lastAccessMode == (int)eAccessMode.eAccessWO
				|| (m_lastAccessMode == (int)eAccessMode.eAccessRW && checkOutputDiffers.Checked);
			modeComboBox.Enabled = editable;
			descTextBox.Enabled = editable;
			inputSourceTextBox.Enabled = editable && input;
			lockInputSource.Enabled = editable && input;
			securityInputSource.Enabled = editable && input;
			outputDestinationTextBox.Enabled = editable && output;
			lockOutputDestination.Enabled = editable && output;
			securityOutputDestination.Enabled = editable && output;
		}

		private void modeComboBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (e != null && e.SubItem != null && e.SubItem.ToString().ToLower() != "value")
				return;
			m_lastAccessMode = GetAccessModeValueFromName(Convert.ToString(GetData(attrNameTextBox.Text + ".AccessMode", "value")));
			checkOutputDiffers.Enabled = Editable && m_lastAccessMode == (int)eAccessMode.eAccessRW;
			lockOutputDiffer.Enabled = checkOutputDiffers.Enabled;
			DoModeEnableDisableLogic();
		}

		/// <summary>The scaling settings are open only while the attribute is scaled.</summary>
		private void DoScalingEnableDisableLogic()
		{
			scalingPanel.Enabled = Editable && scaledCheckBox.Checked;
		}

		/// <summary>Each analog section follows its check box; each alarm limit follows its own alarm.</summary>
		private void DoAnalogGroupEnableDisableLogic()
		{
			bool editable = Editable;
			historyPanel.Enabled = editable && historizeCheckBox.Checked;
			historyRateDeadBandPanel.Enabled = historyEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
			panelAnalogLevelAlarm.Enabled = editable && levelAlarmedCheckBox.Checked;
			panelAnalogROCAlarm.Enabled = editable && ROCAlarmedCheckBox.Checked;
			panelAnalogTDAlarm.Enabled = editable && deviationAlarmedCheckBox.Checked;
			analogAlarmsPanel.Enabled = editable && analogBadAlarmedCheckBox.Checked;
			panelAnalogStat.Enabled = editable && statisticsCheckBox.Checked;
			EnableLimit(hiHiAlarmedCheckBox, hiHiLimitTextBox, lockhiHiLimit, securityhiHiLimit);
			EnableLimit(hiAlarmedCheckBox, hiLimitTextBox, lockhiLimit, securityhiLimit);
			EnableLimit(loAlarmedCheckBox, loLimitTextBox, lockloLimit, securityloLimit);
			EnableLimit(loLoAlarmedCheckBox, loLoLimitTextBox, lockloLoLimit, securityloLoLimit);
			EnableLimit(rocIncreasingHiAlarmedCheckBox, rocIncreasingHiLimitTextBox, lockrocIncreasingHiLimit, securityrocIncreasingHiLimit);
			EnableLimit(rocDecreasingHiAlarmedCheckBox, rocDecreasingHiLimitTextBox, lockrocDecreasingHiLimit, securityrocDecreasingHiLimit);
			EnableLimit(devMinorAlarmedCheckBox, devMinorLimitTextBox, lockdevMinorLimit, securitydevMinorLimit);
			EnableLimit(devMajorAlarmedCheckBox, devMajorLimitTextBox, lockdevMajorLimit, securitydevMajorLimit);
		}

		private void EnableLimit(aaCheckBox alarmed, aaTextBox limit, aaLockIcon lockIcon, aaSecurityClassificationIcon security)
		{
			bool on = Editable && alarmed.Checked;
			limit.Enabled = on;
			lockIcon.Enabled = on;
			security.Enabled = on;
		}

		/// <summary>Each discrete section follows its check box.</summary>
		private void DoDiscreteGroupEnableDisableLogic()
		{
			bool editable = Editable;
			panelBoolHistory.Enabled = editable && historizeBoolCheckBox.Checked;
			booleanAlarmsPanel.Enabled = editable && booleanAlarmCheckBox.Checked;
			panelBoolBadAlarm.Enabled = editable && booleanBadAlarmedCheckBox.Checked;
			panelBoolStat.Enabled = editable && enableBoolStat.Checked;
			checkEnableOnOffMsg_DataChanged(null, null);
		}

		/// <summary>The on and off messages are open only while they are used.</summary>
		private void checkEnableOnOffMsg_DataChanged(object sender, DataChangeEventArgs e)
		{
			bool on = Editable && checkEnableOnOffMsg.Checked;
			panelBoolMsg.Enabled = on;
			offMsgTextBox.Enabled = on;
			onMsgTextBox.Enabled = on;
			lockOffMsg.Enabled = on;
			lockOnMsg.Enabled = on;
			label5.Enabled = on;
			label6.Enabled = on;
		}

		/// <summary>A section's check box opens or closes its section.</summary>
		private void sectionCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_lastType > (int)MxDataType.ArchMxBoolType)
			{
				DoScalingEnableDisableLogic();
				DoAnalogGroupEnableDisableLogic();
			}
			else if (m_lastType == (int)MxDataType.ArchMxBoolType)
			{
				DoDiscreteGroupEnableDisableLogic();
			}
		}

		private void UserDefinedEditor_EditorLoaded(object sender, EventArgs e)
		{
			m_bEditorInitialized = true;
		}

		/// <summary>
		/// Collapses a section (its body hides and everything below it moves up) or opens it again;
		/// the button's chevron tells which.
		/// </summary>
		private bool ToggleSection(Button button, Control body)
		{
			int delta = body.Height;
			bool collapse = button.Image == pictChevronUp.Image;
			button.Image = collapse ? pictChevronDown.Image : pictChevronUp.Image;
			body.Visible = !collapse;
			foreach (Control sibling in body.Parent.Controls)
			{
				if (sibling != body && sibling.Top > body.Top)
				{
					sibling.Top += collapse ? -delta : delta;
				}
			}
			return collapse;
		}

		private void btnCollapseScaling_Click(object sender, EventArgs e) { bHideScaling = ToggleSection(btnCollapseScaling, scalingPanel); }
		private void btnCollapseHistory_Click(object sender, EventArgs e) { bHideHistory = ToggleSection(btnCollapseHistory, historyPanel); }
		private void btnCollapseAnalogBadAlarm_Click(object sender, EventArgs e) { bHideAnalogBadAlarm = ToggleSection(btnCollapseAnalogBadAlarm, analogAlarmsPanel); }
		private void btnCollapseAnalogStat_Click(object sender, EventArgs e) { bHideAnalogStat = ToggleSection(btnCollapseAnalogStat, panelAnalog1); }
		private void btnCollapseBoolLabels_Click(object sender, EventArgs e) { bHideBoolLabels = ToggleSection(btnCollapseBoolLabels, panelBoolMsg); }
		private void btnCollapseBoolHistory_Click(object sender, EventArgs e) { bHideBoolHistory = ToggleSection(btnCollapseBoolHistory, panelBoolHistory); }
		private void btnCollapseBoolStateAlarm_Click(object sender, EventArgs e) { bHideBoolStateAlarm = ToggleSection(btnCollapseBoolStateAlarm, booleanAlarmsPanel); }
		private void btnCollapseBoolBadAlarm_Click(object sender, EventArgs e) { bHideBoolBadAlarm = ToggleSection(btnCollapseBoolBadAlarm, panelBoolBadAlarm); }
		private void btnCollapseBoolStat_Click(object sender, EventArgs e) { bHideBoolStat = ToggleSection(btnCollapseBoolStat, panelBoolStat); }
	}
}
