using System.Drawing;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace AnalogDeviceEditor
{
	public partial class AnalogDeviceEditor
	{
		// Layout columns of a row: label, value, then the value's lock and security icons.
		private const int LabelX = 8, ValueX = 180, RowH = 26;

		/// <summary>Points a bound control at its object attribute.</summary>
		private static void Bind(Control c, string attr)
		{
			if (c is aaTextBox) ((aaTextBox)c).Attribute = attr;
			else if (c is aaCheckBox) ((aaCheckBox)c).Attribute = attr;
			else if (c is aaComboBox) ((aaComboBox)c).Attribute = attr;
			else if (c is aaTextBoxMxReference) ((aaTextBoxMxReference)c).Attribute = attr;
			else if (c is aaLockIcon) ((aaLockIcon)c).Attribute = attr;
			else if (c is aaSecurityClassificationIcon) ((aaSecurityClassificationIcon)c).Attribute = attr;
		}

		private static Control Put(Control parent, Control c, int x, int y, int w, int h)
		{
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			parent.Controls.Add(c);
			return c;
		}

		/// <summary>
		/// One row: a label (or a check box carrying the text itself), the value control bound to
		/// attr, then its lock/security icons bound to the same attribute. Returns the x after the row.
		/// </summary>
		private static int Row(Control parent, int x, int y, aaLabel label, string text, Control value, string attr, params Control[] icons)
		{
			int valueX = x;
			if (label != null)
			{
				label.Text = text;
				Put(parent, label, x, y + 3, ValueX - LabelX - 4, 18);
				valueX = x + ValueX - LabelX;
			}
			else if (value is CheckBox)
			{
				value.Text = text;
			}
			int w = value is CheckBox ? 280 : value is aaTextBoxMxReference ? 240 : value is ComboBox ? 130 : 100;
			Put(parent, value, valueX, y, w, 22);
			Bind(value, attr);
			int ix = valueX + w + 4;
			foreach (Control icon in icons)
			{
				Put(parent, icon, ix, y + 3, 16, 16);
				Bind(icon, attr);
				ix += 20;
			}
			return ix;
		}

		/// <summary>A units label after a row.</summary>
		private static void Units(Control parent, int x, int y, aaLabel label, string text)
		{
			label.Text = text;
			Put(parent, label, x, y + 3, 40, 18);
		}

		/// <summary>
		/// One alarm line: the check box that enables it, then its panel holding limit, priority
		/// and message, each with its lock (the limit also with its security icon).
		/// </summary>
		private void AlarmRow(Control parent, int y, aaCheckBox check, string text, string name, aaLockIcon checkLock, Panel panel,
			aaTextBox limit, string limitAttr, aaLockIcon limitLock, aaSecurityClassificationIcon limitSecurity,
			aaTextBox priority, aaLockIcon priorityLock, aaTextBoxMxReference message, aaLockIcon messageLock)
		{
			check.Text = text;
			Put(parent, check, 8, y, 90, 22);
			Bind(check, name + ".Alarmed");
			Put(parent, checkLock, 100, y + 3, 16, 16);
			Bind(checkLock, name + ".Alarmed");
			Put(parent, panel, 120, y, 560, 24);
			Put(panel, limit, 0, 0, 80, 22); Bind(limit, name + "." + limitAttr);
			Put(panel, limitLock, 84, 3, 16, 16); Bind(limitLock, name + "." + limitAttr);
			Put(panel, limitSecurity, 104, 3, 16, 16); Bind(limitSecurity, name + "." + limitAttr);
			Put(panel, priority, 130, 0, 60, 22); Bind(priority, name + ".Priority");
			Put(panel, priorityLock, 194, 3, 16, 16); Bind(priorityLock, name + ".Priority");
			Put(panel, message, 220, 0, 240, 22); Bind(message, name + ".DescAttrName");
			Put(panel, messageLock, 464, 3, 16, 16); Bind(messageLock, name + ".DescAttrName");
		}

		/// <summary>Column headers over the alarm lines of a group.</summary>
		private static void AlarmHeaders(Control parent, int y, aaLabel limit, string limitText, aaLabel priority, aaLabel message)
		{
			limit.Text = limitText;
			Put(parent, limit, 120, y, 120, 16);
			priority.Text = "Priority";
			Put(parent, priority, 250, y, 70, 16);
			message.Text = "Alarm message";
			Put(parent, message, 340, y, 200, 16);
		}

		/// <summary>
		/// The history settings of one attribute in two columns: storage period, deadband and trend
		/// range on the left; interpolation, rollover, swinging door and rate deadband on the right.
		/// </summary>
		private void HistoryBlock(Panel p, string name,
			aaLabel fspLabel, aaTextBox fsp, aaLockIcon fspLock, aaLabel fspUnits,
			aaLabel vdbLabel, aaTextBox vdb, aaLockIcon vdbLock, aaLabel vdbUnits,
			aaLabel hiLabel, aaTextBox hi, aaLockIcon hiLock, aaLabel hiUnits,
			aaLabel loLabel, aaTextBox lo, aaLockIcon loLock, aaLabel loUnits,
			aaLabel interpLabel, aaComboBox interp, aaLockIcon interpLock,
			aaLabel rollLabel, aaTextBox roll, aaLockIcon rollLock,
			aaCheckBox swing, aaLockIcon swingLock,
			Panel ratePanel, aaLabel rateLabel, aaTextBox rate, aaLabel rateUnits, aaLockIcon rateLock)
		{
			Units(p, Row(p, 0, 0, fspLabel, "Force storage period:", fsp, name + ".ForceStoragePeriod", fspLock), 0, fspUnits, "ms");
			Units(p, Row(p, 0, RowH, vdbLabel, "Value deadband:", vdb, name + ".ValueDeadband", vdbLock), RowH, vdbUnits, "EU");
			Units(p, Row(p, 0, 2 * RowH, hiLabel, "Trend high:", hi, name + ".TrendHi", hiLock), 2 * RowH, hiUnits, "EU");
			Units(p, Row(p, 0, 3 * RowH, loLabel, "Trend low:", lo, name + ".TrendLo", loLock), 3 * RowH, loUnits, "EU");
			const int c2 = 340;
			Row(p, c2, 0, interpLabel, "Interpolation type:", interp, name + ".InterpolationType", interpLock);
			Row(p, c2, RowH, rollLabel, "Rollover value:", roll, name + ".RolloverValue", rollLock);
			Row(p, c2, 2 * RowH, null, "Enable swinging door", swing, name + ".EnableSwingingDoor", swingLock);
			swing.Width = 200;
			swingLock.Left = c2 + 204;
			Put(p, ratePanel, c2, 3 * RowH, 340, 24);
			Units(ratePanel, Row(ratePanel, 0, 0, rateLabel, "Rate deadband:", rate, name + ".RateDeadBand", rateLock), 0, rateUnits, "%");
		}

		/// <summary>A historize check box and its force-storage-period panel.</summary>
		private void SimpleHistory(Control parent, int y, aaCheckBox check, string text, string name, aaLockIcon checkLock,
			Panel p, aaLabel label, aaTextBox fsp, aaLockIcon fspLock, aaLabel units)
		{
			Row(parent, 8, y, null, text, check, name + ".Historized", checkLock);
			Put(parent, p, 24, y + RowH, 660, RowH);
			Units(p, Row(p, 0, 0, label, "Force storage period:", fsp, name + ".ForceStoragePeriod", fspLock), 0, units, "ms");
		}

		private static Panel Box(Control parent, Panel p, int x, int y, int w, int h)
		{
			Put(parent, p, x, y, w, h);
			return p;
		}

		#region Component Designer generated code
		/// <summary>
		/// Creates every control, binds it to its attribute of the analog device, wires the
		/// handlers and lays out the five tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabGeneral = new ArchestraEditorFramework.aaTabPage();
			this.aaLockIcon3 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon4 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon6 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon5 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon7 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon8 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon9 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel2 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel3 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel4 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox12 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox13 = new ArchestraEditorFramework.aaTextBox();
			this.tabIO = new ArchestraEditorFramework.aaTabPage();
			this.aaLockIcon97 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel51 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox66 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.tabAlarms = new ArchestraEditorFramework.aaTabPage();
			this.tabHistory = new ArchestraEditorFramework.aaTabPage();
			this.tabControl = new ArchestraEditorFramework.aaTabPage();
			this.aaLockIcon10 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon100 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon103 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon104 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox67 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel52 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel53 = new ArchestraEditorFramework.aaLabel();
			this.aaComboBox10 = new ArchestraEditorFramework.aaComboBox();
			this.aaLabel54 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon106 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon107 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon10 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon108 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon117 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon118 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon119 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon120 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel56 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel57 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel58 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon122 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon123 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon16 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon125 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox82 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel61 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon128 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon131 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon132 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox83 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel62 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel63 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel64 = new ArchestraEditorFramework.aaLabel();
			this.aaLockGroupIcon1 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.aaSecurityClassificationGroupIcon1 = new ArchestraEditorFramework.aaSecurityClassificationGroupIcon();
			this.aaLockIcon1 = new ArchestraEditorFramework.aaLockIcon();
			this.aaCheckBox5 = new ArchestraEditorFramework.aaCheckBox();
			this.aaSecurityClassificationIcon1 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLabel12 = new ArchestraEditorFramework.aaLabel();
			this.aaGroupBox1 = new ArchestraEditorFramework.aaGroupBox();
			this.cpuLoadCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaLockIcon7 = new ArchestraEditorFramework.aaLockIcon();
			this.pvHistorizeGroupPanel = new System.Windows.Forms.Panel();
			this.aaLabel29 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel30 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon22 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox25 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel24 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel25 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel26 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel27 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox26 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox27 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox28 = new ArchestraEditorFramework.aaTextBox();
			this.aaLockIcon23 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon24 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon25 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel28 = new ArchestraEditorFramework.aaLabel();
			this.schedulerScanPeriodUnitsLabel = new ArchestraEditorFramework.aaLabel();
			this.pvHistorizeInterpolationTypeLabel = new ArchestraEditorFramework.aaLabel();
			this.pvHistorizeInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.pvHistorizeInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.pvHistorizeRolloverValueLabel = new ArchestraEditorFramework.aaLabel();
			this.pvHistorizeRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
			this.pvHistorizeRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.pvHistorizeEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.pvHistorizeEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.pvHistorizeRateDeadBandPanel = new System.Windows.Forms.Panel();
			this.pvHistorizeRateDeadBandLabel = new ArchestraEditorFramework.aaLabel();
			this.pvHistorizeRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
			this.pvHistorizeRateDeadBandUnitsLabel = new ArchestraEditorFramework.aaLabel();
			this.pvHistorizeRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaCheckBox7 = new ArchestraEditorFramework.aaCheckBox();
			this.aaLockIcon12 = new ArchestraEditorFramework.aaLockIcon();
			this.spHistorizeGroupPanel = new System.Windows.Forms.Panel();
			this.aaLockIcon15 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox7 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel17 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel18 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel19 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel20 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox8 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox14 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox15 = new ArchestraEditorFramework.aaTextBox();
			this.aaLockIcon16 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon17 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon18 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel33 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel34 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel39 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel40 = new ArchestraEditorFramework.aaLabel();
			this.spHistorizeInterpolationTypeLabel = new ArchestraEditorFramework.aaLabel();
			this.spHistorizeInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.spHistorizeInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.spHistorizeRolloverValueLabel = new ArchestraEditorFramework.aaLabel();
			this.spHistorizeRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
			this.spHistorizeRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.spHistorizeEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.spHistorizeEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.spHistorizeRateDeadBandPanel = new System.Windows.Forms.Panel();
			this.spHistorizeRateDeadBandLabel = new ArchestraEditorFramework.aaLabel();
			this.spHistorizeRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
			this.spHistorizeRateDeadBandUnitsLabel = new ArchestraEditorFramework.aaLabel();
			this.spHistorizeRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaCheckBox6 = new ArchestraEditorFramework.aaCheckBox();
			this.aaLockIcon13 = new ArchestraEditorFramework.aaLockIcon();
			this.pvModeHistorizeGroupPanel = new System.Windows.Forms.Panel();
			this.aaLabel13 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox3 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel32 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon11 = new ArchestraEditorFramework.aaLockIcon();
			this.aaCheckBox8 = new ArchestraEditorFramework.aaCheckBox();
			this.aaLockIcon14 = new ArchestraEditorFramework.aaLockIcon();
			this.ctrlModeHistorizeGroupPanel = new System.Windows.Forms.Panel();
			this.aaTextBox16 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel21 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel35 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon19 = new ArchestraEditorFramework.aaLockIcon();
			this.aaCheckBox9 = new ArchestraEditorFramework.aaCheckBox();
			this.aaLockIcon32 = new ArchestraEditorFramework.aaLockIcon();
			this.ctrlTrackHistorizeGroupPanel = new System.Windows.Forms.Panel();
			this.aaLabel22 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox17 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel36 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon20 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockGroupIcon2 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.aaLockGroupIcon3 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.aaLockGroupIcon4 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.aaLockGroupIcon5 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.pvScaledGroupBox = new ArchestraEditorFramework.aaGroupBox();
			this.pvOverrideEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.analogTypeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.aaLockIcon6 = new ArchestraEditorFramework.aaLockIcon();
			this.initialPVModePanel = new System.Windows.Forms.Panel();
			this.aaSecurityClassificationIcon5 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon2 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel1 = new ArchestraEditorFramework.aaLabel();
			this.pvScaledCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaTextBox2 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel7 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel10 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel8 = new ArchestraEditorFramework.aaLabel();
			this.aaCheckBox4 = new ArchestraEditorFramework.aaCheckBox();
			this.aaLabel6 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel9 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox11 = new ArchestraEditorFramework.aaTextBox();
			this.aaComboBox3 = new ArchestraEditorFramework.aaComboBox();
			this.aaTextBox9 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox10 = new ArchestraEditorFramework.aaTextBox();
			this.pvModeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.defaultValuePanel = new System.Windows.Forms.Panel();
			this.aaLabel5 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox1 = new ArchestraEditorFramework.aaTextBox();
			this.analogOutputEnabledPanel = new System.Windows.Forms.Panel();
			this.outputDestDiffersPanel = new System.Windows.Forms.Panel();
			this.aaLockIcon96 = new ArchestraEditorFramework.aaLockIcon();
			this.pvOutputDestPanel = new System.Windows.Forms.Panel();
			this.aaTextBox65 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLockIcon95 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel50 = new ArchestraEditorFramework.aaLabel();
			this.srPanel = new System.Windows.Forms.Panel();
			this.aaLockIcon93 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon92 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel49 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox64 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLabel11 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox63 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLockIcon94 = new ArchestraEditorFramework.aaLockIcon();
			this.analogOutputEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.spFeedbackAddressDiffers = new ArchestraEditorFramework.aaCheckBox();
			this.badPVCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.devAlarmsGroupBox = new ArchestraEditorFramework.aaGroupBox();
			this.detectPVDevAlarmsCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.rocAlarmsGroupBox = new ArchestraEditorFramework.aaGroupBox();
			this.detectPVROCAlarmsCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.detectPVLevelAlarmsCheckbox = new ArchestraEditorFramework.aaCheckBox();
			this.levelAlarmsGroupBox = new ArchestraEditorFramework.aaGroupBox();
			this.badPVPriorityPanel = new System.Windows.Forms.Panel();
			this.aaLockIcon121 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel59 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox80 = new ArchestraEditorFramework.aaTextBox();
			this.setPointPanel = new System.Windows.Forms.Panel();
			this.aaLockIcon21 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon2 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLabel23 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox18 = new ArchestraEditorFramework.aaTextBox();
			this.outputDestDiffersCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.controlSetpointPanel = new System.Windows.Forms.Panel();
			this.aaLockIcon158 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon20 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon160 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel70 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox109 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon21 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon161 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel71 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox110 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon22 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon162 = new ArchestraEditorFramework.aaLockIcon();
			this.aaComboBox12 = new ArchestraEditorFramework.aaComboBox();
			this.aaLabel72 = new ArchestraEditorFramework.aaLabel();
			this.controlTrackInputSourcePanel = new System.Windows.Forms.Panel();
			this.aaLockIcon159 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel69 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox108 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.controlTrackingEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaLockIcon26 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon3 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon27 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon4 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon28 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon29 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon24 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon25 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon30 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon31 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon26 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaTextBox19 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon15 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.spFeedbackSourcePanel = new System.Windows.Forms.Panel();
			this.aaSecurityClassificationGroupIcon2 = new ArchestraEditorFramework.aaSecurityClassificationGroupIcon();
			this.aaSecurityClassificationGroupIcon3 = new ArchestraEditorFramework.aaSecurityClassificationGroupIcon();
			this.aaSecurityClassificationGroupIcon4 = new ArchestraEditorFramework.aaSecurityClassificationGroupIcon();
			this.hihiAlarmPanel = new System.Windows.Forms.Panel();
			this.hiAlarmPanel = new System.Windows.Forms.Panel();
			this.loAlarmPanel = new System.Windows.Forms.Panel();
			this.loloAlarmPanel = new System.Windows.Forms.Panel();
			this.loloCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.loCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.hiCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.hihiCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaSecurityClassificationIcon14 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon112 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon116 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox78 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox79 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon13 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon111 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon115 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox76 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox77 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon12 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon110 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon114 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox74 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox75 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon11 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon109 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon113 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox72 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox73 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon9 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon99 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon102 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox70 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox71 = new ArchestraEditorFramework.aaTextBox();
			this.upAlarmPanel = new System.Windows.Forms.Panel();
			this.aaSecurityClassificationIcon8 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon98 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon101 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox68 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox69 = new ArchestraEditorFramework.aaTextBox();
			this.downAlarmPanel = new System.Windows.Forms.Panel();
			this.minorAlarmPanel = new System.Windows.Forms.Panel();
			this.aaSecurityClassificationIcon18 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon127 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon130 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox86 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox87 = new ArchestraEditorFramework.aaTextBox();
			this.aaSecurityClassificationIcon17 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon126 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon129 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBox84 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox85 = new ArchestraEditorFramework.aaTextBox();
			this.majorAlarmPanel = new System.Windows.Forms.Panel();
			this.majorDevCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.minorDevCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.downAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.upAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaSecurityClassificationIcon19 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon23 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon27 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon28 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon29 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLabel14 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel15 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBoxMxReference1 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaTextBoxMxReference2 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaTextBoxMxReference3 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaTextBoxMxReference4 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaTextBoxMxReference5 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaTextBoxMxReference6 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLockIcon34 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon35 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon36 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon37 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon38 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon39 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLabel16 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon40 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBoxMxReference7 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLockIcon41 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBoxMxReference8 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLabel31 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox4 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel37 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox5 = new ArchestraEditorFramework.aaTextBox();
			this.aaLockIcon33 = new ArchestraEditorFramework.aaLockIcon();
			this.aaSecurityClassificationIcon30 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon31 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon42 = new ArchestraEditorFramework.aaLockIcon();
			this.aaLockIcon43 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBoxMxReference9 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.aaLabel38 = new ArchestraEditorFramework.aaLabel();
			this.SuspendLayout();

			// ---------------- General ----------------
			this.tabGeneral.Text = "General";
			this.tabGeneral.AutoScroll = true;
			Control g = this.tabGeneral;
			Row(g, 8, 8, aaLabel1, "Analog type:", analogTypeComboBox, "AnalogType", aaLockIcon2);
			Row(g, 8, 8 + RowH, aaLabel2, "Engineering units:", aaTextBox12, "EngUnits", aaLockIcon3);
			Units(g, Row(g, 8, 8 + 2 * RowH, aaLabel3, "Value deadband:", aaTextBox13, "PV.Deadband", aaLockIcon4, aaSecurityClassificationIcon6), 8 + 2 * RowH, aaLabel4, "EU");
			Row(g, 8, 8 + 3 * RowH, null, "Log PV data change events", aaCheckBox5, "PV.LogDataChangeEvent", aaLockIcon1, aaSecurityClassificationIcon1);
			Row(g, 8, 8 + 4 * RowH, null, "Enable PV scaling", pvScaledCheckBox, "PV.Scaled", aaLockIcon5, aaSecurityClassificationIcon7);
			// PV scaling: raw and engineering ranges, conversion and clamping.
			this.pvScaledGroupBox.Text = "Scaling";
			Put(g, pvScaledGroupBox, 8, 8 + 5 * RowH, 660, 112);
			Control s = this.pvScaledGroupBox;
			Put(s, aaLockGroupIcon1, 620, 14, 16, 16);
			Put(s, aaSecurityClassificationGroupIcon1, 640, 14, 16, 16);
			Row(s, 8, 20, aaLabel6, "Raw minimum:", aaTextBox2, "PV.RawMin", aaLockIcon104);
			Row(s, 8, 20 + RowH, aaLabel7, "Raw maximum:", aaTextBox9, "PV.RawMax", aaLockIcon107);
			Row(s, 8, 20 + 2 * RowH, aaLabel10, "Conversion:", aaComboBox3, "PV.ConversionMode", aaLockIcon108);
			Row(s, 310, 20, aaLabel8, "EU minimum:", aaTextBox10, "PV.EngUnitsMin", aaLockIcon6);
			Row(s, 310, 20 + RowH, aaLabel9, "EU maximum:", aaTextBox11, "PV.EngUnitsMax", aaLockIcon27);
			Row(s, 310, 20 + 2 * RowH, null, "Clamp to EU range", aaCheckBox4, "PV.ClampEnabled", aaSecurityClassificationIcon29);
			aaCheckBox4.Width = 200;
			// PV override and its initial mode; manual mode takes a default value.
			this.aaGroupBox1.Text = "PV override";
			Put(g, aaGroupBox1, 8, 130 + 5 * RowH, 660, 112);
			Control o = this.aaGroupBox1;
			Row(o, 8, 20, null, "Enable PV override", pvOverrideEnabledCheckBox, "PVOverrideEnabled", aaLockIcon8);
			Box(o, initialPVModePanel, 8, 20 + RowH, 640, 2 * RowH + 4);
			Row(initialPVModePanel, 0, 0, aaLabel12, "Initial PV mode:", pvModeComboBox, "PV.Mode", aaLockIcon9, aaSecurityClassificationIcon5);
			Box(initialPVModePanel, defaultValuePanel, 0, RowH, 640, RowH);
			Row(defaultValuePanel, 0, 0, aaLabel5, "Default value:", aaTextBox1, "PV.DefaultValue", aaLockIcon10);

			// ---------------- I/O ----------------
			this.tabIO.Text = "I/O";
			this.tabIO.AutoScroll = true;
			Control io = this.tabIO;
			Put(io, aaLockGroupIcon2, 660, 8, 16, 16);
			Row(io, 8, 8, aaLabel51, "PV input source:", aaTextBox66, "PV.Input.InputSource", aaLockIcon97);
			// Analog output (type "analog"): output enable, a different output address.
			Box(io, analogOutputEnabledPanel, 0, 8 + RowH, 680, 3 * RowH + 4);
			Row(analogOutputEnabledPanel, 8, 0, null, "Enable analog output", analogOutputEnabledCheckBox, "AnalogOutputEnabled", aaLockIcon106);
			Box(analogOutputEnabledPanel, outputDestDiffersPanel, 0, RowH, 680, RowH);
			Row(outputDestDiffersPanel, 24, 0, null, "Output destination differs from input source", outputDestDiffersCheckBox, "AnalogOutput.DiffAddr", aaLockIcon96);
			outputDestDiffersCheckBox.Width = 300;
			aaLockIcon96.Left = 24 + 304;
			Box(analogOutputEnabledPanel, pvOutputDestPanel, 0, 2 * RowH, 680, RowH);
			Row(pvOutputDestPanel, 40, 0, aaLabel50, "Output destination:", aaTextBox65, "AnalogOutput.OutputDest", aaLockIcon95);
			// Analog regulator: setpoint output and setpoint feedback.
			Box(io, srPanel, 0, 16 + 4 * RowH, 680, 3 * RowH + 4);
			Row(srPanel, 8, 0, aaLabel49, "Setpoint output destination:", aaTextBox64, "SP.Output.OutputDest", aaLockIcon92);
			Row(srPanel, 8, RowH, null, "Setpoint feedback address differs", spFeedbackAddressDiffers, "SP.Input.DiffAddr", aaLockIcon93);
			Box(srPanel, spFeedbackSourcePanel, 0, 2 * RowH, 680, RowH);
			Row(spFeedbackSourcePanel, 24, 0, aaLabel11, "Setpoint feedback source:", aaTextBox63, "SP.Input.InputSource", aaLockIcon94, aaSecurityClassificationIcon15);

			// ---------------- Control ----------------
			this.tabControl.Text = "Control";
			this.tabControl.AutoScroll = true;
			Control c = this.tabControl;
			Put(c, aaLockGroupIcon3, 640, 8, 16, 16);
			Put(c, aaSecurityClassificationGroupIcon2, 660, 8, 16, 16);
			Row(c, 8, 8, aaLabel52, "Initial control mode:", aaComboBox10, "ControlMode", aaLockIcon100, aaSecurityClassificationIcon10);
			Row(c, 8, 8 + RowH, aaLabel38, "Control mode source:", aaTextBoxMxReference9, "ControlMode.Input.InputSource", aaLockIcon42);
			Units(c, Row(c, 8, 8 + 2 * RowH, aaLabel53, "Output deadband:", aaTextBox67, "AnalogOutput.Deadband", aaLockIcon103), 8 + 2 * RowH, aaLabel54, "EU");
			// Setpoint of an analog output.
			Box(c, setPointPanel, 0, 8 + 3 * RowH, 680, 3 * RowH);
			Row(setPointPanel, 8, 0, aaLabel23, "Setpoint:", aaTextBox18, "SP", aaLockIcon21, aaSecurityClassificationIcon2);
			Row(setPointPanel, 8, RowH, aaLabel31, "Output high limit:", aaTextBox4, "AnalogOutput.EngUnitsMax", aaLockIcon33, aaSecurityClassificationIcon30);
			Row(setPointPanel, 8, 2 * RowH, aaLabel37, "Output low limit:", aaTextBox5, "AnalogOutput.EngUnitsMin", aaLockIcon43, aaSecurityClassificationIcon31);
			// Setpoint of a regulator.
			Box(c, controlSetpointPanel, 0, 8 + 6 * RowH, 680, 3 * RowH);
			Row(controlSetpointPanel, 8, 0, aaLabel70, "Setpoint high limit:", aaTextBox109, "SP.HiLimit", aaLockIcon158, aaSecurityClassificationIcon20);
			Row(controlSetpointPanel, 8, RowH, aaLabel71, "Setpoint low limit:", aaTextBox110, "SP.LoLimit", aaLockIcon160, aaSecurityClassificationIcon21);
			Row(controlSetpointPanel, 8, 2 * RowH, aaLabel72, "Initial setpoint mode:", aaComboBox12, "SP.Mode", aaLockIcon161, aaSecurityClassificationIcon22);
			// Control tracking.
			Row(c, 8, 16 + 9 * RowH, null, "Enable control tracking", controlTrackingEnabledCheckBox, "CtrlTrack.Enabled", aaLockIcon26, aaSecurityClassificationIcon3);
			Box(c, controlTrackInputSourcePanel, 0, 16 + 10 * RowH, 680, RowH);
			Row(controlTrackInputSourcePanel, 24, 0, aaLabel69, "Control tracking source:", aaTextBox108, "CtrlTrack.Input.InputSource", aaLockIcon159);
			Units(c, Row(c, 8, 16 + 11 * RowH, aaLabel58, "Control tracking timeout:", aaTextBox19, "CtrlTrack.Timeout", aaLockIcon162, aaSecurityClassificationIcon26), 16 + 11 * RowH, aaLabel57, "ms");

			// ---------------- Alarms ----------------
			this.tabAlarms.Text = "Alarms";
			this.tabAlarms.AutoScroll = true;
			Control a = this.tabAlarms;
			Put(a, aaLockGroupIcon4, 640, 8, 16, 16);
			Put(a, aaSecurityClassificationGroupIcon3, 660, 8, 16, 16);
			Row(a, 8, 8, null, "Bad PV alarm", badPVCheckBox, "BadPV.Alarmed", aaLockIcon28, aaSecurityClassificationIcon4);
			Box(a, badPVPriorityPanel, 0, 8 + RowH, 680, RowH);
			Row(badPVPriorityPanel, 24, 0, aaLabel59, "Priority:", aaTextBox80, "BadPV.Priority", aaLockIcon121);
			// Level alarms.
			Row(a, 8, 8 + 2 * RowH, null, "Detect PV level alarms", detectPVLevelAlarmsCheckbox, "LevelAlarmed", aaLockIcon29, aaSecurityClassificationIcon24);
			this.levelAlarmsGroupBox.Text = "Level alarms";
			Put(a, levelAlarmsGroupBox, 8, 8 + 3 * RowH, 680, 168);
			Control l = this.levelAlarmsGroupBox;
			AlarmHeaders(l, 16, aaLabel14, "Limit", aaLabel15, aaLabel16);
			AlarmRow(l, 34, hihiCheckBox, "HiHi", "HiHi", aaLockIcon117, hihiAlarmPanel, aaTextBox78, "Limit", aaLockIcon112, aaSecurityClassificationIcon14, aaTextBox79, aaLockIcon116, aaTextBoxMxReference1, aaLockIcon34);
			AlarmRow(l, 34 + RowH, hiCheckBox, "Hi", "Hi", aaLockIcon118, hiAlarmPanel, aaTextBox76, "Limit", aaLockIcon111, aaSecurityClassificationIcon13, aaTextBox77, aaLockIcon115, aaTextBoxMxReference2, aaLockIcon35);
			AlarmRow(l, 34 + 2 * RowH, loCheckBox, "Lo", "Lo", aaLockIcon119, loAlarmPanel, aaTextBox74, "Limit", aaLockIcon110, aaSecurityClassificationIcon12, aaTextBox75, aaLockIcon114, aaTextBoxMxReference3, aaLockIcon36);
			AlarmRow(l, 34 + 3 * RowH, loloCheckBox, "LoLo", "LoLo", aaLockIcon120, loloAlarmPanel, aaTextBox72, "Limit", aaLockIcon109, aaSecurityClassificationIcon11, aaTextBox73, aaLockIcon113, aaTextBoxMxReference4, aaLockIcon37);
			Row(l, 8, 34 + 4 * RowH, aaLabel61, "Alarm deadband (EU):", aaTextBox82, "LevelAlarmDeadband", aaLockIcon125, aaSecurityClassificationIcon16);
			// Rate of change alarms.
			int ry = 16 + 3 * RowH + 168;
			Row(a, 8, ry, null, "Detect rate of change alarms", detectPVROCAlarmsCheckBox, "ROCAlarmed", aaLockIcon30, aaSecurityClassificationIcon25);
			this.rocAlarmsGroupBox.Text = "Rate of change alarms (limit in EU/min, priority, message)";
			Put(a, rocAlarmsGroupBox, 8, ry + RowH, 680, 96);
			Control r = this.rocAlarmsGroupBox;
						AlarmRow(r, 20, upAlarmCheckBox, "Up", "ROC.Up", aaLockIcon122, upAlarmPanel, aaTextBox70, "Limit", aaLockIcon99, aaSecurityClassificationIcon9, aaTextBox71, aaLockIcon102, aaTextBoxMxReference5, aaLockIcon38);
			AlarmRow(r, 20 + RowH, downAlarmCheckBox, "Down", "ROC.Down", aaLockIcon123, downAlarmPanel, aaTextBox68, "Limit", aaLockIcon98, aaSecurityClassificationIcon8, aaTextBox69, aaLockIcon101, aaTextBoxMxReference6, aaLockIcon39);
			// Deviation alarms.
			int dy = ry + RowH + 104;
			Row(a, 8, dy, null, "Detect deviation alarms", detectPVDevAlarmsCheckBox, "DevAlarmed", aaLockIcon31, aaSecurityClassificationIcon27);
			this.devAlarmsGroupBox.Text = "Deviation alarms";
			Put(a, devAlarmsGroupBox, 8, dy + RowH, 680, 120);
			Control d = this.devAlarmsGroupBox;
			AlarmHeaders(d, 16, aaLabel62, "Tolerance", aaLabel63, aaLabel64);
			AlarmRow(d, 34, minorDevCheckBox, "Minor", "Dev.Minor", aaLockIcon131, minorAlarmPanel, aaTextBox86, "Tolerance", aaLockIcon127, aaSecurityClassificationIcon18, aaTextBox87, aaLockIcon130, aaTextBoxMxReference7, aaLockIcon40);
			AlarmRow(d, 34 + RowH, majorDevCheckBox, "Major", "Dev.Major", aaLockIcon132, majorAlarmPanel, aaTextBox84, "Tolerance", aaLockIcon126, aaSecurityClassificationIcon17, aaTextBox85, aaLockIcon129, aaTextBoxMxReference8, aaLockIcon41);
			Row(d, 8, 34 + 2 * RowH, aaLabel56, "Deviation deadband (EU):", aaTextBox83, "Dev.Deadband", aaLockIcon128, aaSecurityClassificationIcon19);

			// ---------------- History ----------------
			this.tabHistory.Text = "History";
			this.tabHistory.AutoScroll = true;
			Control h = this.tabHistory;
			Put(h, aaLockGroupIcon5, 640, 8, 16, 16);
			Put(h, aaSecurityClassificationGroupIcon4, 660, 8, 16, 16);
			Row(h, 8, 8, null, "Historize PV", cpuLoadCheckBox, "PV.Historized", aaLockIcon7, aaSecurityClassificationIcon23);
			Box(h, pvHistorizeGroupPanel, 24, 8 + RowH, 700, 4 * RowH);
			HistoryBlock(pvHistorizeGroupPanel, "PV",
				aaLabel24, aaTextBox25, aaLockIcon22, aaLabel29,
				aaLabel25, aaTextBox26, aaLockIcon23, aaLabel30,
				aaLabel26, aaTextBox27, aaLockIcon24, aaLabel28,
				aaLabel27, aaTextBox28, aaLockIcon25, schedulerScanPeriodUnitsLabel,
				pvHistorizeInterpolationTypeLabel, pvHistorizeInterpolationTypeComboBox, pvHistorizeInterpolationTypeLockIcon,
				pvHistorizeRolloverValueLabel, pvHistorizeRolloverValueTextBox, pvHistorizeRolloverValueLockIcon,
				pvHistorizeEnableSwingingDoorCheckBox, pvHistorizeEnableSwingingDoorLockIcon,
				pvHistorizeRateDeadBandPanel, pvHistorizeRateDeadBandLabel, pvHistorizeRateDeadBandTextBox, pvHistorizeRateDeadBandUnitsLabel, pvHistorizeRateDeadBandLockIcon);
			int sy = 16 + 5 * RowH;
			Row(h, 8, sy, null, "Historize setpoint", aaCheckBox7, "SP.Historized", aaLockIcon12, aaSecurityClassificationIcon28);
			Box(h, spHistorizeGroupPanel, 24, sy + RowH, 700, 4 * RowH);
			HistoryBlock(spHistorizeGroupPanel, "SP",
				aaLabel17, aaTextBox7, aaLockIcon15, aaLabel33,
				aaLabel18, aaTextBox8, aaLockIcon16, aaLabel34,
				aaLabel19, aaTextBox14, aaLockIcon17, aaLabel39,
				aaLabel20, aaTextBox15, aaLockIcon18, aaLabel40,
				spHistorizeInterpolationTypeLabel, spHistorizeInterpolationTypeComboBox, spHistorizeInterpolationTypeLockIcon,
				spHistorizeRolloverValueLabel, spHistorizeRolloverValueTextBox, spHistorizeRolloverValueLockIcon,
				spHistorizeEnableSwingingDoorCheckBox, spHistorizeEnableSwingingDoorLockIcon,
				spHistorizeRateDeadBandPanel, spHistorizeRateDeadBandLabel, spHistorizeRateDeadBandTextBox, spHistorizeRateDeadBandUnitsLabel, spHistorizeRateDeadBandLockIcon);
			int my = sy + 8 + 5 * RowH;
			SimpleHistory(h, my, aaCheckBox6, "Historize PV mode", "PV.Mode", aaLockIcon13, pvModeHistorizeGroupPanel, aaLabel13, aaTextBox3, aaLockIcon11, aaLabel32);
			SimpleHistory(h, my + 2 * RowH, aaCheckBox8, "Historize control mode", "ControlMode", aaLockIcon14, ctrlModeHistorizeGroupPanel, aaLabel21, aaTextBox16, aaLockIcon19, aaLabel35);
			SimpleHistory(h, my + 4 * RowH, aaCheckBox9, "Historize control tracking", "CtrlTrack.Enabled", aaLockIcon32, ctrlTrackHistorizeGroupPanel, aaLabel22, aaTextBox17, aaLockIcon20, aaLabel36);

			// ---------------- handlers ----------------
			this.analogTypeComboBox.DataChanged += new DataChangedEventHandler(this.analogTypeComboBox_DataChanged);
			this.pvScaledCheckBox.DataChanged += new DataChangedEventHandler(this.pvScaledCheckBox_DataChanged);
			this.pvOverrideEnabledCheckBox.DataChanged += new DataChangedEventHandler(this.pvOverrideEnabledCheckBox_DataChanged);
			this.pvModeComboBox.DataChanged += new DataChangedEventHandler(this.pvModeComboBox_DataChanged);
			this.analogOutputEnabledCheckBox.DataChanged += new DataChangedEventHandler(this.analogOutputEnabledCheckBox_DataChanged);
			this.outputDestDiffersCheckBox.DataChanged += new DataChangedEventHandler(this.outputDestDiffersCheckBox_DataChanged);
			this.spFeedbackAddressDiffers.DataChanged += new DataChangedEventHandler(this.spFeedbackAddressDiffers_DataChanged);
			this.controlTrackingEnabledCheckBox.DataChanged += new DataChangedEventHandler(this.controlTrackingEnabledCheckBox_DataChanged);
			this.badPVCheckBox.DataChanged += new DataChangedEventHandler(this.badPVCheckBox_DataChanged);
			this.detectPVLevelAlarmsCheckbox.DataChanged += new DataChangedEventHandler(this.detectPVLevelAlarmsCheckbox_DataChanged);
			this.detectPVROCAlarmsCheckBox.DataChanged += new DataChangedEventHandler(this.detectPVROCAlarmsCheckBox_DataChanged);
			this.detectPVDevAlarmsCheckBox.DataChanged += new DataChangedEventHandler(this.detectPVDevAlarmsCheckBox_DataChanged);
			this.hihiCheckBox.DataChanged += new DataChangedEventHandler(this.hihiCheckBox_DataChanged);
			this.hiCheckBox.DataChanged += new DataChangedEventHandler(this.hiCheckBox_DataChanged);
			this.loCheckBox.DataChanged += new DataChangedEventHandler(this.loCheckBox_DataChanged);
			this.loloCheckBox.DataChanged += new DataChangedEventHandler(this.loloCheckBox_DataChanged);
			this.upAlarmCheckBox.DataChanged += new DataChangedEventHandler(this.upAlarmCheckBox_DataChanged);
			this.downAlarmCheckBox.DataChanged += new DataChangedEventHandler(this.downAlarmCheckBox_DataChanged);
			this.minorDevCheckBox.DataChanged += new DataChangedEventHandler(this.minorDevCheckBox_DataChanged);
			this.majorDevCheckBox.DataChanged += new DataChangedEventHandler(this.majorDevCheckBox_DataChanged);
			this.cpuLoadCheckBox.DataChanged += new DataChangedEventHandler(this.cpuLoadCheckBox_DataChanged);
			this.aaCheckBox7.DataChanged += new DataChangedEventHandler(this.aaCheckBox7_DataChanged);
			this.aaCheckBox6.DataChanged += new DataChangedEventHandler(this.aaCheckBox6_DataChanged);
			this.aaCheckBox8.DataChanged += new DataChangedEventHandler(this.aaCheckBox8_DataChanged);
			this.aaCheckBox9.DataChanged += new DataChangedEventHandler(this.aaCheckBox9_DataChanged);
			this.pvHistorizeEnableSwingingDoorCheckBox.DataChanged += new DataChangedEventHandler(this.pvHistorizeEnableSwingingDoorCheckBox_DataChanged);
			this.spHistorizeEnableSwingingDoorCheckBox.DataChanged += new DataChangedEventHandler(this.spHistorizeEnableSwingingDoorCheckBox_DataChanged);
			this.aaTextBox1.TextChanged += new System.EventHandler(this.aaTextBox1_TextChanged);
			this.aaComboBox3.SelectedIndexChanged += new System.EventHandler(this.aaComboBox3_SelectedIndexChanged);
			this.aaLabel8.Click += new System.EventHandler(this.aaLabel8_Click);
			this.aaCheckBox4.CheckedChanged += new System.EventHandler(this.aaCheckBox4_CheckedChanged);
			this.aaLockIcon28.Click += new System.EventHandler(this.aaLockIcon28_Click);
			this.aaLockIcon31.Click += new System.EventHandler(this.aaLockIcon31_Click);
			this.aaSecurityClassificationIcon26.Click += new System.EventHandler(this.aaSecurityClassificationIcon26_Click);
			this.Initialized += new InitializedEventHandler(this.AnalogDeviceEditor_Initialized);

			// ---------------- the editor ----------------
			this.MainTabControl.Controls.AddRange(new Control[] { this.tabGeneral, this.tabIO, this.tabControl, this.tabAlarms, this.tabHistory });
			this.Name = "AnalogDeviceEditor";
			this.Size = new Size(760, 640);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
