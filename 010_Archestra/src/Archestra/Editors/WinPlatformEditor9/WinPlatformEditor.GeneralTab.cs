/*
 * Lays out the editor's General tab. Place gives a control its location and size and adds it to a
 * parent. Row builds one field line of a group box at fixed columns, binding the text box, the
 * lock icon and the optional security icon to the same attribute name.
 */
using System.Drawing;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace Archestra.Editors.WinPlatformEditor9
{
	public partial class WinPlatformEditor
	{
		/// <summary>
		/// Builds every control of the editor (InitializeComponent and its parts).
		/// </summary>
		public WinPlatformEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is null when no designer component was created, and it is disposed only
			// on an explicit Dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Places a control in its parent.</summary>
		private static void Place(Control parent, Control c, int x, int y, int w, int h)
		{
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			parent.Controls.Add(c);
		}

		/// <summary>
		/// The other tab pages, and the General tab: the node and store-and-forward directory, the
		/// message exchange (NMX port, heartbeat, timeout), redundancy, the alarm provider's
		/// check boxes and communication failure priority, and the statistics period.
		/// </summary>
		private void InitializeComponentPart2()
		{
			this.MainTabControl.Controls.Add(this.engineTabPage);
			this.MainTabControl.Controls.Add(this.platformTabPage);
			this.MainTabControl.Controls.Add(this.platformHistoryTabPage);
			this.MainTabControl.Controls.Add(this.schedulerHistoryTabPage);
			this.MainTabControl.Controls.Add(this.engineHistoryTabPage);

			Font tahoma = new Font("Tahoma", 8.25F);
			aaTabPage g = this.generalTabPage;
			g.AutoScroll = true;
			g.AutoScrollMargin = new Size(16, 16);
			g.BackColor = SystemColors.Window;
			g.Font = tahoma;
			g.Name = "generalTabPage";
			g.PhraseID = "101";
			g.Text = "General";

			// Node (network address) with its browse button, store-and-forward directory, minimum RAM.
			g.Controls.Add(this.nodeNameLabel);
			g.Controls.Add(this.nodeNameTextBox);
			this.nodeBrowserButton.Text = "...";
			this.nodeBrowserButton.Name = "nodeBrowserButton";
			Place(g, this.nodeBrowserButton, 412, 24, 28, 21);
			this.nodeBrowserButton.Click += new System.EventHandler(this.nodeBrowserButton_Click);
			this.aaHistorianStoreFwdDirLabel.Text = "History store forward directory:";
			Place(g, this.aaHistorianStoreFwdDirLabel, 16, 56, 232, 20);
			this.HistorianStoreFwdDirTextBox.Attribute = "HistorianStoreFwdDir";
			Place(g, this.HistorianStoreFwdDirTextBox, 256, 56, 152, 21);
			this.HistorianStoreFwdDirLockIcon.Attribute = "HistorianStoreFwdDir";
			Place(g, this.HistorianStoreFwdDirLockIcon, 416, 56, 20, 20);
			g.Controls.Add(this.minimumRAMLabel);
			g.Controls.Add(this.minimumRAMTextBox);
			g.Controls.Add(this.minimumRAMLockIcon);
			g.Controls.Add(this.minimumRAMUnitsLabel);
			this.statisticsAverageSpeedLabel.Text = "Statistics average period:";
			Place(g, this.statisticsAverageSpeedLabel, 16, 116, 232, 20);
			this.statisticsAverageSpeedTextBox.Attribute = "StatisticsAverageSpeed";
			Place(g, this.statisticsAverageSpeedTextBox, 256, 116, 112, 21);
			this.statisticsAverageSpeedUnitsLabel.Text = "ms";
			Place(g, this.statisticsAverageSpeedUnitsLabel, 376, 116, 32, 20);
			this.statisticsAverageSpeedLockIcon.Attribute = "StatisticsAverageSpeed";
			Place(g, this.statisticsAverageSpeedLockIcon, 416, 116, 20, 20);
			this.statisticsAverageSpeedSecurityClassificationIcon.Attribute = "StatisticsAverageSpeed";
			Place(g, this.statisticsAverageSpeedSecurityClassificationIcon, 440, 116, 20, 20);

			// Alarm provider: the group and its first controls are set up in part 3.
			this.ITAlarmProviderGroupBox.Location = new Point(15, 148);
			g.Controls.Add(this.ITAlarmProviderGroupBox);
			aaGroupBox it = this.ITAlarmProviderGroupBox;
			this.inTouchAlarmProviderCheckBox.Attribute = "ITAlarmProvider.Enabled";
			this.inTouchAlarmProviderCheckBox.Text = "Enable alarm provider";
			Place(it, this.inTouchAlarmProviderCheckBox, 16, 20, 376, 20);
			this.inTouchAlarmProviderCheckBox.CheckedChanged += new System.EventHandler(this.inTouchAlarmProviderCheckBox_CheckedChanged);
			this.aaRegisterITAlarmProviderUsingGalaxyName.Attribute = "ITAlarmProvider.ProviderNameAsGalaxyNameEnabled";
			this.aaRegisterITAlarmProviderUsingGalaxyName.Text = "Register the alarm provider under the galaxy name";
			Place(it, this.aaRegisterITAlarmProviderUsingGalaxyName, 16, 48, 376, 20);
			this.aaRegisterITAlarmProviderUsingGalaxyName.CheckedChanged += new System.EventHandler(this.aaRegisterITAlarmProviderUsingGalaxyName_CheckedChanged);
			this.aaITAlarmProviderSubscriptionLabel.Text = "Alarm areas:";
			Place(it, this.aaITAlarmProviderSubscriptionLabel, 16, 89, 216, 20);
			this.CommunicationFailureAlarmPriorityLabel.Text = "Communication failure alarm priority:";
			Place(it, this.CommunicationFailureAlarmPriorityLabel, 16, 136, 216, 20);
			this.CommunicationFailureAlarmPriorityTextBox.Attribute = "ITAlarmProvider.CommFailAlarmPriority";
			Place(it, this.CommunicationFailureAlarmPriorityTextBox, 241, 136, 152, 21);
			this.CommunicationFailureAlarmPriorityLockIcon.Attribute = "ITAlarmProvider.CommFailAlarmPriority";
			Place(it, this.CommunicationFailureAlarmPriorityLockIcon, 400, 136, 20, 20);

			// Message exchange: NMX port, heartbeat period, missed heartbeats, message timeout.
			aaGroupBox mx = this.MessageExchangeGroupBox;
			mx.Text = "Message exchange";
			mx.Font = tahoma;
			Place(g, mx, 15, 328, 456, 142);
			Place(mx, this.MessageExchangeLockGroupIcon, 125, -3, 20, 20);
			Row(mx, 20, this.aaLabelMXPort, "Message exchange port:", this.aaTextBoxPortNMX, "NetworkNMXPort", this.aaLockIconPortNMX, null, null, null);
			Row(mx, 48, this.NetworkNMXHeartbeatPeriodLabel, "Heartbeat period:", this.NetworkNMXHeartbeatPeriodTextBox, "NetworkNMXHeartbeatPeriod",
				this.NetworkNMXHeartbeatPeriodLockIcon, this.NetworkNMXHeartbeatPeriodSecurityClassificationIcon, this.NetworkNMXHeartbeatPeriodUnitsLabel, "ms");
			Row(mx, 76, this.NetworkNMXHeartbeatsMissedConsecMaxAllowedLabel, "Max. consecutive heartbeats missed:", this.NetworkNMXHeartbeatsMissedConsecMaxAllowedTextBox, "NetworkNMXHeartbeatsMissedConsecMaxAllowed",
				this.NetworkNMXHeartbeatsMissedConsecMaxAllowedLockIcon, this.NetworkNMXHeartbeatsMissedConsecMaxAllowedSecurityClassificationIcon, null, null);
			Row(mx, 104, this.messageTimeoutLabel, "Message timeout:", this.messageTimeoutTextBox, "NetworkNMXMessageTimeout",
				this.messageTimeoutLockIcon, this.messageTimeoutSecurityClassificationIcon, this.messageTimeoutUnitsLabel, "ms");

			// Redundancy: the message channels and the redundant store-and-forward port.
			aaGroupBox rd = this.RedundancyGroupBox;
			rd.Text = "Redundancy";
			rd.Font = tahoma;
			Place(g, rd, 15, 482, 456, 142);
			Place(rd, this.RedundancyLockGroupIcon, 125, -3, 20, 20);
			Row(rd, 20, this.aaLabelPMCPort, "Primary message channel port:", this.aaTextBoxPortRPC, "NetworkPMCPort", this.aaLockIconPortRPC, null, null, null);
			Row(rd, 48, this.aaLabelRMCPort, "Redundancy message channel port:", this.aaTextBoxPortRMC, "NetworkRMCPort", this.aaLockIconRMCPort, null, null, null);
			this.aaRMCNetworkAddressLabel.Text = "RMC network address:";
			Place(rd, this.aaRMCNetworkAddressLabel, 16, 76, 216, 20);
			this.NetworkRMCAddrTextBox.Attribute = "NetworkRMCAddr";
			Place(rd, this.NetworkRMCAddrTextBox, 241, 76, 152, 21);
			Row(rd, 104, this.aaLabelRedundantStoreFwdPort, "Redundant store forward port:", this.aaTextBoxRedundantStoreFwdPort, "RedundantStoreFwdPort", this.aaLockIconRedundantStoreFwdPort, null, null, null);

			// The history tabs host 009's pages (set up in part 11).
		}

		/// <summary>One labelled field of a group box: value, lock, security icon and units.</summary>
		private static void Row(Control parent, int y, aaLabel label, string text, aaTextBox box, string attribute,
			aaLockIcon lockIcon, aaSecurityClassificationIcon securityIcon, aaLabel units, string unitsText)
		{
			label.Text = text;
			Place(parent, label, 16, y, 216, 20);
			box.Attribute = attribute;
			Place(parent, box, 241, y, 112, 21);
			if (units != null)
			{
				units.Text = unitsText;
				Place(parent, units, 357, y, 36, 20);
			}
			// The lock icon is required, unlike units and securityIcon, which may be null; rows in
			// a group sit 28 pixels apart (y 20, 48, 76, 104).
			lockIcon.Attribute = attribute;
			Place(parent, lockIcon, 400, y, 20, 20);
			if (securityIcon != null)
			{
				securityIcon.Attribute = attribute;
				Place(parent, securityIcon, 424, y, 20, 20);
			}
		}
	}
}
