using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ArchestraEditorFramework;
using Microsoft.Win32;
using DISourceCombo;
using aaScanGroupControl;
using DeviceIntegration;

using OpcEnumLib4;

namespace OPCClientEditor
{
	public partial class OPCClientEditor : ArchestraEditorFramework.aaBaseEditorForm
	{
		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OPCClientEditor));
            this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
            this.serverNodeBrowseButton = new ArchestraEditorFramework.aaButton();
            this.serverNameComboBox = new DISourceCombo.aaComboTextBox();
            this.serverNameSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.serverNodeSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.restartResetSecurityLabel = new ArchestraEditorFramework.aaLabel();
            this.restartResetSecuritySecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.detectRestartAlarmGroupPanel = new System.Windows.Forms.Panel();
            this.restartAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.restartAlarmTextBox = new ArchestraEditorFramework.aaTextBox();
            this.restartAlarmLabel = new ArchestraEditorFramework.aaLabel();
            this.detectConnectionAlarmGroupPanel = new System.Windows.Forms.Panel();
            this.connectionAlarmPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.connectionAlarmPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.connectionAlarmPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.serverActivationLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.DAGroupAsAccessPathLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.detectConnectionAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.connectionHeartbeatPeriodSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.connectionHeartbeatPeriodLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.detectRestartAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.restartPeriodSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.restartPeriodLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.serverNameLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.restartMaxSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.restartMaxLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.serverNodeLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.detectRestartAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.restartPeriodUnitLabel = new ArchestraEditorFramework.aaLabel();
            this.restartPeriodTextBox = new ArchestraEditorFramework.aaTextBox();
            this.restartPeriodLabel = new ArchestraEditorFramework.aaLabel();
            this.restartMaxTextBox = new ArchestraEditorFramework.aaTextBox();
            this.restartMaxLabel = new ArchestraEditorFramework.aaLabel();
            this.connectionHeartbeatPeriodUnitLabel = new ArchestraEditorFramework.aaLabel();
            this.connectionHeartbeatPeriodTextBox = new ArchestraEditorFramework.aaTextBox();
            this.connectionHeartbeatPeriodLabel = new ArchestraEditorFramework.aaLabel();
            this.detectConnectionAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.DAGroupAsAccessPathCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.serverActivationCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.serverNameLabel = new ArchestraEditorFramework.aaLabel();
            this.serverNodeTextBox = new ArchestraEditorFramework.aaTextBox();
            this.serverNodeLabel = new ArchestraEditorFramework.aaLabel();
            this.scanGroupTabPage = new ArchestraEditorFramework.aaTabPage();
            this.SGDelimiterTextBox = new ArchestraEditorFramework.aaTextBox();
            this.SGDelimiterLabel = new ArchestraEditorFramework.aaLabel();
            this.SGItemExportBtn = new ArchestraEditorFramework.aaButton();
            this.SGItemImportBtn = new ArchestraEditorFramework.aaButton();
            this.browseTagButton = new ArchestraEditorFramework.aaButton();
            this.SGAttrListLock = new ArchestraEditorFramework.aaLockIcon();
            this.SGListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeScanGroupItemButton = new ArchestraEditorFramework.aaButton();
            this.addScanGroupItemButton = new ArchestraEditorFramework.aaButton();
            this.removeScanGroupButton = new ArchestraEditorFramework.aaButton();
            this.addScanGroupButton = new ArchestraEditorFramework.aaButton();
            this.scanGroupAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.scanGroupItemList = new opcAttributeList(this.browseTagButton);
            this.scanGroupList = new DeviceIntegration.aaDIPrimitiveListEx();
            this.scanGroupHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockReadTabPage = new ArchestraEditorFramework.aaTabPage();
            this.BRDelimiterTextBox = new ArchestraEditorFramework.aaTextBox();
            this.BRDelimiterLabel = new ArchestraEditorFramework.aaLabel();
            this.BRItemExportBtn = new ArchestraEditorFramework.aaButton();
            this.BRItemImportBtn = new ArchestraEditorFramework.aaButton();
            this.BRBrowseTagButton = new ArchestraEditorFramework.aaButton();
            this.BRAttrListLock = new ArchestraEditorFramework.aaLockIcon();
            this.BRListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeBlockReadItemButton = new ArchestraEditorFramework.aaButton();
            this.addBlockReadItemButton = new ArchestraEditorFramework.aaButton();
            this.removeBlockReadButton = new ArchestraEditorFramework.aaButton();
            this.addBlockReadButton = new ArchestraEditorFramework.aaButton();
            this.blockReadHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockReadAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockReadItemList = new opcAttributeList(this.BRBrowseTagButton);
            this.blockReadList = new ArchestraEditorFramework.aaDynamicPrimitiveList();
            this.blockWriteTabPage = new ArchestraEditorFramework.aaTabPage();
            this.BWDelimiterTextBox = new ArchestraEditorFramework.aaTextBox();
            this.BWDelimiterLabel = new ArchestraEditorFramework.aaLabel();
            this.BWItemExportBtn = new ArchestraEditorFramework.aaButton();
            this.BWItemImportBtn = new ArchestraEditorFramework.aaButton();
            this.BWBrowseTagButton = new ArchestraEditorFramework.aaButton();
            this.BWListLock = new ArchestraEditorFramework.aaLockIcon();
            this.BWAttrListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeBlockWriteItemButton = new ArchestraEditorFramework.aaButton();
            this.addBlockWriteItemButton = new ArchestraEditorFramework.aaButton();
            this.removeBlockWriteButton = new ArchestraEditorFramework.aaButton();
            this.addBlockWriteButton = new ArchestraEditorFramework.aaButton();
            this.blockWriteAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockWriteItemList = new opcAttributeList(this.BWBrowseTagButton);
            this.blockWriteList = new ArchestraEditorFramework.aaDynamicPrimitiveList();
            this.blockWriteHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.MainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.detectRestartAlarmGroupPanel.SuspendLayout();
            this.detectConnectionAlarmGroupPanel.SuspendLayout();
            this.scanGroupTabPage.SuspendLayout();
            this.blockReadTabPage.SuspendLayout();
            this.blockWriteTabPage.SuspendLayout();
            // 
            // CaptionPanel
            // 
            this.CaptionPanel.Name = "CaptionPanel";
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.generalTabPage);
            this.MainTabControl.Controls.Add(this.scanGroupTabPage);
            this.MainTabControl.Controls.Add(this.blockReadTabPage);
            this.MainTabControl.Controls.Add(this.blockWriteTabPage);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.generalTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.generalTabPage.CausesValidation = false;
            this.generalTabPage.Controls.Add(this.serverNodeBrowseButton);
            this.generalTabPage.Controls.Add(this.serverNameComboBox);
            this.generalTabPage.Controls.Add(this.serverNameSecurityIcon);
            this.generalTabPage.Controls.Add(this.serverNodeSecurityIcon);
            this.generalTabPage.Controls.Add(this.restartResetSecurityLabel);
            this.generalTabPage.Controls.Add(this.restartResetSecuritySecurityIcon);
            this.generalTabPage.Controls.Add(this.detectRestartAlarmGroupPanel);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmGroupPanel);
            this.generalTabPage.Controls.Add(this.serverActivationLockIcon);
            this.generalTabPage.Controls.Add(this.DAGroupAsAccessPathLockIcon);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmLockIcon);
            this.generalTabPage.Controls.Add(this.connectionHeartbeatPeriodSecurityIcon);
            this.generalTabPage.Controls.Add(this.connectionHeartbeatPeriodLockIcon);
            this.generalTabPage.Controls.Add(this.detectRestartAlarmLockIcon);
            this.generalTabPage.Controls.Add(this.restartPeriodSecurityIcon);
            this.generalTabPage.Controls.Add(this.restartPeriodLockIcon);
            this.generalTabPage.Controls.Add(this.serverNameLockIcon);
            this.generalTabPage.Controls.Add(this.restartMaxSecurityIcon);
            this.generalTabPage.Controls.Add(this.restartMaxLockIcon);
            this.generalTabPage.Controls.Add(this.serverNodeLockIcon);
            this.generalTabPage.Controls.Add(this.detectRestartAlarmCheckBox);
            this.generalTabPage.Controls.Add(this.restartPeriodUnitLabel);
            this.generalTabPage.Controls.Add(this.restartPeriodTextBox);
            this.generalTabPage.Controls.Add(this.restartPeriodLabel);
            this.generalTabPage.Controls.Add(this.restartMaxTextBox);
            this.generalTabPage.Controls.Add(this.restartMaxLabel);
            this.generalTabPage.Controls.Add(this.connectionHeartbeatPeriodUnitLabel);
            this.generalTabPage.Controls.Add(this.connectionHeartbeatPeriodTextBox);
            this.generalTabPage.Controls.Add(this.connectionHeartbeatPeriodLabel);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmCheckBox);
            this.generalTabPage.Controls.Add(this.DAGroupAsAccessPathCheckBox);
            this.generalTabPage.Controls.Add(this.serverActivationCheckBox);
            this.generalTabPage.Controls.Add(this.serverNameLabel);
            this.generalTabPage.Controls.Add(this.serverNodeTextBox);
            this.generalTabPage.Controls.Add(this.serverNodeLabel);
            this.generalTabPage.Dictionary = "Archestra:OPCClient4.aaDCT";
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.PhraseID = "1";
            this.generalTabPage.Size = new System.Drawing.Size(616, 558);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            // 
            // serverNodeBrowseButton
            // 
            this.serverNodeBrowseButton.Attribute = "ServerNode";
            this.serverNodeBrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.serverNodeBrowseButton.Dictionary = null;
            this.serverNodeBrowseButton.Location = new System.Drawing.Point(380, 24);
            this.serverNodeBrowseButton.Name = "serverNodeBrowseButton";
            this.serverNodeBrowseButton.PhraseID = null;
            this.serverNodeBrowseButton.Size = new System.Drawing.Size(24, 20);
            this.serverNodeBrowseButton.TabIndex = 2;
            this.serverNodeBrowseButton.Text = "...";
            this.serverNodeBrowseButton.Click += new System.EventHandler(this.serverNodeBrowseButton_Click);
            // 
            // serverNameComboBox
            // 
            this.serverNameComboBox.Attribute = "ServerName";
            this.serverNameComboBox.BackColor = System.Drawing.Color.Transparent;
            this.serverNameComboBox.Location = new System.Drawing.Point(224, 56);
            this.serverNameComboBox.Name = "serverNameComboBox";
            this.serverNameComboBox.Size = new System.Drawing.Size(152, 21);
            this.serverNameComboBox.TabIndex = 4;
            this.serverNameComboBox.DropDown += new System.EventHandler(this.serverNameComboBox_DropDown);
            // 
            // serverNameSecurityIcon
            // 
            this.serverNameSecurityIcon.Attribute = "ServerName";
            this.serverNameSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNameSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNameSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("serverNameSecurityIcon.Image")));
            this.serverNameSecurityIcon.Location = new System.Drawing.Point(432, 56);
            this.serverNameSecurityIcon.Name = "serverNameSecurityIcon";
            this.serverNameSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNameSecurityIcon.TabIndex = 22;
            this.serverNameSecurityIcon.TabStop = false;
            // 
            // serverNodeSecurityIcon
            // 
            this.serverNodeSecurityIcon.Attribute = "ServerNode";
            this.serverNodeSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNodeSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNodeSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("serverNodeSecurityIcon.Image")));
            this.serverNodeSecurityIcon.Location = new System.Drawing.Point(432, 24);
            this.serverNodeSecurityIcon.Name = "serverNodeSecurityIcon";
            this.serverNodeSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNodeSecurityIcon.TabIndex = 21;
            this.serverNodeSecurityIcon.TabStop = false;
            // 
            // restartResetSecurityLabel
            // 
            this.restartResetSecurityLabel.Attribute = "RestartReset";
            this.restartResetSecurityLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartResetSecurityLabel.Dictionary = null;
            this.restartResetSecurityLabel.Location = new System.Drawing.Point(16, 376);
            this.restartResetSecurityLabel.Name = "restartResetSecurityLabel";
            this.restartResetSecurityLabel.PhraseID = "121";
            this.restartResetSecurityLabel.Size = new System.Drawing.Size(368, 20);
            this.restartResetSecurityLabel.TabIndex = 19;
            this.restartResetSecurityLabel.Text = "Restart Reset Security:";
            this.restartResetSecurityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restartResetSecuritySecurityIcon
            // 
            this.restartResetSecuritySecurityIcon.Attribute = "RestartReset";
            this.restartResetSecuritySecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartResetSecuritySecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartResetSecuritySecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartResetSecuritySecurityIcon.Image")));
            this.restartResetSecuritySecurityIcon.Location = new System.Drawing.Point(432, 376);
            this.restartResetSecuritySecurityIcon.Name = "restartResetSecuritySecurityIcon";
            this.restartResetSecuritySecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.restartResetSecuritySecurityIcon.TabIndex = 33;
            this.restartResetSecuritySecurityIcon.TabStop = false;
            // 
            // detectRestartAlarmGroupPanel
            // 
            this.detectRestartAlarmGroupPanel.Controls.Add(this.restartAlarmLockIcon);
            this.detectRestartAlarmGroupPanel.Controls.Add(this.restartAlarmTextBox);
            this.detectRestartAlarmGroupPanel.Controls.Add(this.restartAlarmLabel);
            this.detectRestartAlarmGroupPanel.Enabled = false;
            this.detectRestartAlarmGroupPanel.Location = new System.Drawing.Point(16, 240);
            this.detectRestartAlarmGroupPanel.Name = "detectRestartAlarmGroupPanel";
            this.detectRestartAlarmGroupPanel.Size = new System.Drawing.Size(488, 40);
            this.detectRestartAlarmGroupPanel.TabIndex = 13;
            // 
            // restartAlarmLockIcon
            // 
            this.restartAlarmLockIcon.Attribute = "RestartAlarm.Priority";
            this.restartAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartAlarmLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartAlarmLockIcon.Image")));
            this.restartAlarmLockIcon.Location = new System.Drawing.Point(392, 8);
            this.restartAlarmLockIcon.Name = "restartAlarmLockIcon";
            this.restartAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.restartAlarmLockIcon.TabIndex = 116;
            this.restartAlarmLockIcon.TabStop = false;
            // 
            // restartAlarmTextBox
            // 
            this.restartAlarmTextBox.Attribute = "RestartAlarm.Priority";
            this.restartAlarmTextBox.BackColor = System.Drawing.Color.Transparent;
            this.restartAlarmTextBox.Location = new System.Drawing.Point(208, 8);
            this.restartAlarmTextBox.MaxLength = 0;
            this.restartAlarmTextBox.Name = "restartAlarmTextBox";
            this.restartAlarmTextBox.Size = new System.Drawing.Size(72, 21);
            this.restartAlarmTextBox.TabIndex = 1;
            this.restartAlarmTextBox.Text = "";
            // 
            // restartAlarmLabel
            // 
            this.restartAlarmLabel.Attribute = "RestartAlarm.Priority";
            this.restartAlarmLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartAlarmLabel.Dictionary = null;
            this.restartAlarmLabel.Location = new System.Drawing.Point(16, 8);
            this.restartAlarmLabel.Name = "restartAlarmLabel";
            this.restartAlarmLabel.PhraseID = "5027";
            this.restartAlarmLabel.Size = new System.Drawing.Size(69, 20);
            this.restartAlarmLabel.TabIndex = 0;
            this.restartAlarmLabel.Text = "Priority:";
            this.restartAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // detectConnectionAlarmGroupPanel
            // 
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityLockIcon);
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityTextBox);
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityLabel);
            this.detectConnectionAlarmGroupPanel.Enabled = false;
            this.detectConnectionAlarmGroupPanel.Location = new System.Drawing.Point(16, 336);
            this.detectConnectionAlarmGroupPanel.Name = "detectConnectionAlarmGroupPanel";
            this.detectConnectionAlarmGroupPanel.Size = new System.Drawing.Size(488, 40);
            this.detectConnectionAlarmGroupPanel.TabIndex = 18;
            // 
            // connectionAlarmPriorityLockIcon
            // 
            this.connectionAlarmPriorityLockIcon.Attribute = "ConnectionAlarm.Priority";
            this.connectionAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.connectionAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connectionAlarmPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("connectionAlarmPriorityLockIcon.Image")));
            this.connectionAlarmPriorityLockIcon.Location = new System.Drawing.Point(392, 8);
            this.connectionAlarmPriorityLockIcon.Name = "connectionAlarmPriorityLockIcon";
            this.connectionAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
            this.connectionAlarmPriorityLockIcon.TabIndex = 116;
            this.connectionAlarmPriorityLockIcon.TabStop = false;
            // 
            // connectionAlarmPriorityTextBox
            // 
            this.connectionAlarmPriorityTextBox.Attribute = "ConnectionAlarm.Priority";
            this.connectionAlarmPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
            this.connectionAlarmPriorityTextBox.Location = new System.Drawing.Point(208, 8);
            this.connectionAlarmPriorityTextBox.MaxLength = 0;
            this.connectionAlarmPriorityTextBox.Name = "connectionAlarmPriorityTextBox";
            this.connectionAlarmPriorityTextBox.Size = new System.Drawing.Size(72, 21);
            this.connectionAlarmPriorityTextBox.TabIndex = 1;
            this.connectionAlarmPriorityTextBox.Text = "";
            // 
            // connectionAlarmPriorityLabel
            // 
            this.connectionAlarmPriorityLabel.Attribute = "ConnectionAlarm.Priority";
            this.connectionAlarmPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.connectionAlarmPriorityLabel.Dictionary = null;
            this.connectionAlarmPriorityLabel.Location = new System.Drawing.Point(16, 8);
            this.connectionAlarmPriorityLabel.Name = "connectionAlarmPriorityLabel";
            this.connectionAlarmPriorityLabel.PhraseID = "5027";
            this.connectionAlarmPriorityLabel.Size = new System.Drawing.Size(69, 20);
            this.connectionAlarmPriorityLabel.TabIndex = 0;
            this.connectionAlarmPriorityLabel.Text = "Priority:";
            this.connectionAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverActivationLockIcon
            // 
            this.serverActivationLockIcon.Attribute = "ServerActivation";
            this.serverActivationLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverActivationLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverActivationLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("serverActivationLockIcon.Image")));
            this.serverActivationLockIcon.Location = new System.Drawing.Point(408, 88);
            this.serverActivationLockIcon.Name = "serverActivationLockIcon";
            this.serverActivationLockIcon.Size = new System.Drawing.Size(20, 20);
            this.serverActivationLockIcon.TabIndex = 32;
            this.serverActivationLockIcon.TabStop = false;
            // 
            // DAGroupAsAccessPathLockIcon
            // 
            this.DAGroupAsAccessPathLockIcon.Attribute = "DAGroupAsAccessPath";
            this.DAGroupAsAccessPathLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.DAGroupAsAccessPathLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DAGroupAsAccessPathLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("DAGroupAsAccessPathLockIcon.Image")));
            this.DAGroupAsAccessPathLockIcon.Location = new System.Drawing.Point(408, 120);
            this.DAGroupAsAccessPathLockIcon.Name = "DAGroupAsAccessPathLockIcon";
            this.DAGroupAsAccessPathLockIcon.Size = new System.Drawing.Size(20, 20);
            this.DAGroupAsAccessPathLockIcon.TabIndex = 30;
            this.DAGroupAsAccessPathLockIcon.TabStop = false;
            // 
            // detectConnectionAlarmLockIcon
            // 
            this.detectConnectionAlarmLockIcon.Attribute = "ConnectionAlarm.Alarmed";
            this.detectConnectionAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.detectConnectionAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detectConnectionAlarmLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("detectConnectionAlarmLockIcon.Image")));
            this.detectConnectionAlarmLockIcon.Location = new System.Drawing.Point(408, 312);
            this.detectConnectionAlarmLockIcon.Name = "detectConnectionAlarmLockIcon";
            this.detectConnectionAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.detectConnectionAlarmLockIcon.TabIndex = 28;
            this.detectConnectionAlarmLockIcon.TabStop = false;
            // 
            // connectionHeartbeatPeriodSecurityIcon
            // 
            this.connectionHeartbeatPeriodSecurityIcon.Attribute = "ConnectionHeartbeatPeriod";
            this.connectionHeartbeatPeriodSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.connectionHeartbeatPeriodSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connectionHeartbeatPeriodSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("connectionHeartbeatPeriodSecurityIcon.Image")));
            this.connectionHeartbeatPeriodSecurityIcon.Location = new System.Drawing.Point(432, 280);
            this.connectionHeartbeatPeriodSecurityIcon.Name = "connectionHeartbeatPeriodSecurityIcon";
            this.connectionHeartbeatPeriodSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.connectionHeartbeatPeriodSecurityIcon.TabIndex = 27;
            this.connectionHeartbeatPeriodSecurityIcon.TabStop = false;
            // 
            // connectionHeartbeatPeriodLockIcon
            // 
            this.connectionHeartbeatPeriodLockIcon.Attribute = "ConnectionHeartbeatPeriod";
            this.connectionHeartbeatPeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.connectionHeartbeatPeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connectionHeartbeatPeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("connectionHeartbeatPeriodLockIcon.Image")));
            this.connectionHeartbeatPeriodLockIcon.Location = new System.Drawing.Point(408, 280);
            this.connectionHeartbeatPeriodLockIcon.Name = "connectionHeartbeatPeriodLockIcon";
            this.connectionHeartbeatPeriodLockIcon.Size = new System.Drawing.Size(20, 20);
            this.connectionHeartbeatPeriodLockIcon.TabIndex = 26;
            this.connectionHeartbeatPeriodLockIcon.TabStop = false;
            // 
            // detectRestartAlarmLockIcon
            // 
            this.detectRestartAlarmLockIcon.Attribute = "RestartAlarm.Alarmed";
            this.detectRestartAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.detectRestartAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detectRestartAlarmLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("detectRestartAlarmLockIcon.Image")));
            this.detectRestartAlarmLockIcon.Location = new System.Drawing.Point(408, 216);
            this.detectRestartAlarmLockIcon.Name = "detectRestartAlarmLockIcon";
            this.detectRestartAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.detectRestartAlarmLockIcon.TabIndex = 24;
            this.detectRestartAlarmLockIcon.TabStop = false;
            // 
            // restartPeriodSecurityIcon
            // 
            this.restartPeriodSecurityIcon.Attribute = "RestartPeriod";
            this.restartPeriodSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartPeriodSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartPeriodSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartPeriodSecurityIcon.Image")));
            this.restartPeriodSecurityIcon.Location = new System.Drawing.Point(432, 184);
            this.restartPeriodSecurityIcon.Name = "restartPeriodSecurityIcon";
            this.restartPeriodSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.restartPeriodSecurityIcon.TabIndex = 23;
            this.restartPeriodSecurityIcon.TabStop = false;
            // 
            // restartPeriodLockIcon
            // 
            this.restartPeriodLockIcon.Attribute = "RestartPeriod";
            this.restartPeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartPeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartPeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartPeriodLockIcon.Image")));
            this.restartPeriodLockIcon.Location = new System.Drawing.Point(408, 184);
            this.restartPeriodLockIcon.Name = "restartPeriodLockIcon";
            this.restartPeriodLockIcon.Size = new System.Drawing.Size(20, 20);
            this.restartPeriodLockIcon.TabIndex = 22;
            this.restartPeriodLockIcon.TabStop = false;
            // 
            // serverNameLockIcon
            // 
            this.serverNameLockIcon.Attribute = "ServerName";
            this.serverNameLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNameLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNameLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("serverNameLockIcon.Image")));
            this.serverNameLockIcon.Location = new System.Drawing.Point(408, 56);
            this.serverNameLockIcon.Name = "serverNameLockIcon";
            this.serverNameLockIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNameLockIcon.TabIndex = 20;
            this.serverNameLockIcon.TabStop = false;
            // 
            // restartMaxSecurityIcon
            // 
            this.restartMaxSecurityIcon.Attribute = "RestartMax";
            this.restartMaxSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartMaxSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartMaxSecurityIcon.Image")));
            this.restartMaxSecurityIcon.Location = new System.Drawing.Point(432, 152);
            this.restartMaxSecurityIcon.Name = "restartMaxSecurityIcon";
            this.restartMaxSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.restartMaxSecurityIcon.TabIndex = 19;
            this.restartMaxSecurityIcon.TabStop = false;
            // 
            // restartMaxLockIcon
            // 
            this.restartMaxLockIcon.Attribute = "RestartMax";
            this.restartMaxLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartMaxLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartMaxLockIcon.Image")));
            this.restartMaxLockIcon.Location = new System.Drawing.Point(408, 152);
            this.restartMaxLockIcon.Name = "restartMaxLockIcon";
            this.restartMaxLockIcon.Size = new System.Drawing.Size(20, 20);
            this.restartMaxLockIcon.TabIndex = 18;
            this.restartMaxLockIcon.TabStop = false;
            // 
            // serverNodeLockIcon
            // 
            this.serverNodeLockIcon.Attribute = "ServerNode";
            this.serverNodeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNodeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNodeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("serverNodeLockIcon.Image")));
            this.serverNodeLockIcon.Location = new System.Drawing.Point(408, 24);
            this.serverNodeLockIcon.Name = "serverNodeLockIcon";
            this.serverNodeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNodeLockIcon.TabIndex = 16;
            this.serverNodeLockIcon.TabStop = false;
            // 
            // detectRestartAlarmCheckBox
            // 
            this.detectRestartAlarmCheckBox.Attribute = "RestartAlarm.Alarmed";
            this.detectRestartAlarmCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.detectRestartAlarmCheckBox.Dictionary = null;
            this.detectRestartAlarmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.detectRestartAlarmCheckBox.Location = new System.Drawing.Point(16, 216);
            this.detectRestartAlarmCheckBox.Name = "detectRestartAlarmCheckBox";
            this.detectRestartAlarmCheckBox.PhraseID = "117";
            this.detectRestartAlarmCheckBox.Size = new System.Drawing.Size(280, 24);
            this.detectRestartAlarmCheckBox.TabIndex = 12;
            this.detectRestartAlarmCheckBox.Text = "Detect Restart Alarm";
            this.detectRestartAlarmCheckBox.CheckStateChanged += new System.EventHandler(this.detectRestartAlarmCheckBox_CheckStateChanged);
            // 
            // restartPeriodUnitLabel
            // 
            this.restartPeriodUnitLabel.Attribute = "RestartPeriod";
            this.restartPeriodUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartPeriodUnitLabel.Dictionary = null;
            this.restartPeriodUnitLabel.Location = new System.Drawing.Point(304, 184);
            this.restartPeriodUnitLabel.Name = "restartPeriodUnitLabel";
            this.restartPeriodUnitLabel.PhraseID = "1006";
            this.restartPeriodUnitLabel.Size = new System.Drawing.Size(40, 24);
            this.restartPeriodUnitLabel.TabIndex = 11;
            this.restartPeriodUnitLabel.Text = "ms";
            this.restartPeriodUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restartPeriodTextBox
            // 
            this.restartPeriodTextBox.Attribute = "RestartPeriod";
            this.restartPeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.restartPeriodTextBox.Location = new System.Drawing.Point(224, 184);
            this.restartPeriodTextBox.MaxLength = 0;
            this.restartPeriodTextBox.Name = "restartPeriodTextBox";
            this.restartPeriodTextBox.Size = new System.Drawing.Size(72, 21);
            this.restartPeriodTextBox.TabIndex = 10;
            this.restartPeriodTextBox.Text = "30000";
            // 
            // restartPeriodLabel
            // 
            this.restartPeriodLabel.Attribute = "RestartPeriod";
            this.restartPeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartPeriodLabel.Dictionary = null;
            this.restartPeriodLabel.Location = new System.Drawing.Point(16, 184);
            this.restartPeriodLabel.Name = "restartPeriodLabel";
            this.restartPeriodLabel.PhraseID = "111";
            this.restartPeriodLabel.Size = new System.Drawing.Size(152, 24);
            this.restartPeriodLabel.TabIndex = 9;
            this.restartPeriodLabel.Text = "Restart Period:";
            this.restartPeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restartMaxTextBox
            // 
            this.restartMaxTextBox.Attribute = "RestartMax";
            this.restartMaxTextBox.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxTextBox.Location = new System.Drawing.Point(224, 152);
            this.restartMaxTextBox.MaxLength = 0;
            this.restartMaxTextBox.Name = "restartMaxTextBox";
            this.restartMaxTextBox.Size = new System.Drawing.Size(72, 21);
            this.restartMaxTextBox.TabIndex = 8;
            this.restartMaxTextBox.Text = "3";
            // 
            // restartMaxLabel
            // 
            this.restartMaxLabel.Attribute = "RestartMax";
            this.restartMaxLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxLabel.Dictionary = null;
            this.restartMaxLabel.Location = new System.Drawing.Point(16, 152);
            this.restartMaxLabel.Name = "restartMaxLabel";
            this.restartMaxLabel.PhraseID = "109";
            this.restartMaxLabel.Size = new System.Drawing.Size(152, 24);
            this.restartMaxLabel.TabIndex = 7;
            this.restartMaxLabel.Text = "Restart Attempts:";
            this.restartMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // connectionHeartbeatPeriodUnitLabel
            // 
            this.connectionHeartbeatPeriodUnitLabel.Attribute = "ConnectionHeartbeatPeriod";
            this.connectionHeartbeatPeriodUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.connectionHeartbeatPeriodUnitLabel.Dictionary = null;
            this.connectionHeartbeatPeriodUnitLabel.Location = new System.Drawing.Point(304, 280);
            this.connectionHeartbeatPeriodUnitLabel.Name = "connectionHeartbeatPeriodUnitLabel";
            this.connectionHeartbeatPeriodUnitLabel.PhraseID = "1006";
            this.connectionHeartbeatPeriodUnitLabel.Size = new System.Drawing.Size(40, 24);
            this.connectionHeartbeatPeriodUnitLabel.TabIndex = 16;
            this.connectionHeartbeatPeriodUnitLabel.Text = "ms";
            this.connectionHeartbeatPeriodUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // connectionHeartbeatPeriodTextBox
            // 
            this.connectionHeartbeatPeriodTextBox.Attribute = "ConnectionHeartbeatPeriod";
            this.connectionHeartbeatPeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.connectionHeartbeatPeriodTextBox.Location = new System.Drawing.Point(224, 280);
            this.connectionHeartbeatPeriodTextBox.MaxLength = 0;
            this.connectionHeartbeatPeriodTextBox.Name = "connectionHeartbeatPeriodTextBox";
            this.connectionHeartbeatPeriodTextBox.Size = new System.Drawing.Size(72, 21);
            this.connectionHeartbeatPeriodTextBox.TabIndex = 15;
            this.connectionHeartbeatPeriodTextBox.Text = "10000";
            // 
            // connectionHeartbeatPeriodLabel
            // 
            this.connectionHeartbeatPeriodLabel.Attribute = "ConnectionHeartbeatPeriod";
            this.connectionHeartbeatPeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.connectionHeartbeatPeriodLabel.Dictionary = null;
            this.connectionHeartbeatPeriodLabel.Location = new System.Drawing.Point(16, 280);
            this.connectionHeartbeatPeriodLabel.Name = "connectionHeartbeatPeriodLabel";
            this.connectionHeartbeatPeriodLabel.PhraseID = "113";
            this.connectionHeartbeatPeriodLabel.Size = new System.Drawing.Size(152, 24);
            this.connectionHeartbeatPeriodLabel.TabIndex = 14;
            this.connectionHeartbeatPeriodLabel.Text = "Connection Heartbeat Period:";
            this.connectionHeartbeatPeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // detectConnectionAlarmCheckBox
            // 
            this.detectConnectionAlarmCheckBox.Attribute = "ConnectionAlarm.Alarmed";
            this.detectConnectionAlarmCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.detectConnectionAlarmCheckBox.Dictionary = null;
            this.detectConnectionAlarmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.detectConnectionAlarmCheckBox.Location = new System.Drawing.Point(16, 312);
            this.detectConnectionAlarmCheckBox.Name = "detectConnectionAlarmCheckBox";
            this.detectConnectionAlarmCheckBox.PhraseID = "115";
            this.detectConnectionAlarmCheckBox.Size = new System.Drawing.Size(280, 24);
            this.detectConnectionAlarmCheckBox.TabIndex = 17;
            this.detectConnectionAlarmCheckBox.Text = "Detect Connection Alarm";
            this.detectConnectionAlarmCheckBox.CheckStateChanged += new System.EventHandler(this.detectConnectionAlarmCheckBox_CheckStateChanged);
            // 
            // DAGroupAsAccessPathCheckBox
            // 
            this.DAGroupAsAccessPathCheckBox.Attribute = "DAGroupAsAccessPath";
            this.DAGroupAsAccessPathCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.DAGroupAsAccessPathCheckBox.Dictionary = null;
            this.DAGroupAsAccessPathCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DAGroupAsAccessPathCheckBox.Location = new System.Drawing.Point(16, 120);
            this.DAGroupAsAccessPathCheckBox.Name = "DAGroupAsAccessPathCheckBox";
            this.DAGroupAsAccessPathCheckBox.PhraseID = "105";
            this.DAGroupAsAccessPathCheckBox.Size = new System.Drawing.Size(280, 24);
            this.DAGroupAsAccessPathCheckBox.TabIndex = 6;
            this.DAGroupAsAccessPathCheckBox.Text = "Use ScanGroup name as Access Path";
            // 
            // serverActivationCheckBox
            // 
            this.serverActivationCheckBox.Attribute = "ServerActivation";
            this.serverActivationCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.serverActivationCheckBox.Checked = true;
            this.serverActivationCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.serverActivationCheckBox.Dictionary = null;
            this.serverActivationCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.serverActivationCheckBox.Location = new System.Drawing.Point(16, 88);
            this.serverActivationCheckBox.Name = "serverActivationCheckBox";
            this.serverActivationCheckBox.PhraseID = "103";
            this.serverActivationCheckBox.Size = new System.Drawing.Size(240, 24);
            this.serverActivationCheckBox.TabIndex = 5;
            this.serverActivationCheckBox.Text = "Run Server Out-of-Proc";
            // 
            // serverNameLabel
            // 
            this.serverNameLabel.Attribute = "ServerName";
            this.serverNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.serverNameLabel.Dictionary = null;
            this.serverNameLabel.Location = new System.Drawing.Point(16, 56);
            this.serverNameLabel.Name = "serverNameLabel";
            this.serverNameLabel.PhraseID = "101";
            this.serverNameLabel.Size = new System.Drawing.Size(80, 24);
            this.serverNameLabel.TabIndex = 3;
            this.serverNameLabel.Text = "Server Name:";
            this.serverNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverNodeTextBox
            // 
            this.serverNodeTextBox.Attribute = "ServerNode";
            this.serverNodeTextBox.BackColor = System.Drawing.Color.Transparent;
            this.serverNodeTextBox.Location = new System.Drawing.Point(224, 24);
            this.serverNodeTextBox.MaxLength = 0;
            this.serverNodeTextBox.Name = "serverNodeTextBox";
            this.serverNodeTextBox.Size = new System.Drawing.Size(152, 21);
            this.serverNodeTextBox.TabIndex = 1;
            this.serverNodeTextBox.Text = "";
            // 
            // serverNodeLabel
            // 
            this.serverNodeLabel.Attribute = "ServerNode";
            this.serverNodeLabel.BackColor = System.Drawing.Color.Transparent;
            this.serverNodeLabel.Dictionary = null;
            this.serverNodeLabel.Location = new System.Drawing.Point(16, 24);
            this.serverNodeLabel.Name = "serverNodeLabel";
            this.serverNodeLabel.PhraseID = "107";
            this.serverNodeLabel.Size = new System.Drawing.Size(88, 24);
            this.serverNodeLabel.TabIndex = 0;
            this.serverNodeLabel.Text = "Server Node:";
            this.serverNodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scanGroupTabPage
            // 
            this.scanGroupTabPage.AutoScroll = true;
            this.scanGroupTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.scanGroupTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.scanGroupTabPage.CausesValidation = false;
            this.scanGroupTabPage.Controls.Add(this.SGDelimiterTextBox);
            this.scanGroupTabPage.Controls.Add(this.SGDelimiterLabel);
            this.scanGroupTabPage.Controls.Add(this.SGItemExportBtn);
            this.scanGroupTabPage.Controls.Add(this.SGItemImportBtn);
            this.scanGroupTabPage.Controls.Add(this.browseTagButton);
            this.scanGroupTabPage.Controls.Add(this.SGAttrListLock);
            this.scanGroupTabPage.Controls.Add(this.SGListLock);
            this.scanGroupTabPage.Controls.Add(this.removeScanGroupItemButton);
            this.scanGroupTabPage.Controls.Add(this.addScanGroupItemButton);
            this.scanGroupTabPage.Controls.Add(this.removeScanGroupButton);
            this.scanGroupTabPage.Controls.Add(this.addScanGroupButton);
            this.scanGroupTabPage.Controls.Add(this.scanGroupAttributeHeadLabel);
            this.scanGroupTabPage.Controls.Add(this.scanGroupItemList);
            this.scanGroupTabPage.Controls.Add(this.scanGroupList);
            this.scanGroupTabPage.Controls.Add(this.scanGroupHeadLabel);
            this.scanGroupTabPage.Dictionary = "Archestra:OPCClient4.aaDCT";
            this.scanGroupTabPage.Location = new System.Drawing.Point(4, 22);
            this.scanGroupTabPage.Name = "scanGroupTabPage";
            this.scanGroupTabPage.PhraseID = "3";
            this.scanGroupTabPage.Size = new System.Drawing.Size(616, 558);
            this.scanGroupTabPage.TabIndex = 1;
            this.scanGroupTabPage.Text = "Scan Group";
            // 
            // SGDelimiterTextBox
            // 
            this.SGDelimiterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGDelimiterTextBox.Attribute = null;
            this.SGDelimiterTextBox.BackColor = System.Drawing.Color.Transparent;
            this.SGDelimiterTextBox.Location = new System.Drawing.Point(352, 152);
            this.SGDelimiterTextBox.MaxLength = 1;
            this.SGDelimiterTextBox.Name = "SGDelimiterTextBox";
            this.SGDelimiterTextBox.Size = new System.Drawing.Size(16, 21);
            this.SGDelimiterTextBox.TabIndex = 27;
            this.SGDelimiterTextBox.Text = ",";
            this.SGDelimiterTextBox.Visible = false;
            // 
            // SGDelimiterLabel
            // 
            this.SGDelimiterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGDelimiterLabel.Attribute = null;
            this.SGDelimiterLabel.BackColor = System.Drawing.Color.Transparent;
            this.SGDelimiterLabel.Dictionary = null;
            this.SGDelimiterLabel.Location = new System.Drawing.Point(296, 160);
            this.SGDelimiterLabel.Name = "SGDelimiterLabel";
            this.SGDelimiterLabel.PhraseID = null;
            this.SGDelimiterLabel.Size = new System.Drawing.Size(56, 16);
            this.SGDelimiterLabel.TabIndex = 26;
            this.SGDelimiterLabel.Text = "Delimiter:";
            this.SGDelimiterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SGDelimiterLabel.Visible = false;
            // 
            // SGItemExportBtn
            // 
            this.SGItemExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGItemExportBtn.Attribute = null;
            this.SGItemExportBtn.BackColor = System.Drawing.Color.Transparent;
            this.SGItemExportBtn.Dictionary = null;
            this.SGItemExportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SGItemExportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.SGItemExportBtn.Image = ((System.Drawing.Image)(resources.GetObject("SGItemExportBtn.Image")));
            this.SGItemExportBtn.Location = new System.Drawing.Point(488, 160);
            this.SGItemExportBtn.Name = "SGItemExportBtn";
            this.SGItemExportBtn.PhraseID = null;
            this.SGItemExportBtn.Size = new System.Drawing.Size(32, 16);
            this.SGItemExportBtn.TabIndex = 23;
            this.SGItemExportBtn.Click += new System.EventHandler(this.SGItemExportBtn_Click);
            // 
            // SGItemImportBtn
            // 
            this.SGItemImportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGItemImportBtn.Attribute = null;
            this.SGItemImportBtn.BackColor = System.Drawing.Color.Transparent;
            this.SGItemImportBtn.Dictionary = null;
            this.SGItemImportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SGItemImportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.SGItemImportBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SGItemImportBtn.Image = ((System.Drawing.Image)(resources.GetObject("SGItemImportBtn.Image")));
            this.SGItemImportBtn.Location = new System.Drawing.Point(448, 160);
            this.SGItemImportBtn.Name = "SGItemImportBtn";
            this.SGItemImportBtn.PhraseID = null;
            this.SGItemImportBtn.Size = new System.Drawing.Size(32, 16);
            this.SGItemImportBtn.TabIndex = 22;
            this.SGItemImportBtn.Click += new System.EventHandler(this.SGItemImportBtn_Click);
            // 
            // browseTagButton
            // 
            this.browseTagButton.Attribute = null;
            this.browseTagButton.Dictionary = null;
            this.browseTagButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.browseTagButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.browseTagButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseTagButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.browseTagButton.Location = new System.Drawing.Point(568, 208);
            this.browseTagButton.Name = "browseTagButton";
            this.browseTagButton.PhraseID = null;
            this.browseTagButton.Size = new System.Drawing.Size(24, 16);
            this.browseTagButton.TabIndex = 21;
            this.browseTagButton.Text = "...";
            this.browseTagButton.Visible = false;
            this.browseTagButton.Click += new System.EventHandler(this.browseTagButton_Click);
            this.browseTagButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.browseTagButton_MouseMove);
            this.browseTagButton.MouseLeave += new System.EventHandler(this.browseTagButton_MouseLeave);
            // 
            // SGAttrListLock
            // 
            this.SGAttrListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGAttrListLock.Attribute = null;
            this.SGAttrListLock.BackColor = System.Drawing.Color.Transparent;
            this.SGAttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SGAttrListLock.Image = ((System.Drawing.Image)(resources.GetObject("SGAttrListLock.Image")));
            this.SGAttrListLock.Location = new System.Drawing.Point(416, 160);
            this.SGAttrListLock.Name = "SGAttrListLock";
            this.SGAttrListLock.Size = new System.Drawing.Size(20, 20);
            this.SGAttrListLock.TabIndex = 8;
            this.SGAttrListLock.TabStop = false;
            // 
            // SGListLock
            // 
            this.SGListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGListLock.Attribute = "ScanGroupList";
            this.SGListLock.BackColor = System.Drawing.Color.Transparent;
            this.SGListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SGListLock.Image = ((System.Drawing.Image)(resources.GetObject("SGListLock.Image")));
            this.SGListLock.Location = new System.Drawing.Point(496, 24);
            this.SGListLock.Name = "SGListLock";
            this.SGListLock.Size = new System.Drawing.Size(20, 20);
            this.SGListLock.TabIndex = 7;
            this.SGListLock.TabStop = false;
            this.SGListLock.Click += new System.EventHandler(this.SGListLock_Click);
            // 
            // removeScanGroupItemButton
            // 
            this.removeScanGroupItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeScanGroupItemButton.Attribute = null;
            this.removeScanGroupItemButton.BackColor = System.Drawing.Color.Transparent;
            this.removeScanGroupItemButton.Dictionary = null;
            this.removeScanGroupItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeScanGroupItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeScanGroupItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeScanGroupItemButton.Image = ((System.Drawing.Image)(resources.GetObject("removeScanGroupItemButton.Image")));
            this.removeScanGroupItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeScanGroupItemButton.Location = new System.Drawing.Point(568, 160);
            this.removeScanGroupItemButton.Name = "removeScanGroupItemButton";
            this.removeScanGroupItemButton.PhraseID = null;
            this.removeScanGroupItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeScanGroupItemButton.TabIndex = 4;
            this.removeScanGroupItemButton.Click += new System.EventHandler(this.removeScanGroupItemButton_Click);
            // 
            // addScanGroupItemButton
            // 
            this.addScanGroupItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addScanGroupItemButton.Attribute = null;
            this.addScanGroupItemButton.BackColor = System.Drawing.Color.Transparent;
            this.addScanGroupItemButton.Dictionary = null;
            this.addScanGroupItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addScanGroupItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addScanGroupItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.addScanGroupItemButton.Image = ((System.Drawing.Image)(resources.GetObject("addScanGroupItemButton.Image")));
            this.addScanGroupItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addScanGroupItemButton.Location = new System.Drawing.Point(528, 160);
            this.addScanGroupItemButton.Name = "addScanGroupItemButton";
            this.addScanGroupItemButton.PhraseID = null;
            this.addScanGroupItemButton.Size = new System.Drawing.Size(32, 16);
            this.addScanGroupItemButton.TabIndex = 3;
            this.addScanGroupItemButton.Click += new System.EventHandler(this.addScanGroupItemButton_Click);
            // 
            // removeScanGroupButton
            // 
            this.removeScanGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeScanGroupButton.Attribute = "ScanGroupList";
            this.removeScanGroupButton.BackColor = System.Drawing.Color.Transparent;
            this.removeScanGroupButton.Dictionary = null;
            this.removeScanGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeScanGroupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeScanGroupButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeScanGroupButton.Image = ((System.Drawing.Image)(resources.GetObject("removeScanGroupButton.Image")));
            this.removeScanGroupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeScanGroupButton.Location = new System.Drawing.Point(568, 24);
            this.removeScanGroupButton.Name = "removeScanGroupButton";
            this.removeScanGroupButton.PhraseID = null;
            this.removeScanGroupButton.Size = new System.Drawing.Size(32, 16);
            this.removeScanGroupButton.TabIndex = 1;
            this.removeScanGroupButton.Click += new System.EventHandler(this.removeScanGroupButton_Click);
            // 
            // addScanGroupButton
            // 
            this.addScanGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addScanGroupButton.Attribute = "ScanGroupList";
            this.addScanGroupButton.BackColor = System.Drawing.Color.Transparent;
            this.addScanGroupButton.Dictionary = null;
            this.addScanGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addScanGroupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addScanGroupButton.ForeColor = System.Drawing.Color.Transparent;
            this.addScanGroupButton.Image = ((System.Drawing.Image)(resources.GetObject("addScanGroupButton.Image")));
            this.addScanGroupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addScanGroupButton.Location = new System.Drawing.Point(528, 24);
            this.addScanGroupButton.Name = "addScanGroupButton";
            this.addScanGroupButton.PhraseID = null;
            this.addScanGroupButton.Size = new System.Drawing.Size(32, 16);
            this.addScanGroupButton.TabIndex = 0;
            this.addScanGroupButton.Click += new System.EventHandler(this.addScanGroupButton_Click);
            // 
            // scanGroupAttributeHeadLabel
            // 
            this.scanGroupAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupAttributeHeadLabel.Attribute = null;
            this.scanGroupAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanGroupAttributeHeadLabel.Dictionary = null;
            this.scanGroupAttributeHeadLabel.Location = new System.Drawing.Point(16, 152);
            this.scanGroupAttributeHeadLabel.Name = "scanGroupAttributeHeadLabel";
            this.scanGroupAttributeHeadLabel.PhraseID = null;
            this.scanGroupAttributeHeadLabel.Size = new System.Drawing.Size(272, 26);
            this.scanGroupAttributeHeadLabel.TabIndex = 6;
            this.scanGroupAttributeHeadLabel.Text = "Associated attributes for ... :";
            this.scanGroupAttributeHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // scanGroupItemList
            // 
            this.scanGroupItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupItemList.Dictionary = null;
            this.scanGroupItemList.DoubleClickEdit = false;
            this.scanGroupItemList.FullRowSelect = true;
            this.scanGroupItemList.GridLines = true;
            this.scanGroupItemList.HideSelection = false;
            this.scanGroupItemList.Location = new System.Drawing.Point(16, 184);
            this.scanGroupItemList.Name = "scanGroupItemList";
            this.scanGroupItemList.ReadOnly = false;
            this.scanGroupItemList.RemoveMsgPhraseIDs = "5021,5022";
            this.scanGroupItemList.Size = new System.Drawing.Size(584, 358);
            this.scanGroupItemList.TabIndex = 5;
            this.scanGroupItemList.View = System.Windows.Forms.View.Details;
            this.scanGroupItemList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.scanGroupItemList_AfterLabelEdit);
            this.scanGroupItemList.SelectedIndexChanged += new System.EventHandler(this.scanGroupItemList_SelectedIndexChanged);
            // 
            // scanGroupList
            // 
            this.scanGroupList.UseSGAttributes = true;
            // 
            // Set the strings that are phrase IDs and other stuff that is
            // set in the Database Object editor
            // 
            this.scanGroupList.m_iColCountActual = 3;
            this.scanGroupList.m_bColArray[0] = true;
            this.scanGroupList.m_bColArray[1] = true;
            this.scanGroupList.m_bColArray[2] = true;
            this.scanGroupList.m_bColArray[3] = false;
            this.scanGroupList.AddRemovePrimCmds = "_ScanGroupAdd,_ScanGroupRemove";
            this.scanGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupList.AttributeList = "ScanGroupList,UpdateRateCmd";
            this.scanGroupList.Dictionary = null;
            this.scanGroupList.DoubleClickEdit = false;
            this.scanGroupList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.scanGroupList.FullRowSelect = true;
            this.scanGroupList.GridLines = true;
            this.scanGroupList.HideSelection = false;
            this.scanGroupList.Location = new System.Drawing.Point(16, 48);
            this.scanGroupList.Name = "scanGroupList";
            this.scanGroupList.PhraseIDList = "1004,1005";
            this.scanGroupList.ReadOnly = false;
            this.scanGroupList.RemoveMsgPhraseIDs = "5019,5020";
            this.scanGroupList.Size = new System.Drawing.Size(584, 94);
            this.scanGroupList.TabIndex = 2;
            this.scanGroupList.View = System.Windows.Forms.View.Details;
            this.scanGroupList.Renamed += new DeviceIntegration.aaDIPrimitiveListEx.RenamedEventHandler(this.scanGroupList_Renamed);
            this.scanGroupList.SelectedIndexChanged += new System.EventHandler(this.scanGroupList_SelectedIndexChanged);
            // 
            // scanGroupHeadLabel
            // 
            this.scanGroupHeadLabel.Attribute = null;
            this.scanGroupHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanGroupHeadLabel.Dictionary = null;
            this.scanGroupHeadLabel.Location = new System.Drawing.Point(16, 24);
            this.scanGroupHeadLabel.Name = "scanGroupHeadLabel";
            this.scanGroupHeadLabel.PhraseID = null;
            this.scanGroupHeadLabel.Size = new System.Drawing.Size(216, 20);
            this.scanGroupHeadLabel.TabIndex = 6;
            this.scanGroupHeadLabel.Text = "Available scan groups:";
            this.scanGroupHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // blockReadTabPage
            // 
            this.blockReadTabPage.AutoScroll = true;
            this.blockReadTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.blockReadTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.blockReadTabPage.CausesValidation = false;
            this.blockReadTabPage.Controls.Add(this.BRDelimiterTextBox);
            this.blockReadTabPage.Controls.Add(this.BRDelimiterLabel);
            this.blockReadTabPage.Controls.Add(this.BRItemExportBtn);
            this.blockReadTabPage.Controls.Add(this.BRItemImportBtn);
            this.blockReadTabPage.Controls.Add(this.BRBrowseTagButton);
            this.blockReadTabPage.Controls.Add(this.BRAttrListLock);
            this.blockReadTabPage.Controls.Add(this.BRListLock);
            this.blockReadTabPage.Controls.Add(this.removeBlockReadItemButton);
            this.blockReadTabPage.Controls.Add(this.addBlockReadItemButton);
            this.blockReadTabPage.Controls.Add(this.removeBlockReadButton);
            this.blockReadTabPage.Controls.Add(this.addBlockReadButton);
            this.blockReadTabPage.Controls.Add(this.blockReadHeadLabel);
            this.blockReadTabPage.Controls.Add(this.blockReadAttributeHeadLabel);
            this.blockReadTabPage.Controls.Add(this.blockReadItemList);
            this.blockReadTabPage.Controls.Add(this.blockReadList);
            this.blockReadTabPage.Dictionary = "Archestra:OPCClient4.aaDCT";
            this.blockReadTabPage.Location = new System.Drawing.Point(4, 22);
            this.blockReadTabPage.Name = "blockReadTabPage";
            this.blockReadTabPage.PhraseID = "5";
            this.blockReadTabPage.Size = new System.Drawing.Size(616, 558);
            this.blockReadTabPage.TabIndex = 2;
            this.blockReadTabPage.Text = "Block Read";
            // 
            // BRDelimiterTextBox
            // 
            this.BRDelimiterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BRDelimiterTextBox.Attribute = null;
            this.BRDelimiterTextBox.BackColor = System.Drawing.Color.Transparent;
            this.BRDelimiterTextBox.Location = new System.Drawing.Point(352, 152);
            this.BRDelimiterTextBox.MaxLength = 1;
            this.BRDelimiterTextBox.Name = "BRDelimiterTextBox";
            this.BRDelimiterTextBox.Size = new System.Drawing.Size(16, 21);
            this.BRDelimiterTextBox.TabIndex = 28;
            this.BRDelimiterTextBox.Text = ",";
            this.BRDelimiterTextBox.Visible = false;
            // 
            // BRDelimiterLabel
            // 
            this.BRDelimiterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BRDelimiterLabel.Attribute = null;
            this.BRDelimiterLabel.BackColor = System.Drawing.Color.Transparent;
            this.BRDelimiterLabel.Dictionary = null;
            this.BRDelimiterLabel.Location = new System.Drawing.Point(296, 160);
            this.BRDelimiterLabel.Name = "BRDelimiterLabel";
            this.BRDelimiterLabel.PhraseID = null;
            this.BRDelimiterLabel.Size = new System.Drawing.Size(56, 16);
            this.BRDelimiterLabel.TabIndex = 27;
            this.BRDelimiterLabel.Text = "Delimiter:";
            this.BRDelimiterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BRDelimiterLabel.Visible = false;
            // 
            // BRItemExportBtn
            // 
            this.BRItemExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BRItemExportBtn.Attribute = null;
            this.BRItemExportBtn.BackColor = System.Drawing.Color.Transparent;
            this.BRItemExportBtn.Dictionary = null;
            this.BRItemExportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BRItemExportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.BRItemExportBtn.Image = ((System.Drawing.Image)(resources.GetObject("BRItemExportBtn.Image")));
            this.BRItemExportBtn.Location = new System.Drawing.Point(488, 160);
            this.BRItemExportBtn.Name = "BRItemExportBtn";
            this.BRItemExportBtn.PhraseID = null;
            this.BRItemExportBtn.Size = new System.Drawing.Size(32, 16);
            this.BRItemExportBtn.TabIndex = 24;
            this.BRItemExportBtn.Click += new System.EventHandler(this.BRItemExportBtn_Click);
            // 
            // BRItemImportBtn
            // 
            this.BRItemImportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BRItemImportBtn.Attribute = null;
            this.BRItemImportBtn.BackColor = System.Drawing.Color.Transparent;
            this.BRItemImportBtn.Dictionary = null;
            this.BRItemImportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BRItemImportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.BRItemImportBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BRItemImportBtn.Image = ((System.Drawing.Image)(resources.GetObject("BRItemImportBtn.Image")));
            this.BRItemImportBtn.Location = new System.Drawing.Point(448, 160);
            this.BRItemImportBtn.Name = "BRItemImportBtn";
            this.BRItemImportBtn.PhraseID = null;
            this.BRItemImportBtn.Size = new System.Drawing.Size(32, 16);
            this.BRItemImportBtn.TabIndex = 23;
            this.BRItemImportBtn.Click += new System.EventHandler(this.BRItemImportBtn_Click);
            // 
            // BRBrowseTagButton
            // 
            this.BRBrowseTagButton.Attribute = null;
            this.BRBrowseTagButton.Dictionary = null;
            this.BRBrowseTagButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BRBrowseTagButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.BRBrowseTagButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BRBrowseTagButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BRBrowseTagButton.Location = new System.Drawing.Point(568, 208);
            this.BRBrowseTagButton.Name = "BRBrowseTagButton";
            this.BRBrowseTagButton.PhraseID = null;
            this.BRBrowseTagButton.Size = new System.Drawing.Size(24, 16);
            this.BRBrowseTagButton.TabIndex = 22;
            this.BRBrowseTagButton.Text = "...";
            this.BRBrowseTagButton.Visible = false;
            this.BRBrowseTagButton.Click += new System.EventHandler(this.BRBrowseTagButton_Click);
            this.BRBrowseTagButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BRBrowseTagButton_MouseMove);
            this.BRBrowseTagButton.MouseLeave += new System.EventHandler(this.BRBrowseTagButton_MouseLeave);
            // 
            // BRAttrListLock
            // 
            this.BRAttrListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BRAttrListLock.Attribute = null;
            this.BRAttrListLock.BackColor = System.Drawing.Color.Transparent;
            this.BRAttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BRAttrListLock.Image = ((System.Drawing.Image)(resources.GetObject("BRAttrListLock.Image")));
            this.BRAttrListLock.Location = new System.Drawing.Point(416, 160);
            this.BRAttrListLock.Name = "BRAttrListLock";
            this.BRAttrListLock.Size = new System.Drawing.Size(20, 20);
            this.BRAttrListLock.TabIndex = 19;
            this.BRAttrListLock.TabStop = false;
            this.BRAttrListLock.Click += new System.EventHandler(this.BRAttrListLock_Click);
            // 
            // BRListLock
            // 
            this.BRListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BRListLock.Attribute = "BlockReadList";
            this.BRListLock.BackColor = System.Drawing.Color.Transparent;
            this.BRListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BRListLock.Image = ((System.Drawing.Image)(resources.GetObject("BRListLock.Image")));
            this.BRListLock.Location = new System.Drawing.Point(496, 24);
            this.BRListLock.Name = "BRListLock";
            this.BRListLock.Size = new System.Drawing.Size(20, 20);
            this.BRListLock.TabIndex = 18;
            this.BRListLock.TabStop = false;
            this.BRListLock.Click += new System.EventHandler(this.BRListLock_Click);
            // 
            // removeBlockReadItemButton
            // 
            this.removeBlockReadItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeBlockReadItemButton.Attribute = null;
            this.removeBlockReadItemButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockReadItemButton.Dictionary = null;
            this.removeBlockReadItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockReadItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockReadItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockReadItemButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockReadItemButton.Image")));
            this.removeBlockReadItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockReadItemButton.Location = new System.Drawing.Point(568, 160);
            this.removeBlockReadItemButton.Name = "removeBlockReadItemButton";
            this.removeBlockReadItemButton.PhraseID = null;
            this.removeBlockReadItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockReadItemButton.TabIndex = 14;
            this.removeBlockReadItemButton.Click += new System.EventHandler(this.removeBlockReadItemButton_Click);
            // 
            // addBlockReadItemButton
            // 
            this.addBlockReadItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addBlockReadItemButton.Attribute = null;
            this.addBlockReadItemButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockReadItemButton.Dictionary = null;
            this.addBlockReadItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockReadItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockReadItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockReadItemButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockReadItemButton.Image")));
            this.addBlockReadItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockReadItemButton.Location = new System.Drawing.Point(528, 160);
            this.addBlockReadItemButton.Name = "addBlockReadItemButton";
            this.addBlockReadItemButton.PhraseID = null;
            this.addBlockReadItemButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockReadItemButton.TabIndex = 13;
            this.addBlockReadItemButton.Click += new System.EventHandler(this.addBlockReadItemButton_Click);
            // 
            // removeBlockReadButton
            // 
            this.removeBlockReadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeBlockReadButton.Attribute = "BlockReadList";
            this.removeBlockReadButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockReadButton.Dictionary = null;
            this.removeBlockReadButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockReadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockReadButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockReadButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockReadButton.Image")));
            this.removeBlockReadButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockReadButton.Location = new System.Drawing.Point(568, 24);
            this.removeBlockReadButton.Name = "removeBlockReadButton";
            this.removeBlockReadButton.PhraseID = null;
            this.removeBlockReadButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockReadButton.TabIndex = 11;
            this.removeBlockReadButton.Click += new System.EventHandler(this.removeBlockReadButton_Click);
            // 
            // addBlockReadButton
            // 
            this.addBlockReadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addBlockReadButton.Attribute = "BlockReadList";
            this.addBlockReadButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockReadButton.Dictionary = null;
            this.addBlockReadButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockReadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockReadButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockReadButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockReadButton.Image")));
            this.addBlockReadButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockReadButton.Location = new System.Drawing.Point(528, 24);
            this.addBlockReadButton.Name = "addBlockReadButton";
            this.addBlockReadButton.PhraseID = null;
            this.addBlockReadButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockReadButton.TabIndex = 10;
            this.addBlockReadButton.Click += new System.EventHandler(this.addBlockReadButton_Click);
            // 
            // blockReadHeadLabel
            // 
            this.blockReadHeadLabel.Attribute = null;
            this.blockReadHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockReadHeadLabel.Dictionary = null;
            this.blockReadHeadLabel.Location = new System.Drawing.Point(16, 24);
            this.blockReadHeadLabel.Name = "blockReadHeadLabel";
            this.blockReadHeadLabel.PhraseID = null;
            this.blockReadHeadLabel.Size = new System.Drawing.Size(472, 20);
            this.blockReadHeadLabel.TabIndex = 17;
            this.blockReadHeadLabel.Text = "Available block reads:";
            this.blockReadHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // blockReadAttributeHeadLabel
            // 
            this.blockReadAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.blockReadAttributeHeadLabel.Attribute = null;
            this.blockReadAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockReadAttributeHeadLabel.Dictionary = null;
            this.blockReadAttributeHeadLabel.Location = new System.Drawing.Point(16, 152);
            this.blockReadAttributeHeadLabel.Name = "blockReadAttributeHeadLabel";
            this.blockReadAttributeHeadLabel.PhraseID = null;
            this.blockReadAttributeHeadLabel.Size = new System.Drawing.Size(264, 26);
            this.blockReadAttributeHeadLabel.TabIndex = 16;
            this.blockReadAttributeHeadLabel.Text = "Associated attributes for ... :";
            this.blockReadAttributeHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // blockReadItemList
            // 
            this.blockReadItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockReadItemList.Dictionary = null;
            this.blockReadItemList.DoubleClickEdit = false;
            this.blockReadItemList.FullRowSelect = true;
            this.blockReadItemList.GridLines = true;
            this.blockReadItemList.HideSelection = false;
            this.blockReadItemList.Location = new System.Drawing.Point(16, 184);
            this.blockReadItemList.Name = "blockReadItemList";
            this.blockReadItemList.ReadOnly = false;
            this.blockReadItemList.RemoveMsgPhraseIDs = "5021,5022";
            this.blockReadItemList.Size = new System.Drawing.Size(584, 358);
            this.blockReadItemList.TabIndex = 15;
            this.blockReadItemList.View = System.Windows.Forms.View.Details;
            this.blockReadItemList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.blockReadItemList_AfterLabelEdit);
            this.blockReadItemList.SelectedIndexChanged += new System.EventHandler(this.blockReadItemList_SelectedIndexChanged);
            // 
            // blockReadList
            // 
            // 
            // Set the strings that are phrase IDs and other stuff that is
            // set in the Database Object editor
            // 
            this.blockReadList.AddRemovePrimCmds = "_BlockReadAdd,_BlockReadRemove";
            this.blockReadList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockReadList.AttributeList = "BlockReadList,TransactionTimeOut,AccessPath";
            this.blockReadList.Dictionary = null;
            this.blockReadList.DoubleClickEdit = false;
            this.blockReadList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.blockReadList.FullRowSelect = true;
            this.blockReadList.GridLines = true;
            this.blockReadList.HideSelection = false;
            this.blockReadList.Location = new System.Drawing.Point(16, 48);
            this.blockReadList.Name = "blockReadList";
            this.blockReadList.PhraseIDList = "3000,3001,5018";
            this.blockReadList.ReadOnly = false;
            this.blockReadList.RemoveMsgPhraseIDs = "5023,5024";
            this.blockReadList.Size = new System.Drawing.Size(584, 94);
            this.blockReadList.TabIndex = 12;
            this.blockReadList.View = System.Windows.Forms.View.Details;
            this.blockReadList.Renamed += new ArchestraEditorFramework.aaDynamicPrimitiveList.RenamedEventHandler(this.blockReadList_Renamed);
            this.blockReadList.SelectedIndexChanged += new System.EventHandler(this.blockReadList_SelectedIndexChanged);
            // 
            // blockWriteTabPage
            // 
            this.blockWriteTabPage.AutoScroll = true;
            this.blockWriteTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.blockWriteTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.blockWriteTabPage.CausesValidation = false;
            this.blockWriteTabPage.Controls.Add(this.BWDelimiterTextBox);
            this.blockWriteTabPage.Controls.Add(this.BWDelimiterLabel);
            this.blockWriteTabPage.Controls.Add(this.BWItemExportBtn);
            this.blockWriteTabPage.Controls.Add(this.BWItemImportBtn);
            this.blockWriteTabPage.Controls.Add(this.BWBrowseTagButton);
            this.blockWriteTabPage.Controls.Add(this.BWListLock);
            this.blockWriteTabPage.Controls.Add(this.BWAttrListLock);
            this.blockWriteTabPage.Controls.Add(this.removeBlockWriteItemButton);
            this.blockWriteTabPage.Controls.Add(this.addBlockWriteItemButton);
            this.blockWriteTabPage.Controls.Add(this.removeBlockWriteButton);
            this.blockWriteTabPage.Controls.Add(this.addBlockWriteButton);
            this.blockWriteTabPage.Controls.Add(this.blockWriteAttributeHeadLabel);
            this.blockWriteTabPage.Controls.Add(this.blockWriteItemList);
            this.blockWriteTabPage.Controls.Add(this.blockWriteList);
            this.blockWriteTabPage.Controls.Add(this.blockWriteHeadLabel);
            this.blockWriteTabPage.Dictionary = "Archestra:OPCClient4.aaDCT";
            this.blockWriteTabPage.Location = new System.Drawing.Point(4, 22);
            this.blockWriteTabPage.Name = "blockWriteTabPage";
            this.blockWriteTabPage.PhraseID = "7";
            this.blockWriteTabPage.Size = new System.Drawing.Size(616, 558);
            this.blockWriteTabPage.TabIndex = 3;
            this.blockWriteTabPage.Text = "Block Write";
            // 
            // BWDelimiterTextBox
            // 
            this.BWDelimiterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BWDelimiterTextBox.Attribute = null;
            this.BWDelimiterTextBox.BackColor = System.Drawing.Color.Transparent;
            this.BWDelimiterTextBox.Location = new System.Drawing.Point(352, 152);
            this.BWDelimiterTextBox.MaxLength = 1;
            this.BWDelimiterTextBox.Name = "BWDelimiterTextBox";
            this.BWDelimiterTextBox.Size = new System.Drawing.Size(16, 21);
            this.BWDelimiterTextBox.TabIndex = 31;
            this.BWDelimiterTextBox.Text = ",";
            this.BWDelimiterTextBox.Visible = false;
            // 
            // BWDelimiterLabel
            // 
            this.BWDelimiterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BWDelimiterLabel.Attribute = null;
            this.BWDelimiterLabel.BackColor = System.Drawing.Color.Transparent;
            this.BWDelimiterLabel.Dictionary = null;
            this.BWDelimiterLabel.Location = new System.Drawing.Point(296, 160);
            this.BWDelimiterLabel.Name = "BWDelimiterLabel";
            this.BWDelimiterLabel.PhraseID = null;
            this.BWDelimiterLabel.Size = new System.Drawing.Size(56, 16);
            this.BWDelimiterLabel.TabIndex = 30;
            this.BWDelimiterLabel.Text = "Delimiter:";
            this.BWDelimiterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BWDelimiterLabel.Visible = false;
            // 
            // BWItemExportBtn
            // 
            this.BWItemExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BWItemExportBtn.Attribute = null;
            this.BWItemExportBtn.BackColor = System.Drawing.Color.Transparent;
            this.BWItemExportBtn.Dictionary = null;
            this.BWItemExportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BWItemExportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.BWItemExportBtn.Image = ((System.Drawing.Image)(resources.GetObject("BWItemExportBtn.Image")));
            this.BWItemExportBtn.Location = new System.Drawing.Point(488, 160);
            this.BWItemExportBtn.Name = "BWItemExportBtn";
            this.BWItemExportBtn.PhraseID = null;
            this.BWItemExportBtn.Size = new System.Drawing.Size(32, 16);
            this.BWItemExportBtn.TabIndex = 29;
            this.BWItemExportBtn.Click += new System.EventHandler(this.BWItemExportBtn_Click);
            // 
            // BWItemImportBtn
            // 
            this.BWItemImportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BWItemImportBtn.Attribute = null;
            this.BWItemImportBtn.BackColor = System.Drawing.Color.Transparent;
            this.BWItemImportBtn.Dictionary = null;
            this.BWItemImportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BWItemImportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.BWItemImportBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BWItemImportBtn.Image = ((System.Drawing.Image)(resources.GetObject("BWItemImportBtn.Image")));
            this.BWItemImportBtn.Location = new System.Drawing.Point(448, 160);
            this.BWItemImportBtn.Name = "BWItemImportBtn";
            this.BWItemImportBtn.PhraseID = null;
            this.BWItemImportBtn.Size = new System.Drawing.Size(32, 16);
            this.BWItemImportBtn.TabIndex = 28;
            this.BWItemImportBtn.Click += new System.EventHandler(this.BWItemImportBtn_Click);
            // 
            // BWBrowseTagButton
            // 
            this.BWBrowseTagButton.Attribute = null;
            this.BWBrowseTagButton.Dictionary = null;
            this.BWBrowseTagButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BWBrowseTagButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.BWBrowseTagButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BWBrowseTagButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BWBrowseTagButton.Location = new System.Drawing.Point(568, 208);
            this.BWBrowseTagButton.Name = "BWBrowseTagButton";
            this.BWBrowseTagButton.PhraseID = null;
            this.BWBrowseTagButton.Size = new System.Drawing.Size(24, 16);
            this.BWBrowseTagButton.TabIndex = 27;
            this.BWBrowseTagButton.Text = "...";
            this.BWBrowseTagButton.Visible = false;
            this.BWBrowseTagButton.Click += new System.EventHandler(this.BWBrowseTagButton_Click);
            this.BWBrowseTagButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BWBrowseTagButton_MouseMove);
            this.BWBrowseTagButton.MouseLeave += new System.EventHandler(this.BWBrowseTagButton_MouseLeave);
            // 
            // BWListLock
            // 
            this.BWListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BWListLock.Attribute = "BlockWriteList";
            this.BWListLock.BackColor = System.Drawing.Color.Transparent;
            this.BWListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BWListLock.Image = ((System.Drawing.Image)(resources.GetObject("BWListLock.Image")));
            this.BWListLock.Location = new System.Drawing.Point(496, 24);
            this.BWListLock.Name = "BWListLock";
            this.BWListLock.Size = new System.Drawing.Size(20, 20);
            this.BWListLock.TabIndex = 25;
            this.BWListLock.TabStop = false;
            this.BWListLock.Click += new System.EventHandler(this.BWListLock_Click);
            // 
            // BWAttrListLock
            // 
            this.BWAttrListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BWAttrListLock.Attribute = null;
            this.BWAttrListLock.BackColor = System.Drawing.Color.Transparent;
            this.BWAttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BWAttrListLock.Image = ((System.Drawing.Image)(resources.GetObject("BWAttrListLock.Image")));
            this.BWAttrListLock.Location = new System.Drawing.Point(416, 160);
            this.BWAttrListLock.Name = "BWAttrListLock";
            this.BWAttrListLock.Size = new System.Drawing.Size(20, 20);
            this.BWAttrListLock.TabIndex = 24;
            this.BWAttrListLock.TabStop = false;
            this.BWAttrListLock.Click += new System.EventHandler(this.BWAttrListLock_Click);
            // 
            // removeBlockWriteItemButton
            // 
            this.removeBlockWriteItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeBlockWriteItemButton.Attribute = null;
            this.removeBlockWriteItemButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteItemButton.Dictionary = null;
            this.removeBlockWriteItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockWriteItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockWriteItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteItemButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockWriteItemButton.Image")));
            this.removeBlockWriteItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockWriteItemButton.Location = new System.Drawing.Point(568, 160);
            this.removeBlockWriteItemButton.Name = "removeBlockWriteItemButton";
            this.removeBlockWriteItemButton.PhraseID = null;
            this.removeBlockWriteItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockWriteItemButton.TabIndex = 21;
            this.removeBlockWriteItemButton.Click += new System.EventHandler(this.removeBlockWriteItemButton_Click);
            // 
            // addBlockWriteItemButton
            // 
            this.addBlockWriteItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addBlockWriteItemButton.Attribute = null;
            this.addBlockWriteItemButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockWriteItemButton.Dictionary = null;
            this.addBlockWriteItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockWriteItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockWriteItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockWriteItemButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockWriteItemButton.Image")));
            this.addBlockWriteItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockWriteItemButton.Location = new System.Drawing.Point(528, 160);
            this.addBlockWriteItemButton.Name = "addBlockWriteItemButton";
            this.addBlockWriteItemButton.PhraseID = null;
            this.addBlockWriteItemButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockWriteItemButton.TabIndex = 20;
            this.addBlockWriteItemButton.Click += new System.EventHandler(this.addBlockWriteItemButton_Click);
            // 
            // removeBlockWriteButton
            // 
            this.removeBlockWriteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeBlockWriteButton.Attribute = "BlockWriteList";
            this.removeBlockWriteButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteButton.Dictionary = null;
            this.removeBlockWriteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockWriteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockWriteButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockWriteButton.Image")));
            this.removeBlockWriteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockWriteButton.Location = new System.Drawing.Point(568, 24);
            this.removeBlockWriteButton.Name = "removeBlockWriteButton";
            this.removeBlockWriteButton.PhraseID = null;
            this.removeBlockWriteButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockWriteButton.TabIndex = 18;
            this.removeBlockWriteButton.Click += new System.EventHandler(this.removeBlockWriteButton_Click);
            // 
            // addBlockWriteButton
            // 
            this.addBlockWriteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addBlockWriteButton.Attribute = "BlockWriteList";
            this.addBlockWriteButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockWriteButton.Dictionary = null;
            this.addBlockWriteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockWriteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockWriteButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockWriteButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockWriteButton.Image")));
            this.addBlockWriteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockWriteButton.Location = new System.Drawing.Point(528, 24);
            this.addBlockWriteButton.Name = "addBlockWriteButton";
            this.addBlockWriteButton.PhraseID = null;
            this.addBlockWriteButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockWriteButton.TabIndex = 17;
            this.addBlockWriteButton.Click += new System.EventHandler(this.addBlockWriteButton_Click);
            // 
            // blockWriteAttributeHeadLabel
            // 
            this.blockWriteAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.blockWriteAttributeHeadLabel.Attribute = null;
            this.blockWriteAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockWriteAttributeHeadLabel.Dictionary = null;
            this.blockWriteAttributeHeadLabel.Location = new System.Drawing.Point(16, 152);
            this.blockWriteAttributeHeadLabel.Name = "blockWriteAttributeHeadLabel";
            this.blockWriteAttributeHeadLabel.PhraseID = null;
            this.blockWriteAttributeHeadLabel.Size = new System.Drawing.Size(272, 26);
            this.blockWriteAttributeHeadLabel.TabIndex = 23;
            this.blockWriteAttributeHeadLabel.Text = "Associated attributes for ... :";
            this.blockWriteAttributeHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // blockWriteItemList
            // 
            this.blockWriteItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockWriteItemList.Dictionary = null;
            this.blockWriteItemList.DoubleClickEdit = false;
            this.blockWriteItemList.FullRowSelect = true;
            this.blockWriteItemList.GridLines = true;
            this.blockWriteItemList.HideSelection = false;
            this.blockWriteItemList.Location = new System.Drawing.Point(16, 184);
            this.blockWriteItemList.Name = "blockWriteItemList";
            this.blockWriteItemList.ReadOnly = false;
            this.blockWriteItemList.RemoveMsgPhraseIDs = "5021,5022";
            this.blockWriteItemList.Size = new System.Drawing.Size(584, 358);
            this.blockWriteItemList.TabIndex = 22;
            this.blockWriteItemList.View = System.Windows.Forms.View.Details;
            this.blockWriteItemList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.blockWriteItemList_AfterLabelEdit);
            this.blockWriteItemList.SelectedIndexChanged += new System.EventHandler(this.blockWriteItemList_SelectedIndexChanged);
            // 
            // blockWriteList
            // 
            // 
            // Set the strings that are phrase IDs and other stuff that is
            // set in the Database Object editor
            // 
            this.blockWriteList.AddRemovePrimCmds = "_BlockWriteAdd,_BlockWriteRemove";
            this.blockWriteList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockWriteList.AttributeList = "BlockWriteList,TransactionTimeOut,AccessPath";
            this.blockWriteList.Dictionary = null;
            this.blockWriteList.DoubleClickEdit = false;
            this.blockWriteList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.blockWriteList.FullRowSelect = true;
            this.blockWriteList.GridLines = true;
            this.blockWriteList.HideSelection = false;
            this.blockWriteList.Location = new System.Drawing.Point(16, 48);
            this.blockWriteList.Name = "blockWriteList";
            this.blockWriteList.PhraseIDList = "4000,3001,5018";
            this.blockWriteList.ReadOnly = false;
            this.blockWriteList.RemoveMsgPhraseIDs = "5025,5026";
            this.blockWriteList.Size = new System.Drawing.Size(584, 94);
            this.blockWriteList.TabIndex = 19;
            this.blockWriteList.View = System.Windows.Forms.View.Details;
            this.blockWriteList.Renamed += new ArchestraEditorFramework.aaDynamicPrimitiveList.RenamedEventHandler(this.blockWriteList_Renamed);
            this.blockWriteList.SelectedIndexChanged += new System.EventHandler(this.blockWriteList_SelectedIndexChanged);
            // 
            // blockWriteHeadLabel
            // 
            this.blockWriteHeadLabel.Attribute = null;
            this.blockWriteHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockWriteHeadLabel.Dictionary = null;
            this.blockWriteHeadLabel.Location = new System.Drawing.Point(16, 24);
            this.blockWriteHeadLabel.Name = "blockWriteHeadLabel";
            this.blockWriteHeadLabel.PhraseID = null;
            this.blockWriteHeadLabel.Size = new System.Drawing.Size(216, 20);
            this.blockWriteHeadLabel.TabIndex = 23;
            this.blockWriteHeadLabel.Text = "Available block writes:";
            this.blockWriteHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // OPCClientEditor
            // 
            this.Dictionary = "Archestra:OPCClient4.aaDCT";
            this.Name = "OPCClientEditor";
            this.Size = new System.Drawing.Size(640, 640);
            this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.OPCClientEditor_EditorLoaded);
            this.MainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.detectRestartAlarmGroupPanel.ResumeLayout(false);
            this.detectConnectionAlarmGroupPanel.ResumeLayout(false);
            this.scanGroupTabPage.ResumeLayout(false);
            this.blockReadTabPage.ResumeLayout(false);
            this.blockWriteTabPage.ResumeLayout(false);

        }

		#endregion
	}
}
