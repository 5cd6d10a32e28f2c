/*
 * Defines the COM-visible editor form for an OPC client object, built on the framework's base
 * editor form. The constructor builds the designer controls and loads button images, logging any
 * failure instead of throwing. When the editor-loaded handler runs, it fills the localized
 * headings. It then hands each of three list pairs (scan groups, block reads, block writes) with
 * their buttons to HandleParentChanged, and enables the add and import buttons from the ReadOnly
 * flag and whether each parent list has entries. It also seeds the delimiter boxes from the thread
 * culture and clears both image lists. Dispose releases the designer's component container before
 * the base form.
 */
namespace OPCClientEditor
{
	using ArchestraEditorFramework;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using aaScanGroupControl;
	using System.Collections;
	using System.Threading;
	using System.Runtime.InteropServices;
	using DISourceCombo;
	using DeviceIntegration;
	using Microsoft.Win32;

	/// <summary>Editor form for the OPC client object</summary>
	[ClassInterface(ClassInterfaceType.AutoDual), ProgId("Archestra.OPCClient.4"), Guid("F3D1C4E0-7B50-4E84-8881-446D9C6AFE94")]
	public partial class OPCClientEditor : ArchestraEditorFramework.aaBaseEditorForm
	{
		#region Class Data Members
		/// <summary>
		/// Fixed comma constant, kept separate from the user-editable delimiter text boxes, which
		/// get their value elsewhere.
		/// </summary>
		const char DELIMITER = ',';

		/// <summary>
		/// Starts as an empty string rather than null, so code reading it before any assignment
		/// gets a usable value.
		/// </summary>
		String m_CurrentPrimitiveName = "";
		/// <summary>
		/// Untyped lists created with the form, so they are empty but never null when first read.
		/// </summary>
		ArrayList nameArray = new ArrayList();
		ArrayList refArray = new ArrayList();
		/// <summary>
		/// String keys held as constants so every use of a name shares one spelling.
		/// </summary>
		private const string ITEM_LIST  = "ItemList";
		private const string ALIAS_REF  = "_AliasReference";
		private const string ALIAS_DB   = "AliasDatabase";
		private const string ITEM_REMOVE   = "_ItemRemove";

		/// <summary>
		/// Multi-character token separator, distinct from the single-character DELIMITER and from
		/// the culture-based delimiter boxes.
		/// </summary>
		private const string TOKEN_DELIMITER = "\t@\t&";
		/// <summary>
		/// Fixed row border height of 2, used as a constant rather than read from a control.
		/// </summary>
		private const int ROW_BORDER_HEIGHT = 2;
		
		/// <summary>
		/// Header text loaded in the editor-loaded handler; it stays null until that handler runs.
		/// </summary>
		private string m_sAttrHeader;
		private string m_sAttrGenHeader;

		private ArchestraEditorFramework.aaTabPage generalTabPage;
		private ArchestraEditorFramework.aaLabel serverNodeLabel;
		private ArchestraEditorFramework.aaTextBox serverNodeTextBox;
		private ArchestraEditorFramework.aaLabel serverNameLabel;
		private ArchestraEditorFramework.aaCheckBox serverActivationCheckBox;
		private ArchestraEditorFramework.aaCheckBox DAGroupAsAccessPathCheckBox;
		private ArchestraEditorFramework.aaCheckBox detectConnectionAlarmCheckBox;
		private ArchestraEditorFramework.aaTextBox connectionHeartbeatPeriodTextBox;
		private ArchestraEditorFramework.aaLabel connectionHeartbeatPeriodLabel;
		private ArchestraEditorFramework.aaLabel connectionHeartbeatPeriodUnitLabel;
		private ArchestraEditorFramework.aaTextBox restartMaxTextBox;
		private ArchestraEditorFramework.aaLabel restartPeriodUnitLabel;
		private ArchestraEditorFramework.aaTextBox restartPeriodTextBox;
		private ArchestraEditorFramework.aaLabel restartPeriodLabel;
		private ArchestraEditorFramework.aaCheckBox detectRestartAlarmCheckBox;
		private ArchestraEditorFramework.aaLabel restartMaxLabel;
		private ArchestraEditorFramework.aaLockIcon serverNodeLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon serverNodeSecurityIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon restartMaxSecurityIcon;
		private ArchestraEditorFramework.aaLockIcon restartMaxLockIcon;
		private ArchestraEditorFramework.aaLockIcon serverNameLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon serverNameSecurityIcon;
		private ArchestraEditorFramework.aaLockIcon restartPeriodLockIcon;
		private ArchestraEditorFramework.aaLockIcon detectRestartAlarmLockIcon;
		private ArchestraEditorFramework.aaLockIcon connectionHeartbeatPeriodLockIcon;
		private ArchestraEditorFramework.aaLockIcon detectConnectionAlarmLockIcon;
		private ArchestraEditorFramework.aaLockIcon DAGroupAsAccessPathLockIcon;
		private ArchestraEditorFramework.aaLockIcon serverActivationLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon restartPeriodSecurityIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon connectionHeartbeatPeriodSecurityIcon;
		private ArchestraEditorFramework.aaTabPage scanGroupTabPage;
		private ArchestraEditorFramework.aaTabPage blockReadTabPage;
		private ArchestraEditorFramework.aaTabPage blockWriteTabPage;
		private ArchestraEditorFramework.aaLockIcon connectionAlarmPriorityLockIcon;
		private ArchestraEditorFramework.aaTextBox connectionAlarmPriorityTextBox;
		private ArchestraEditorFramework.aaLabel connectionAlarmPriorityLabel;
		private ArchestraEditorFramework.aaLockIcon restartAlarmLockIcon;
		private ArchestraEditorFramework.aaTextBox restartAlarmTextBox;
		private ArchestraEditorFramework.aaLabel restartAlarmLabel;
		private System.Windows.Forms.Panel detectConnectionAlarmGroupPanel;
		private System.Windows.Forms.Panel detectRestartAlarmGroupPanel;
		private ArchestraEditorFramework.aaButton removeScanGroupButton;
		private ArchestraEditorFramework.aaButton addScanGroupButton;
		private ArchestraEditorFramework.aaButton addScanGroupItemButton;
		private ArchestraEditorFramework.aaButton removeScanGroupItemButton;
		private DeviceIntegration.aaDIPrimitiveListEx scanGroupList;
		private opcAttributeList scanGroupItemList;
		private ArchestraEditorFramework.aaLabel scanGroupAttributeHeadLabel;
		private System.ComponentModel.Container components;
		private ArchestraEditorFramework.aaDynamicPrimitiveList blockReadList;
		private opcAttributeList blockReadItemList;
		private ArchestraEditorFramework.aaButton removeBlockReadButton;
		private ArchestraEditorFramework.aaButton addBlockReadButton;
		private ArchestraEditorFramework.aaButton removeBlockReadItemButton;
		private ArchestraEditorFramework.aaButton addBlockReadItemButton;
		private ArchestraEditorFramework.aaLabel blockReadAttributeHeadLabel;
		private ArchestraEditorFramework.aaDynamicPrimitiveList blockWriteList;
		private opcAttributeList blockWriteItemList;
		private ArchestraEditorFramework.aaButton removeBlockWriteButton;
		private ArchestraEditorFramework.aaButton addBlockWriteButton;
		private ArchestraEditorFramework.aaButton removeBlockWriteItemButton;
		private ArchestraEditorFramework.aaButton addBlockWriteItemButton;
		private ArchestraEditorFramework.aaLabel blockWriteAttributeHeadLabel;
		private ArchestraEditorFramework.aaLabel blockReadHeadLabel;
		private ArchestraEditorFramework.aaLabel scanGroupHeadLabel;
		private ArchestraEditorFramework.aaLabel blockWriteHeadLabel;
		private ArchestraEditorFramework.aaSecurityClassificationIcon restartResetSecuritySecurityIcon;
		private ArchestraEditorFramework.aaLabel restartResetSecurityLabel;
		private DISourceCombo.aaComboTextBox serverNameComboBox;
		private ArchestraEditorFramework.aaButton serverNodeBrowseButton;
		private ArchestraEditorFramework.aaLockIcon SGListLock;
		private ArchestraEditorFramework.aaLockIcon SGAttrListLock;
		private ArchestraEditorFramework.aaLockIcon BRAttrListLock;
		private ArchestraEditorFramework.aaLockIcon BRListLock;
		private ArchestraEditorFramework.aaLockIcon BWListLock;
		private ArchestraEditorFramework.aaLockIcon BWAttrListLock;
		private ArchestraEditorFramework.aaButton browseTagButton;
		private ArchestraEditorFramework.aaButton BRBrowseTagButton;
		private ArchestraEditorFramework.aaButton BWBrowseTagButton;
		private ArchestraEditorFramework.aaButton SGItemImportBtn;
		private ArchestraEditorFramework.aaButton SGItemExportBtn;
		private ArchestraEditorFramework.aaButton BRItemImportBtn;
		private ArchestraEditorFramework.aaButton BWItemImportBtn;
		private ArchestraEditorFramework.aaButton BRItemExportBtn;
		private ArchestraEditorFramework.aaButton BWItemExportBtn;
		private ArchestraEditorFramework.aaLabel SGDelimiterLabel;
		private ArchestraEditorFramework.aaTextBox SGDelimiterTextBox;
		private ArchestraEditorFramework.aaLabel BRDelimiterLabel;
		private ArchestraEditorFramework.aaLabel BWDelimiterLabel;
		private ArchestraEditorFramework.aaTextBox BRDelimiterTextBox;
		private ArchestraEditorFramework.aaTextBox BWDelimiterTextBox;
		/// <summary>
		/// Internal rather than private, so other types in the same assembly can reach these image
		/// lists.
		/// </summary>
		internal System.Windows.Forms.ImageList m_ImportButtonImageList;
		internal System.Windows.Forms.ImageList m_ExportButtonImageList;
		/// <summary>
		/// Mouse-hover flags, one per browse-tag button (scan group, block read, block write); all
		/// start false.
		/// </summary>
		private bool m_bMouseOnbrowseTagButton;
		private bool m_bMouseOnBRbrowseTagButton;
		private bool m_bMouseOnBWbrowseTagButton;
		#endregion Class Data Members

		/// <summary>
		/// Runs InitializeComponent first so that every designer control exists before images are
		/// loaded onto them.
		/// </summary>
		public OPCClientEditor()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// An image-loading failure is only logged, so the form is still created, possibly
			// without its button images.
			try 
			{ 
				LoadImagesFromResource(); 
			}
			catch(Exception ex)
			{ 
				LogException(ex);
			}
		}

		private void OPCClientEditor_EditorLoaded(object sender, System.EventArgs e)
		{
			// Both attribute header strings are fetched by key from the editor's Dictionary and
			// converted to string before being stored for later use.
			m_sAttrHeader = Convert.ToString(GetLocalizedText("5028", Dictionary));
			m_sAttrGenHeader = Convert.ToString(GetLocalizedText("5029", Dictionary));
			// apply new localized text
			scanGroupHeadLabel.Text = Convert.ToString(GetLocalizedText("5030", Dictionary));
			// Heading labels for the block-read and block-write tabs get localized text the same
			// way as the scan-group heading.
			blockReadHeadLabel.Text = Convert.ToString(GetLocalizedText("5031", Dictionary));
			blockWriteHeadLabel.Text = Convert.ToString(GetLocalizedText("5032", Dictionary));

			// Each call passes one parent list together with its remove button, item list, header
			// label, item add/remove buttons, lock icon and import/export buttons. The scan-group
			// call adds a trailing false that the block-read and block-write calls omit.
			HandleParentChanged("ScanGroupList", scanGroupList, removeScanGroupButton, 
				scanGroupItemList, scanGroupAttributeHeadLabel, addScanGroupItemButton, removeScanGroupItemButton, SGAttrListLock,SGItemImportBtn,SGItemExportBtn,false);
			HandleParentChanged("BlockReadList", blockReadList, removeBlockReadButton, 
				blockReadItemList, blockReadAttributeHeadLabel, addBlockReadItemButton, removeBlockReadItemButton, BRAttrListLock,BRItemImportBtn,BRItemExportBtn);
			HandleParentChanged("BlockWriteList", blockWriteList, removeBlockWriteButton, 
				blockWriteItemList, blockWriteAttributeHeadLabel, addBlockWriteItemButton, removeBlockWriteItemButton, BWAttrListLock,BWItemImportBtn,BWItemExportBtn);

			// Group-level add buttons depend only on ReadOnly, while the item-level buttons below
			// also need a parent entry to exist.
			addScanGroupButton.Enabled = !ReadOnly;
			addBlockReadButton.Enabled = !ReadOnly;
			addBlockWriteButton.Enabled = !ReadOnly;

			// Item adding needs both an editable object and at least one parent entry. For
			// example, an editable object with zero scan groups leaves the button disabled, and so
			// does a read-only object with three scan groups.
			if (!ReadOnly && scanGroupList.Items.Count != 0)
				addScanGroupItemButton.Enabled = true;
			else
				addScanGroupItemButton.Enabled = false;

			if (!ReadOnly && blockReadList.Items.Count != 0 )
				addBlockReadItemButton.Enabled = true;
			else
				addBlockReadItemButton.Enabled = false;

			if (!ReadOnly && blockWriteList.Items.Count != 0 )
				addBlockWriteItemButton.Enabled = true;
			else
				addBlockWriteItemButton.Enabled = false;

			// Import buttons follow the same two-part rule as the item add buttons. The export
			// buttons are not set in this block; they are only passed to HandleParentChanged
			// above.
			if (!ReadOnly && scanGroupList.Items.Count != 0)
				SGItemImportBtn.Enabled = true;
			else
				SGItemImportBtn.Enabled = false;

			// Block-read import is enabled only when editable and at least one block read exists.
			if (!ReadOnly && blockReadList.Items.Count != 0 )
				BRItemImportBtn.Enabled = true;
			else
				BRItemImportBtn.Enabled = false;

			// Block-write import is enabled only when editable and at least one block write
			// exists.
			if (!ReadOnly && blockWriteList.Items.Count != 0 )
				BWItemImportBtn.Enabled = true;
			else
				BWItemImportBtn.Enabled = false;

			// get the current cultureinfo
			CultureInfo curCultInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The delimiter boxes start from the current thread culture's list separator, not from
			// DELIMITER, so the default differs by culture: for example "," for en-US and ";" for
			// many European cultures. All three boxes get the same value.
			SGDelimiterTextBox.Text = curCultInfo.TextInfo.ListSeparator.ToString();
			BRDelimiterTextBox.Text = curCultInfo.TextInfo.ListSeparator.ToString();
			BWDelimiterTextBox.Text = curCultInfo.TextInfo.ListSeparator.ToString();

			// reset the image lists, they need to be reinitialized
			m_ImportButtonImageList = null;
			// Clearing this list as well leaves both import and export image lists null after
			// load.
			m_ExportButtonImageList = null;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			// Managed components are released only on an explicit Dispose call; a finalizer-driven
			// call with disposing false skips this block.
			if(disposing)
			{
				// The designer may leave components null when no component needs it, so it is
				// checked before disposing.
				if(components != null) 
				{
					components.Dispose();
				}
			}
			// The base form is disposed in both paths, after this form's own components.
			base.Dispose(disposing);
		}

	}

}
