/*
 * An editor form whose General tab binds server, connection alarm, protocol and DDE login controls
 * to object attributes through each control's Attribute name, and whose Topic tab lists topics and
 * the items of the selected topic. HandleParentChanged is the hub: topic selection, rename, topic
 * removal, item removal and editor load all call it. It reloads the item list only when the
 * selected topic differs from m_CurrentPrimitiveName or a reload is forced, then points the item
 * buttons and lock at "<topic>.ItemList" and sets which are enabled. Import parses a delimited
 * file through CheckLine, which appends pairs to nameArray and refArray. ImportItems then resolves
 * duplicates and conflicts against the topic's items, adds the rest and clears both lists. Export
 * resolves each item's reference by writing the item name to "<topic>._AliasReference" and reading
 * it back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using DeviceIntegration;
using ArchestraEditorFramework;

namespace DDESuiteLinkClientEditor
{

	/// <summary>
	/// Summary description for DDESuiteLinkClientEditor.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("1E03F394-7ADE-45de-8370-FF49270910AA"), ProgId("Archestra.DDESuiteLinkClient.3")]
	public class DDESuiteLinkClientEditor : aaBaseEditorForm
	{

		#region Class Constants

		private const char DELIMITER = ',';
		/// <summary>
		/// Suffix joined to a topic name to form its item-list attribute path, e.g. topic "T1"
		/// gives "T1.ItemList".
		/// </summary>
		private const string ITEM_LIST = "ItemList";
		/// <summary>
		/// Suffix of the per-topic attribute used to resolve references: setting it to an item name
		/// and reading it back yields that item's reference.
		/// </summary>
		private const string ALIAS_REF = "_AliasReference";
		private const string ALIAS_DB = "AliasDatabase";	
		/// <summary>
		/// Suffix of the per-topic attribute that ImportItems sets to a one-element array of item
		/// names to drop an existing item.
		/// </summary>
		private const string ITEM_REMOVE = "_ItemRemove";
		private const string TOKEN_DELIMITER = "\t@\t&";

		#endregion Class Constants


		#region Class Data Members
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Topic whose items are loaded in scanGroupItemList; HandleParentChanged compares the
		/// selection with it to skip redundant reloads, and it is "" when nothing is loaded.
		/// </summary>
		private string m_CurrentPrimitiveName = "";

		private aaTabPage generalTabPage;
		private aaLabel serverNodeLabel;
		private aaTextBox serverNodeTextBox;
		private aaLabel serverNameLabel;
		private aaTextBox serverNameTextBox;
		private aaCheckBox detectConnectionAlarmCheckBox;
		private aaComboBox communicationProtocolComboBox;
		private aaLabel communicationProtocolLabel;
		private aaSecurityClassificationIcon reconnectSecuritySecurityIcon;
		private aaLockIcon serverNodeLockIcon;
		private aaLockIcon detectConnectionAlarmLockIcon;
		private aaLockIcon communicationProtocolLockIcon;
		private aaLockIcon serverNameLockIcon;
		private aaGroupBox DDELoginGroupBox;
		private aaCheckBox DDEUseDefaultUserCheckBox;
		private aaLockGroupIcon DDELoginLockGroupIcon;
		private aaLockIcon DDEUseDefaultUserLockIcon;
		private aaTabPage scanGroupTabPage;
		private Panel detectConnectionAlarmGroupPanel;
		private aaLockIcon connectionAlarmPriorityLockIcon;
		private aaTextBox connectionAlarmPriorityTextBox;
		private aaLabel connectionAlarmPriorityLabel;
		private aaLabel reconnectSecurityLabel;
		private Panel DDELoginUserInfoPanel;
		private aaTextBox DDEPasswordTextBox;
		private aaLabel DDEPasswordLabel;
		private aaLockIcon DDEPasswordLockIcon;
		private aaTextBox DDEUserTextBox;
		private aaLockIcon DDEUserLockIcon;
		private aaLabel DDEUserLabel;
		private aaTextBox DDEDomainNameTextBox;
		private aaLabel DDEDomainNameLabel;
		private aaLockIcon DDEDomainNameLockIcon;
		private aaSecurityClassificationIcon serverNodeSecurityIcon;
		private aaSecurityClassificationIcon serverNameSecurityIcon;
		private aaLabel scanGroupAttributeHeadLabel;
		private aaDynamicAttributeList scanGroupItemList;
		private DeviceIntegration.aaDIPrimitiveListEx scanGroupList;
		private aaButton removeScanGroupItemButton;
		private aaButton addScanGroupItemButton;
		private aaButton removeScanGroupButton;
		private aaButton addScanGroupButton;
		private aaLabel scanGroupHeadLabel;
		/// <summary>
		/// Localized prefix for the item-list header, read from phrase 3020 on load; the header
		/// becomes prefix + " " + topic + ":".
		/// </summary>
		private string m_sAttrHeader;
		private aaButton serverNodeBrowseButton;
		private aaLockIcon ScanGroupListLock;
		private aaLockIcon AttributeListLock;
		private aaButton SGItemImportBtn;
		private aaButton SGItemExportBtn;
		private aaLabel SGDelimiterLabel;
		private aaTextBox SGDelimiterTextBox;
		/// <summary>
		/// Localized header (phrase 3021) shown when no topic is selected.
		/// </summary>
		private string m_sAttrGenHeader;

		/// <summary>
		/// Filled by LoadImagesFromResource in the constructor and set to null again at the end of
		/// the EditorLoaded handler.
		/// </summary>
		internal System.Windows.Forms.ImageList m_ImportButtonImageList;
		internal System.Windows.Forms.ImageList m_ExportButtonImageList;
	
		/// <summary>
		/// Parallel lists filled by CheckLine during import: entry i of nameArray pairs with entry
		/// i of refArray, so both must always be changed together.
		/// </summary>
		private ArrayList	nameArray = new ArrayList();
		private ArrayList   refArray = new ArrayList();
		#endregion Class Data Members


		#region Constructor, Destructor


		public DDESuiteLinkClientEditor()
		{
			// Controls must exist before anything else runs; image loading failures are only
			// logged, so the editor still opens.
			InitializeComponent();

			// Load the images first
			try
			{
				LoadImagesFromResource();
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: the detect-alarm panel starts disabled and "Use ArchestrA User" starts
		/// checked, and the two CheckStateChanged handlers keep the dependent panels in step. The
		/// delimiter box starts hidden with "," and is replaced on load by the culture's list
		/// separator.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DDESuiteLinkClientEditor));
            this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
            this.serverNodeBrowseButton = new ArchestraEditorFramework.aaButton();
            this.serverNameSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.serverNodeSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.reconnectSecurityLabel = new ArchestraEditorFramework.aaLabel();
            this.detectConnectionAlarmGroupPanel = new System.Windows.Forms.Panel();
            this.connectionAlarmPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.connectionAlarmPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.connectionAlarmPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.serverNameLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.communicationProtocolLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.detectConnectionAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.serverNodeLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.reconnectSecuritySecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.communicationProtocolLabel = new ArchestraEditorFramework.aaLabel();
            this.communicationProtocolComboBox = new ArchestraEditorFramework.aaComboBox();
            this.detectConnectionAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.serverNameTextBox = new ArchestraEditorFramework.aaTextBox();
            this.serverNameLabel = new ArchestraEditorFramework.aaLabel();
            this.serverNodeTextBox = new ArchestraEditorFramework.aaTextBox();
            this.serverNodeLabel = new ArchestraEditorFramework.aaLabel();
            this.DDELoginGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.DDEUseDefaultUserLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.DDEUseDefaultUserCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.DDELoginLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.DDELoginUserInfoPanel = new System.Windows.Forms.Panel();
            this.DDEPasswordTextBox = new ArchestraEditorFramework.aaTextBox();
            this.DDEPasswordLabel = new ArchestraEditorFramework.aaLabel();
            this.DDEPasswordLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.DDEUserTextBox = new ArchestraEditorFramework.aaTextBox();
            this.DDEUserLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.DDEUserLabel = new ArchestraEditorFramework.aaLabel();
            this.DDEDomainNameTextBox = new ArchestraEditorFramework.aaTextBox();
            this.DDEDomainNameLabel = new ArchestraEditorFramework.aaLabel();
            this.DDEDomainNameLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.scanGroupTabPage = new ArchestraEditorFramework.aaTabPage();
            this.SGDelimiterTextBox = new ArchestraEditorFramework.aaTextBox();
            this.SGDelimiterLabel = new ArchestraEditorFramework.aaLabel();
            this.SGItemExportBtn = new ArchestraEditorFramework.aaButton();
            this.SGItemImportBtn = new ArchestraEditorFramework.aaButton();
            this.AttributeListLock = new ArchestraEditorFramework.aaLockIcon();
            this.ScanGroupListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeScanGroupItemButton = new ArchestraEditorFramework.aaButton();
            this.addScanGroupItemButton = new ArchestraEditorFramework.aaButton();
            this.removeScanGroupButton = new ArchestraEditorFramework.aaButton();
            this.addScanGroupButton = new ArchestraEditorFramework.aaButton();
            this.scanGroupAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.scanGroupItemList = new ArchestraEditorFramework.aaDynamicAttributeList();
            this.scanGroupList = new DeviceIntegration.aaDIPrimitiveListEx();
            this.scanGroupHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.MainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.detectConnectionAlarmGroupPanel.SuspendLayout();
            this.DDELoginGroupBox.SuspendLayout();
            this.DDELoginUserInfoPanel.SuspendLayout();
            this.scanGroupTabPage.SuspendLayout();
            // 
            // CaptionPanel
            // 
            this.CaptionPanel.Name = "CaptionPanel";
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.generalTabPage);
            this.MainTabControl.Controls.Add(this.scanGroupTabPage);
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
            this.generalTabPage.Controls.Add(this.serverNameSecurityIcon);
            this.generalTabPage.Controls.Add(this.serverNodeSecurityIcon);
            this.generalTabPage.Controls.Add(this.reconnectSecurityLabel);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmGroupPanel);
            this.generalTabPage.Controls.Add(this.serverNameLockIcon);
            this.generalTabPage.Controls.Add(this.communicationProtocolLockIcon);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmLockIcon);
            this.generalTabPage.Controls.Add(this.serverNodeLockIcon);
            this.generalTabPage.Controls.Add(this.reconnectSecuritySecurityIcon);
            this.generalTabPage.Controls.Add(this.communicationProtocolLabel);
            this.generalTabPage.Controls.Add(this.communicationProtocolComboBox);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmCheckBox);
            this.generalTabPage.Controls.Add(this.serverNameTextBox);
            this.generalTabPage.Controls.Add(this.serverNameLabel);
            this.generalTabPage.Controls.Add(this.serverNodeTextBox);
            this.generalTabPage.Controls.Add(this.serverNodeLabel);
            this.generalTabPage.Controls.Add(this.DDELoginGroupBox);
            this.generalTabPage.Dictionary = "Archestra:DDESuiteLinkClient3.aaDCT";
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
            this.serverNodeBrowseButton.Location = new System.Drawing.Point(468, 24);
            this.serverNodeBrowseButton.Name = "serverNodeBrowseButton";
            this.serverNodeBrowseButton.PhraseID = null;
            this.serverNodeBrowseButton.Size = new System.Drawing.Size(24, 20);
            this.serverNodeBrowseButton.TabIndex = 2;
            this.serverNodeBrowseButton.Text = "...";
            this.serverNodeBrowseButton.Click += new System.EventHandler(this.serverNodeBrowseButton_Click);
            // 
            // serverNameSecurityIcon
            // 
            this.serverNameSecurityIcon.Attribute = "ServerName";
            this.serverNameSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNameSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNameSecurityIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("serverNameSecurityIcon.Image")));
            this.serverNameSecurityIcon.Location = new System.Drawing.Point(520, 56);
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
            this.serverNodeSecurityIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("serverNodeSecurityIcon.Image")));
            this.serverNodeSecurityIcon.Location = new System.Drawing.Point(520, 24);
            this.serverNodeSecurityIcon.Name = "serverNodeSecurityIcon";
            this.serverNodeSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNodeSecurityIcon.TabIndex = 21;
            this.serverNodeSecurityIcon.TabStop = false;
            // 
            // reconnectSecurityLabel
            // 
            this.reconnectSecurityLabel.Attribute = "Reconnect";
            this.reconnectSecurityLabel.BackColor = System.Drawing.Color.Transparent;
            this.reconnectSecurityLabel.Dictionary = null;
            this.reconnectSecurityLabel.Location = new System.Drawing.Point(16, 312);
            this.reconnectSecurityLabel.Name = "reconnectSecurityLabel";
            this.reconnectSecurityLabel.PhraseID = "120";
            this.reconnectSecurityLabel.Size = new System.Drawing.Size(464, 23);
            this.reconnectSecurityLabel.TabIndex = 10;
            this.reconnectSecurityLabel.Text = "Reconnect Security:";
            this.reconnectSecurityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // detectConnectionAlarmGroupPanel
            // 
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityLockIcon);
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityTextBox);
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityLabel);
            this.detectConnectionAlarmGroupPanel.Enabled = false;
            this.detectConnectionAlarmGroupPanel.Location = new System.Drawing.Point(16, 112);
            this.detectConnectionAlarmGroupPanel.Name = "detectConnectionAlarmGroupPanel";
            this.detectConnectionAlarmGroupPanel.Size = new System.Drawing.Size(536, 40);
            this.detectConnectionAlarmGroupPanel.TabIndex = 6;
            // 
            // connectionAlarmPriorityLockIcon
            // 
            this.connectionAlarmPriorityLockIcon.Attribute = "ConnectionAlarm.Priority";
            this.connectionAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.connectionAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connectionAlarmPriorityLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("connectionAlarmPriorityLockIcon.Image")));
            this.connectionAlarmPriorityLockIcon.Location = new System.Drawing.Point(480, 8);
            this.connectionAlarmPriorityLockIcon.Name = "connectionAlarmPriorityLockIcon";
            this.connectionAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
            this.connectionAlarmPriorityLockIcon.TabIndex = 116;
            this.connectionAlarmPriorityLockIcon.TabStop = false;
            // 
            // connectionAlarmPriorityTextBox
            // 
            this.connectionAlarmPriorityTextBox.Attribute = "ConnectionAlarm.Priority";
            this.connectionAlarmPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
            this.connectionAlarmPriorityTextBox.Location = new System.Drawing.Point(152, 8);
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
            this.connectionAlarmPriorityLabel.PhraseID = "3023";
            this.connectionAlarmPriorityLabel.Size = new System.Drawing.Size(69, 20);
            this.connectionAlarmPriorityLabel.TabIndex = 0;
            this.connectionAlarmPriorityLabel.Text = "Priority:";
            this.connectionAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverNameLockIcon
            // 
            this.serverNameLockIcon.Attribute = "ServerName";
            this.serverNameLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNameLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNameLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("serverNameLockIcon.Image")));
            this.serverNameLockIcon.Location = new System.Drawing.Point(496, 56);
            this.serverNameLockIcon.Name = "serverNameLockIcon";
            this.serverNameLockIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNameLockIcon.TabIndex = 19;
            this.serverNameLockIcon.TabStop = false;
            // 
            // communicationProtocolLockIcon
            // 
            this.communicationProtocolLockIcon.Attribute = "CommunicationProtocol";
            this.communicationProtocolLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.communicationProtocolLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.communicationProtocolLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("communicationProtocolLockIcon.Image")));
            this.communicationProtocolLockIcon.Location = new System.Drawing.Point(496, 152);
            this.communicationProtocolLockIcon.Name = "communicationProtocolLockIcon";
            this.communicationProtocolLockIcon.Size = new System.Drawing.Size(20, 20);
            this.communicationProtocolLockIcon.TabIndex = 18;
            this.communicationProtocolLockIcon.TabStop = false;
            // 
            // detectConnectionAlarmLockIcon
            // 
            this.detectConnectionAlarmLockIcon.Attribute = "ConnectionAlarm.Alarmed";
            this.detectConnectionAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.detectConnectionAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detectConnectionAlarmLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("detectConnectionAlarmLockIcon.Image")));
            this.detectConnectionAlarmLockIcon.Location = new System.Drawing.Point(496, 88);
            this.detectConnectionAlarmLockIcon.Name = "detectConnectionAlarmLockIcon";
            this.detectConnectionAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.detectConnectionAlarmLockIcon.TabIndex = 17;
            this.detectConnectionAlarmLockIcon.TabStop = false;
            // 
            // serverNodeLockIcon
            // 
            this.serverNodeLockIcon.Attribute = "ServerNode";
            this.serverNodeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.serverNodeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.serverNodeLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("serverNodeLockIcon.Image")));
            this.serverNodeLockIcon.Location = new System.Drawing.Point(496, 24);
            this.serverNodeLockIcon.Name = "serverNodeLockIcon";
            this.serverNodeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.serverNodeLockIcon.TabIndex = 16;
            this.serverNodeLockIcon.TabStop = false;
            // 
            // reconnectSecuritySecurityIcon
            // 
            this.reconnectSecuritySecurityIcon.Attribute = "Reconnect";
            this.reconnectSecuritySecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.reconnectSecuritySecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.reconnectSecuritySecurityIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("reconnectSecuritySecurityIcon.Image")));
            this.reconnectSecuritySecurityIcon.Location = new System.Drawing.Point(520, 312);
            this.reconnectSecuritySecurityIcon.Name = "reconnectSecuritySecurityIcon";
            this.reconnectSecuritySecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.reconnectSecuritySecurityIcon.TabIndex = 15;
            this.reconnectSecuritySecurityIcon.TabStop = false;
            // 
            // communicationProtocolLabel
            // 
            this.communicationProtocolLabel.Attribute = "CommunicationProtocol";
            this.communicationProtocolLabel.BackColor = System.Drawing.Color.Transparent;
            this.communicationProtocolLabel.Dictionary = null;
            this.communicationProtocolLabel.Location = new System.Drawing.Point(16, 152);
            this.communicationProtocolLabel.Name = "communicationProtocolLabel";
            this.communicationProtocolLabel.PhraseID = "109";
            this.communicationProtocolLabel.Size = new System.Drawing.Size(136, 23);
            this.communicationProtocolLabel.TabIndex = 7;
            this.communicationProtocolLabel.Text = "Communication Protocol:";
            this.communicationProtocolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // communicationProtocolComboBox
            // 
            this.communicationProtocolComboBox.Attribute = "CommunicationProtocol";
            this.communicationProtocolComboBox.BackColor = System.Drawing.Color.Transparent;
            this.communicationProtocolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.communicationProtocolComboBox.Location = new System.Drawing.Point(168, 152);
            this.communicationProtocolComboBox.Name = "communicationProtocolComboBox";
            this.communicationProtocolComboBox.Size = new System.Drawing.Size(296, 21);
            this.communicationProtocolComboBox.TabIndex = 8;
            this.communicationProtocolComboBox.SelectedIndexChanged += new System.EventHandler(this.communicationProtocolComboBox_SelectedIndexChanged);
            // 
            // detectConnectionAlarmCheckBox
            // 
            this.detectConnectionAlarmCheckBox.Attribute = "ConnectionAlarm.Alarmed";
            this.detectConnectionAlarmCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.detectConnectionAlarmCheckBox.Dictionary = null;
            this.detectConnectionAlarmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.detectConnectionAlarmCheckBox.Location = new System.Drawing.Point(16, 88);
            this.detectConnectionAlarmCheckBox.Name = "detectConnectionAlarmCheckBox";
            this.detectConnectionAlarmCheckBox.PhraseID = "107";
            this.detectConnectionAlarmCheckBox.Size = new System.Drawing.Size(232, 24);
            this.detectConnectionAlarmCheckBox.TabIndex = 5;
            this.detectConnectionAlarmCheckBox.Text = "Detect Connection Alarm";
            this.detectConnectionAlarmCheckBox.CheckStateChanged += new System.EventHandler(this.detectConnectionAlarmCheckBox_CheckStateChanged);
            // 
            // serverNameTextBox
            // 
            this.serverNameTextBox.Attribute = "ServerName";
            this.serverNameTextBox.BackColor = System.Drawing.Color.Transparent;
            this.serverNameTextBox.Location = new System.Drawing.Point(168, 56);
            this.serverNameTextBox.MaxLength = 0;
            this.serverNameTextBox.Name = "serverNameTextBox";
            this.serverNameTextBox.Size = new System.Drawing.Size(296, 21);
            this.serverNameTextBox.TabIndex = 4;
            this.serverNameTextBox.Text = "";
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
            this.serverNodeTextBox.Location = new System.Drawing.Point(168, 24);
            this.serverNodeTextBox.MaxLength = 0;
            this.serverNodeTextBox.Name = "serverNodeTextBox";
            this.serverNodeTextBox.Size = new System.Drawing.Size(296, 21);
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
            this.serverNodeLabel.PhraseID = "103";
            this.serverNodeLabel.Size = new System.Drawing.Size(88, 24);
            this.serverNodeLabel.TabIndex = 0;
            this.serverNodeLabel.Text = "Server Node:";
            this.serverNodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DDELoginGroupBox
            // 
            this.DDELoginGroupBox.Attribute = "DDEUseDefaultUser";
            this.DDELoginGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.DDELoginGroupBox.Controls.Add(this.DDEUseDefaultUserLockIcon);
            this.DDELoginGroupBox.Controls.Add(this.DDEUseDefaultUserCheckBox);
            this.DDELoginGroupBox.Controls.Add(this.DDELoginLockGroupIcon);
            this.DDELoginGroupBox.Controls.Add(this.DDELoginUserInfoPanel);
            this.DDELoginGroupBox.Dictionary = null;
            this.DDELoginGroupBox.Location = new System.Drawing.Point(16, 184);
            this.DDELoginGroupBox.Name = "DDELoginGroupBox";
            this.DDELoginGroupBox.PhraseID = "119";
            this.DDELoginGroupBox.Size = new System.Drawing.Size(536, 120);
            this.DDELoginGroupBox.TabIndex = 9;
            this.DDELoginGroupBox.TabStop = false;
            this.DDELoginGroupBox.Text = "DDE Login";
            // 
            // DDEUseDefaultUserLockIcon
            // 
            this.DDEUseDefaultUserLockIcon.Attribute = "DDEUseDefaultUser";
            this.DDEUseDefaultUserLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.DDEUseDefaultUserLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DDEUseDefaultUserLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("DDEUseDefaultUserLockIcon.Image")));
            this.DDEUseDefaultUserLockIcon.Location = new System.Drawing.Point(480, 17);
            this.DDEUseDefaultUserLockIcon.Name = "DDEUseDefaultUserLockIcon";
            this.DDEUseDefaultUserLockIcon.Size = new System.Drawing.Size(20, 20);
            this.DDEUseDefaultUserLockIcon.TabIndex = 33;
            this.DDEUseDefaultUserLockIcon.TabStop = false;
            // 
            // DDEUseDefaultUserCheckBox
            // 
            this.DDEUseDefaultUserCheckBox.Attribute = "DDEUseDefaultUser";
            this.DDEUseDefaultUserCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.DDEUseDefaultUserCheckBox.Checked = true;
            this.DDEUseDefaultUserCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DDEUseDefaultUserCheckBox.Dictionary = null;
            this.DDEUseDefaultUserCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DDEUseDefaultUserCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEUseDefaultUserCheckBox.Location = new System.Drawing.Point(16, 16);
            this.DDEUseDefaultUserCheckBox.Name = "DDEUseDefaultUserCheckBox";
            this.DDEUseDefaultUserCheckBox.PhraseID = "111";
            this.DDEUseDefaultUserCheckBox.Size = new System.Drawing.Size(344, 24);
            this.DDEUseDefaultUserCheckBox.TabIndex = 0;
            this.DDEUseDefaultUserCheckBox.Text = "Use ArchestrA User";
            this.DDEUseDefaultUserCheckBox.CheckStateChanged += new System.EventHandler(this.DDEUseDefaultUserCheckBox_CheckStateChanged);
            // 
            // DDELoginLockGroupIcon
            // 
            this.DDELoginLockGroupIcon.BackColor = System.Drawing.Color.Transparent;
            this.DDELoginLockGroupIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DDELoginLockGroupIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDELoginLockGroupIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("DDELoginLockGroupIcon.Image")));
            this.DDELoginLockGroupIcon.Location = new System.Drawing.Point(64, -3);
            this.DDELoginLockGroupIcon.Name = "DDELoginLockGroupIcon";
            this.DDELoginLockGroupIcon.Size = new System.Drawing.Size(20, 20);
            this.DDELoginLockGroupIcon.TabIndex = 32;
            this.DDELoginLockGroupIcon.TabStop = false;
            // 
            // DDELoginUserInfoPanel
            // 
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEPasswordTextBox);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEPasswordLabel);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEPasswordLockIcon);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEUserTextBox);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEUserLockIcon);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEUserLabel);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEDomainNameTextBox);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEDomainNameLabel);
            this.DDELoginUserInfoPanel.Controls.Add(this.DDEDomainNameLockIcon);
            this.DDELoginUserInfoPanel.Location = new System.Drawing.Point(8, 40);
            this.DDELoginUserInfoPanel.Name = "DDELoginUserInfoPanel";
            this.DDELoginUserInfoPanel.Size = new System.Drawing.Size(520, 72);
            this.DDELoginUserInfoPanel.TabIndex = 1;
            // 
            // DDEPasswordTextBox
            // 
            this.DDEPasswordTextBox.Attribute = "DDEPassword";
            this.DDEPasswordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.DDEPasswordTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEPasswordTextBox.Location = new System.Drawing.Point(144, 48);
            this.DDEPasswordTextBox.MaxLength = 0;
            this.DDEPasswordTextBox.Name = "DDEPasswordTextBox";
            this.DDEPasswordTextBox.PasswordChar = '*';
            this.DDEPasswordTextBox.Size = new System.Drawing.Size(296, 21);
            this.DDEPasswordTextBox.TabIndex = 5;
            this.DDEPasswordTextBox.Text = "";
            // 
            // DDEPasswordLabel
            // 
            this.DDEPasswordLabel.Attribute = "DDEPassword";
            this.DDEPasswordLabel.BackColor = System.Drawing.Color.Transparent;
            this.DDEPasswordLabel.Dictionary = null;
            this.DDEPasswordLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEPasswordLabel.Location = new System.Drawing.Point(8, 48);
            this.DDEPasswordLabel.Name = "DDEPasswordLabel";
            this.DDEPasswordLabel.PhraseID = "117";
            this.DDEPasswordLabel.Size = new System.Drawing.Size(80, 24);
            this.DDEPasswordLabel.TabIndex = 4;
            this.DDEPasswordLabel.Text = "Password:";
            this.DDEPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DDEPasswordLockIcon
            // 
            this.DDEPasswordLockIcon.Attribute = "DDEPassword";
            this.DDEPasswordLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.DDEPasswordLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DDEPasswordLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEPasswordLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("DDEPasswordLockIcon.Image")));
            this.DDEPasswordLockIcon.Location = new System.Drawing.Point(472, 48);
            this.DDEPasswordLockIcon.Name = "DDEPasswordLockIcon";
            this.DDEPasswordLockIcon.Size = new System.Drawing.Size(20, 20);
            this.DDEPasswordLockIcon.TabIndex = 33;
            this.DDEPasswordLockIcon.TabStop = false;
            // 
            // DDEUserTextBox
            // 
            this.DDEUserTextBox.Attribute = "DDEUser";
            this.DDEUserTextBox.BackColor = System.Drawing.Color.Transparent;
            this.DDEUserTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEUserTextBox.Location = new System.Drawing.Point(144, 24);
            this.DDEUserTextBox.MaxLength = 0;
            this.DDEUserTextBox.Name = "DDEUserTextBox";
            this.DDEUserTextBox.Size = new System.Drawing.Size(296, 21);
            this.DDEUserTextBox.TabIndex = 3;
            this.DDEUserTextBox.Text = "";
            // 
            // DDEUserLockIcon
            // 
            this.DDEUserLockIcon.Attribute = "DDEUser";
            this.DDEUserLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.DDEUserLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DDEUserLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("DDEUserLockIcon.Image")));
            this.DDEUserLockIcon.Location = new System.Drawing.Point(472, 24);
            this.DDEUserLockIcon.Name = "DDEUserLockIcon";
            this.DDEUserLockIcon.Size = new System.Drawing.Size(20, 20);
            this.DDEUserLockIcon.TabIndex = 32;
            this.DDEUserLockIcon.TabStop = false;
            // 
            // DDEUserLabel
            // 
            this.DDEUserLabel.Attribute = "DDEUser";
            this.DDEUserLabel.BackColor = System.Drawing.Color.Transparent;
            this.DDEUserLabel.Dictionary = null;
            this.DDEUserLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEUserLabel.Location = new System.Drawing.Point(8, 24);
            this.DDEUserLabel.Name = "DDEUserLabel";
            this.DDEUserLabel.PhraseID = "115";
            this.DDEUserLabel.Size = new System.Drawing.Size(80, 24);
            this.DDEUserLabel.TabIndex = 2;
            this.DDEUserLabel.Text = "User:";
            this.DDEUserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DDEDomainNameTextBox
            // 
            this.DDEDomainNameTextBox.Attribute = "DDEDomainName";
            this.DDEDomainNameTextBox.BackColor = System.Drawing.Color.Transparent;
            this.DDEDomainNameTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEDomainNameTextBox.Location = new System.Drawing.Point(144, 0);
            this.DDEDomainNameTextBox.MaxLength = 0;
            this.DDEDomainNameTextBox.Name = "DDEDomainNameTextBox";
            this.DDEDomainNameTextBox.Size = new System.Drawing.Size(296, 21);
            this.DDEDomainNameTextBox.TabIndex = 1;
            this.DDEDomainNameTextBox.Text = "";
            // 
            // DDEDomainNameLabel
            // 
            this.DDEDomainNameLabel.Attribute = "DDEDomainName";
            this.DDEDomainNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.DDEDomainNameLabel.Dictionary = null;
            this.DDEDomainNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DDEDomainNameLabel.Location = new System.Drawing.Point(8, 0);
            this.DDEDomainNameLabel.Name = "DDEDomainNameLabel";
            this.DDEDomainNameLabel.PhraseID = "113";
            this.DDEDomainNameLabel.Size = new System.Drawing.Size(80, 24);
            this.DDEDomainNameLabel.TabIndex = 0;
            this.DDEDomainNameLabel.Text = "Domain Name:";
            this.DDEDomainNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DDEDomainNameLockIcon
            // 
            this.DDEDomainNameLockIcon.Attribute = "DDEDomainName";
            this.DDEDomainNameLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.DDEDomainNameLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DDEDomainNameLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("DDEDomainNameLockIcon.Image")));
            this.DDEDomainNameLockIcon.Location = new System.Drawing.Point(472, 0);
            this.DDEDomainNameLockIcon.Name = "DDEDomainNameLockIcon";
            this.DDEDomainNameLockIcon.Size = new System.Drawing.Size(20, 20);
            this.DDEDomainNameLockIcon.TabIndex = 31;
            this.DDEDomainNameLockIcon.TabStop = false;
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
            this.scanGroupTabPage.Controls.Add(this.AttributeListLock);
            this.scanGroupTabPage.Controls.Add(this.ScanGroupListLock);
            this.scanGroupTabPage.Controls.Add(this.removeScanGroupItemButton);
            this.scanGroupTabPage.Controls.Add(this.addScanGroupItemButton);
            this.scanGroupTabPage.Controls.Add(this.removeScanGroupButton);
            this.scanGroupTabPage.Controls.Add(this.addScanGroupButton);
            this.scanGroupTabPage.Controls.Add(this.scanGroupAttributeHeadLabel);
            this.scanGroupTabPage.Controls.Add(this.scanGroupItemList);
            this.scanGroupTabPage.Controls.Add(this.scanGroupList);
            this.scanGroupTabPage.Controls.Add(this.scanGroupHeadLabel);
            this.scanGroupTabPage.Dictionary = "Archestra:DDESuiteLinkClient3.aaDCT";
            this.scanGroupTabPage.Location = new System.Drawing.Point(4, 22);
            this.scanGroupTabPage.Name = "scanGroupTabPage";
            this.scanGroupTabPage.PhraseID = "3";
            this.scanGroupTabPage.Size = new System.Drawing.Size(616, 558);
            this.scanGroupTabPage.TabIndex = 2;
            this.scanGroupTabPage.Text = "Topic";
            // 
            // SGDelimiterTextBox
            // 
            this.SGDelimiterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGDelimiterTextBox.Attribute = null;
            this.SGDelimiterTextBox.BackColor = System.Drawing.Color.Transparent;
            this.SGDelimiterTextBox.Location = new System.Drawing.Point(368, 152);
            this.SGDelimiterTextBox.MaxLength = 1;
            this.SGDelimiterTextBox.Name = "SGDelimiterTextBox";
            this.SGDelimiterTextBox.Size = new System.Drawing.Size(16, 21);
            this.SGDelimiterTextBox.TabIndex = 26;
            this.SGDelimiterTextBox.Text = ",";
            this.SGDelimiterTextBox.Visible = false;
            // 
            // SGDelimiterLabel
            // 
            this.SGDelimiterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGDelimiterLabel.Attribute = null;
            this.SGDelimiterLabel.BackColor = System.Drawing.Color.Transparent;
            this.SGDelimiterLabel.Dictionary = null;
            this.SGDelimiterLabel.Location = new System.Drawing.Point(304, 160);
            this.SGDelimiterLabel.Name = "SGDelimiterLabel";
            this.SGDelimiterLabel.PhraseID = null;
            this.SGDelimiterLabel.Size = new System.Drawing.Size(56, 16);
            this.SGDelimiterLabel.TabIndex = 25;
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
            this.SGItemExportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.SGItemExportBtn.Image = ((System.Drawing.Bitmap)(resources.GetObject("SGItemExportBtn.Image")));
            this.SGItemExportBtn.Location = new System.Drawing.Point(488, 160);
            this.SGItemExportBtn.Name = "SGItemExportBtn";
            this.SGItemExportBtn.PhraseID = null;
            this.SGItemExportBtn.Size = new System.Drawing.Size(32, 16);
            this.SGItemExportBtn.TabIndex = 24;
            this.SGItemExportBtn.Click += new System.EventHandler(this.SGItemExportBtn_Click);
            // 
            // SGItemImportBtn
            // 
            this.SGItemImportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SGItemImportBtn.Attribute = null;
            this.SGItemImportBtn.BackColor = System.Drawing.Color.Transparent;
            this.SGItemImportBtn.Dictionary = null;
            this.SGItemImportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.SGItemImportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.SGItemImportBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SGItemImportBtn.Image = ((System.Drawing.Bitmap)(resources.GetObject("SGItemImportBtn.Image")));
            this.SGItemImportBtn.Location = new System.Drawing.Point(448, 160);
            this.SGItemImportBtn.Name = "SGItemImportBtn";
            this.SGItemImportBtn.PhraseID = null;
            this.SGItemImportBtn.Size = new System.Drawing.Size(32, 16);
            this.SGItemImportBtn.TabIndex = 23;
            this.SGItemImportBtn.Click += new System.EventHandler(this.SGItemImportBtn_Click);
            // 
            // AttributeListLock
            // 
            this.AttributeListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributeListLock.Attribute = null;
            this.AttributeListLock.BackColor = System.Drawing.Color.Transparent;
            this.AttributeListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AttributeListLock.Image = ((System.Drawing.Bitmap)(resources.GetObject("AttributeListLock.Image")));
            this.AttributeListLock.Location = new System.Drawing.Point(416, 160);
            this.AttributeListLock.Name = "AttributeListLock";
            this.AttributeListLock.Size = new System.Drawing.Size(20, 20);
            this.AttributeListLock.TabIndex = 19;
            this.AttributeListLock.TabStop = false;
            // 
            // ScanGroupListLock
            // 
            this.ScanGroupListLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ScanGroupListLock.Attribute = "ScanGroupList";
            this.ScanGroupListLock.BackColor = System.Drawing.Color.Transparent;
            this.ScanGroupListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ScanGroupListLock.Image = ((System.Drawing.Bitmap)(resources.GetObject("ScanGroupListLock.Image")));
            this.ScanGroupListLock.Location = new System.Drawing.Point(496, 24);
            this.ScanGroupListLock.Name = "ScanGroupListLock";
            this.ScanGroupListLock.Size = new System.Drawing.Size(20, 20);
            this.ScanGroupListLock.TabIndex = 17;
            this.ScanGroupListLock.TabStop = false;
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
            this.removeScanGroupItemButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("removeScanGroupItemButton.Image")));
            this.removeScanGroupItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeScanGroupItemButton.Location = new System.Drawing.Point(568, 160);
            this.removeScanGroupItemButton.Name = "removeScanGroupItemButton";
            this.removeScanGroupItemButton.PhraseID = null;
            this.removeScanGroupItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeScanGroupItemButton.TabIndex = 11;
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
            this.addScanGroupItemButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("addScanGroupItemButton.Image")));
            this.addScanGroupItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addScanGroupItemButton.Location = new System.Drawing.Point(528, 160);
            this.addScanGroupItemButton.Name = "addScanGroupItemButton";
            this.addScanGroupItemButton.PhraseID = null;
            this.addScanGroupItemButton.Size = new System.Drawing.Size(32, 16);
            this.addScanGroupItemButton.TabIndex = 10;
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
            this.removeScanGroupButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("removeScanGroupButton.Image")));
            this.removeScanGroupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeScanGroupButton.Location = new System.Drawing.Point(568, 24);
            this.removeScanGroupButton.Name = "removeScanGroupButton";
            this.removeScanGroupButton.PhraseID = null;
            this.removeScanGroupButton.Size = new System.Drawing.Size(32, 16);
            this.removeScanGroupButton.TabIndex = 8;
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
            this.addScanGroupButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("addScanGroupButton.Image")));
            this.addScanGroupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addScanGroupButton.Location = new System.Drawing.Point(528, 24);
            this.addScanGroupButton.Name = "addScanGroupButton";
            this.addScanGroupButton.PhraseID = null;
            this.addScanGroupButton.Size = new System.Drawing.Size(32, 16);
            this.addScanGroupButton.TabIndex = 7;
            this.addScanGroupButton.Click += new System.EventHandler(this.addScanGroupButton_Click);
            // 
            // scanGroupAttributeHeadLabel
            // 
            this.scanGroupAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupAttributeHeadLabel.Attribute = null;
            this.scanGroupAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanGroupAttributeHeadLabel.Dictionary = null;
            this.scanGroupAttributeHeadLabel.Location = new System.Drawing.Point(16, 152);
            this.scanGroupAttributeHeadLabel.Name = "scanGroupAttributeHeadLabel";
            this.scanGroupAttributeHeadLabel.PhraseID = null;
            this.scanGroupAttributeHeadLabel.Size = new System.Drawing.Size(256, 26);
            this.scanGroupAttributeHeadLabel.TabIndex = 14;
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
            this.scanGroupItemList.RemoveMsgPhraseIDs = "3018,3019";
            this.scanGroupItemList.Size = new System.Drawing.Size(584, 358);
            this.scanGroupItemList.TabIndex = 12;
            this.scanGroupItemList.View = System.Windows.Forms.View.Details;
            this.scanGroupItemList.SelectedIndexChanged += new System.EventHandler(this.scanGroupItemList_SelectedIndexChanged);
            // 
            // scanGroupList
            // 
            this.scanGroupList.UseSGAttributes = true;
            this.scanGroupList.m_iColCountActual = 2;
            this.scanGroupList.m_bColArray[0] = true;
            this.scanGroupList.m_bColArray[1] = false;
            this.scanGroupList.m_bColArray[2] = true;
            this.scanGroupList.m_bColArray[3] = false;
            this.scanGroupList.m_ColHeaderPhraseId[0] = "1004";
            this.scanGroupList.AddRemovePrimCmds = "_ScanGroupAdd,_ScanGroupRemove";
            this.scanGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupList.AttributeList = "ScanGroupList";
            this.scanGroupList.Dictionary = null;
            this.scanGroupList.DoubleClickEdit = false;
            this.scanGroupList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.scanGroupList.FullRowSelect = true;
            this.scanGroupList.GridLines = true;
            this.scanGroupList.HideSelection = false;
            this.scanGroupList.Location = new System.Drawing.Point(16, 48);
            this.scanGroupList.Name = "scanGroupList";
            this.scanGroupList.PhraseIDList = "1004";
            this.scanGroupList.ReadOnly = false;
            this.scanGroupList.RemoveMsgPhraseIDs = "3016,3017";
            this.scanGroupList.Size = new System.Drawing.Size(584, 94);
            this.scanGroupList.TabIndex = 9;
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
            this.scanGroupHeadLabel.Size = new System.Drawing.Size(472, 20);
            this.scanGroupHeadLabel.TabIndex = 13;
            this.scanGroupHeadLabel.Text = "Available Topics:";
            this.scanGroupHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // DDESuiteLinkClientEditor
            // 
            this.Dictionary = "Archestra:DDESuiteLinkClient3.aaDCT";
            this.Size = new System.Drawing.Size(640, 640);
            this.Name = "DDESuiteLinkClientEditor";
            this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.DDESuiteLinkClientEditor_EditorLoaded);
            this.MainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.detectConnectionAlarmGroupPanel.ResumeLayout(false);
            this.DDELoginGroupBox.ResumeLayout(false);
            this.DDELoginUserInfoPanel.ResumeLayout(false);
            this.scanGroupTabPage.ResumeLayout(false);
        }
		#endregion

		#endregion Constructor, Destructor		

		#region Client Control Events

		private void communicationProtocolComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The login group is enabled only when the protocol text is exactly "DDE".
			this.DDELoginGroupBox.Enabled = "DDE" == this.communicationProtocolComboBox.Text;
			// Re-runs the default-user handler so the credentials panel is re-evaluated whenever
			// the protocol changes.
			this.DDEUseDefaultUserCheckBox_CheckStateChanged(this, System.EventArgs.Empty);
		}

		private void detectConnectionAlarmCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.detectConnectionAlarmGroupPanel.Enabled = (CheckState.Checked == this.detectConnectionAlarmCheckBox.CheckState);
		}

		private void DDEUseDefaultUserCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Domain, user and password are editable only when the default user is not used.
			this.DDELoginUserInfoPanel.Enabled = !(CheckState.Checked == this.DDEUseDefaultUserCheckBox.CheckState);
		}

		private void addScanGroupButton_Click(object sender, System.EventArgs e)
		{
			scanGroupList.ShowAddBox();			
		}

		private void removeScanGroupButton_Click(object sender, System.EventArgs e)
		{
			// RemovePrimitive reports whether a topic was removed. If the list is now empty,
			// nothing can be selected, and without forcing the reload the item list would keep
			// showing the removed topic; forcing it clears the list and restores the general
			// header.
			if (scanGroupList.RemovePrimitive() )
			{
				bool bForceReload = false;
				if (scanGroupList.Items.Count == 0)
				{
					bForceReload = true;
				}
				HandleParentChanged(scanGroupList, removeScanGroupButton, scanGroupItemList, scanGroupAttributeHeadLabel, addScanGroupItemButton, removeScanGroupItemButton, AttributeListLock, SGItemImportBtn, SGItemExportBtn, bForceReload);
			}	
		}

		#region Communication Tag Handling

		private void HandleParentChanged(
			aaDIPrimitiveListEx Parent,
			aaButton RemovePrimitiveBtn,
			aaDynamicAttributeList Child,
			aaLabel ChildHeader,
			aaButton AddAttributeBtn,
			aaButton RemoveAttributeBtn,
			aaLockIcon LockBtn,
			aaButton ImportBtn,
			aaButton ExportBtn,
			bool	bForceReload
			)
		{
			// Holds the selected topic, or "" when the selection is empty.
			string strName = "";
			// whether this is a valid CT selection.
			if (Parent.SelectedItems.Count != 0)
			{
				strName = Parent.SelectedItems[0].Text;	
			}

			bool bReload = true;
			// Reload is skipped when the selection equals the loaded topic or is empty, unless
			// forced. Example: "T1" loaded, select "T2" gives a reload; reselect "T2" gives none.
			if (m_CurrentPrimitiveName == strName || strName == "")
			{
				if (!bForceReload)
					bReload = false;
			}

			// With nothing selected, the list is cleared only when a reload is due, and the item
			// list and every item/topic button is disabled regardless.
			if (Parent.SelectedItems.Count == 0)
			{
				if (bReload)
				{
					this.Cursor = Cursors.WaitCursor;
					m_CurrentPrimitiveName = strName;
					// Clearing the primitive empties the item list; m_CurrentPrimitiveName becomes
					// "" so the next real selection always reloads.
					Child.SetPrimitive("");
					ChildHeader.Text = m_sAttrGenHeader;
					this.Cursor = Cursors.Default;
				}
				Child.Enabled  = false;
				RemovePrimitiveBtn.Enabled = false;
				AddAttributeBtn.Enabled = false;
				RemoveAttributeBtn.Enabled = false;
				ImportBtn.Enabled = false;
				ExportBtn.Enabled = false;
				return;
			}

            // A selected row with empty text leaves all controls as they were.
            if (Parent.SelectedItems[0].Text != "")
			{
				Child.Enabled  = true;

				if (bReload)
				{
					this.Cursor = Cursors.WaitCursor;
					strName = Parent.SelectedItems[0].Text;	
					m_CurrentPrimitiveName = strName;
					Child.SetPrimitive((object)strName);
					ChildHeader.Text = m_sAttrHeader + " " + strName + ":";
                    this.Cursor = Cursors.Default;
				}

				// Re-targets the lock and the item buttons at the selected topic's list, e.g.
				// "T1.ItemList", so lock and security checks apply to that topic.
				string strPrimName = strName + "." + ITEM_LIST;
				LockBtn.Attribute = strPrimName;
				AddAttributeBtn.Attribute = strPrimName;
				RemoveAttributeBtn.Attribute = strPrimName;
				ImportBtn.Attribute = strPrimName;
				ExportBtn.Attribute = strPrimName;

				if (this.ReadOnly)
				{
					// -- Disable buttons if read-only.
					RemovePrimitiveBtn.Enabled  = false;
					AddAttributeBtn.Enabled     = false;
					RemoveAttributeBtn.Enabled  = false;
					ImportBtn.Enabled = false;
					ExportBtn.Enabled = false;
				}
				else
				{
					// Outside read-only mode, topic removal needs at least one topic.
					RemovePrimitiveBtn.Enabled  = Parent.Items.Count > 0;

					// A locked item list disables add, remove and import, while export below
					// depends only on there being items.
					if (LockBtn.GetLockState() == aaLockIcon.TLockIconState.INS_Locked)
					{
						AddAttributeBtn.Enabled     = false;
						RemoveAttributeBtn.Enabled  = false;
						ImportBtn.Enabled = false;
					}
					else
					{
                        AddAttributeBtn.Enabled     = true;
						// Removal additionally needs at least one item.
						RemoveAttributeBtn.Enabled  = Child.Items.Count > 0;
						ImportBtn.Enabled = true;
					}
					ExportBtn.Enabled = (Child.Items.Count > 0);
				}

				// - Ensure the lists reflect the security setting.
				object objLock = this.GetData("ScanGroupList", "valuereadonly");
				// A null answer leaves ReadOnly as it was; otherwise the returned value is cast to
				// bool.
				if (objLock != null)
					Parent.ReadOnly = (bool)objLock;

				// Same check for the selected topic's item list, using the per-topic path built
				// above.
				objLock = this.GetData(strPrimName, "valuereadonly");
				if (objLock != null)
					Child.ReadOnly = (bool)objLock;
			}
		}

		#endregion Communication Tag Handling

		#region Client Control Events

		private void DDESuiteLinkClientEditor_EditorLoaded(object sender, System.EventArgs e)
		{            
            // Headers must be loaded before HandleParentChanged below uses them.
            this.m_sAttrHeader = Convert.ToString(GetLocalizedText("3020", this.Dictionary));
			this.m_sAttrGenHeader = Convert.ToString(GetLocalizedText("3021", this.Dictionary));
            this.scanGroupHeadLabel.Text = Convert.ToString(GetLocalizedText("3022", this.Dictionary));

			// Not forced: with no selection at load time m_CurrentPrimitiveName is "" so nothing
			// is cleared, only disabled.
			HandleParentChanged(scanGroupList, removeScanGroupButton, scanGroupItemList, scanGroupAttributeHeadLabel, addScanGroupItemButton, removeScanGroupItemButton, AttributeListLock, SGItemImportBtn, SGItemExportBtn, false);
			// Topics can be added only when the editor is writable.
			this.addScanGroupButton.Enabled = !this.ReadOnly;
			// Adding and importing items need at least one topic. The state set by
			// HandleParentChanged, called above, from the selection and lock is kept.
			this.addScanGroupItemButton.Enabled = (this.addScanGroupItemButton.Enabled && !this.ReadOnly && this.scanGroupList.Items.Count != 0);
			SGItemImportBtn.Enabled = (SGItemImportBtn.Enabled && !this.ReadOnly && this.scanGroupList.Items.Count != 0);				


			// The delimiter follows the current culture's list separator, e.g. "," in en-US or ";"
			// in many European cultures, and both import parsing and export use it.
			System.Globalization.CultureInfo ci = Thread.CurrentThread.CurrentCulture;
			SGDelimiterTextBox.Text = ci.TextInfo.ListSeparator.ToString();

			// Clean-up the import/export buttons after framework renders 
			// valid button images...
			m_ImportButtonImageList = null;
			m_ExportButtonImageList = null;
		}

        private void addScanGroupItemButton_Click(object sender, System.EventArgs e)
        {
            // After the add box closes, export and the lock are enabled when the list holds any
            // item.
            scanGroupItemList.ShowAddBox();
            if (scanGroupItemList.Items.Count > 0)
            {
                SGItemExportBtn.Enabled = true;
				AttributeListLock.Enabled = true;
            }
        }

        private void removeScanGroupItemButton_Click(object sender, System.EventArgs e)
		{
			// RemoveItem reports success; the refresh is unforced and the topic is unchanged, so
			// only button states and targets are updated.
			if (scanGroupItemList.RemoveItem())
			{
				HandleParentChanged(scanGroupList, removeScanGroupButton, scanGroupItemList, scanGroupAttributeHeadLabel, addScanGroupItemButton, removeScanGroupItemButton, AttributeListLock, SGItemImportBtn, SGItemExportBtn, false);
			}
            // Export is disabled on an empty list even if the removal was declined.
            if (scanGroupItemList.Items.Count == 0)
            {
                SGItemExportBtn.Enabled = false;
            }
		}

		private void scanGroupList_SelectedIndexChanged(object sender, System.EventArgs e)
		{												
			HandleParentChanged(scanGroupList, removeScanGroupButton, scanGroupItemList, scanGroupAttributeHeadLabel, addScanGroupItemButton, removeScanGroupItemButton, AttributeListLock, SGItemImportBtn, SGItemExportBtn, false);
		}
			
		private void scanGroupItemList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// In read-only mode the remove button keeps the disabled state HandleParentChanged
			// gave it.
			if (!ReadOnly)
				this.removeScanGroupItemButton.Enabled = (this.scanGroupItemList.SelectedItems.Count > 0);
			
		}

		private void scanGroupList_Renamed(object sender, EventArgs e)
		{
			// After a rename the selected text no longer matches m_CurrentPrimitiveName, so the
			// item list reloads under the new name and the buttons are re-targeted.
			HandleParentChanged(scanGroupList, removeScanGroupButton, scanGroupItemList, scanGroupAttributeHeadLabel, addScanGroupItemButton, removeScanGroupItemButton, AttributeListLock, SGItemImportBtn, SGItemExportBtn, false);
		}
		#endregion Client Control Events
		#endregion Client Control Events

		private void serverNodeBrowseButton_Click(object sender, System.EventArgs e)
		{
			aaComputerBrowserControl cbc = new aaComputerBrowserControl();
			// An empty result means no computer was chosen, and the text box keeps its value.
			string strComputerName = cbc.GetComputer(this);
			if (strComputerName != "")
			{
				this.serverNodeTextBox.Text = strComputerName;
			}
		}

		private void SGItemImportBtn_Click(object sender, System.EventArgs e)
		{
			// The list, button and delimiter controls are passed in so the import routine is not
			// tied to these particular fields.
			ImportItems(this.scanGroupList, this.scanGroupItemList, this.SGItemExportBtn, this.SGDelimiterTextBox);
		}

		private void SGItemExportBtn_Click(object sender, System.EventArgs e)
		{
			ExportItems(this.scanGroupList, this.SGDelimiterTextBox);
		}

		/// <summary>
		/// Expects a selected topic (HandleParentChanged disables the import button without one).
		/// Flow: parse every line into nameArray/refArray, drop duplicates or ask about conflicts
		/// against the topic's current items, add what remains, then clear both lists.
		/// </summary>
		private void ImportItems(aaDIPrimitiveListEx primList, aaDynamicAttributeList attrList, aaButton ExportBtn, aaTextBox DelimiterTextBox)
		{
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			dlg.InitialDirectory = "c:\\";
			dlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" ;
			dlg.FilterIndex = 1 ;
			dlg.RestoreDirectory = true ;

			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string		strFullFileName;
				string		strBuffer;
				string		strMessage;
				bool		bHasInvalidLine = false;
				int			iLineCount = 0;
				int			i;
				object[]	nameData;
				object[]	refData;

				// Builds the topic's attribute paths, e.g. "T1.ItemList", "T1._AliasReference" and
				// "T1._ItemRemove".
				string strPrimName = primList.SelectedItems[0].Text;				
				string strItemRef = strPrimName + "." + ITEM_LIST;
				string strAlias = strPrimName + "." + ALIAS_REF;
				string strRemove = strPrimName + "." + ITEM_REMOVE;

				// The topic's existing item names; null when the value is not an array.
				Array	dataAry = GetData(strItemRef, "value") as Array;

				try
				{
					strFullFileName = dlg.FileName;
					//Read the content from the file.
					using(StreamReader streamReader = new StreamReader(strFullFileName))
					{
						iLineCount = 0;
						bHasInvalidLine = false;

						//Read line by line until the end of file has been reached.
						while ((strBuffer = streamReader.ReadLine()) != null)
						{
							// CheckLine appends each valid pair to the shared lists itself;
							// invalid lines are only logged, and one message box below sums them
							// up.
							if (!CheckLine(strBuffer, DelimiterTextBox))
							{
								bHasInvalidLine = true;
								strMessage = "  Ignoring invalid line '"+strBuffer.ToString()+"'";
								LogWarning(strMessage);
							}
							else
							{
								iLineCount++;
							}
						}
						
						if (bHasInvalidLine)
						{
							strMessage = "At least one invalid line found in file '"+ strFullFileName +"'.  See logger for detail.";
							MessageBox.Show(strMessage);
						}
						string strTemp = "ArrayList Info: " + nameArray.Count.ToString() + " " + refArray.Count.ToString();

						if (nameArray.Count > 0)
						{
							ArrayList removeBuffer = new ArrayList();

							// Each existing item is compared with every imported name, ignoring
							// case; the first match decides and breaks the inner loop.
							if (dataAry != null && dataAry.Length > 0)
							{
								// check for duplicates or referece conflicts for user
								foreach (string srcString in dataAry)
								{
									for (i = 0; i < nameArray.Count; i++)
									{
										if (String.Compare(srcString, (string)nameArray[i], true) == 0)
										{
											// set data will execute the reference script
											// we are setting then getting the value to resolve "!@#" tokens into MXRef format
											this.SetData(strAlias, "", srcString);
											string refStr = Convert.ToString(this.GetData(strAlias));

											// same item/same ref == duplicate -- just remove from lists
											if (String.Compare(refStr, (string)refArray[i], true) == 0)
											{
												LogInfo("Duplicate entry ignored: " + srcString);
												removeBuffer.Add(i);
											}
											else
											{
												// Same name but a different reference: the user
												// chooses between the current and the imported
												// reference.
												string strBoxMessage = "Replace '" + refStr + "' with '" + refArray[i] + "'?";
												string strBoxTitle = "Resolve Item Reference Conflict for '" + srcString +"'";
												System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
												DialogResult result = System.Windows.Forms.MessageBox.Show(this, strBoxMessage, strBoxTitle, buttons, 
													System.Windows.Forms.MessageBoxIcon.Question,  System.Windows.Forms.MessageBoxDefaultButton.Button1);
												// overwrite existing set
												if (result == DialogResult.Yes)
												{
													// _itemremove script will remove the input attribute name/ref pair as well as any references
													// before re-adding the item to the lists
													object[] pRemove = new object[1];
													// On Yes the existing item is removed so the
													// imported pair can be added; on No the imported
													// entry is queued for removal.
													pRemove[0] = srcString;
													this.SetData(strRemove, "", pRemove);
													Refresh();
												}
												else
												{
													removeBuffer.Add(i);
												}
											}
											break;
										}
									}								
								}
							}
							// clean-up imported lists
							if (removeBuffer.Count > 0)
							{
								// Indices are removed highest first so earlier removals do not
								// shift later ones, e.g. [1,4] removes 4, then 1, from both lists.
								removeBuffer.Sort();					// sort index values
								removeBuffer.Reverse();					// reorder to remove from the end of the array
								for (i = 0; i < removeBuffer.Count; i++)
								{
									nameArray.RemoveAt((int)removeBuffer[i]);
									refArray.RemoveAt((int)removeBuffer[i]);
								}
							}
							strTemp = "ArrayList Info2: " + nameArray.Count.ToString() + " " + refArray.Count.ToString();

							if (nameArray.Count > 0) 
							{
								// AddList takes object arrays, so both lists are copied out at
								// their matching lengths.
								nameData = new object[nameArray.Count];
								nameArray.CopyTo(0, nameData, 0, nameArray.Count);
								refData = new object[refArray.Count];
								refArray.CopyTo(0, refData, 0, refArray.Count);

								attrList.AddList(nameData, refData);

								// Cleared because CheckLine only appends; leftovers would leak
								// into the next import.
								nameArray.Clear();
								refArray.Clear();

								ExportBtn.Enabled = true;
							}
						}
					}
				}
				catch(Exception exp)
				{
					strMessage = "The file could not be read: Reason = " + exp.Message;
					System.Windows.Forms.MessageBox.Show(strMessage);
					LogWarning(strMessage);
					// Any failure also clears the lists so a partly parsed file is not carried
					// into the next import.
					nameArray.Clear();
					refArray.Clear();
				}
			}
		}

		/// <summary>
		/// Writes the selected topic's items as quoted name/reference pairs, one per line,
		/// resolving each reference through the alias attribute.
		/// </summary>
		private void ExportItems(aaDIPrimitiveListEx primList, aaTextBox DelimiterTextBox)
		{
			System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
			dlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" ;
			dlg.FilterIndex = 1 ;
			dlg.RestoreDirectory = true ;

			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				System.IO.Stream fileStream;

				try
				{
					// The stream from OpenFile is closed at once so the file's attributes can be
					// checked and StreamWriter can reopen it by name.
					if((fileStream = dlg.OpenFile()) != null)
					{		
						string				strPrimName = primList.SelectedItems[0].Text;
						string				strItemRef = strPrimName + "." + ITEM_LIST;
						string				strAlias = strPrimName + "." + ALIAS_REF;
						Array				dataAry = GetData(strItemRef, "value") as Array;

						string	strFullFileName = dlg.FileName;

						// check for a readonly file
						{
							fileStream.Close();
							FileAttributes attrs = System.IO.File.GetAttributes(strFullFileName);
							// The exception is caught below and shown to the user like any other
							// write failure.
							if ((attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) 
							{
								throw new System.UnauthorizedAccessException("File is ReadOnly");
							}
						}
						// Nothing is written when the topic has no items.
						if (dataAry != null && dataAry.Length > 0)
						{
							using (StreamWriter streamWriter = new StreamWriter(strFullFileName))
							{
								string srcRef;
								string delimiter = DelimiterTextBox.Text.ToString();
								// Each line is quoted, e.g. with ";" as delimiter: "Item1";"R1",
								// which matches the double-quoted case of CheckLine so exported
								// files can be imported again.
								foreach (string srcString in dataAry)
								{			
									// set attribute + script will resolve MXRef format
									SetData(strAlias, "", srcString);
									srcRef = Convert.ToString(GetData(strAlias));
									
									// Write out the name/reference pair.
									streamWriter.WriteLine("\"" + srcString + "\"" + delimiter + "\"" + srcRef + "\"");
								}
							}
						}
					}
				}
				catch(Exception exp)
				{
					string strMessage = "The file could not be witten: Reason = " + exp.Message;
					System.Windows.Forms.MessageBox.Show(strMessage);
					LogWarning(strMessage);
				}
			}
		}
	
		// CheckLine
		// looks for name/reference pairs with double quote seperator formatting:
		// "name1","ref1"
		// "name2,name3","ref1"
		// name4,"reference2"
		// "name5","ref 2"
		// "name6","ref3,ref4"
		// "name7","ref 4,ref 5"
		// "name ,8","ref5"
		// "name9","ref 6,"ref7"
		private bool CheckLine(string inStr, aaTextBox DelimiterTextBox)
		{
			// Finds inclusive start/end indices of the name and the reference, choosing one of
			// three layouts, then appends the trimmed pair to nameArray and refArray and returns
			// true; any unusable line returns false and appends nothing.
			int	mEndIdx = -1;		// location for end of name string
			int	mStartIdx = -1;		// start of name string
			int mRefEndIdx = -1;	// end of ref string
			int mRefStartIdx = -1;	// start of ref string
			int mDelimIdx;			// mid delimiter index

			string delimiter = DelimiterTextBox.Text.ToString();
			// Quote, delimiter, quote, e.g. "," gives "," wrapped in quotes, the separator of a
			// fully quoted line.
			string midDelim = "\"" + delimiter + "\"";

			mDelimIdx = inStr.IndexOf(midDelim);

			// double quoted format
			if (mDelimIdx != -1)
			{
				// Fully quoted: "a","b" gives delimiter index 2, name 1..1 = a, reference 5..5 =
				// b; the +3 skips quote, delimiter and quote, so a one-character delimiter is
				// assumed, as the delimiter box's MaxLength of 1 enforces.
				mStartIdx = inStr.IndexOf("\"") + 1;
				mEndIdx = mDelimIdx - 1;
				mRefStartIdx = mDelimIdx + 3;
				mRefEndIdx = inStr.LastIndexOf("\"") - 1;
			}
			// no double quote - use last delimiter to split
			else if (inStr.IndexOf(delimiter) == inStr.LastIndexOf(delimiter)
					&& inStr.IndexOf("\"") == -1)
			{
				// No quotes and exactly one delimiter: a,b gives name 0..0 and reference 2..2.
				// With no delimiter both IndexOf calls return -1, so mEndIdx is -2 and the line is
				// rejected below.
				mStartIdx = 0;
				mEndIdx = inStr.IndexOf(delimiter) - 1;
				mRefStartIdx = inStr.IndexOf(delimiter) + 1;
				mRefEndIdx = inStr.Length - 1;
				// Set to 0 only so the -1 test below does not reject this case.
				mDelimIdx = 0;	// offset for below
			}
			// badly formed strings, try indexing for missing components
			else	
			{
				// look for two double quotes adjacent to delimiter
				midDelim = "\"" + delimiter;
				// Partly quoted lines: quote+delimiter marks a closed name, delimiter+quote an
				// opened reference.
				int tmpStart = inStr.IndexOf(midDelim);
				int tmpEnd = inStr.LastIndexOf(midDelim);
	
				midDelim = delimiter + "\"";
				int tmpStartRef = inStr.IndexOf(midDelim);
				int tmpEndRef = inStr.LastIndexOf(midDelim);

				bool bNameDelimFound = false;
	
				// we have some start delim, the middle delim needs to be one instance closer			
				// not all first and middle, just first and multiple lasts
				if (tmpStart != -1 && tmpEnd != -1 && tmpStart <= tmpEnd)
				{
					// Quoted name, unquoted reference: "a",b gives delimiter 2, name 1..1,
					// reference 4..4 running to the end of the line.
					if ((tmpStartRef == -1 && tmpEndRef == -1) || (tmpStartRef != -1 && tmpStartRef < tmpEnd))
					{
						mDelimIdx = tmpEnd;

						mStartIdx = inStr.IndexOf("\"") + 1;
						mEndIdx = mDelimIdx - 1;
						mRefStartIdx = mDelimIdx + 2;
						mRefEndIdx = inStr.Length - 1;
						bNameDelimFound = true;
					}
				}
				// middle delimiter has two double quote adjacencies and first ref delim is different
				if (!bNameDelimFound && tmpStartRef != -1 && tmpEndRef != -1 && tmpStartRef <= tmpEndRef)
				{
					// Unquoted name, quoted reference: a,"b" gives delimiter 1, name 0..0,
					// reference 3..3 ending before the last quote.
					if ((tmpStart == -1 && tmpEnd == -1) || (tmpStart != -1 && tmpStart > tmpStartRef))
					{
						mDelimIdx = tmpStartRef;

						mStartIdx = 0;
						mEndIdx = mDelimIdx - 1;
						mRefStartIdx = mDelimIdx + 2;
						mRefEndIdx = inStr.LastIndexOf("\"") - 1;
					}
				}
			}
			// missing delimiter?
			if (mStartIdx > mEndIdx || mRefStartIdx > mRefEndIdx || mDelimIdx == -1)
			{
				// Reached when no case matched (delimiter index still -1) or a part has negative
				// length.
				return false;
			}

			// Indices are inclusive, hence the +1 lengths; surrounding spaces are trimmed and a
			// part that is empty after trimming is rejected.
			string nameStr = inStr.Substring(mStartIdx, (mEndIdx - mStartIdx) + 1);
			string refStr = inStr.Substring(mRefStartIdx, (mRefEndIdx - mRefStartIdx) + 1);

			nameStr = nameStr.Trim();
			refStr = refStr.Trim();

			if (nameStr.Length == 0 || refStr.Length == 0)
			{
				return false;
			}

			// Accepted pairs go to the shared lists that ImportItems reads after the whole file is
			// parsed.
			nameArray.Add(nameStr);
			refArray.Add(refStr);
			return true;
		}
	
		#region Import/Export Button Images

		/// <summary>
		/// Loads the import and export bitmaps from manifest resources of the assembly that defines
		/// aaBaseEditorForm into 32x19, 24-bit image lists. Each image has its own try, so a
		/// failure for one is logged and the other is still loaded.
		/// </summary>
		private void LoadImagesFromResource()
		{
			try
			{
				// Add "supplied" button images
				// Requires the aaBaseEditorFramework interop for type information
				Type	t = typeof(ArchestraEditorFramework.aaBaseEditorForm);
				if (t != null)
				{
					Assembly	asm = System.Reflection.Assembly.GetAssembly(t);	
					if (asm != null)
					{
						System.IO.Stream bmpStrm = null;

						if (m_ImportButtonImageList == null)
						{
							m_ImportButtonImageList = new System.Windows.Forms.ImageList();
						}
					
						if (m_ImportButtonImageList != null)
						{
							m_ImportButtonImageList.ImageSize = new System.Drawing.Size(32, 19);
							m_ImportButtonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
	
							try
							{	
								bmpStrm = asm.GetManifestResourceStream("Import_16x16_8bit.bmp");
								m_ImportButtonImageList.Images.Add(new Bitmap(bmpStrm));
								bmpStrm.Close();
							}
							catch(Exception exception)
							{
								LogException(exception);
							}
						}

						if (m_ExportButtonImageList == null)
						{
							m_ExportButtonImageList = new System.Windows.Forms.ImageList();
						}
					
						if (m_ExportButtonImageList != null)
						{
							m_ExportButtonImageList.ImageSize = new System.Drawing.Size(32, 19);
							m_ExportButtonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
	
							try
							{	
								bmpStrm = asm.GetManifestResourceStream("Export_16x16_8bit.bmp");
								m_ExportButtonImageList.Images.Add(new Bitmap(bmpStrm));
								bmpStrm.Close();
							}
							catch(Exception exception)
							{
								LogException(exception);
							}
						}
						bmpStrm = null;
						asm = null;
					}
					t = null;
				}
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		#endregion
	}
}
