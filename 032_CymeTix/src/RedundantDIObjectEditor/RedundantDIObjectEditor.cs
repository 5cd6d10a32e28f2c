/*
 * Provides the editor form for a redundant DI object. A General tab ties primary and backup DI
 * source names and alarm settings to object attributes. Three more tabs manage scan groups, block
 * reads and block writes, each as a parent list of primitives with a child list of item
 * attributes. HandleParentChanged is the shared routine that initial load, tab entry, parent
 * selection, rename and removal all call to point a child list, its header and its buttons at the
 * selected parent and to enable controls. Copy operations write a request to a pseudo-attribute
 * with SetData and read the reply back with GetData, so each write must come before its read. The
 * last selected parent of each tab is kept in fields that the copy-attribute handlers read later.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ArchestraEditorFramework;

namespace RedundantDIObjectEditor
{
	/// <summary>
	/// Derives from aaBaseEditorForm, whose SetData, GetData, ReadOnly, Dictionary, localization
	/// and logging members this class uses to read and write the edited object's attributes.
	/// </summary>
	public class RedundantDIObjectEditor : aaBaseEditorForm
	{
		/// <summary>
		/// Display text for the primitive whose real name is empty. The scan group list shows it
		/// through DefaultName, and the copy code maps it back to an empty name or to the bare
		/// ItemList attribute.
		/// </summary>
		private const string strDefaultPrimitiveName = "<Default>";

		private ArchestraEditorFramework.aaTabPage generalTabPage;
        private ArchestraEditorFramework.aaLabel aaBackupDIObjectPrompt;
        private DISourceCombo.aaComboTextBox aaBackupDIObject;
        private ArchestraEditorFramework.aaLockIcon aaBackupDIObjectLock;
        private ArchestraEditorFramework.aaSecurityClassificationIcon BackupDISecurityIcon;
        private ArchestraEditorFramework.aaLabel aaPrimaryDIObjectPrompt;
        private DISourceCombo.aaComboTextBox aaPrimaryDIObject;
        private ArchestraEditorFramework.aaLockIcon aaPrimaryDIObjectLock;
        private ArchestraEditorFramework.aaSecurityClassificationIcon PrimaryDISecurityIcon;
        private ArchestraEditorFramework.aaCheckBox detectConnectionAlarmCheckBox;
        private ArchestraEditorFramework.aaLockIcon detectConnectionAlarmLockIcon;
        private System.Windows.Forms.Panel detectConnectionAlarmGroupPanel;
        private ArchestraEditorFramework.aaLockIcon connectionAlarmPriorityLockIcon;
        private ArchestraEditorFramework.aaTextBox connectionAlarmPriorityTextBox;
        private ArchestraEditorFramework.aaLabel connectionAlarmPriorityLabel;
        private ArchestraEditorFramework.aaTextBox restartMaxTextBox;
        private ArchestraEditorFramework.aaLabel restartMaxLabel;
        private ArchestraEditorFramework.aaSecurityClassificationIcon restartMaxSecurityIcon;
        private ArchestraEditorFramework.aaLockIcon restartMaxLockIcon;
        private ArchestraEditorFramework.aaSecurityClassificationIcon restartResetSecuritySecurityIcon;
        private ArchestraEditorFramework.aaLabel restartResetSecurityLabel;
        private ArchestraEditorFramework.aaLabel lblForceFailOverSecurity;
        private ArchestraEditorFramework.aaSecurityClassificationIcon forceFailOverSecurityIcon;
        private ArchestraEditorFramework.aaCheckBox detectSwitchoverAlarmCheckBox;
        private ArchestraEditorFramework.aaLockIcon detectSwitchoverAlarmLockIcon;
        private System.Windows.Forms.Panel detectSwitchoverAlarmGroupPanel;
        private ArchestraEditorFramework.aaLockIcon switchoverAlarmLockIcon;
        private ArchestraEditorFramework.aaTextBox switchoverAlarmTextBox;
        private ArchestraEditorFramework.aaLabel switchoverAlarmLabel;
		private ArchestraEditorFramework.aaTabPage scanGroupTabPage;
		private ArchestraEditorFramework.aaTabPage blockReadTabPage;
		private ArchestraEditorFramework.aaTabPage blockWriteTabPage;
        private ArchestraEditorFramework.aaButton removeScanGroupButton;
        private ArchestraEditorFramework.aaButton addScanGroupButton;
        private ArchestraEditorFramework.aaButton addScanGroupItemButton;
        private ArchestraEditorFramework.aaButton removeScanGroupItemButton;
		private ArchestraEditorFramework.aaDynamicPrimitiveList scanGroupList;
		private ArchestraEditorFramework.aaDynamicAttributeList scanGroupItemList;
		private ArchestraEditorFramework.aaLabel scanGroupAttributeHeadLabel;
        private System.ComponentModel.Container components = null;
		private ArchestraEditorFramework.aaDynamicPrimitiveList blockReadList;
		private ArchestraEditorFramework.aaDynamicAttributeList blockReadItemList;
		private ArchestraEditorFramework.aaButton removeBlockReadButton;
		private ArchestraEditorFramework.aaButton addBlockReadButton;
		private ArchestraEditorFramework.aaButton removeBlockReadItemButton;
		private ArchestraEditorFramework.aaButton addBlockReadItemButton;
		private ArchestraEditorFramework.aaLabel blockReadAttributeHeadLabel;
		private ArchestraEditorFramework.aaDynamicPrimitiveList blockWriteList;
		private ArchestraEditorFramework.aaDynamicAttributeList blockWriteItemList;
		private ArchestraEditorFramework.aaButton removeBlockWriteButton;
		private ArchestraEditorFramework.aaButton addBlockWriteButton;
		private ArchestraEditorFramework.aaButton removeBlockWriteItemButton;
		private ArchestraEditorFramework.aaButton addBlockWriteItemButton;
		private ArchestraEditorFramework.aaLabel blockWriteAttributeHeadLabel;
		private ArchestraEditorFramework.aaLabel blockReadHeadLabel;
		private ArchestraEditorFramework.aaLabel scanGroupHeadLabel;
		private ArchestraEditorFramework.aaLabel blockWriteHeadLabel;

		/// <summary>
		/// Last selected parent per tab, set by HandleParentChanged and read by the copy-attribute
		/// handlers to build "&lt;source&gt;.&lt;name&gt;" strings.
		/// </summary>
		private string m_strScanGroupSelected = "";
		private string m_strBlockReadSelected ="";
		private string m_strBlockWriteSelected="";
		/// <summary>
		/// Header prefix used when a parent is selected, followed by the parent name; loaded from
		/// the dictionary in the EditorLoaded handler.
		/// </summary>
		private string m_sAttrHeader;
		/// <summary>
		/// The list locks stay bound to a fixed list attribute. The attribute-list locks start with
		/// no attribute and are given the selected parent's ItemList attribute by
		/// HandleParentChanged.
		/// </summary>
		private ArchestraEditorFramework.aaLockIcon SGListLock;
		private ArchestraEditorFramework.aaLockIcon SGAttrListLock;
		private ArchestraEditorFramework.aaLockIcon BRAttrListLock;
		private ArchestraEditorFramework.aaLockIcon BRListLock;
		private ArchestraEditorFramework.aaLockIcon BWListLock;
		private ArchestraEditorFramework.aaLockIcon BWAttrListLock;
		/// <summary>
		/// Per-tab copy buttons: two copy item attributes from the primary or backup source into
		/// the selected parent, and btnCopySC, btnCopyBR and btnCopyBW copy primitives common to
		/// both sources.
		/// </summary>
		private System.Windows.Forms.Button btnCopySGAttrFromPrimary;
		private System.Windows.Forms.Button btnCopySGAttrFromBackup;
		/// <summary>
		/// Header text shown on the child list when no parent is selected.
		/// </summary>
		private string m_sAttrGenHeader;
		private System.Windows.Forms.Button btnCopyBRAttrFromPrimary;
		private System.Windows.Forms.Button btnCopyBRFromBackup;
		private System.Windows.Forms.Button btnCopyBWAttributesFromPrimary;
		private System.Windows.Forms.Button btnCopyBWFromBackup;
		private System.Windows.Forms.Button btnCopySC;
		private System.Windows.Forms.Button btnCopyBR;
		private System.Windows.Forms.Button btnCopyBW;

        public RedundantDIObjectEditor()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Runs when the framework raises EditorLoaded. It loads localized header texts by phrase
        /// ID, sets copy-button state from the source names, then syncs each tab through
        /// HandleParentChanged so every child list matches its parent's current selection.
        /// </summary>
        private void RedundantDIObjectEditor_EditorLoaded(object sender, System.EventArgs e)
		{
			// Both header fields must be filled before the HandleParentChanged calls below,
			// because those calls write them into the child-list headers.
			m_sAttrHeader = Convert.ToString(GetLocalizedText("5028", this.Dictionary));
			m_sAttrGenHeader = Convert.ToString(GetLocalizedText("5029", this.Dictionary));
			//Scan Group Text
			scanGroupHeadLabel.Text = Convert.ToString(GetLocalizedText("5030", this.Dictionary));
			//Block Read Text
			blockReadHeadLabel.Text = Convert.ToString(GetLocalizedText("5031",this.Dictionary));
			//Block Write Text
			blockWriteHeadLabel.Text = Convert.ToString(GetLocalizedText("5032",this.Dictionary));

            // HandleParentChanged below overrides these values for each tab, based on the
            // selection state.
            EnableCopyButtons();

			#region IF SCAN GROUP LIST HAS CHANGED
			// ListName must equal the parent list attribute name. HandleParentChanged passes it to
			// GetData for the list's read-only state and uses it to choose which selected-name
			// field to update.
			HandleParentChanged("ScanGroupList",
				scanGroupList,
				removeScanGroupButton,
				scanGroupItemList,
				scanGroupAttributeHeadLabel,
				addScanGroupItemButton,
				removeScanGroupItemButton,
				SGAttrListLock,
				btnCopySGAttrFromPrimary,
				btnCopySGAttrFromBackup,
				btnCopySC,
                this.addScanGroupButton);
			#endregion

            // Each tooltip is keyed by the pseudo-attribute name that the button's handler writes
            // through.
            this.SetToolTip(this.btnCopySGAttrFromPrimary, "_CopyAttributes");
            this.SetToolTip(this.btnCopySGAttrFromBackup, "_CopyAttributes");
            this.SetToolTip(this.btnCopySC, "_CopyPrimitives");

			#region IF BLOCK READ LIST HAS CHANGED
			HandleParentChanged("BlockReadList",
				blockReadList,
				removeBlockReadButton,
				blockReadItemList,
				blockReadAttributeHeadLabel,
				addBlockReadItemButton,
				removeBlockReadItemButton,
				BRAttrListLock,
				btnCopyBRAttrFromPrimary,
				btnCopyBRFromBackup,
				btnCopyBR,
                this.addBlockReadButton);
			#endregion

            this.SetToolTip(this.btnCopyBRAttrFromPrimary, "_CopyAttributes");
            this.SetToolTip(this.btnCopyBRFromBackup, "_CopyAttributes");
            this.SetToolTip(this.btnCopyBR, "_CopyPrimitives");

			#region IF BLOCK WRITE LIST HAS CHANGED
			HandleParentChanged("BlockWriteList",
				blockWriteList,
				removeBlockWriteButton,
				blockWriteItemList,
				blockWriteAttributeHeadLabel,
				addBlockWriteItemButton,
				removeBlockWriteItemButton,
				BWAttrListLock,
				btnCopyBWAttributesFromPrimary,
				btnCopyBWFromBackup,
				btnCopyBW,
                this.addBlockWriteButton);
			#endregion

            this.SetToolTip(this.btnCopyBWAttributesFromPrimary, "_CopyAttributes");
            this.SetToolTip(this.btnCopyBWFromBackup, "_CopyAttributes");
            this.SetToolTip(this.btnCopyBW, "_CopyPrimitives");

			// Add buttons depend only on the editor's read-only flag.
			this.addScanGroupButton.Enabled = !this.ReadOnly;
			this.addBlockReadButton.Enabled = !this.ReadOnly;
			this.addBlockWriteButton.Enabled = !this.ReadOnly;

			// Adding an item also needs at least one parent in the list. For example, an empty
			// scan group list leaves addScanGroupItemButton disabled even when the editor is
			// editable.
			this.addScanGroupItemButton.Enabled = (!this.ReadOnly) && this.scanGroupList.Items.Count != 0;
			this.addBlockReadItemButton.Enabled = (!this.ReadOnly) && this.blockReadList.Items.Count != 0;
			this.addBlockWriteItemButton.Enabled = (!this.ReadOnly) && this.blockWriteList.Items.Count != 0;
		}

		/// <summary>
		/// Disposes the designer component container before the base form's own disposal.
		/// InitializeComponent never assigns components, so it stays null here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows UI control coding block
        /// <summary>
        /// Builds the four tabs. Each control's Attribute names the object attribute it is tied to,
        /// and PhraseID or Dictionary select its localized text. SuspendLayout and ResumeLayout
        /// bracket the setup so layout does not run while children are added. Only the scan group
        /// list sets DefaultName, so only that list shows its nameless primitive as
        /// &lt;Default&gt;.
        /// </summary>
        private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RedundantDIObjectEditor));
            this.aaBackupDIObjectPrompt = new ArchestraEditorFramework.aaLabel();
            this.aaBackupDIObject = new DISourceCombo.aaComboTextBox();
            this.aaBackupDIObjectLock = new ArchestraEditorFramework.aaLockIcon();
            this.aaPrimaryDIObjectPrompt = new ArchestraEditorFramework.aaLabel();
            this.aaPrimaryDIObject = new DISourceCombo.aaComboTextBox();
            this.aaPrimaryDIObjectLock = new ArchestraEditorFramework.aaLockIcon();
            this.PrimaryDISecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.BackupDISecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
            this.detectConnectionAlarmGroupPanel = new System.Windows.Forms.Panel();
            this.connectionAlarmPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.connectionAlarmPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.connectionAlarmPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.detectConnectionAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.detectConnectionAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.detectSwitchoverAlarmCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.detectSwitchoverAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.detectSwitchoverAlarmGroupPanel = new System.Windows.Forms.Panel();
            this.switchoverAlarmLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.switchoverAlarmTextBox = new ArchestraEditorFramework.aaTextBox();
            this.switchoverAlarmLabel = new ArchestraEditorFramework.aaLabel();
            this.restartMaxSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.restartMaxLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.restartMaxTextBox = new ArchestraEditorFramework.aaTextBox();
            this.restartMaxLabel = new ArchestraEditorFramework.aaLabel();
            this.restartResetSecurityLabel = new ArchestraEditorFramework.aaLabel();
            this.restartResetSecuritySecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.forceFailOverSecurityIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.lblForceFailOverSecurity = new ArchestraEditorFramework.aaLabel();
            this.scanGroupTabPage = new ArchestraEditorFramework.aaTabPage();
            this.btnCopySC = new System.Windows.Forms.Button();
            this.btnCopySGAttrFromBackup = new System.Windows.Forms.Button();
            this.btnCopySGAttrFromPrimary = new System.Windows.Forms.Button();
            this.SGAttrListLock = new ArchestraEditorFramework.aaLockIcon();
            this.SGListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeScanGroupItemButton = new ArchestraEditorFramework.aaButton();
            this.addScanGroupItemButton = new ArchestraEditorFramework.aaButton();
            this.removeScanGroupButton = new ArchestraEditorFramework.aaButton();
            this.addScanGroupButton = new ArchestraEditorFramework.aaButton();
            this.scanGroupAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.scanGroupItemList = new ArchestraEditorFramework.aaDynamicAttributeList();
            this.scanGroupList = new ArchestraEditorFramework.aaDynamicPrimitiveList();
            this.scanGroupHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockReadTabPage = new ArchestraEditorFramework.aaTabPage();
            this.btnCopyBR = new System.Windows.Forms.Button();
            this.btnCopyBRFromBackup = new System.Windows.Forms.Button();
            this.btnCopyBRAttrFromPrimary = new System.Windows.Forms.Button();
            this.BRAttrListLock = new ArchestraEditorFramework.aaLockIcon();
            this.BRListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeBlockReadItemButton = new ArchestraEditorFramework.aaButton();
            this.addBlockReadItemButton = new ArchestraEditorFramework.aaButton();
            this.removeBlockReadButton = new ArchestraEditorFramework.aaButton();
            this.addBlockReadButton = new ArchestraEditorFramework.aaButton();
            this.blockReadHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockReadAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockReadItemList = new ArchestraEditorFramework.aaDynamicAttributeList();
            this.blockReadList = new ArchestraEditorFramework.aaDynamicPrimitiveList();
            this.blockWriteTabPage = new ArchestraEditorFramework.aaTabPage();
            this.btnCopyBW = new System.Windows.Forms.Button();
            this.btnCopyBWFromBackup = new System.Windows.Forms.Button();
            this.btnCopyBWAttributesFromPrimary = new System.Windows.Forms.Button();
            this.BWListLock = new ArchestraEditorFramework.aaLockIcon();
            this.BWAttrListLock = new ArchestraEditorFramework.aaLockIcon();
            this.removeBlockWriteItemButton = new ArchestraEditorFramework.aaButton();
            this.addBlockWriteItemButton = new ArchestraEditorFramework.aaButton();
            this.removeBlockWriteButton = new ArchestraEditorFramework.aaButton();
            this.addBlockWriteButton = new ArchestraEditorFramework.aaButton();
            this.blockWriteAttributeHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.blockWriteItemList = new ArchestraEditorFramework.aaDynamicAttributeList();
            this.blockWriteList = new ArchestraEditorFramework.aaDynamicPrimitiveList();
            this.blockWriteHeadLabel = new ArchestraEditorFramework.aaLabel();
            this.MainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.detectConnectionAlarmGroupPanel.SuspendLayout();
            this.detectSwitchoverAlarmGroupPanel.SuspendLayout();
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
            this.MainTabControl.TabIndex = 1;
            // 
            // aaBackupDIObjectPrompt
            // 
            this.aaBackupDIObjectPrompt.Attribute = "DISourceBackup";
            this.aaBackupDIObjectPrompt.BackColor = System.Drawing.Color.Transparent;
            this.aaBackupDIObjectPrompt.Dictionary = null;
            this.aaBackupDIObjectPrompt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaBackupDIObjectPrompt.Location = new System.Drawing.Point(8, 64);
            this.aaBackupDIObjectPrompt.Name = "aaBackupDIObjectPrompt";
            this.aaBackupDIObjectPrompt.PhraseID = "aaBackupDIObjectPrompt";
            this.aaBackupDIObjectPrompt.Size = new System.Drawing.Size(136, 20);
            this.aaBackupDIObjectPrompt.TabIndex = 2;
            this.aaBackupDIObjectPrompt.Text = "Backup DI Source:";
            this.aaBackupDIObjectPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaBackupDIObject
            // 
            this.aaBackupDIObject.Attribute = "DISourceBackup";
            this.aaBackupDIObject.BackColor = System.Drawing.Color.Transparent;
            this.aaBackupDIObject.Location = new System.Drawing.Point(168, 64);
            this.aaBackupDIObject.Name = "aaBackupDIObject";
            this.aaBackupDIObject.Size = new System.Drawing.Size(320, 25);
            this.aaBackupDIObject.TabIndex = 3;
            this.aaBackupDIObject.DropDown += new System.EventHandler(this.aaBackupDIObject_DropDown);
            this.aaBackupDIObject.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.aaBackupDIObject_DataChanged);
            // 
            // aaBackupDIObjectLock
            // 
            this.aaBackupDIObjectLock.Attribute = "DISourceBackup";
            this.aaBackupDIObjectLock.BackColor = System.Drawing.Color.Transparent;
            this.aaBackupDIObjectLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaBackupDIObjectLock.Image = ((System.Drawing.Image)(resources.GetObject("aaBackupDIObjectLock.Image")));
            this.aaBackupDIObjectLock.Location = new System.Drawing.Point(496, 64);
            this.aaBackupDIObjectLock.Name = "aaBackupDIObjectLock";
            this.aaBackupDIObjectLock.Size = new System.Drawing.Size(20, 20);
            this.aaBackupDIObjectLock.TabIndex = 3;
            this.aaBackupDIObjectLock.TabStop = false;
            // 
            // aaPrimaryDIObjectPrompt
            // 
            this.aaPrimaryDIObjectPrompt.Attribute = "DISourcePrimary";
            this.aaPrimaryDIObjectPrompt.BackColor = System.Drawing.Color.Transparent;
            this.aaPrimaryDIObjectPrompt.Dictionary = null;
            this.aaPrimaryDIObjectPrompt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaPrimaryDIObjectPrompt.Location = new System.Drawing.Point(8, 24);
            this.aaPrimaryDIObjectPrompt.Name = "aaPrimaryDIObjectPrompt";
            this.aaPrimaryDIObjectPrompt.PhraseID = "aaPrimaryDIObjectPrompt";
            this.aaPrimaryDIObjectPrompt.Size = new System.Drawing.Size(128, 20);
            this.aaPrimaryDIObjectPrompt.TabIndex = 0;
            this.aaPrimaryDIObjectPrompt.Text = "Primary DI Source:";
            this.aaPrimaryDIObjectPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaPrimaryDIObject
            // 
            this.aaPrimaryDIObject.Attribute = "DISourcePrimary";
            this.aaPrimaryDIObject.BackColor = System.Drawing.Color.Transparent;
            this.aaPrimaryDIObject.Location = new System.Drawing.Point(168, 24);
            this.aaPrimaryDIObject.Name = "aaPrimaryDIObject";
            this.aaPrimaryDIObject.Size = new System.Drawing.Size(320, 25);
            this.aaPrimaryDIObject.TabIndex = 1;
            this.aaPrimaryDIObject.DropDown += new System.EventHandler(this.aaPrimaryDIObject_DropDown);
            this.aaPrimaryDIObject.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.aaPrimaryDIObject_DataChanged);
            // 
            // aaPrimaryDIObjectLock
            // 
            this.aaPrimaryDIObjectLock.Attribute = "DISourcePrimary";
            this.aaPrimaryDIObjectLock.BackColor = System.Drawing.Color.Transparent;
            this.aaPrimaryDIObjectLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaPrimaryDIObjectLock.Image = ((System.Drawing.Image)(resources.GetObject("aaPrimaryDIObjectLock.Image")));
            this.aaPrimaryDIObjectLock.Location = new System.Drawing.Point(496, 24);
            this.aaPrimaryDIObjectLock.Name = "aaPrimaryDIObjectLock";
            this.aaPrimaryDIObjectLock.Size = new System.Drawing.Size(20, 20);
            this.aaPrimaryDIObjectLock.TabIndex = 4;
            this.aaPrimaryDIObjectLock.TabStop = false;
            // 
            // PrimaryDISecurityIcon
            // 
            this.PrimaryDISecurityIcon.Attribute = "DISourcePrimary";
            this.PrimaryDISecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.PrimaryDISecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrimaryDISecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("PrimaryDISecurityIcon.Image")));
            this.PrimaryDISecurityIcon.Location = new System.Drawing.Point(528, 24);
            this.PrimaryDISecurityIcon.Name = "PrimaryDISecurityIcon";
            this.PrimaryDISecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.PrimaryDISecurityIcon.TabIndex = 21;
            this.PrimaryDISecurityIcon.TabStop = false;
            // 
            // BackupDISecurityIcon
            // 
            this.BackupDISecurityIcon.Attribute = "DISourceBackup";
            this.BackupDISecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.BackupDISecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackupDISecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("BackupDISecurityIcon.Image")));
            this.BackupDISecurityIcon.Location = new System.Drawing.Point(528, 64);
            this.BackupDISecurityIcon.Name = "BackupDISecurityIcon";
            this.BackupDISecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.BackupDISecurityIcon.TabIndex = 22;
            this.BackupDISecurityIcon.TabStop = false;
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.generalTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.generalTabPage.CausesValidation = false;
            this.generalTabPage.Controls.Add(this.aaBackupDIObjectPrompt);
            this.generalTabPage.Controls.Add(this.aaBackupDIObject);
            this.generalTabPage.Controls.Add(this.aaBackupDIObjectLock);
            this.generalTabPage.Controls.Add(this.aaPrimaryDIObjectPrompt);
            this.generalTabPage.Controls.Add(this.aaPrimaryDIObject);
            this.generalTabPage.Controls.Add(this.aaPrimaryDIObjectLock);
            this.generalTabPage.Controls.Add(this.PrimaryDISecurityIcon);
            this.generalTabPage.Controls.Add(this.BackupDISecurityIcon);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmGroupPanel);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmLockIcon);
            this.generalTabPage.Controls.Add(this.detectConnectionAlarmCheckBox);
            this.generalTabPage.Controls.Add(this.detectSwitchoverAlarmCheckBox);
            this.generalTabPage.Controls.Add(this.detectSwitchoverAlarmLockIcon);
            this.generalTabPage.Controls.Add(this.detectSwitchoverAlarmGroupPanel);
            this.generalTabPage.Controls.Add(this.restartMaxSecurityIcon);
            this.generalTabPage.Controls.Add(this.restartMaxLockIcon);
            this.generalTabPage.Controls.Add(this.restartMaxTextBox);
            this.generalTabPage.Controls.Add(this.restartMaxLabel);
            this.generalTabPage.Controls.Add(this.restartResetSecurityLabel);
            this.generalTabPage.Controls.Add(this.restartResetSecuritySecurityIcon);
            this.generalTabPage.Controls.Add(this.forceFailOverSecurityIcon);
            this.generalTabPage.Controls.Add(this.lblForceFailOverSecurity);
            this.generalTabPage.Dictionary = "Archestra:RedundantDIObject2.aaDCT";
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.PhraseID = "1";
            this.generalTabPage.Size = new System.Drawing.Size(616, 558);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            this.generalTabPage.Leave += new System.EventHandler(this.generalTabPage_Leave);
            // 
            // detectConnectionAlarmGroupPanel
            // 
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityLockIcon);
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityTextBox);
            this.detectConnectionAlarmGroupPanel.Controls.Add(this.connectionAlarmPriorityLabel);
            this.detectConnectionAlarmGroupPanel.Enabled = false;
            this.detectConnectionAlarmGroupPanel.Location = new System.Drawing.Point(16, 136);
            this.detectConnectionAlarmGroupPanel.Name = "detectConnectionAlarmGroupPanel";
            this.detectConnectionAlarmGroupPanel.Size = new System.Drawing.Size(560, 40);
            this.detectConnectionAlarmGroupPanel.TabIndex = 5;
            // 
            // connectionAlarmPriorityLockIcon
            // 
            this.connectionAlarmPriorityLockIcon.Attribute = "ConnectionAlarm.Priority";
            this.connectionAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.connectionAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connectionAlarmPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("connectionAlarmPriorityLockIcon.Image")));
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
            this.connectionAlarmPriorityTextBox.Size = new System.Drawing.Size(72, 24);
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
            // detectConnectionAlarmLockIcon
            // 
            this.detectConnectionAlarmLockIcon.Attribute = "ConnectionAlarm.Alarmed";
            this.detectConnectionAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.detectConnectionAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detectConnectionAlarmLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("detectConnectionAlarmLockIcon.Image")));
            this.detectConnectionAlarmLockIcon.Location = new System.Drawing.Point(496, 104);
            this.detectConnectionAlarmLockIcon.Name = "detectConnectionAlarmLockIcon";
            this.detectConnectionAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.detectConnectionAlarmLockIcon.TabIndex = 28;
            this.detectConnectionAlarmLockIcon.TabStop = false;
            // 
            // detectConnectionAlarmCheckBox
            // 
            this.detectConnectionAlarmCheckBox.Attribute = "ConnectionAlarm.Alarmed";
            this.detectConnectionAlarmCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.detectConnectionAlarmCheckBox.Dictionary = null;
            this.detectConnectionAlarmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.detectConnectionAlarmCheckBox.Location = new System.Drawing.Point(16, 104);
            this.detectConnectionAlarmCheckBox.Name = "detectConnectionAlarmCheckBox";
            this.detectConnectionAlarmCheckBox.PhraseID = "115";
            this.detectConnectionAlarmCheckBox.Size = new System.Drawing.Size(272, 16);
            this.detectConnectionAlarmCheckBox.TabIndex = 4;
            this.detectConnectionAlarmCheckBox.Text = "Detect Connection Alarm";
            this.detectConnectionAlarmCheckBox.CheckStateChanged += new System.EventHandler(this.detectConnectionAlarmCheckBox_CheckStateChanged);
            // 
            // detectSwitchoverAlarmCheckBox
            // 
            this.detectSwitchoverAlarmCheckBox.Attribute = "SwitchoverAlarm.Alarmed";
            this.detectSwitchoverAlarmCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.detectSwitchoverAlarmCheckBox.Dictionary = null;
            this.detectSwitchoverAlarmCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.detectSwitchoverAlarmCheckBox.Location = new System.Drawing.Point(16, 280);
            this.detectSwitchoverAlarmCheckBox.Name = "detectSwitchoverAlarmCheckBox";
            this.detectSwitchoverAlarmCheckBox.PhraseID = "117";
            this.detectSwitchoverAlarmCheckBox.Size = new System.Drawing.Size(280, 24);
            this.detectSwitchoverAlarmCheckBox.TabIndex = 9;
            this.detectSwitchoverAlarmCheckBox.Text = "Detect Switchover Alarm";
            this.detectSwitchoverAlarmCheckBox.CheckStateChanged += new System.EventHandler(this.detectSwitchoverAlarmCheckBox_CheckStateChanged);
            // 
            // detectSwitchoverAlarmLockIcon
            // 
            this.detectSwitchoverAlarmLockIcon.Attribute = "SwitchoverAlarm.Alarmed";
            this.detectSwitchoverAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.detectSwitchoverAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detectSwitchoverAlarmLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("detectSwitchoverAlarmLockIcon.Image")));
            this.detectSwitchoverAlarmLockIcon.Location = new System.Drawing.Point(496, 280);
            this.detectSwitchoverAlarmLockIcon.Name = "detectSwitchoverAlarmLockIcon";
            this.detectSwitchoverAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.detectSwitchoverAlarmLockIcon.TabIndex = 24;
            this.detectSwitchoverAlarmLockIcon.TabStop = false;
            // 
            // detectSwitchoverAlarmGroupPanel
            // 
            this.detectSwitchoverAlarmGroupPanel.Controls.Add(this.switchoverAlarmLockIcon);
            this.detectSwitchoverAlarmGroupPanel.Controls.Add(this.switchoverAlarmTextBox);
            this.detectSwitchoverAlarmGroupPanel.Controls.Add(this.switchoverAlarmLabel);
            this.detectSwitchoverAlarmGroupPanel.Enabled = false;
            this.detectSwitchoverAlarmGroupPanel.Location = new System.Drawing.Point(16, 312);
            this.detectSwitchoverAlarmGroupPanel.Name = "detectSwitchoverAlarmGroupPanel";
            this.detectSwitchoverAlarmGroupPanel.Size = new System.Drawing.Size(560, 40);
            this.detectSwitchoverAlarmGroupPanel.TabIndex = 10;
            // 
            // switchoverAlarmLockIcon
            // 
            this.switchoverAlarmLockIcon.Attribute = "SwitchoverAlarm.Priority";
            this.switchoverAlarmLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.switchoverAlarmLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.switchoverAlarmLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("switchoverAlarmLockIcon.Image")));
            this.switchoverAlarmLockIcon.Location = new System.Drawing.Point(480, 8);
            this.switchoverAlarmLockIcon.Name = "switchoverAlarmLockIcon";
            this.switchoverAlarmLockIcon.Size = new System.Drawing.Size(20, 20);
            this.switchoverAlarmLockIcon.TabIndex = 116;
            this.switchoverAlarmLockIcon.TabStop = false;
            // 
            // switchoverAlarmTextBox
            // 
            this.switchoverAlarmTextBox.Attribute = "SwitchoverAlarm.Priority";
            this.switchoverAlarmTextBox.BackColor = System.Drawing.Color.Transparent;
            this.switchoverAlarmTextBox.Location = new System.Drawing.Point(152, 8);
            this.switchoverAlarmTextBox.MaxLength = 0;
            this.switchoverAlarmTextBox.Name = "switchoverAlarmTextBox";
            this.switchoverAlarmTextBox.Size = new System.Drawing.Size(72, 24);
            this.switchoverAlarmTextBox.TabIndex = 1;
            this.switchoverAlarmTextBox.Text = "";
            // 
            // switchoverAlarmLabel
            // 
            this.switchoverAlarmLabel.Attribute = "SwitchoverAlarm.Priority";
            this.switchoverAlarmLabel.BackColor = System.Drawing.Color.Transparent;
            this.switchoverAlarmLabel.Dictionary = null;
            this.switchoverAlarmLabel.Location = new System.Drawing.Point(16, 8);
            this.switchoverAlarmLabel.Name = "switchoverAlarmLabel";
            this.switchoverAlarmLabel.PhraseID = "5027";
            this.switchoverAlarmLabel.Size = new System.Drawing.Size(69, 20);
            this.switchoverAlarmLabel.TabIndex = 0;
            this.switchoverAlarmLabel.Text = "Priority:";
            this.switchoverAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restartMaxSecurityIcon
            // 
            this.restartMaxSecurityIcon.Attribute = "SwitchMax";
            this.restartMaxSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartMaxSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartMaxSecurityIcon.Image")));
            this.restartMaxSecurityIcon.Location = new System.Drawing.Point(528, 200);
            this.restartMaxSecurityIcon.Name = "restartMaxSecurityIcon";
            this.restartMaxSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.restartMaxSecurityIcon.TabIndex = 19;
            this.restartMaxSecurityIcon.TabStop = false;
            // 
            // restartMaxLockIcon
            // 
            this.restartMaxLockIcon.Attribute = "SwitchMax";
            this.restartMaxLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartMaxLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartMaxLockIcon.Image")));
            this.restartMaxLockIcon.Location = new System.Drawing.Point(496, 200);
            this.restartMaxLockIcon.Name = "restartMaxLockIcon";
            this.restartMaxLockIcon.Size = new System.Drawing.Size(20, 20);
            this.restartMaxLockIcon.TabIndex = 18;
            this.restartMaxLockIcon.TabStop = false;
            // 
            // restartMaxTextBox
            // 
            this.restartMaxTextBox.Attribute = "SwitchMax";
            this.restartMaxTextBox.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxTextBox.Location = new System.Drawing.Point(168, 200);
            this.restartMaxTextBox.MaxLength = 0;
            this.restartMaxTextBox.Name = "restartMaxTextBox";
            this.restartMaxTextBox.Size = new System.Drawing.Size(72, 24);
            this.restartMaxTextBox.TabIndex = 7;
            this.restartMaxTextBox.Text = "3";
            // 
            // restartMaxLabel
            // 
            this.restartMaxLabel.Attribute = "SwitchMax";
            this.restartMaxLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartMaxLabel.Dictionary = null;
            this.restartMaxLabel.Location = new System.Drawing.Point(8, 200);
            this.restartMaxLabel.Name = "restartMaxLabel";
            this.restartMaxLabel.PhraseID = "109";
            this.restartMaxLabel.Size = new System.Drawing.Size(136, 24);
            this.restartMaxLabel.TabIndex = 6;
            this.restartMaxLabel.Text = "Switch Attempts:";
            this.restartMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restartResetSecurityLabel
            // 
            this.restartResetSecurityLabel.Attribute = "SwitchReset";
            this.restartResetSecurityLabel.BackColor = System.Drawing.Color.Transparent;
            this.restartResetSecurityLabel.Dictionary = null;
            this.restartResetSecurityLabel.Location = new System.Drawing.Point(8, 240);
            this.restartResetSecurityLabel.Name = "restartResetSecurityLabel";
            this.restartResetSecurityLabel.PhraseID = "121";
            this.restartResetSecurityLabel.Size = new System.Drawing.Size(368, 20);
            this.restartResetSecurityLabel.TabIndex = 8;
            this.restartResetSecurityLabel.Text = "Switch Reset Security:";
            this.restartResetSecurityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restartResetSecuritySecurityIcon
            // 
            this.restartResetSecuritySecurityIcon.Attribute = "SwitchReset";
            this.restartResetSecuritySecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.restartResetSecuritySecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restartResetSecuritySecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("restartResetSecuritySecurityIcon.Image")));
            this.restartResetSecuritySecurityIcon.Location = new System.Drawing.Point(528, 240);
            this.restartResetSecuritySecurityIcon.Name = "restartResetSecuritySecurityIcon";
            this.restartResetSecuritySecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.restartResetSecuritySecurityIcon.TabIndex = 33;
            this.restartResetSecuritySecurityIcon.TabStop = false;
            // 
            // forceFailOverSecurityIcon
            // 
            this.forceFailOverSecurityIcon.Attribute = "ForceFailoverCmd";
            this.forceFailOverSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.forceFailOverSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.forceFailOverSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("forceFailOverSecurityIcon.Image")));
            this.forceFailOverSecurityIcon.Location = new System.Drawing.Point(528, 376);
            this.forceFailOverSecurityIcon.Name = "forceFailOverSecurityIcon";
            this.forceFailOverSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.forceFailOverSecurityIcon.TabIndex = 35;
            this.forceFailOverSecurityIcon.TabStop = false;
            // 
            // lblForceFailOverSecurity
            // 
            this.lblForceFailOverSecurity.Attribute = "ForceFailoverCmd";
            this.lblForceFailOverSecurity.BackColor = System.Drawing.Color.Transparent;
            this.lblForceFailOverSecurity.Dictionary = null;
            this.lblForceFailOverSecurity.Location = new System.Drawing.Point(8, 376);
            this.lblForceFailOverSecurity.Name = "lblForceFailOverSecurity";
            this.lblForceFailOverSecurity.PhraseID = "122";
            this.lblForceFailOverSecurity.Size = new System.Drawing.Size(256, 20);
            this.lblForceFailOverSecurity.TabIndex = 34;
            this.lblForceFailOverSecurity.Text = "Force fail over security:";
            this.lblForceFailOverSecurity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scanGroupTabPage
            // 
            this.scanGroupTabPage.AutoScroll = true;
            this.scanGroupTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.scanGroupTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.scanGroupTabPage.CausesValidation = false;
            this.scanGroupTabPage.Controls.Add(this.btnCopySC);
            this.scanGroupTabPage.Controls.Add(this.btnCopySGAttrFromBackup);
            this.scanGroupTabPage.Controls.Add(this.btnCopySGAttrFromPrimary);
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
            this.scanGroupTabPage.Dictionary = "Archestra:RedundantDIObject2.aaDCT";
            this.scanGroupTabPage.Location = new System.Drawing.Point(4, 22);
            this.scanGroupTabPage.Name = "scanGroupTabPage";
            this.scanGroupTabPage.PhraseID = "3";
            this.scanGroupTabPage.Size = new System.Drawing.Size(616, 558);
            this.scanGroupTabPage.TabIndex = 1;
            this.scanGroupTabPage.Text = "Scan Group";
            this.scanGroupTabPage.Enter += new System.EventHandler(this.scanGroupTabPage_Enter);
            // 
            // btnCopySC
            // 
            this.btnCopySC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopySC.Location = new System.Drawing.Point(16, 8);
            this.btnCopySC.Name = "btnCopySC";
            this.btnCopySC.Size = new System.Drawing.Size(192, 22);
            this.btnCopySC.TabIndex = 0;
            this.btnCopySC.Text = "Copy Common Scan Groups";
            this.btnCopySC.Click += new System.EventHandler(this.btnCopySC_Click);
            // 
            // btnCopySGAttrFromBackup
            // 
            this.btnCopySGAttrFromBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopySGAttrFromBackup.Location = new System.Drawing.Point(224, 168);
            this.btnCopySGAttrFromBackup.Name = "btnCopySGAttrFromBackup";
            this.btnCopySGAttrFromBackup.Size = new System.Drawing.Size(200, 22);
            this.btnCopySGAttrFromBackup.TabIndex = 6;
            this.btnCopySGAttrFromBackup.Text = "Copy Attributes From Backup";
            this.btnCopySGAttrFromBackup.Click += new System.EventHandler(this.btnCopySGAttrFromBackup_Click);
            // 
            // btnCopySGAttrFromPrimary
            // 
            this.btnCopySGAttrFromPrimary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopySGAttrFromPrimary.Location = new System.Drawing.Point(16, 168);
            this.btnCopySGAttrFromPrimary.Name = "btnCopySGAttrFromPrimary";
            this.btnCopySGAttrFromPrimary.Size = new System.Drawing.Size(200, 22);
            this.btnCopySGAttrFromPrimary.TabIndex = 5;
            this.btnCopySGAttrFromPrimary.Text = "Copy Attributes From Primary";
            this.btnCopySGAttrFromPrimary.Click += new System.EventHandler(this.btnCopySGAttrFromPrimary_Click);
            // 
            // SGAttrListLock
            // 
            this.SGAttrListLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.SGAttrListLock.Attribute = null;
            this.SGAttrListLock.BackColor = System.Drawing.Color.Transparent;
            this.SGAttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SGAttrListLock.Image = ((System.Drawing.Image)(resources.GetObject("SGAttrListLock.Image")));
            this.SGAttrListLock.Location = new System.Drawing.Point(496, 200);
            this.SGAttrListLock.Name = "SGAttrListLock";
            this.SGAttrListLock.Size = new System.Drawing.Size(20, 20);
            this.SGAttrListLock.TabIndex = 8;
            this.SGAttrListLock.TabStop = false;
            // 
            // SGListLock
            // 
            this.SGListLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.SGListLock.Attribute = "ScanGroupList";
            this.SGListLock.BackColor = System.Drawing.Color.Transparent;
            this.SGListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SGListLock.Image = ((System.Drawing.Image)(resources.GetObject("SGListLock.Image")));
            this.SGListLock.Location = new System.Drawing.Point(496, 40);
            this.SGListLock.Name = "SGListLock";
            this.SGListLock.Size = new System.Drawing.Size(20, 20);
            this.SGListLock.TabIndex = 7;
            this.SGListLock.TabStop = false;
            // 
            // removeScanGroupItemButton
            // 
            this.removeScanGroupItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeScanGroupItemButton.Attribute = null;
            this.removeScanGroupItemButton.BackColor = System.Drawing.Color.Transparent;
            this.removeScanGroupItemButton.Dictionary = null;
            this.removeScanGroupItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeScanGroupItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeScanGroupItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeScanGroupItemButton.Image = ((System.Drawing.Image)(resources.GetObject("removeScanGroupItemButton.Image")));
            this.removeScanGroupItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeScanGroupItemButton.Location = new System.Drawing.Point(568, 200);
            this.removeScanGroupItemButton.Name = "removeScanGroupItemButton";
            this.removeScanGroupItemButton.PhraseID = null;
            this.removeScanGroupItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeScanGroupItemButton.TabIndex = 9;
            this.removeScanGroupItemButton.Click += new System.EventHandler(this.removeScanGroupItemButton_Click);
            // 
            // addScanGroupItemButton
            // 
            this.addScanGroupItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addScanGroupItemButton.Attribute = null;
            this.addScanGroupItemButton.BackColor = System.Drawing.Color.Transparent;
            this.addScanGroupItemButton.Dictionary = null;
            this.addScanGroupItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addScanGroupItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addScanGroupItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.addScanGroupItemButton.Image = ((System.Drawing.Image)(resources.GetObject("addScanGroupItemButton.Image")));
            this.addScanGroupItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addScanGroupItemButton.Location = new System.Drawing.Point(528, 200);
            this.addScanGroupItemButton.Name = "addScanGroupItemButton";
            this.addScanGroupItemButton.PhraseID = null;
            this.addScanGroupItemButton.Size = new System.Drawing.Size(32, 16);
            this.addScanGroupItemButton.TabIndex = 8;
            this.addScanGroupItemButton.Click += new System.EventHandler(this.addScanGroupItemButton_Click);
            // 
            // removeScanGroupButton
            // 
            this.removeScanGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeScanGroupButton.Attribute = "ScanGroupList";
            this.removeScanGroupButton.BackColor = System.Drawing.Color.Transparent;
            this.removeScanGroupButton.Dictionary = null;
            this.removeScanGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeScanGroupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeScanGroupButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeScanGroupButton.Image = ((System.Drawing.Image)(resources.GetObject("removeScanGroupButton.Image")));
            this.removeScanGroupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeScanGroupButton.Location = new System.Drawing.Point(568, 40);
            this.removeScanGroupButton.Name = "removeScanGroupButton";
            this.removeScanGroupButton.PhraseID = null;
            this.removeScanGroupButton.Size = new System.Drawing.Size(32, 16);
            this.removeScanGroupButton.TabIndex = 3;
            this.removeScanGroupButton.Click += new System.EventHandler(this.removeScanGroupButton_Click);
            // 
            // addScanGroupButton
            // 
            this.addScanGroupButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addScanGroupButton.Attribute = "ScanGroupList";
            this.addScanGroupButton.BackColor = System.Drawing.Color.Transparent;
            this.addScanGroupButton.Dictionary = null;
            this.addScanGroupButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addScanGroupButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addScanGroupButton.ForeColor = System.Drawing.Color.Transparent;
            this.addScanGroupButton.Image = ((System.Drawing.Image)(resources.GetObject("addScanGroupButton.Image")));
            this.addScanGroupButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addScanGroupButton.Location = new System.Drawing.Point(528, 40);
            this.addScanGroupButton.Name = "addScanGroupButton";
            this.addScanGroupButton.PhraseID = null;
            this.addScanGroupButton.Size = new System.Drawing.Size(32, 16);
            this.addScanGroupButton.TabIndex = 2;
            this.addScanGroupButton.Click += new System.EventHandler(this.addScanGroupButton_Click);
            // 
            // scanGroupAttributeHeadLabel
            // 
            this.scanGroupAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupAttributeHeadLabel.Attribute = null;
            this.scanGroupAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanGroupAttributeHeadLabel.Dictionary = null;
            this.scanGroupAttributeHeadLabel.Location = new System.Drawing.Point(16, 200);
            this.scanGroupAttributeHeadLabel.Name = "scanGroupAttributeHeadLabel";
            this.scanGroupAttributeHeadLabel.PhraseID = null;
            this.scanGroupAttributeHeadLabel.Size = new System.Drawing.Size(464, 16);
            this.scanGroupAttributeHeadLabel.TabIndex = 7;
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
            this.scanGroupItemList.Location = new System.Drawing.Point(16, 224);
            this.scanGroupItemList.Name = "scanGroupItemList";
            this.scanGroupItemList.ReadOnly = false;
            this.scanGroupItemList.RemoveMsgPhraseIDs = "5021,5022";
            this.scanGroupItemList.ShowRef = false;
            this.scanGroupItemList.Size = new System.Drawing.Size(584, 328);
            this.scanGroupItemList.TabIndex = 10;
            this.scanGroupItemList.View = System.Windows.Forms.View.Details;
            this.scanGroupItemList.SelectedIndexChanged += new System.EventHandler(this.scanGroupItemList_SelectedIndexChanged);
            // 
            // scanGroupList
            // 
            this.scanGroupList.AddRemovePrimCmds = "_ScanGroupAdd,_ScanGroupRemove";
            this.scanGroupList.DefaultName = strDefaultPrimitiveName;
            this.scanGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanGroupList.AttributeList = "ScanGroupList,PingItem";
            this.scanGroupList.Dictionary = null;
            this.scanGroupList.DoubleClickEdit = false;
            this.scanGroupList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.scanGroupList.FullRowSelect = true;
            this.scanGroupList.GridLines = true;
            this.scanGroupList.HideSelection = false;
            this.scanGroupList.Location = new System.Drawing.Point(16, 64);
            this.scanGroupList.Name = "scanGroupList";
            this.scanGroupList.PhraseIDList = "1004,1007";
            this.scanGroupList.ReadOnly = false;
            this.scanGroupList.RemoveMsgPhraseIDs = "5019,5020";
            this.scanGroupList.Size = new System.Drawing.Size(584, 94);
            this.scanGroupList.TabIndex = 4;
            this.scanGroupList.View = System.Windows.Forms.View.Details;
            this.scanGroupList.Renamed += new ArchestraEditorFramework.aaDynamicPrimitiveList.RenamedEventHandler(this.scanGroupList_Renamed);
            this.scanGroupList.SelectedIndexChanged += new System.EventHandler(this.scanGroupList_SelectedIndexChanged);
            // 
            // scanGroupHeadLabel
            // 
            this.scanGroupHeadLabel.Attribute = null;
            this.scanGroupHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.scanGroupHeadLabel.Dictionary = null;
            this.scanGroupHeadLabel.Location = new System.Drawing.Point(16, 40);
            this.scanGroupHeadLabel.Name = "scanGroupHeadLabel";
            this.scanGroupHeadLabel.PhraseID = null;
            this.scanGroupHeadLabel.Size = new System.Drawing.Size(216, 16);
            this.scanGroupHeadLabel.TabIndex = 1;
            this.scanGroupHeadLabel.Text = "Available scan groups:";
            this.scanGroupHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // blockReadTabPage
            // 
            this.blockReadTabPage.AutoScroll = true;
            this.blockReadTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.blockReadTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.blockReadTabPage.CausesValidation = false;
            this.blockReadTabPage.Controls.Add(this.btnCopyBR);
            this.blockReadTabPage.Controls.Add(this.btnCopyBRFromBackup);
            this.blockReadTabPage.Controls.Add(this.btnCopyBRAttrFromPrimary);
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
            this.blockReadTabPage.Dictionary = "Archestra:RedundantDIObject2.aaDCT";
            this.blockReadTabPage.Location = new System.Drawing.Point(4, 22);
            this.blockReadTabPage.Name = "blockReadTabPage";
            this.blockReadTabPage.PhraseID = "5";
            this.blockReadTabPage.Size = new System.Drawing.Size(616, 558);
            this.blockReadTabPage.TabIndex = 2;
            this.blockReadTabPage.Text = "Block Read";
            this.blockReadTabPage.Enter += new System.EventHandler(this.blockReadTabPage_Enter);
            // 
            // btnCopyBR
            // 
            this.btnCopyBR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyBR.Location = new System.Drawing.Point(16, 8);
            this.btnCopyBR.Name = "btnCopyBR";
            this.btnCopyBR.Size = new System.Drawing.Size(192, 22);
            this.btnCopyBR.TabIndex = 0;
            this.btnCopyBR.Text = "Copy Common Block Reads";
            this.btnCopyBR.Click += new System.EventHandler(this.btnCopyBR_Click);
            // 
            // btnCopyBRFromBackup
            // 
            this.btnCopyBRFromBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyBRFromBackup.Location = new System.Drawing.Point(224, 168);
            this.btnCopyBRFromBackup.Name = "btnCopyBRFromBackup";
            this.btnCopyBRFromBackup.Size = new System.Drawing.Size(200, 22);
            this.btnCopyBRFromBackup.TabIndex = 6;
            this.btnCopyBRFromBackup.Text = "Copy Attributes From Backup";
            this.btnCopyBRFromBackup.Click += new System.EventHandler(this.btnCopyBRFromBackup_Click);
            // 
            // btnCopyBRAttrFromPrimary
            // 
            this.btnCopyBRAttrFromPrimary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyBRAttrFromPrimary.Location = new System.Drawing.Point(16, 168);
            this.btnCopyBRAttrFromPrimary.Name = "btnCopyBRAttrFromPrimary";
            this.btnCopyBRAttrFromPrimary.Size = new System.Drawing.Size(200, 22);
            this.btnCopyBRAttrFromPrimary.TabIndex = 5;
            this.btnCopyBRAttrFromPrimary.Text = "Copy Attributes From Primary";
            this.btnCopyBRAttrFromPrimary.Click += new System.EventHandler(this.btnCopyBRAttrFromPrimary_Click);
            // 
            // BRAttrListLock
            // 
            this.BRAttrListLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.BRAttrListLock.Attribute = null;
            this.BRAttrListLock.BackColor = System.Drawing.Color.Transparent;
            this.BRAttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BRAttrListLock.Image = ((System.Drawing.Image)(resources.GetObject("BRAttrListLock.Image")));
            this.BRAttrListLock.Location = new System.Drawing.Point(496, 200);
            this.BRAttrListLock.Name = "BRAttrListLock";
            this.BRAttrListLock.Size = new System.Drawing.Size(20, 20);
            this.BRAttrListLock.TabIndex = 19;
            this.BRAttrListLock.TabStop = false;
            this.BRAttrListLock.Click += new System.EventHandler(this.BRAttrListLock_Click);
            // 
            // BRListLock
            // 
            this.BRListLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.BRListLock.Attribute = "BlockReadList";
            this.BRListLock.BackColor = System.Drawing.Color.Transparent;
            this.BRListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BRListLock.Image = ((System.Drawing.Image)(resources.GetObject("BRListLock.Image")));
            this.BRListLock.Location = new System.Drawing.Point(496, 40);
            this.BRListLock.Name = "BRListLock";
            this.BRListLock.Size = new System.Drawing.Size(20, 20);
            this.BRListLock.TabIndex = 18;
            this.BRListLock.TabStop = false;
            // 
            // removeBlockReadItemButton
            // 
            this.removeBlockReadItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeBlockReadItemButton.Attribute = null;
            this.removeBlockReadItemButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockReadItemButton.Dictionary = null;
            this.removeBlockReadItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockReadItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockReadItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockReadItemButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockReadItemButton.Image")));
            this.removeBlockReadItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockReadItemButton.Location = new System.Drawing.Point(568, 200);
            this.removeBlockReadItemButton.Name = "removeBlockReadItemButton";
            this.removeBlockReadItemButton.PhraseID = null;
            this.removeBlockReadItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockReadItemButton.TabIndex = 9;
            this.removeBlockReadItemButton.Click += new System.EventHandler(this.removeBlockReadItemButton_Click);
            // 
            // addBlockReadItemButton
            // 
            this.addBlockReadItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addBlockReadItemButton.Attribute = null;
            this.addBlockReadItemButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockReadItemButton.Dictionary = null;
            this.addBlockReadItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockReadItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockReadItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockReadItemButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockReadItemButton.Image")));
            this.addBlockReadItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockReadItemButton.Location = new System.Drawing.Point(528, 200);
            this.addBlockReadItemButton.Name = "addBlockReadItemButton";
            this.addBlockReadItemButton.PhraseID = null;
            this.addBlockReadItemButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockReadItemButton.TabIndex = 8;
            this.addBlockReadItemButton.Click += new System.EventHandler(this.addBlockReadItemButton_Click);
            // 
            // removeBlockReadButton
            // 
            this.removeBlockReadButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeBlockReadButton.Attribute = "BlockReadList";
            this.removeBlockReadButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockReadButton.Dictionary = null;
            this.removeBlockReadButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockReadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockReadButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockReadButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockReadButton.Image")));
            this.removeBlockReadButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockReadButton.Location = new System.Drawing.Point(568, 40);
            this.removeBlockReadButton.Name = "removeBlockReadButton";
            this.removeBlockReadButton.PhraseID = null;
            this.removeBlockReadButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockReadButton.TabIndex = 3;
            this.removeBlockReadButton.Click += new System.EventHandler(this.removeBlockReadButton_Click);
            // 
            // addBlockReadButton
            // 
            this.addBlockReadButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addBlockReadButton.Attribute = "BlockReadList";
            this.addBlockReadButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockReadButton.Dictionary = null;
            this.addBlockReadButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockReadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockReadButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockReadButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockReadButton.Image")));
            this.addBlockReadButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockReadButton.Location = new System.Drawing.Point(528, 40);
            this.addBlockReadButton.Name = "addBlockReadButton";
            this.addBlockReadButton.PhraseID = null;
            this.addBlockReadButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockReadButton.TabIndex = 2;
            this.addBlockReadButton.Click += new System.EventHandler(this.addBlockReadButton_Click);
            // 
            // blockReadHeadLabel
            // 
            this.blockReadHeadLabel.Attribute = null;
            this.blockReadHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockReadHeadLabel.Dictionary = null;
            this.blockReadHeadLabel.Location = new System.Drawing.Point(16, 40);
            this.blockReadHeadLabel.Name = "blockReadHeadLabel";
            this.blockReadHeadLabel.PhraseID = null;
            this.blockReadHeadLabel.Size = new System.Drawing.Size(152, 16);
            this.blockReadHeadLabel.TabIndex = 1;
            this.blockReadHeadLabel.Text = "Available block reads:";
            this.blockReadHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // blockReadAttributeHeadLabel
            // 
            this.blockReadAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockReadAttributeHeadLabel.Attribute = null;
            this.blockReadAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockReadAttributeHeadLabel.Dictionary = null;
            this.blockReadAttributeHeadLabel.Location = new System.Drawing.Point(16, 200);
            this.blockReadAttributeHeadLabel.Name = "blockReadAttributeHeadLabel";
            this.blockReadAttributeHeadLabel.PhraseID = null;
            this.blockReadAttributeHeadLabel.Size = new System.Drawing.Size(480, 16);
            this.blockReadAttributeHeadLabel.TabIndex = 7;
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
            this.blockReadItemList.Location = new System.Drawing.Point(16, 224);
            this.blockReadItemList.Name = "blockReadItemList";
            this.blockReadItemList.ReadOnly = false;
            this.blockReadItemList.RemoveMsgPhraseIDs = "5021,5022";
            this.blockReadItemList.ShowRef = false;
            this.blockReadItemList.Size = new System.Drawing.Size(584, 328);
            this.blockReadItemList.TabIndex = 10;
            this.blockReadItemList.View = System.Windows.Forms.View.Details;
            this.blockReadItemList.SelectedIndexChanged += new System.EventHandler(this.blockReadItemList_SelectedIndexChanged);
            // 
            // blockReadList
            // 
            this.blockReadList.AddRemovePrimCmds = "_BlockReadAdd,_BlockReadRemove";
            this.blockReadList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockReadList.AttributeList = "BlockReadList";
            this.blockReadList.Dictionary = null;
            this.blockReadList.DoubleClickEdit = false;
            this.blockReadList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.blockReadList.FullRowSelect = true;
            this.blockReadList.GridLines = true;
            this.blockReadList.HideSelection = false;
            this.blockReadList.Location = new System.Drawing.Point(16, 64);
            this.blockReadList.Name = "blockReadList";
            this.blockReadList.PhraseIDList = "3000";
            this.blockReadList.ReadOnly = false;
            this.blockReadList.RemoveMsgPhraseIDs = "5023,5024";
            this.blockReadList.Size = new System.Drawing.Size(584, 94);
            this.blockReadList.TabIndex = 4;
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
            this.blockWriteTabPage.Controls.Add(this.btnCopyBW);
            this.blockWriteTabPage.Controls.Add(this.btnCopyBWFromBackup);
            this.blockWriteTabPage.Controls.Add(this.btnCopyBWAttributesFromPrimary);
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
            this.blockWriteTabPage.Dictionary = "Archestra:RedundantDIObject2.aaDCT";
            this.blockWriteTabPage.Location = new System.Drawing.Point(4, 22);
            this.blockWriteTabPage.Name = "blockWriteTabPage";
            this.blockWriteTabPage.PhraseID = "7";
            this.blockWriteTabPage.Size = new System.Drawing.Size(616, 558);
            this.blockWriteTabPage.TabIndex = 3;
            this.blockWriteTabPage.Text = "Block Write";
            this.blockWriteTabPage.Enter += new System.EventHandler(this.blockWriteTabPage_Enter);
            // 
            // btnCopyBW
            // 
            this.btnCopyBW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyBW.Location = new System.Drawing.Point(16, 8);
            this.btnCopyBW.Name = "btnCopyBW";
            this.btnCopyBW.Size = new System.Drawing.Size(192, 22);
            this.btnCopyBW.TabIndex = 0;
            this.btnCopyBW.Text = "Copy Common Block Writes";
            this.btnCopyBW.Click += new System.EventHandler(this.btnCopyBW_Click);
            // 
            // btnCopyBWFromBackup
            // 
            this.btnCopyBWFromBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyBWFromBackup.Location = new System.Drawing.Point(224, 168);
            this.btnCopyBWFromBackup.Name = "btnCopyBWFromBackup";
            this.btnCopyBWFromBackup.Size = new System.Drawing.Size(200, 22);
            this.btnCopyBWFromBackup.TabIndex = 6;
            this.btnCopyBWFromBackup.Text = "Copy Attributes From Backup";
            this.btnCopyBWFromBackup.Click += new System.EventHandler(this.btnCopyBWFromBackup_Click);
            // 
            // btnCopyBWAttributesFromPrimary
            // 
            this.btnCopyBWAttributesFromPrimary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopyBWAttributesFromPrimary.Location = new System.Drawing.Point(16, 168);
            this.btnCopyBWAttributesFromPrimary.Name = "btnCopyBWAttributesFromPrimary";
            this.btnCopyBWAttributesFromPrimary.Size = new System.Drawing.Size(200, 22);
            this.btnCopyBWAttributesFromPrimary.TabIndex = 5;
            this.btnCopyBWAttributesFromPrimary.Text = "Copy Attributes From Primary";
            this.btnCopyBWAttributesFromPrimary.Click += new System.EventHandler(this.btnCopyBWAttributesFromPrimary_Click);
            // 
            // BWListLock
            // 
            this.BWListLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.BWListLock.Attribute = "BlockWriteList";
            this.BWListLock.BackColor = System.Drawing.Color.Transparent;
            this.BWListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BWListLock.Image = ((System.Drawing.Image)(resources.GetObject("BWListLock.Image")));
            this.BWListLock.Location = new System.Drawing.Point(496, 40);
            this.BWListLock.Name = "BWListLock";
            this.BWListLock.Size = new System.Drawing.Size(20, 20);
            this.BWListLock.TabIndex = 25;
            this.BWListLock.TabStop = false;
            // 
            // BWAttrListLock
            // 
            this.BWAttrListLock.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.BWAttrListLock.Attribute = null;
            this.BWAttrListLock.BackColor = System.Drawing.Color.Transparent;
            this.BWAttrListLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BWAttrListLock.Image = ((System.Drawing.Image)(resources.GetObject("BWAttrListLock.Image")));
            this.BWAttrListLock.Location = new System.Drawing.Point(496, 200);
            this.BWAttrListLock.Name = "BWAttrListLock";
            this.BWAttrListLock.Size = new System.Drawing.Size(20, 20);
            this.BWAttrListLock.TabIndex = 24;
            this.BWAttrListLock.TabStop = false;
            this.BWAttrListLock.Click += new System.EventHandler(this.BWAttrListLock_Click);
            // 
            // removeBlockWriteItemButton
            // 
            this.removeBlockWriteItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeBlockWriteItemButton.Attribute = null;
            this.removeBlockWriteItemButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteItemButton.Dictionary = null;
            this.removeBlockWriteItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockWriteItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockWriteItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteItemButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockWriteItemButton.Image")));
            this.removeBlockWriteItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockWriteItemButton.Location = new System.Drawing.Point(568, 200);
            this.removeBlockWriteItemButton.Name = "removeBlockWriteItemButton";
            this.removeBlockWriteItemButton.PhraseID = null;
            this.removeBlockWriteItemButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockWriteItemButton.TabIndex = 9;
            this.removeBlockWriteItemButton.Click += new System.EventHandler(this.removeBlockWriteItemButton_Click);
            // 
            // addBlockWriteItemButton
            // 
            this.addBlockWriteItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addBlockWriteItemButton.Attribute = null;
            this.addBlockWriteItemButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockWriteItemButton.Dictionary = null;
            this.addBlockWriteItemButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockWriteItemButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockWriteItemButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockWriteItemButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockWriteItemButton.Image")));
            this.addBlockWriteItemButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockWriteItemButton.Location = new System.Drawing.Point(528, 200);
            this.addBlockWriteItemButton.Name = "addBlockWriteItemButton";
            this.addBlockWriteItemButton.PhraseID = null;
            this.addBlockWriteItemButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockWriteItemButton.TabIndex = 8;
            this.addBlockWriteItemButton.Click += new System.EventHandler(this.addBlockWriteItemButton_Click);
            // 
            // removeBlockWriteButton
            // 
            this.removeBlockWriteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.removeBlockWriteButton.Attribute = "BlockWriteList";
            this.removeBlockWriteButton.BackColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteButton.Dictionary = null;
            this.removeBlockWriteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.removeBlockWriteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.removeBlockWriteButton.ForeColor = System.Drawing.Color.Transparent;
            this.removeBlockWriteButton.Image = ((System.Drawing.Image)(resources.GetObject("removeBlockWriteButton.Image")));
            this.removeBlockWriteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeBlockWriteButton.Location = new System.Drawing.Point(568, 40);
            this.removeBlockWriteButton.Name = "removeBlockWriteButton";
            this.removeBlockWriteButton.PhraseID = null;
            this.removeBlockWriteButton.Size = new System.Drawing.Size(32, 16);
            this.removeBlockWriteButton.TabIndex = 3;
            this.removeBlockWriteButton.Click += new System.EventHandler(this.removeBlockWriteButton_Click);
            // 
            // addBlockWriteButton
            // 
            this.addBlockWriteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.addBlockWriteButton.Attribute = "BlockWriteList";
            this.addBlockWriteButton.BackColor = System.Drawing.Color.Transparent;
            this.addBlockWriteButton.Dictionary = null;
            this.addBlockWriteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.addBlockWriteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.addBlockWriteButton.ForeColor = System.Drawing.Color.Transparent;
            this.addBlockWriteButton.Image = ((System.Drawing.Image)(resources.GetObject("addBlockWriteButton.Image")));
            this.addBlockWriteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addBlockWriteButton.Location = new System.Drawing.Point(528, 40);
            this.addBlockWriteButton.Name = "addBlockWriteButton";
            this.addBlockWriteButton.PhraseID = null;
            this.addBlockWriteButton.Size = new System.Drawing.Size(32, 16);
            this.addBlockWriteButton.TabIndex = 2;
            this.addBlockWriteButton.Click += new System.EventHandler(this.addBlockWriteButton_Click);
            // 
            // blockWriteAttributeHeadLabel
            // 
            this.blockWriteAttributeHeadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockWriteAttributeHeadLabel.Attribute = null;
            this.blockWriteAttributeHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockWriteAttributeHeadLabel.Dictionary = null;
            this.blockWriteAttributeHeadLabel.Location = new System.Drawing.Point(16, 200);
            this.blockWriteAttributeHeadLabel.Name = "blockWriteAttributeHeadLabel";
            this.blockWriteAttributeHeadLabel.PhraseID = null;
            this.blockWriteAttributeHeadLabel.Size = new System.Drawing.Size(464, 16);
            this.blockWriteAttributeHeadLabel.TabIndex = 7;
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
            this.blockWriteItemList.Location = new System.Drawing.Point(16, 224);
            this.blockWriteItemList.Name = "blockWriteItemList";
            this.blockWriteItemList.ReadOnly = false;
            this.blockWriteItemList.RemoveMsgPhraseIDs = "5021,5022";
            this.blockWriteItemList.ShowRef = false;
            this.blockWriteItemList.Size = new System.Drawing.Size(584, 328);
            this.blockWriteItemList.TabIndex = 10;
            this.blockWriteItemList.View = System.Windows.Forms.View.Details;
            this.blockWriteItemList.SelectedIndexChanged += new System.EventHandler(this.blockWriteItemList_SelectedIndexChanged);
            // 
            // blockWriteList
            // 
            this.blockWriteList.AddRemovePrimCmds = "_BlockWriteAdd,_BlockWriteRemove";
            this.blockWriteList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockWriteList.AttributeList = "BlockWriteList";
            this.blockWriteList.Dictionary = null;
            this.blockWriteList.DoubleClickEdit = false;
            this.blockWriteList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.blockWriteList.FullRowSelect = true;
            this.blockWriteList.GridLines = true;
            this.blockWriteList.HideSelection = false;
            this.blockWriteList.Location = new System.Drawing.Point(16, 64);
            this.blockWriteList.Name = "blockWriteList";
            this.blockWriteList.PhraseIDList = "4000";
            this.blockWriteList.ReadOnly = false;
            this.blockWriteList.RemoveMsgPhraseIDs = "5025,5026";
            this.blockWriteList.Size = new System.Drawing.Size(584, 94);
            this.blockWriteList.TabIndex = 4;
            this.blockWriteList.View = System.Windows.Forms.View.Details;
            this.blockWriteList.Renamed += new ArchestraEditorFramework.aaDynamicPrimitiveList.RenamedEventHandler(this.blockWriteList_Renamed);
            this.blockWriteList.SelectedIndexChanged += new System.EventHandler(this.blockWriteList_SelectedIndexChanged);
            // 
            // blockWriteHeadLabel
            // 
            this.blockWriteHeadLabel.Attribute = null;
            this.blockWriteHeadLabel.BackColor = System.Drawing.Color.Transparent;
            this.blockWriteHeadLabel.Dictionary = null;
            this.blockWriteHeadLabel.Location = new System.Drawing.Point(16, 40);
            this.blockWriteHeadLabel.Name = "blockWriteHeadLabel";
            this.blockWriteHeadLabel.PhraseID = null;
            this.blockWriteHeadLabel.Size = new System.Drawing.Size(216, 16);
            this.blockWriteHeadLabel.TabIndex = 1;
            this.blockWriteHeadLabel.Text = "Available block writes:";
            this.blockWriteHeadLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // RedundantDIObjectEditor
            // 
            this.Dictionary = "Archestra:RedundantDIObject2.aaDCT";
            this.Name = "RedundantDIObjectEditor";
            this.Size = new System.Drawing.Size(640, 640);
            this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.RedundantDIObjectEditor_EditorLoaded);
            this.MainTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.detectConnectionAlarmGroupPanel.ResumeLayout(false);
            this.detectSwitchoverAlarmGroupPanel.ResumeLayout(false);
            this.scanGroupTabPage.ResumeLayout(false);
            this.blockReadTabPage.ResumeLayout(false);
            this.blockWriteTabPage.ResumeLayout(false);

        }
		#endregion

		#region Scan Group Control Events
		/// <summary>
		/// Adding is handled by the list's ShowAddBox dialog; unlike removal, no
		/// HandleParentChanged call follows here.
		/// </summary>
		private void addScanGroupButton_Click(object sender, System.EventArgs e)
		{
			scanGroupList.ShowAddBox();
		}

		private void removeScanGroupButton_Click(object sender, System.EventArgs e)
		{
			// RemovePrimitive reports whether a primitive was removed. The tab is re-synced only
			// then, because the selection and the item list may now be empty.
			if (scanGroupList.RemovePrimitive())
			{
				HandleParentChanged("ScanGroupList",
					scanGroupList,
					removeScanGroupButton,
					scanGroupItemList,
					scanGroupAttributeHeadLabel,
					addScanGroupItemButton,
					removeScanGroupItemButton,
					SGAttrListLock,
					btnCopySGAttrFromPrimary,
					btnCopySGAttrFromBackup,
					btnCopySC,
                    this.addScanGroupButton);
			}
		}
		#endregion

		#region Block Read Control Events
		private void removeBlockReadButton_Click(object sender, System.EventArgs e)
		{
			if (blockReadList.RemovePrimitive())
			{
				HandleParentChanged("BlockReadList",
					blockReadList, 
					removeBlockReadButton,
					blockReadItemList,
					blockReadAttributeHeadLabel,
					addBlockReadItemButton,
					removeBlockReadItemButton,
					BRAttrListLock,
					btnCopyBRAttrFromPrimary, 
					btnCopyBRFromBackup, 
					btnCopyBR,
                    this.addBlockReadButton);
			}
		}
		#endregion

		#region Scan Group Item List Events
		private void addScanGroupItemButton_Click(object sender, System.EventArgs e)
		{
			scanGroupItemList.ShowAddBox();
		}

		private void removeScanGroupItemButton_Click(object sender, System.EventArgs e)
		{
			// After an item is removed, the full re-sync checks whether the remove-item button
			// still has items to act on (Child.Items.Count > 0).
			if (scanGroupItemList.RemoveItem())
			{
				HandleParentChanged("ScanGroupList", 
					scanGroupList, 
					removeScanGroupButton,
					scanGroupItemList,
					scanGroupAttributeHeadLabel,
					addScanGroupItemButton,
					removeScanGroupItemButton,
					SGAttrListLock,
					btnCopySGAttrFromPrimary,
					btnCopySGAttrFromBackup,
					btnCopySC,
                    this.addScanGroupButton);
			}
		}

		/// <summary>
		/// Each change of parent selection rebinds the child list to the newly selected scan group.
		/// </summary>
		private void scanGroupList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleParentChanged("ScanGroupList", 
				scanGroupList, 
				removeScanGroupButton,
				scanGroupItemList,
				scanGroupAttributeHeadLabel,
				addScanGroupItemButton,
				removeScanGroupItemButton,
				SGAttrListLock,
				btnCopySGAttrFromPrimary,
				btnCopySGAttrFromBackup,
				btnCopySC,
                this.addScanGroupButton);
		}
		#endregion

		#region Copy Attributes
		/// <summary>
		/// Copies item names preconfigured on a source primitive into attrList. strSource is
		/// "&lt;DI source&gt;.&lt;primitive&gt;". Writing it to _CopyAttributes and reading the
		/// value back yields XML whose first node's child elements carry an Alias attribute.
		/// Aliases already in the target ItemList are skipped and logged, and the rest are added in
		/// one AddList call. An empty reply, an XML parse failure or zero entries each shows a
		/// message and stops.
		/// </summary>
		private void CopyAttributes(string strSource, ArchestraEditorFramework.aaDynamicAttributeList attrList)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			// The value read back right after the write is treated as the reply for strSource.
			string strParameter = "_CopyAttributes";
			SetData(strParameter, "value", strSource);
			object oReturn = GetData(strParameter, "value");
			// An empty reply means there is nothing to copy and falls to the final else branch.
			if (oReturn.ToString().Length > 0)
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlNodeList nodelist;
				try
				{
					doc.LoadXml(oReturn.ToString());
					// Entries are the child nodes of the document's first node.
					nodelist = doc.FirstChild.ChildNodes;
				}
				catch (System.Xml.XmlException)
				{
					MessageBox.Show(
						string.Format("Fail to retrieve dynamic attributes associated with {0}.", strSource),
						"ArchestrA IDE");
					Cursor.Current = Cursors.Default;
					return;
				}
				
				int nCount = 0;
				if (nodelist != null)
				{
					nCount = nodelist.Count;
				}
				
				if (nCount == 0)
				{
					MessageBox.Show("No preconfigured dynamic attributes.", "ArchestrA IDE");
					Cursor.Current = Cursors.Default;
					return;
				}
				
				// The target primitive is the text after the first dot. For "DI1.SG1" it is "SG1",
				// and items go to "SG1.ItemList". For "DI1." or "DI1.<Default>" the target is the
				// bare "ItemList". With no dot, IndexOf returns -1 and the whole string is used.
				int nPos = strSource.IndexOf(".");
				string strPrimitive = strSource.Substring(nPos+1);
				string strItemListName;
				
				if (strPrimitive == strDefaultPrimitiveName || strPrimitive == "")
				{
					strItemListName = "ItemList";
				}
				else
				{
					strItemListName = strPrimitive + ".ItemList";
				}
				
				LogInfo(string.Format("Retrieving currently configured dynamic attributes in {0}", strItemListName));
				
				// Items already in the target list. If the value is not an array this is null, and
				// every alias is then kept.
				Array arr = GetData(strItemListName, "value") as Array;
				bool bAdd;
				System.Xml.XmlElement itemElem;
				string strItem;
				ArrayList arrAttrToAdd = new ArrayList();
				// Each alias is compared only with items already present, not with other incoming
				// aliases. For example, existing {"Temp"} and incoming {"TEMP","Flow"} adds only
				// "Flow".
				for(int i = 0; i < nCount; i++)
				{
					itemElem = (System.Xml.XmlElement)nodelist.Item(i);
					// XmlElement.GetAttribute returns an empty string when Alias is missing, so
					// such an element yields an empty name.
					strItem = itemElem.GetAttribute("Alias").ToString();
					bAdd = true;
					if (arr != null)
					{
						foreach (string strVal in arr)
						{
							// The ignore-case flag makes names that differ only in letter case
							// count as duplicates.
							if (String.Compare(strVal,strItem, true) == 0)
							{
								LogInfo(string.Format("Duplicate item name '{0}' found during copying attributes. Skipping add item.", strVal));
								bAdd = false;
								break;
							}
						}
					}
					
					if (bAdd) 
					{
						arrAttrToAdd.Add(strItem);
					}
				}
				
				int nItemToAdd = arrAttrToAdd.Count;
				// When every alias was a duplicate, nothing is added and the user is pointed to
				// the log, where each skip was recorded.
				if (nItemToAdd > 0)
				{
					LogInfo(string.Format("Adding {0} attributes", nItemToAdd));
					object[] args = new object[nItemToAdd];
					arrAttrToAdd.CopyTo(args);
					attrList.AddList(args);
				}
				else
				{
					MessageBox.Show("None of the attributes was added. See SMC Logger for details.", "ArchestrA IDE");
				}
			}
			else
			{
				MessageBox.Show("No preconfigured dynamic attributes.", "ArchestrA IDE");
			}
			
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region CopyCommonPrimitives
		/// <summary>
		/// Offers to add primitives whose names appear, ignoring case, in the strPrimitive list
		/// (for example ScanGroupList) of both the primary and backup DI sources. Each source's
		/// names come from writing the one-element array "&lt;source&gt;.&lt;list&gt;" to
		/// _CopyPrimitives and reading an array back. An empty or missing reply from either source
		/// ends with a message. After the CommonPrimitives dialog returns OK, names already in any
		/// parent list on this editor are reported, and the others are appended to primitiveList.
		/// </summary>
		private void CopyCommonPrimitives(string strPrimitive, string strGroup, string strCommand, ArchestraEditorFramework.aaDynamicPrimitiveList primitiveList)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			string strParameter = "_CopyPrimitives";
			ArrayList arrCommon;
			ArrayList arrPrimary;
			ArrayList arrBackup;
			int nCommonCount = 0;
			int nPrimaryCount = 0;
			int nBackupCount = 0;
			
			object[] value = new object[1];
			// Source names are taken from the combo text. The copy-common buttons are enabled only
			// when both names are non-empty.
			value[0] = aaPrimaryDIObject.Text + "." + strPrimitive;
			SetData(strParameter, "value", value);
			Array arr = GetData(strParameter, "value") as Array;				
			
			if (arr != null && arr.Length > 0)
			{
				nPrimaryCount = arr.Length;
				arrPrimary = new ArrayList(arr);
			}
			else
			{
				MessageBox.Show(string.Format("No common {0} configured at this time.", strGroup), "ArchestrA IDE");
				Cursor.Current = Cursors.Default;
				return;
			}
			arr = null;
			
			value[0] = aaBackupDIObject.Text + "." + strPrimitive;
			SetData(strParameter, "value", value);
			arr = GetData(strParameter, "value") as Array;
				
			if (arr != null && arr.Length > 0)
			{
				nBackupCount = arr.Length;
				arrBackup = new ArrayList(arr);
			}
			else
			{
				MessageBox.Show(string.Format("No common {0} configured at this time.", strGroup), "ArchestrA IDE");
				Cursor.Current = Cursors.Default;
				return;
			}
			
			//Handle null names
			object strNull = "";
			
			// An empty primitive name is swapped for the <Default> display text so it matches the
			// same placeholder from the other source. Remove drops the first empty entry and Add
			// appends the placeholder, so the counts used by the loops below stay the same.
			if (arrBackup.Contains(strNull)) 
			{	
				arrBackup.Remove(strNull);
				arrBackup.Add(strDefaultPrimitiveName);
			}
			
			if (arrPrimary.Contains(strNull)) 
			{	
				arrPrimary.Remove(strNull);
				arrPrimary.Add(strDefaultPrimitiveName);
			}

			arrCommon = new ArrayList();
			string strP;
			string strB;
			
			// The nested scan keeps primary order and adds each primary name at most once. For
			// example, primary {"A","b"} and backup {"B","C"} give common {"b"}, since "b" equals
			// "B" after ToLower.
			for (int i = 0; i < nPrimaryCount;i++)
			{
				strP = arrPrimary[i].ToString().ToLower();
				for (int j = 0; j < nBackupCount;j++)
				{
					strB = arrBackup[j].ToString().ToLower();
					if (strP == strB)
					{
						nCommonCount++;
						arrCommon.Add(arrPrimary[i]);
						break;
					}
				}
			}
			
			if (nCommonCount > 0)
			{	
				CommonPrimitives cmnCmd = new CommonPrimitives(arrPrimary, arrBackup, arrCommon, strGroup);
					
				DialogResult result = cmnCmd.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					string strAddFail = "";
					
					ArrayList aItemList = new ArrayList(); 
					bool bAdded = false;
				
            		// Existing names are gathered from all three parent lists, not only the target
            		// list, and compared by exact, case-sensitive text through ArrayList.Contains.
            		for (int i = 0; i < this.scanGroupList.Items.Count; i++)
					{
						aItemList.Add(this.scanGroupList.Items[i].Text);
					}
					for (int i = 0; i < this.blockReadList.Items.Count; i++)
					{
						aItemList.Add(this.blockReadList.Items[i].Text);
					}
					for (int i = 0; i < this.blockWriteList.Items.Count; i++)
					{
						aItemList.Add(this.blockWriteList.Items[i].Text);
					}
					
					
					for (int i = 0; i < nCommonCount; i++)
					{
						if (aItemList.Contains(arrCommon[i].ToString()))
						{
							if (strAddFail =="")
							{
								strAddFail = strAddFail + arrCommon[i].ToString();
							}
							else
							{
								strAddFail = strAddFail + ", " + arrCommon[i].ToString();
							}
						}
						else
						{
							bAdded = true;
							
							object[] clmPosValues = new object[1];
							// The placeholder is turned back into an empty name before adding,
							// reversing the swap above.
							if (arrCommon[i].ToString()==strDefaultPrimitiveName)
							{
								clmPosValues[0]= "";
							}
							else
							{
								clmPosValues[0]= arrCommon[i].ToString();
							}
							// Each primitive is added through its own AddList call with a
							// one-element array.
							primitiveList.AddList(clmPosValues);
						}
					}
					
					if (strAddFail != "")
					{
						MessageBox.Show(string.Format("Unable to add {0}. Already exists.", strAddFail), "ArchestrA IDE");
					}
					
					if (bAdded) 
					{
						// The last item is selected only if at least one primitive was actually
						// added.
						primitiveList.SelectLastItem();
					}
				}
			}
			else
			{
				MessageBox.Show(string.Format("No common {0} configured at this time.", strGroup), "ArchestrA IDE");
			}

			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Handle parent changed events
		/// <summary>
		/// Syncs one tab's child attribute list and buttons to the parent selection. With nothing
		/// selected, it clears the child list, shows the general header and disables the item and
		/// copy-attribute buttons. With a named parent, it points the child list, lock icon and
		/// item buttons at that parent's ItemList attribute, records the name and applies read-only
		/// states fetched through GetData with "valuereadonly". A selected item with empty text
		/// leaves every control unchanged.
		/// </summary>
		private void HandleParentChanged(string ListName, 
				ArchestraEditorFramework.aaDynamicPrimitiveList Parent, 
				ArchestraEditorFramework.aaButton RemovePrimitiveBtn, 
				ArchestraEditorFramework.aaDynamicAttributeList Child,
		        ArchestraEditorFramework.aaLabel ChildHeader,
				ArchestraEditorFramework.aaButton AddAttributeBtn,
				ArchestraEditorFramework.aaButton RemoveAttributeBtn,
				ArchestraEditorFramework.aaLockIcon LockBtn,
				System.Windows.Forms.Button btnCopyPrimAttr,
				System.Windows.Forms.Button btnCopyBackupAttr,
				System.Windows.Forms.Button btnCopyPrimitives,
                ArchestraEditorFramework.aaButton btnAddPrimitive)
		{
			string strPrimary = aaPrimaryDIObject.Text;
			string strBackup = aaBackupDIObject.Text;
			
			string strParent;
			int nSelectedItems = Parent.SelectedItems.Count;
			if (nSelectedItems == 0 )
			{
				strParent = "";
				Child.SetPrimitive(null);
				ChildHeader.Text = m_sAttrGenHeader;
				
				RemovePrimitiveBtn.Enabled = false;
				AddAttributeBtn.Enabled = false;
				RemoveAttributeBtn.Enabled = false; 
				
				btnCopyPrimAttr.Enabled = false;
				btnCopyBackupAttr.Enabled = false;
				// Copy-common needs the tab's add button enabled and both source names set. For
				// example, primary "A" with backup "" disables it.
				btnCopyPrimitives.Enabled = btnAddPrimitive.Enabled && strPrimary.Length>0 && strBackup.Length > 0;
			}
			else
			{
				if (Parent.SelectedItems[0].Text != "")
				{	
					strParent = Parent.SelectedItems[0].Text;
					string strChild;
					
					// <Default> maps to the unnamed primitive: SetPrimitive receives "" and the
					// items live in the bare "ItemList". A parent "SG1" maps to "SG1.ItemList".
					if (strParent == strDefaultPrimitiveName)
					{
						Child.SetPrimitive("");
						strChild = "ItemList";
					}
					else
					{
						Child.SetPrimitive(strParent);
						strChild = strParent + ".ItemList";
					}
					
					ChildHeader.Text = m_sAttrHeader + " " + strParent + ":";
					// Rebinding these Attribute properties makes the lock icon and item buttons
					// act on the selected parent's item list.
					LockBtn.Attribute = strChild;
					AddAttributeBtn.Attribute = strChild;
					RemoveAttributeBtn.Attribute = strChild;
					
					if (this.ReadOnly)
					{
						RemovePrimitiveBtn.Enabled = false;
						AddAttributeBtn.Enabled = false;
						RemoveAttributeBtn.Enabled = false;
					}
					else
					{
						RemovePrimitiveBtn.Enabled = Parent.Items.Count > 0;
						// A lock state of 3 reported by the list's lock icon blocks adding and
						// removing items. Any other value allows adding, and removing then needs
						// at least one item.
						if (LockBtn.GetLockState() == 3)
						{
							AddAttributeBtn.Enabled = false;
							RemoveAttributeBtn.Enabled = false;
						}
						else
						{
							AddAttributeBtn.Enabled = true;
							RemoveAttributeBtn.Enabled = Child.Items.Count > 0;
						}
					}
					
					// Only the scan group branch stores "" for <Default>. Block read and block
					// write names are stored as displayed, and CopyAttributes maps a stored
					// <Default> to ItemList as well.
					if (ListName == "ScanGroupList")
					{
						if (strParent == strDefaultPrimitiveName)
						{
							m_strScanGroupSelected = "";
						}
						else
						{
							m_strScanGroupSelected = strParent;
						}
									
					}
					else 
					{
						if (ListName == "BlockReadList")
						{
							m_strBlockReadSelected = strParent;
						}
						else 
						{
							if (ListName == "BlockWriteList")
							{
								m_strBlockWriteSelected = strParent;
							}
						}
					}
					
					// The parent's read-only flag is applied only when GetData returns a value;
					// otherwise the list keeps its previous state.
					object oResult = GetData(ListName, "valuereadonly");
					if (oResult != null)
					{
						Parent.ReadOnly = (Boolean)oResult;
					}
					btnCopyPrimitives.Enabled = btnAddPrimitive.Enabled && strPrimary.Length>0 && strBackup.Length > 0;
					
					oResult = GetData(strChild, "valuereadonly");
					if (oResult != null)
					{
						Child.ReadOnly = (Boolean)oResult;
					}

					// These buttons depend on Child.ReadOnly as set in the step above, so this
					// must run after it. Each also needs its own source name to be non-empty.
					btnCopyPrimAttr.Enabled = !Child.ReadOnly && strPrimary.Length>0;
					btnCopyBackupAttr.Enabled = !Child.ReadOnly && strBackup.Length > 0;
				}
			}
        }
		#endregion

		#region Block read control events
		private void addBlockReadButton_Click(object sender, System.EventArgs e)
		{
			blockReadList.ShowAddBox();
		}

		private void blockReadList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleParentChanged("BlockReadList", 
				blockReadList, 
				removeBlockReadButton,
				blockReadItemList,
				blockReadAttributeHeadLabel,
				addBlockReadItemButton,
				removeBlockReadItemButton,
				BRAttrListLock,
				btnCopyBRAttrFromPrimary, 
				btnCopyBRFromBackup, 
				btnCopyBR,
                this.addBlockReadButton);
		}
		#endregion

		#region Block read item list
		private void addBlockReadItemButton_Click(object sender, System.EventArgs e)
		{
			blockReadItemList.ShowAddBox();
		}

		private void removeBlockReadItemButton_Click(object sender, System.EventArgs e)
		{
			if (blockReadItemList.RemoveItem())
			{
				HandleParentChanged("BlockReadList", 
					blockReadList, 
					removeBlockReadButton,
					blockReadItemList,
					blockReadAttributeHeadLabel,
					addBlockReadItemButton,
					removeBlockReadItemButton,
					BRAttrListLock,
					btnCopyBRAttrFromPrimary, 
					btnCopyBRFromBackup, 
					btnCopyBR,
                    this.addBlockReadButton);
			}
		}
		#endregion
		
		#region Block write control events
		private void blockWriteList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleParentChanged("BlockWriteList", 
				blockWriteList, 
				removeBlockWriteButton,
				blockWriteItemList,
				blockWriteAttributeHeadLabel,
				addBlockWriteItemButton,
				removeBlockWriteItemButton,
				BWAttrListLock,
				btnCopyBWAttributesFromPrimary,
				btnCopyBWFromBackup,
				btnCopyBW,
                this.addBlockWriteButton);
		}

		private void addBlockWriteButton_Click(object sender, System.EventArgs e)
		{
			blockWriteList.ShowAddBox();
		}

		private void removeBlockWriteButton_Click(object sender, System.EventArgs e)
		{
			if (blockWriteList.RemovePrimitive())
			{
				HandleParentChanged("BlockWriteList", 
					blockWriteList, 
					removeBlockWriteButton,
					blockWriteItemList,
					blockWriteAttributeHeadLabel,
					addBlockWriteItemButton,
					removeBlockWriteItemButton,
					BWAttrListLock,
					btnCopyBWAttributesFromPrimary,
					btnCopyBWFromBackup,
					btnCopyBW,
                    this.addBlockWriteButton);
			}
		}
		#endregion
		
		#region Block write item list
		private void addBlockWriteItemButton_Click(object sender, System.EventArgs e)
		{
			blockWriteItemList.ShowAddBox();
		}

		private void removeBlockWriteItemButton_Click(object sender, System.EventArgs e)
		{
			if (blockWriteItemList.RemoveItem())
			{
				HandleParentChanged("BlockWriteList", 
					blockWriteList, 
					removeBlockWriteButton,
					blockWriteItemList,
					blockWriteAttributeHeadLabel,
					addBlockWriteItemButton,
					removeBlockWriteItemButton,
					BWAttrListLock,
					btnCopyBWAttributesFromPrimary,
					btnCopyBWFromBackup,
					btnCopyBW,
                    this.addBlockWriteButton);
			}
		}
		#endregion

		#region Editor items
		/// <summary>
		/// Remove-item follows the selection only when the editor is editable. In read-only mode
		/// the button stays as HandleParentChanged left it, which is disabled.
		/// </summary>
		private void scanGroupItemList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.ReadOnly)
			{
				this.removeScanGroupItemButton.Enabled = this.scanGroupItemList.SelectedItems.Count>0;
			}
		}

		private void blockReadItemList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.ReadOnly)
			{
				this.removeBlockReadItemButton.Enabled = this.blockReadItemList.SelectedItems.Count>0;
			}
		}

		private void blockWriteItemList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!this.ReadOnly)
			{
				this.removeBlockWriteItemButton.Enabled = this.blockWriteItemList.SelectedItems.Count>0;
			}
		}
		
		/// <summary>
		/// A rename changes the selected text, so the child list, header and stored name are
		/// rebuilt for the new name.
		/// </summary>
		private void scanGroupList_Renamed(object sender, System.EventArgs e)
		{
			HandleParentChanged("ScanGroupList", 
				scanGroupList, 
				removeScanGroupButton,
				scanGroupItemList,
				scanGroupAttributeHeadLabel,
				addScanGroupItemButton,
				removeScanGroupItemButton,
				SGAttrListLock,
				btnCopySGAttrFromPrimary,
				btnCopySGAttrFromBackup,
				btnCopySC,
                this.addScanGroupButton);
		}

		private void blockReadList_Renamed(object sender, System.EventArgs e)
		{
			HandleParentChanged("BlockReadList", 
					blockReadList, 
				removeBlockReadButton,
				blockReadItemList,
				blockReadAttributeHeadLabel,
				addBlockReadItemButton,
				removeBlockReadItemButton,
				BRAttrListLock,
				btnCopyBRAttrFromPrimary, 
				btnCopyBRFromBackup, 
				btnCopyBR,
                this.addBlockReadButton);
		}

		private void blockWriteList_Renamed(object sender, System.EventArgs e)
		{
			HandleParentChanged("BlockWriteList", 
				blockWriteList, 
			removeBlockWriteButton,
			blockWriteItemList,
			blockWriteAttributeHeadLabel,
			addBlockWriteItemButton,
			removeBlockWriteItemButton,
			BWAttrListLock,
			btnCopyBWAttributesFromPrimary,
			btnCopyBWFromBackup,
			btnCopyBW,
            this.addBlockWriteButton);
		}

		#endregion

		#region Sync locks
		
		/// <summary>
		/// Copies the lock value of "&lt;parent&gt;.ItemList" to "&lt;parent&gt;.AliasDatabase" for
		/// the selected block read, so both attributes carry the same lock. It needs a selected
		/// item with non-empty text, and a null lock value leaves AliasDatabase untouched.
		/// </summary>
		private void BRAttrListLock_Click(object sender, System.EventArgs e)
		{
			if ( blockReadList.SelectedItems.Count > 0 && blockReadList.SelectedItems[0].Text != "")
			{	
				string strParent = blockReadList.SelectedItems[0].Text;
				string strChild = strParent + ".ItemList";
				string strChildAliasDB = strParent + ".AliasDatabase";
				object oResult = GetData(strChild, "lock");
				if (oResult != null)
				{
					string strResult = Convert.ToString(oResult);
					SetData(strChildAliasDB,"lock", strResult);						
				}
			}
		}

		/// <summary>
		/// Same lock copy as BRAttrListLock_Click, applied to the selected block write.
		/// </summary>
		private void BWAttrListLock_Click(object sender, System.EventArgs e)
		{
			if ( blockWriteList.SelectedItems.Count > 0 && blockWriteList.SelectedItems[0].Text != "")
			{	
				string strParent = blockWriteList.SelectedItems[0].Text;
				string strChild = strParent + ".ItemList";
				string strChildAliasDB = strParent + ".AliasDatabase";
				object oResult = GetData(strChild, "lock");
				if (oResult != null)
				{
				string strResult = Convert.ToString(oResult);
					SetData(strChildAliasDB, "lock", strResult);						
				}
			}
		}
		#endregion

		/// <summary>
		/// The priority panel is enabled only when the box is fully checked; Indeterminate disables
		/// it, as Unchecked does.
		/// </summary>
		private void detectConnectionAlarmCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			detectConnectionAlarmGroupPanel.Enabled = (this.detectConnectionAlarmCheckBox.CheckState == CheckState.Checked);
		}

		#region Copy Attribute button
		/// <summary>
		/// Proceeds when a scan group is selected or a named selection is still stored in
		/// m_strScanGroupSelected. For &lt;Default&gt; the stored name is "", so the test then
		/// depends on SelectedItems.
		/// </summary>
		private void btnCopySGAttrFromPrimary_Click(object sender, System.EventArgs e)
		{
			if (this.aaPrimaryDIObject.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("No Primary DI source specified.");
			}
			else if (this.scanGroupList.SelectedItems.Count == 0 && m_strScanGroupSelected == "")
			{
				System.Windows.Forms.MessageBox.Show("No Scan Group selected.");
			}
			else
			{
				// Builds a source string such as "DI1.SG1", or "DI1." for the default group, which
				// CopyAttributes turns into the bare ItemList.
				CopyAttributes(this.aaPrimaryDIObject.Text + "." + m_strScanGroupSelected, this.scanGroupItemList);
			}
		}

		private void btnCopySGAttrFromBackup_Click(object sender, System.EventArgs e)
		{
			if (this.aaBackupDIObject.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("No Backup DI source specified.");
			}
			else if (this.scanGroupList.SelectedItems.Count == 0 && m_strScanGroupSelected == "")
			{
				System.Windows.Forms.MessageBox.Show("No Scan Group selected.");
			}
			else
			{
				CopyAttributes(this.aaBackupDIObject.Text + "." + m_strScanGroupSelected, this.scanGroupItemList);
			}
		}

		/// <summary>
		/// Block read copies require a current selection. The stored name may be the
		/// &lt;Default&gt; display text, which CopyAttributes maps to ItemList.
		/// </summary>
		private void btnCopyBRAttrFromPrimary_Click(object sender, System.EventArgs e)
		{
			if (this.aaPrimaryDIObject.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("No Primary DI source specified.");
			}
			else if (this.blockReadList.SelectedItems.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("No Block Read selected.");
			}
			else
			{
				CopyAttributes(this.aaPrimaryDIObject.Text + "." + m_strBlockReadSelected, this.blockReadItemList);
			}
		}

		private void btnCopyBRFromBackup_Click(object sender, System.EventArgs e)
		{
			if (this.aaBackupDIObject.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("No Backup DI source specified.");
			}
			else if (this.blockReadList.SelectedItems.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("No Block Read selected.");
			}
			else
			{
				CopyAttributes(this.aaBackupDIObject.Text + "." + m_strBlockReadSelected, this.blockReadItemList);
			}
		}

		private void btnCopyBWAttributesFromPrimary_Click(object sender, System.EventArgs e)
		{
			if (this.aaPrimaryDIObject.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("No Primary DI source specified.");
			}
			else if (this.blockWriteList.SelectedItems.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("No Block Write selected.");
			}
			else
			{
				CopyAttributes(this.aaPrimaryDIObject.Text + "." + m_strBlockWriteSelected, this.blockWriteItemList);
			}
		}

		private void btnCopyBWFromBackup_Click(object sender, System.EventArgs e)
		{
			if (this.aaBackupDIObject.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("No Backup DI source specified.");
			}
			else if (this.blockWriteList.SelectedItems.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show("No Block Write selected.");
			}
			else
			{
				CopyAttributes(this.aaBackupDIObject.Text + "." + m_strBlockWriteSelected, this.blockWriteItemList);
			}
		}
		#endregion

		#region Copy Primitive button events
		/// <summary>
		/// The list name decides which list each DI source is queried for, and the group text
		/// appears in the messages and the dialog.
		/// </summary>
		private void btnCopySC_Click(object sender, System.EventArgs e)
		{
			CopyCommonPrimitives("ScanGroupList", "Scan Groups", "_ScanGroupAdd", this.scanGroupList);
		}

		private void btnCopyBR_Click(object sender, System.EventArgs e)
		{
			CopyCommonPrimitives("BlockReadList", "Block Reads", "_BlockReadAdd", this.blockReadList);
		}
		
		private void btnCopyBW_Click(object sender, System.EventArgs e)
		{
			CopyCommonPrimitives("BlockWriteList", "Block Writes", "_BlockWriteAdd", this.blockWriteList);
		}
		#endregion

		#region Handle DropDown AND DataChanged event
        /// <summary>
        /// The choices are rebuilt from the object list each time the drop-down opens.
        /// </summary>
        private void aaPrimaryDIObject_DropDown(object sender, EventArgs e)
        {
            this.BrowseObjects(this.aaPrimaryDIObject);

        }

        private void aaBackupDIObject_DropDown(object sender, EventArgs e)
        {
            this.BrowseObjects(this.aaBackupDIObject);
        }

		private void detectSwitchoverAlarmCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.detectSwitchoverAlarmGroupPanel.Enabled = (this.detectSwitchoverAlarmCheckBox.CheckState == CheckState.Checked);
		}
		#endregion Handle DropDown AND DataChanged event

		#region HANDLING OF DILIST

        /// <summary>
        /// Fills a DI source combo with object names. It writes "" to _DIObjectList, reads back an
        /// array of names, removes this object's own Tagname, sorts the rest and binds them.
        /// DataSource is cleared before Items.Clear because a bound ComboBox does not allow its
        /// Items to be changed. An empty reply leaves the combo empty, and any exception is logged
        /// after the cursor is restored.
        /// </summary>
        private void BrowseObjects(DISourceCombo.aaComboTextBox comboDISource)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // reset combo list
                comboDISource.DataSource = null;
                comboDISource.Items.Clear();
                comboDISource.DataSource = null;
                comboDISource.Items.Clear();

                string strArgument = "_DIObjectList";
                
                SetData(strArgument, "value", "");
                Array strObjectList = GetData(strArgument, "value") as Array;
                if ((strObjectList != null) && (strObjectList.Length > 0))
                {
                    // get the tagname of this symbol
                    object objDataResult = GetData("Tagname", "value");
                    // If the Tagname read returns null, this line throws, and the catch below
                    // handles it.
                    String strSymbol = objDataResult.ToString(); 
                    
                    // copy to new array
                    ArrayList arrObjectList = new ArrayList(strObjectList);

                    // remove the symbol tagname from array
                    if (arrObjectList.Contains(strSymbol))
                    {
                        // ArrayList.Remove drops only the first matching entry.
                        arrObjectList.Remove(strSymbol);
                    }

                    // sort list
                    arrObjectList.Sort();

                    // bind arraylist to combo
                    comboDISource.DataSource = arrObjectList;
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                LogException(ex);
            }
        }

        /// <summary>
        /// Captures Text before the data source is cleared, then binds a one-entry list holding it.
        /// For example, typing "DI2" leaves "DI2" as the only choice until the next DropDown
        /// rebuilds the full list.
        /// </summary>
        private void OnTypeNewDISource(DISourceCombo.aaComboTextBox comboDISource)
        {
            Cursor.Current = Cursors.WaitCursor;

            // get new typed in value
            String append = comboDISource.Text;

            // reset combo list
            comboDISource.DataSource = null;
            comboDISource.Items.Clear();

            // restore typed text as the only entry
            ArrayList arrAppend = new ArrayList();
            arrAppend.Add(append);
            comboDISource.DataSource = arrAppend;
            Cursor.Current = Cursors.Default;
        }

		#endregion HANDLING OF DILIST
				


		#region General tab events
		/// <summary>
		/// Leaving the General tab re-evaluates the copy buttons, because the source names may have
		/// changed there.
		/// </summary>
		private void generalTabPage_Leave(object sender, System.EventArgs e)
		{
            this.EnableCopyButtons();
		}

        /// <summary>
        /// Copy-attribute buttons follow their own source name. Copy-common buttons need both names
        /// and the tab's add button enabled. For example, primary "DI1" with backup "" enables only
        /// the three From Primary buttons.
        /// </summary>
        private void EnableCopyButtons()
        {
            bool bPrimaryIsEmpty = (this.aaPrimaryDIObject.Text == "");
            bool bBackupIsEmpty = (this.aaBackupDIObject.Text == "");

            bool bIsEitherSourceEmpty = (bPrimaryIsEmpty || bBackupIsEmpty);
            
            this.btnCopyBWAttributesFromPrimary.Enabled = !bPrimaryIsEmpty;
			this.btnCopyBRAttrFromPrimary.Enabled = !bPrimaryIsEmpty;
			this.btnCopySGAttrFromPrimary.Enabled = !bPrimaryIsEmpty;
            this.btnCopySGAttrFromBackup.Enabled = !bBackupIsEmpty;
			this.btnCopyBWFromBackup.Enabled = !bBackupIsEmpty;
			this.btnCopyBRFromBackup.Enabled = !bBackupIsEmpty;
			
			this.btnCopySC.Enabled = this.addScanGroupButton.Enabled && !bIsEitherSourceEmpty;
			this.btnCopyBW.Enabled = this.addBlockWriteButton.Enabled && !bIsEitherSourceEmpty;
			this.btnCopyBR.Enabled = this.addBlockReadButton.Enabled && !bIsEitherSourceEmpty;
        }		

		/// <summary>
		/// Entering a tab re-syncs it, picking up source names and read-only states that changed
		/// while it was hidden.
		/// </summary>
		private void scanGroupTabPage_Enter(object sender, System.EventArgs e)
		{
			HandleParentChanged("ScanGroupList", 
				scanGroupList, 
				removeScanGroupButton,
				scanGroupItemList,
				scanGroupAttributeHeadLabel,
				addScanGroupItemButton,
				removeScanGroupItemButton,
				SGAttrListLock,
				btnCopySGAttrFromPrimary,
				btnCopySGAttrFromBackup,
				btnCopySC,
                this.addScanGroupButton);
		}

		private void blockReadTabPage_Enter(object sender, System.EventArgs e)
		{
			HandleParentChanged("BlockReadList", 
				blockReadList, 
				removeBlockReadButton,
				blockReadItemList,
				blockReadAttributeHeadLabel,
				addBlockReadItemButton,
				removeBlockReadItemButton,
				BRAttrListLock,
				btnCopyBRAttrFromPrimary, 
				btnCopyBRFromBackup, 
				btnCopyBR,
                this.addBlockReadButton);
		}

		private void blockWriteTabPage_Enter(object sender, System.EventArgs e)
		{
			HandleParentChanged("BlockWriteList", 
				blockWriteList, 
				removeBlockWriteButton,
				blockWriteItemList,
				blockWriteAttributeHeadLabel,
				addBlockWriteItemButton,
				removeBlockWriteItemButton,
				BWAttrListLock,
				btnCopyBWAttributesFromPrimary,
				btnCopyBWFromBackup,
				btnCopyBW,
                this.addBlockWriteButton);
		}
		#endregion

		/// <summary>
		/// Each DI source combo reacts to a data change by narrowing its choices to the current
		/// text.
		/// </summary>
		private void aaBackupDIObject_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			OnTypeNewDISource(this.aaBackupDIObject);
		}

		private void aaPrimaryDIObject_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
            OnTypeNewDISource(this.aaPrimaryDIObject);
		}

    } // end class
} // end namespace
