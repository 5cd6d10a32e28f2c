/*
 * A form-based editor for a proxy object that exposes a COM ProgId and binds each control to an
 * object attribute through the control's Attribute property. The General tab edits the runtime
 * node, the item browse path and connection-alarm settings. The Items tab manages the item list.
 * When the editor loads, it sets localized labels and the enabled state of the buttons. After
 * adding a row, a floating browse button is placed over that row. Clicking it fetches tag names
 * from an external browser and appends them to the list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace InTouchProxyEditor
{
	/// <summary>
	/// Summary description for InTouchProxyEditor.
	/// </summary>
	[ProgId("Archestra.InTouchProxy.4")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("E25971C7-A5D0-4963-A743-B62ADA9E08F6")]
	public class InTouchProxyEditor : ArchestraEditorFramework.aaBaseEditorForm
	{
		// our items (AttributeLists) are handled like this: "Item1, Item2, Item3"
		const char DELIMITER=',';
		private ArchestraEditorFramework.aaTabPage generalTabPage;
		private ArchestraEditorFramework.aaLabel InTouchApplicationLabel;
		private ArchestraEditorFramework.aaTextBox InTouchApplicationTextBox;
		private ArchestraEditorFramework.aaTextBox InTouchNodeTextBox;
		private ArchestraEditorFramework.aaLabel InTouchNodeLabel;
		private ArchestraEditorFramework.aaCheckBox connectionAlarmCheckBox;
		private ArchestraEditorFramework.aaLockIcon InTouchNodeLockIcon;
		private ArchestraEditorFramework.aaLockIcon InTouchApplicationLockIcon;
		private ArchestraEditorFramework.aaTabPage itemsConfigurationTabPage;
		private System.Windows.Forms.Panel connectionAlarmGroupPanel;
		private ArchestraEditorFramework.aaLockIcon connectionAlarmPriorityLockIcon;
		private ArchestraEditorFramework.aaTextBox connectionAlarmPriorityTextBox;
		private ArchestraEditorFramework.aaLabel connectionAlarmPriorityLabel;
		private ArchestraEditorFramework.aaSecurityClassificationIcon InTouchNodeSecurityIcon;
		private ArchestraEditorFramework.aaLabel ScanModeLabel;
		private ArchestraEditorFramework.aaComboBox scanModeComboBox;
		/// <summary>
		/// Grid of item names bound to the "ItemList" attribute; its ReadOnly flag is overwritten
		/// on load from that attribute's read-only state.
		/// </summary>
		private ArchestraEditorFramework.aaDynamicAttributeList InTouchTagConfigList;
		private ArchestraEditorFramework.aaButton removeTagButton;
		private ArchestraEditorFramework.aaButton addTagButton;
		private ArchestraEditorFramework.aaLabel InTouchTagHeadLabel;
		/// <summary>
		/// Starts hidden and is shown only after a row is added while an item browse path is set;
		/// it is hidden again when clicked or when a label edit ends away from it.
		/// </summary>
		private ArchestraEditorFramework.aaButton browseTagButton;


		// Required designer variable.
		private System.ComponentModel.Container components = null;
		private ArchestraEditorFramework.aaLabel reconnectSecurityLabel;
		private ArchestraEditorFramework.aaSecurityClassificationIcon reconnectSecuritySecurityIcon;
		private ArchestraEditorFramework.aaLockIcon connectionAlarmLockIcon;
		private ArchestraEditorFramework.aaButton ITAppFolderBrowseButton;
		private ArchestraEditorFramework.FolderBrowser ITAppFolderBrowser;
		private ArchestraEditorFramework.aaButton ITRuntimeNodeBrowseButton;
		private ArchestraEditorFramework.aaLockIcon AttrListLock;
		/// <summary>
		/// True while the pointer is over the browse button, so that ending a label edit by
		/// clicking the button does not hide it before its Click handler runs.
		/// </summary>
		private bool m_bMouseOnbrowseTagButton = false;

		public InTouchProxyEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InTouchProxyEditor));
			this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
			this.ITRuntimeNodeBrowseButton = new ArchestraEditorFramework.aaButton();
			this.ITAppFolderBrowseButton = new ArchestraEditorFramework.aaButton();
			this.connectionAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.reconnectSecurityLabel = new ArchestraEditorFramework.aaLabel();
			this.reconnectSecuritySecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.InTouchNodeSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.connectionAlarmGroupPanel = new System.Windows.Forms.Panel();
			this.connectionAlarmPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.connectionAlarmPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.connectionAlarmPriorityLabel = new ArchestraEditorFramework.aaLabel();
			this.InTouchApplicationLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.InTouchNodeLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.connectionAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.InTouchNodeTextBox = new ArchestraEditorFramework.aaTextBox();
			this.InTouchNodeLabel = new ArchestraEditorFramework.aaLabel();
			this.InTouchApplicationTextBox = new ArchestraEditorFramework.aaTextBox();
			this.InTouchApplicationLabel = new ArchestraEditorFramework.aaLabel();
			this.itemsConfigurationTabPage = new ArchestraEditorFramework.aaTabPage();
			this.browseTagButton = new ArchestraEditorFramework.aaButton();
			this.removeTagButton = new ArchestraEditorFramework.aaButton();
			this.addTagButton = new ArchestraEditorFramework.aaButton();
			this.InTouchTagHeadLabel = new ArchestraEditorFramework.aaLabel();
			this.ScanModeLabel = new ArchestraEditorFramework.aaLabel();
			this.scanModeComboBox = new ArchestraEditorFramework.aaComboBox();
			this.InTouchTagConfigList = new ArchestraEditorFramework.aaDynamicAttributeList();
			this.ITAppFolderBrowser = new ArchestraEditorFramework.FolderBrowser();
			this.AttrListLock = new ArchestraEditorFramework.aaLockIcon();
			this.CaptionPanel.SuspendLayout();
			this.MainTabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.connectionAlarmGroupPanel.SuspendLayout();
			this.itemsConfigurationTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.generalTabPage,
																						 this.itemsConfigurationTabPage});
			this.MainTabControl.TabIndex = 0;
			// 
			// generalTabPage
			// 
			this.generalTabPage.AutoScroll = true;
			this.generalTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.generalTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.generalTabPage.CausesValidation = false;
			this.generalTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.ITRuntimeNodeBrowseButton,
																						 this.ITAppFolderBrowseButton,
																						 this.connectionAlarmLockIcon,
																						 this.reconnectSecurityLabel,
																						 this.reconnectSecuritySecurityIcon,
																						 this.InTouchNodeSecurityIcon,
																						 this.connectionAlarmGroupPanel,
																						 this.InTouchApplicationLockIcon,
																						 this.InTouchNodeLockIcon,
																						 this.connectionAlarmCheckBox,
																						 this.InTouchNodeTextBox,
																						 this.InTouchNodeLabel,
																						 this.InTouchApplicationTextBox,
																						 this.InTouchApplicationLabel});
			this.generalTabPage.Dictionary = "Archestra:InTouchProxy4.aaDCT";
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.PhraseID = "1";
			this.generalTabPage.Size = new System.Drawing.Size(616, 558);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "General";
			// 
			// ITRuntimeNodeBrowseButton
			// 
			this.ITRuntimeNodeBrowseButton.Attribute = "InTouchNode";
			this.ITRuntimeNodeBrowseButton.BackColor = System.Drawing.SystemColors.Control;
			this.ITRuntimeNodeBrowseButton.Dictionary = null;
			this.ITRuntimeNodeBrowseButton.Location = new System.Drawing.Point(516, 24);
			this.ITRuntimeNodeBrowseButton.Name = "ITRuntimeNodeBrowseButton";
			this.ITRuntimeNodeBrowseButton.PhraseID = null;
			this.ITRuntimeNodeBrowseButton.Size = new System.Drawing.Size(24, 20);
			this.ITRuntimeNodeBrowseButton.TabIndex = 2;
			this.ITRuntimeNodeBrowseButton.Text = "...";
			this.ITRuntimeNodeBrowseButton.Click += new System.EventHandler(this.ITRuntimeNodeBrowseButton_Click);
			// 
			// ITAppFolderBrowseButton
			// 
			this.ITAppFolderBrowseButton.Attribute = "InTouchApplication";
			this.ITAppFolderBrowseButton.BackColor = System.Drawing.SystemColors.Control;
			this.ITAppFolderBrowseButton.Dictionary = null;
			this.ITAppFolderBrowseButton.Location = new System.Drawing.Point(516, 56);
			this.ITAppFolderBrowseButton.Name = "ITAppFolderBrowseButton";
			this.ITAppFolderBrowseButton.PhraseID = null;
			this.ITAppFolderBrowseButton.Size = new System.Drawing.Size(24, 20);
			this.ITAppFolderBrowseButton.TabIndex = 5;
			this.ITAppFolderBrowseButton.Text = "...";
			this.ITAppFolderBrowseButton.Click += new System.EventHandler(this.ITAppFolderBrowseButton_Click);
			// 
			// connectionAlarmLockIcon
			// 
			this.connectionAlarmLockIcon.Attribute = "ConnectionAlarm.Alarmed";
			this.connectionAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.connectionAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.connectionAlarmLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("connectionAlarmLockIcon.Image")));
			this.connectionAlarmLockIcon.Location = new System.Drawing.Point(544, 88);
			this.connectionAlarmLockIcon.Name = "connectionAlarmLockIcon";
			this.connectionAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
			this.connectionAlarmLockIcon.TabIndex = 28;
			this.connectionAlarmLockIcon.TabStop = false;
			// 
			// reconnectSecurityLabel
			// 
			this.reconnectSecurityLabel.Attribute = "Reconnect";
			this.reconnectSecurityLabel.BackColor = System.Drawing.Color.Transparent;
			this.reconnectSecurityLabel.Dictionary = null;
			this.reconnectSecurityLabel.Location = new System.Drawing.Point(16, 152);
			this.reconnectSecurityLabel.Name = "reconnectSecurityLabel";
			this.reconnectSecurityLabel.PhraseID = "4007";
			this.reconnectSecurityLabel.Size = new System.Drawing.Size(464, 20);
			this.reconnectSecurityLabel.TabIndex = 8;
			this.reconnectSecurityLabel.Text = "Reconnect Security:";
			this.reconnectSecurityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// reconnectSecuritySecurityIcon
			// 
			this.reconnectSecuritySecurityIcon.Attribute = "Reconnect";
			this.reconnectSecuritySecurityIcon.BackColor = System.Drawing.Color.Transparent;
			this.reconnectSecuritySecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.reconnectSecuritySecurityIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("reconnectSecuritySecurityIcon.Image")));
			this.reconnectSecuritySecurityIcon.Location = new System.Drawing.Point(568, 152);
			this.reconnectSecuritySecurityIcon.Name = "reconnectSecuritySecurityIcon";
			this.reconnectSecuritySecurityIcon.Size = new System.Drawing.Size(20, 20);
			this.reconnectSecuritySecurityIcon.TabIndex = 23;
			this.reconnectSecuritySecurityIcon.TabStop = false;
			// 
			// InTouchNodeSecurityIcon
			// 
			this.InTouchNodeSecurityIcon.Attribute = "InTouchNode";
			this.InTouchNodeSecurityIcon.BackColor = System.Drawing.Color.Transparent;
			this.InTouchNodeSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.InTouchNodeSecurityIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("InTouchNodeSecurityIcon.Image")));
			this.InTouchNodeSecurityIcon.Location = new System.Drawing.Point(568, 24);
			this.InTouchNodeSecurityIcon.Name = "InTouchNodeSecurityIcon";
			this.InTouchNodeSecurityIcon.Size = new System.Drawing.Size(20, 20);
			this.InTouchNodeSecurityIcon.TabIndex = 22;
			this.InTouchNodeSecurityIcon.TabStop = false;
			// 
			// connectionAlarmGroupPanel
			// 
			this.connectionAlarmGroupPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.connectionAlarmPriorityLockIcon,
																									this.connectionAlarmPriorityTextBox,
																									this.connectionAlarmPriorityLabel});
			this.connectionAlarmGroupPanel.Enabled = false;
			this.connectionAlarmGroupPanel.Location = new System.Drawing.Point(16, 112);
			this.connectionAlarmGroupPanel.Name = "connectionAlarmGroupPanel";
			this.connectionAlarmGroupPanel.Size = new System.Drawing.Size(560, 40);
			this.connectionAlarmGroupPanel.TabIndex = 7;
			// 
			// connectionAlarmPriorityLockIcon
			// 
			this.connectionAlarmPriorityLockIcon.Attribute = "ConnectionAlarm.Priority";
			this.connectionAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.connectionAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.connectionAlarmPriorityLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("connectionAlarmPriorityLockIcon.Image")));
			this.connectionAlarmPriorityLockIcon.Location = new System.Drawing.Point(528, 8);
			this.connectionAlarmPriorityLockIcon.Name = "connectionAlarmPriorityLockIcon";
			this.connectionAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
			this.connectionAlarmPriorityLockIcon.TabIndex = 116;
			this.connectionAlarmPriorityLockIcon.TabStop = false;
			// 
			// connectionAlarmPriorityTextBox
			// 
			this.connectionAlarmPriorityTextBox.Attribute = "ConnectionAlarm.Priority";
			this.connectionAlarmPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
			this.connectionAlarmPriorityTextBox.Location = new System.Drawing.Point(136, 8);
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
			this.connectionAlarmPriorityLabel.PhraseID = "4006";
			this.connectionAlarmPriorityLabel.Size = new System.Drawing.Size(69, 20);
			this.connectionAlarmPriorityLabel.TabIndex = 0;
			this.connectionAlarmPriorityLabel.Text = "Priority:";
			this.connectionAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InTouchApplicationLockIcon
			// 
			this.InTouchApplicationLockIcon.Attribute = "InTouchApplication";
			this.InTouchApplicationLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.InTouchApplicationLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.InTouchApplicationLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("InTouchApplicationLockIcon.Image")));
			this.InTouchApplicationLockIcon.Location = new System.Drawing.Point(544, 56);
			this.InTouchApplicationLockIcon.Name = "InTouchApplicationLockIcon";
			this.InTouchApplicationLockIcon.Size = new System.Drawing.Size(20, 20);
			this.InTouchApplicationLockIcon.TabIndex = 7;
			this.InTouchApplicationLockIcon.TabStop = false;
			// 
			// InTouchNodeLockIcon
			// 
			this.InTouchNodeLockIcon.Attribute = "InTouchNode";
			this.InTouchNodeLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.InTouchNodeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.InTouchNodeLockIcon.Image = ((System.Drawing.Bitmap)(resources.GetObject("InTouchNodeLockIcon.Image")));
			this.InTouchNodeLockIcon.Location = new System.Drawing.Point(544, 24);
			this.InTouchNodeLockIcon.Name = "InTouchNodeLockIcon";
			this.InTouchNodeLockIcon.Size = new System.Drawing.Size(20, 20);
			this.InTouchNodeLockIcon.TabIndex = 6;
			this.InTouchNodeLockIcon.TabStop = false;
			// 
			// connectionAlarmCheckBox
			// 
			this.connectionAlarmCheckBox.Attribute = "ConnectionAlarm.Alarmed";
			this.connectionAlarmCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.connectionAlarmCheckBox.Dictionary = null;
			this.connectionAlarmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.connectionAlarmCheckBox.Location = new System.Drawing.Point(16, 88);
			this.connectionAlarmCheckBox.Name = "connectionAlarmCheckBox";
			this.connectionAlarmCheckBox.PhraseID = "105";
			this.connectionAlarmCheckBox.Size = new System.Drawing.Size(272, 24);
			this.connectionAlarmCheckBox.TabIndex = 6;
			this.connectionAlarmCheckBox.Text = "Detect Connection Alarm";
			this.connectionAlarmCheckBox.CheckStateChanged += new System.EventHandler(this.connectionAlarmCheckBox_CheckStateChanged);
			// 
			// InTouchNodeTextBox
			// 
			this.InTouchNodeTextBox.Attribute = "InTouchNode";
			this.InTouchNodeTextBox.BackColor = System.Drawing.Color.Transparent;
			this.InTouchNodeTextBox.Location = new System.Drawing.Point(152, 24);
			this.InTouchNodeTextBox.Name = "InTouchNodeTextBox";
			this.InTouchNodeTextBox.Size = new System.Drawing.Size(216, 21);
			this.InTouchNodeTextBox.TabIndex = 1;
			this.InTouchNodeTextBox.Text = "";
			// 
			// InTouchNodeLabel
			// 
			this.InTouchNodeLabel.Attribute = "InTouchNode";
			this.InTouchNodeLabel.BackColor = System.Drawing.Color.Transparent;
			this.InTouchNodeLabel.Dictionary = null;
			this.InTouchNodeLabel.Location = new System.Drawing.Point(16, 24);
			this.InTouchNodeLabel.Name = "InTouchNodeLabel";
			this.InTouchNodeLabel.PhraseID = "101";
			this.InTouchNodeLabel.Size = new System.Drawing.Size(128, 20);
			this.InTouchNodeLabel.TabIndex = 0;
			this.InTouchNodeLabel.Text = "InTouch Runtime Node:";
			this.InTouchNodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// InTouchApplicationTextBox
			// 
			this.InTouchApplicationTextBox.Attribute = "InTouchApplication";
			this.InTouchApplicationTextBox.BackColor = System.Drawing.Color.Transparent;
			this.InTouchApplicationTextBox.Location = new System.Drawing.Point(152, 56);
			this.InTouchApplicationTextBox.Name = "InTouchApplicationTextBox";
			this.InTouchApplicationTextBox.Size = new System.Drawing.Size(360, 21);
			this.InTouchApplicationTextBox.TabIndex = 4;
			this.InTouchApplicationTextBox.Text = "";
			// 
			// InTouchApplicationLabel
			// 
			this.InTouchApplicationLabel.Attribute = "InTouchApplication";
			this.InTouchApplicationLabel.BackColor = System.Drawing.Color.Transparent;
			this.InTouchApplicationLabel.Dictionary = null;
			this.InTouchApplicationLabel.Location = new System.Drawing.Point(16, 56);
			this.InTouchApplicationLabel.Name = "InTouchApplicationLabel";
			this.InTouchApplicationLabel.PhraseID = "107";
			this.InTouchApplicationLabel.Size = new System.Drawing.Size(128, 20);
			this.InTouchApplicationLabel.TabIndex = 3;
			this.InTouchApplicationLabel.Text = "Item Browse Path:";
			this.InTouchApplicationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// itemsConfigurationTabPage
			// 
			this.itemsConfigurationTabPage.AutoScroll = true;
			this.itemsConfigurationTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.itemsConfigurationTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.itemsConfigurationTabPage.CausesValidation = false;
			this.itemsConfigurationTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.ScanModeLabel,
																									this.scanModeComboBox,
																									this.AttrListLock,
																									this.browseTagButton,
																									this.removeTagButton,
																									this.addTagButton,
																									this.InTouchTagHeadLabel,
																									this.InTouchTagConfigList});
			this.itemsConfigurationTabPage.Dictionary = "Archestra:InTouchProxy4.aaDCT";
			this.itemsConfigurationTabPage.Location = new System.Drawing.Point(4, 22);
			this.itemsConfigurationTabPage.Name = "itemsConfigurationTabPage";
			this.itemsConfigurationTabPage.PhraseID = "3";
			this.itemsConfigurationTabPage.Size = new System.Drawing.Size(616, 558);
			this.itemsConfigurationTabPage.TabIndex = 1;
			this.itemsConfigurationTabPage.Text = "Items Configuration";
			// 
			// browseTagButton
			// 
			this.browseTagButton.Attribute = null;
			this.browseTagButton.Dictionary = null;
			this.browseTagButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.browseTagButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.browseTagButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.browseTagButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.browseTagButton.Location = new System.Drawing.Point(568, 72);
			this.browseTagButton.Name = "browseTagButton";
			this.browseTagButton.PhraseID = null;
			this.browseTagButton.Size = new System.Drawing.Size(24, 16);
			this.browseTagButton.TabIndex = 19;
			this.browseTagButton.Text = "...";
			this.browseTagButton.Visible = false;
			this.browseTagButton.Click += new System.EventHandler(this.browseTagButton_Click);
			this.browseTagButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.browseTagButton_MouseMove);
			this.browseTagButton.MouseLeave += new System.EventHandler(this.browseTagButton_MouseLeave);
			// 
			// removeTagButton
			// 
			this.removeTagButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.removeTagButton.Attribute = "ItemList";
			this.removeTagButton.BackColor = System.Drawing.Color.Transparent;
			this.removeTagButton.Dictionary = null;
			this.removeTagButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.removeTagButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.removeTagButton.ForeColor = System.Drawing.Color.Transparent;
			this.removeTagButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("removeTagButton.Image")));
			this.removeTagButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.removeTagButton.Location = new System.Drawing.Point(568, 72);
			this.removeTagButton.Name = "removeTagButton";
			this.removeTagButton.PhraseID = null;
			this.removeTagButton.Size = new System.Drawing.Size(32, 16);
			this.removeTagButton.TabIndex = 16;
			this.removeTagButton.Click += new System.EventHandler(this.removeTagButton_Click);
			// 
			// addTagButton
			// 
			this.addTagButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.addTagButton.Attribute = "ItemList";
			this.addTagButton.BackColor = System.Drawing.Color.Transparent;
			this.addTagButton.Dictionary = null;
			this.addTagButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.addTagButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.addTagButton.ForeColor = System.Drawing.Color.Transparent;
			this.addTagButton.Image = ((System.Drawing.Bitmap)(resources.GetObject("addTagButton.Image")));
			this.addTagButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.addTagButton.Location = new System.Drawing.Point(528, 72);
			this.addTagButton.Name = "addTagButton";
			this.addTagButton.PhraseID = null;
			this.addTagButton.Size = new System.Drawing.Size(32, 16);
			this.addTagButton.TabIndex = 15;
			this.addTagButton.Click += new System.EventHandler(this.addTagButton_Click);
			// 
			// InTouchTagHeadLabel
			// 
			this.InTouchTagHeadLabel.Attribute = null;
			this.InTouchTagHeadLabel.BackColor = System.Drawing.Color.Transparent;
			this.InTouchTagHeadLabel.Dictionary = null;
			this.InTouchTagHeadLabel.Location = new System.Drawing.Point(16, 72);
			this.InTouchTagHeadLabel.Name = "InTouchTagHeadLabel";
			this.InTouchTagHeadLabel.PhraseID = null;
			this.InTouchTagHeadLabel.Size = new System.Drawing.Size(434, 20);
			this.InTouchTagHeadLabel.TabIndex = 17;
			this.InTouchTagHeadLabel.Text = "Available attributes:";
			this.InTouchTagHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ScanModeLabel
			// 
			this.ScanModeLabel.Attribute = null;
			this.ScanModeLabel.BackColor = System.Drawing.Color.Transparent;
			this.ScanModeLabel.Dictionary = null;
			this.ScanModeLabel.Location = new System.Drawing.Point(16, 30);
			this.ScanModeLabel.Name = "ScanModeLabel";
			this.ScanModeLabel.PhraseID = null;
			this.ScanModeLabel.Size = new System.Drawing.Size(124, 20);
			this.ScanModeLabel.TabIndex = 18;
			this.ScanModeLabel.Text = "Scan Mode:";
			this.ScanModeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// scanModeComboBox
			// 
			this.scanModeComboBox.Attribute = "ScanMode";
			this.scanModeComboBox.BackColor = System.Drawing.Color.Transparent;
			this.scanModeComboBox.Location = new System.Drawing.Point(154, 30);
			this.scanModeComboBox.Name = "scanModeComboBox";
			this.scanModeComboBox.Size = new System.Drawing.Size(120, 21);
			this.scanModeComboBox.TabIndex = 21;
			this.scanModeComboBox.DropDown += new System.EventHandler(this.scanModeComboBox_DropDown);
			// 
			// InTouchTagConfigList
			// 
			this.InTouchTagConfigList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.InTouchTagConfigList.Dictionary = null;
			this.InTouchTagConfigList.DoubleClickEdit = false;
			this.InTouchTagConfigList.FullRowSelect = true;
			this.InTouchTagConfigList.GridLines = true;
			this.InTouchTagConfigList.HideSelection = false;
			this.InTouchTagConfigList.Location = new System.Drawing.Point(16, 96);
			this.InTouchTagConfigList.Name = "InTouchTagConfigList";
			this.InTouchTagConfigList.ReadOnly = false;
			this.InTouchTagConfigList.RemoveMsgPhraseIDs = "4003,4004";
			this.InTouchTagConfigList.ShowRef = false;
			this.InTouchTagConfigList.Size = new System.Drawing.Size(584, 400);
			this.InTouchTagConfigList.TabIndex = 17;
			this.InTouchTagConfigList.View = System.Windows.Forms.View.Details;
			this.InTouchTagConfigList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.InTouchTagConfigList_AfterLabelEdit);
			this.InTouchTagConfigList.SelectedIndexChanged += new System.EventHandler(this.InTouchTagConfigList_SelectedIndexChanged);
			// 
			// ITAppFolderBrowser
			// 
			this.ITAppFolderBrowser.ShowNetworkFolders = true;
			// 
			// AttrListLock
			// 
			this.AttrListLock.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.AttrListLock.Attribute = "ItemList";
			this.AttrListLock.BackColor = System.Drawing.Color.Transparent;
			this.AttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
			this.AttrListLock.Image = ((System.Drawing.Bitmap)(resources.GetObject("AttrListLock.Image")));
			this.AttrListLock.Location = new System.Drawing.Point(504, 72);
			this.AttrListLock.Name = "AttrListLock";
			this.AttrListLock.Size = new System.Drawing.Size(20, 20);
			this.AttrListLock.TabIndex = 20;
			this.AttrListLock.TabStop = false;
			// 
			// InTouchProxyEditor
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.MainTabControl,
																		  this.CaptionPanel});
			this.Dictionary = "Archestra:InTouchProxy4.aaDCT";
			this.Name = "InTouchProxyEditor";
			this.Size = new System.Drawing.Size(640, 640);
			this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.InTouchProxyEditor_EditorLoaded);
			this.CaptionPanel.ResumeLayout(false);
			this.MainTabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.connectionAlarmGroupPanel.ResumeLayout(false);
			this.itemsConfigurationTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void scanModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

		private void scanModeComboBox_DropDown(object sender, System.EventArgs e)
		{
			string [] lastAttributeEnum;
			string sgAttrs = "";
			string curSG = "";

			System.Array arrSG =  GetData("ScanGroup", "value") as System.Array;
			if((arrSG != null))
				foreach(object obj in arrSG)
				{
					curSG = obj.ToString();
					if(curSG == "") break;
					
					curSG += ".";
					break;
				}
			curSG = "";

			sgAttrs = GetData(curSG + "_SGAttributes", "value") as string;

			GetData(curSG + "_SGAttributesEnum", "value");
			GetData(curSG + "_SGHeaderPhraseIds", "value");
			GetData(curSG + "_SGDictionary", "value");

			// Because curSG was set to empty just above, the attribute names read here carry no
			// prefix, for example "_ScanModeEnum".
			System.Array arrayScanMode = GetData(curSG + "_ScanModeEnum", "value") as System.Array;

			int i=0;
			int j = arrayScanMode.GetUpperBound(0);

			// One slot per enum entry: an upper bound of 2 gives three strings, each converted
			// with Convert.ToString.
			lastAttributeEnum = new string[j+1];
			for (i = arrayScanMode.GetLowerBound(0); i<=j; i++)
				lastAttributeEnum[i] = Convert.ToString(arrayScanMode.GetValue(i));

			if ((sgAttrs != null) && (sgAttrs.Length > 0))
			{
				string [] sgAttrArray = sgAttrs.Split(DELIMITER);
			}
		}

		private void connectionAlarmCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Only Checked enables the priority controls; Unchecked and Indeterminate both disable
			// the panel.
			connectionAlarmGroupPanel.Enabled = (connectionAlarmCheckBox.CheckState == CheckState.Checked);
		}

		private void addTagButton_Click(object sender, System.EventArgs e)
		{
			InTouchTagConfigList.ShowAddBox();
			// The browse button is offered only when a browse path exists, because that path is
			// passed to the tag browser.
			if(InTouchApplicationTextBox.Text != "")
			{
				int x, y;
				// Aligns the button with the list's right client edge: for a list at X 16, client
				// width 580 and button width 24, x is 572.
				x = InTouchTagConfigList.Bounds.X + InTouchTagConfigList.ClientSize.Width - browseTagButton.Width;
				// Uses the last row's top, which is the row ShowAddBox just added, offset by the
				// list's own position.
				y = InTouchTagConfigList.Bounds.Y + InTouchTagConfigList.Items[InTouchTagConfigList.Items.Count - 1].Bounds.Y;
				browseTagButton.Location = new Point(x, y);
				browseTagButton.Show();
			}
		}

		private void removeTagButton_Click(object sender, System.EventArgs e)
		{
			// Disables the button only if a row was actually removed and no selection remains.
			if(InTouchTagConfigList.RemoveItem() && InTouchTagConfigList.SelectedItems.Count == 0)
			{
				removeTagButton.Enabled = false;			
			}
		}

		private void browseTagButton_Click(object sender, System.EventArgs e)
		{
			browseTagButton.Hide();
			// The external browser is reached through GetData, with the control name in the key
			// and the browse path as the argument; a null or empty result adds nothing.
			Array tagList = GetData("IExternalBrowser:" 
				+ "InTouchTagBrowser.ITTagBrowserControl", InTouchApplicationTextBox.Text) as Array;

			if(tagList != null && tagList.Length > 0)
			{
				// Copies the tags into an object array because AddList takes one.
				object[] arrayData = new object[ tagList.Length ];
				tagList.CopyTo( arrayData, 0 );
			
				// before we step into possible time consuming operations
				// let's better refresh the UI...
				Refresh();

				Cursor.Current = Cursors.WaitCursor;
				
				// add into the grid
				InTouchTagConfigList.AddList(arrayData);

				Cursor.Current = Cursors.Default;

			}
		}

		private void InTouchTagConfigList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Removal needs both an editable editor and at least one selected row.
			removeTagButton.Enabled =  !this.ReadOnly && ( InTouchTagConfigList.SelectedItems.Count > 0 );
		}

		private void browseTagButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			m_bMouseOnbrowseTagButton = true;
		}

		private void browseTagButton_MouseLeave(object sender, System.EventArgs e)
		{
			m_bMouseOnbrowseTagButton = false;
		}

		private void InTouchTagConfigList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			if(!m_bMouseOnbrowseTagButton)
				browseTagButton.Hide();
		}

		private void InTouchProxyEditor_EditorLoaded(object sender, System.EventArgs e)
		{
			// Replaces the designer's fixed label text with phrases from the editor's dictionary.
			this.ScanModeLabel.Text      = Convert.ToString(GetLocalizedText("4008", this.Dictionary));
			this.InTouchTagHeadLabel.Text = Convert.ToString(GetLocalizedText("4005", this.Dictionary));

			this.addTagButton.Enabled = (!this.ReadOnly);

			// When the list is editable and non-empty, the first row is selected so the enabled
			// remove button has a target.
			if(this.ReadOnly || this.InTouchTagConfigList.Items.Count == 0)
				this.removeTagButton.Enabled = false;
			else
			{
				this.InTouchTagConfigList.SelectFirstItem();
				this.removeTagButton.Enabled = true;
			}

			// The unboxing cast needs GetData to return a bool for "valuereadonly".
			InTouchTagConfigList.ReadOnly =
				(bool)GetData("ItemList", "valuereadonly");
		}

		private void ITAppFolderBrowseButton_Click(object sender, System.EventArgs e)
		{
			if (InTouchNodeTextBox.Text != "") 
			{
				// A node name limits browsing to that machine's network shares: node "NODE1"
				// starts at "\\NODE1".
				ITAppFolderBrowser.InitFolder = @"\\" + InTouchNodeTextBox.Text;
				ITAppFolderBrowser.NetShareOnly = true;
			}
			else 
			{
				ITAppFolderBrowser.InitFolder = @"\";
				ITAppFolderBrowser.NetShareOnly = false;
			}
			// The path text box changes only when the dialog returns OK.
			if(DialogResult.OK == ITAppFolderBrowser.ShowDialog()) 
			{
				InTouchApplicationTextBox.Text = ITAppFolderBrowser.DirectoryPath;
			}
		}

		private void ITRuntimeNodeBrowseButton_Click(object sender, System.EventArgs e)
		{
			ArchestraEditorFramework.aaComputerBrowserControl m_objAaComputerBrowserControl = new ArchestraEditorFramework.aaComputerBrowserControl();
			string sComputer = m_objAaComputerBrowserControl.GetComputer(this);
			// An empty result means no computer was chosen, and the node text is kept.
			if (sComputer != "")
				this.InTouchNodeTextBox.Text = sComputer;
		}
	}
}
