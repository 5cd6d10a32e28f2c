/*
 * Shows a COM-visible Windows Forms control: a tree of servers and their tag groups beside a
 * tabbed virtual tag list with an optional filter pane. The user can pick, copy, paste, drag,
 * delete and locate tags in it. Choosing a tree node or changing tab, sort column or filter ends
 * in RefreshTags, which builds an aaFilter and keeps an aaRequest in lvTags.Tag; the owner-data
 * list then pulls rows through its Query callbacks. The Servers setter subscribes to the server
 * collection, so server add, update, remove and state changes rebuild the matching tree node. Tag
 * lists move between drag, drop, copy and paste as one string "server,count,tag1,tag2,…" plus a
 * marker format. Column layout and the hierarchical-name option are read in the constructor and
 * saved when the window handle is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util.UI;
using ElleLix.Diagnostics;
using SortOrder = System.Windows.Forms.SortOrder;
using ElleLix.HistClient.Util.ObjectSafety;
using System.IO;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// COM clients get no generated class interface, so they reach the control only through the
    /// interfaces it implements, and events are exposed through ITagPickerEvents. ISupportsEdit
    /// routes the host's copy, paste, cut and delete commands to whichever of the tree or the list
    /// has focus.
    /// </summary>
    [ProgId("ElleLix.HistClient.UI.aaTagPicker")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CA3D2C19-4299-4ce0-8441-7CFEE6FB4925")]
    [PermissionSet(SecurityAction.Demand, Name = "Execution")]
    [ComSourceInterfaces(typeof(ITagPickerEvents))]
    [ComVisible(true)]
    [ToolboxBitmap(typeof(aaTagPicker), "Images.zalleDorTagPicker.bmp")]
    public class aaTagPicker : System.Windows.Forms.UserControl, ITagPickerInterface, ISupportsEdit, ICOMDisposable, IObjectSafety
    {
        /// <summary>
        /// Localizer to access localized strings
        /// </summary>
        static public aaLocalizer Localizer { get; set; }

        #region Controls Definition
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.ComboBox cboServers;
        private System.Windows.Forms.Label lblServer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.CheckBox chkExactMatch;
        private System.Windows.Forms.TextBox txtIOAddress;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtTagname;
        private System.Windows.Forms.Label lblIOAddress;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel pnlSelector;
        private System.Windows.Forms.Splitter treeListSplitter;
        private System.Windows.Forms.TabControl tabControlTags;
        private System.Windows.Forms.TabPage tabAllTagsPage;
        /// <summary>
        /// Owner-data list that holds no rows itself. ItemCount sets its length, and rows are
        /// fetched on demand from the aaRequest stored in its Tag. The constructor leaves a single
        /// list instance, which is moved onto whichever tab page is selected.
        /// </summary>
        private aaOwnerDataListView lvTags;
        private System.Windows.Forms.TabPage tabAnalogTagsPage;
        private System.Windows.Forms.TabPage tabDiscreteTagsPage;
        private System.Windows.Forms.TabPage tabStringTagsPage;
        private System.Windows.Forms.TabPage tabEventTagsPage;
        private System.Windows.Forms.TabPage tabComplexTagsPage;
        private System.Windows.Forms.Panel pnlServersTree;
        private System.Windows.Forms.TreeView tvServers;
        private ElleLix.HistClient.Util.aaThemedPanel pnlServersTreeHeader;
        private System.Windows.Forms.Label lblServersTreeHeader;
        private System.Windows.Forms.ColumnHeader lvTagsColumnName;
        private System.Windows.Forms.ColumnHeader lvTagsColumnDescription;
        private System.Windows.Forms.ColumnHeader lvTagsColumnIOAddress;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Read-only box placed exactly over cboServers by the constructor. TreeVisible shows the
        /// box while the tree is visible and the combo while it is hidden, so only one server
        /// indicator shows at a time.
        /// </summary>
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.ContextMenu mnuTvServers;
        private System.Windows.Forms.MenuItem mnuNewGroup;
        private System.Windows.Forms.MenuItem mnuRenameGroup;
        /// <summary>
        /// Interval is set to 1500 ms in tvServers_DragEnter. When it ticks during a drag, it
        /// expands the node currently under the drag.
        /// </summary>
        private System.Windows.Forms.Timer hoverTimer;
        private System.Windows.Forms.Splitter splitterHorizontal;
        private System.Windows.Forms.Label lblCloseTreeView;
        private MenuItem menuItemVerticalOrientation;
        private MenuItem menuItemOrientationSeparator;
        private MenuItem menuItemServersPane;
        private MenuItem menuItemFilterPane;
        private MenuItem menuItemUseHierarchicalName;
        private ContextMenu commonContextMenu;
        private aaThemedPanel pnlFilterHeader;
        private Label lblFilterPaneHeader;
        private Label lblCloseFilterPane;
        private Panel pnlTagListTabControl;
        private aaThemedPanel pnlTagsHeader;
        private Label lblTagsHeader;
        private aaTabControlExtender tabControlExtender;
        private Button btnClear;
        private MenuItem menuItemCopy;
        private MenuItem menuItemPaste;
        private MenuItem menuItem3;
        private MenuItem menuItemDelete;
        private MenuItem menuItemSelectAll;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItemSeperator;
        private aaThemedPanel pnlTagPickerLabel;
        private Label lblTagPicker;
        /// <summary>
        /// Each list selection change restarts this 10 ms timer, so a burst of changes raises
        /// OnTagsSelected only once, after the last change.
        /// </summary>
        private System.Windows.Forms.Timer selectionTimer;
        private MenuItem mnus1;
        private MenuItem mnuServerDetails;
        private MenuItem mnuLogOn;

        #endregion

        /// <summary>
        /// The key name for use hierarchical name in registry.
        /// </summary>
        private const string UseHierNameKey = "UseHierarchicalName";
        /// <summary>
        /// Server collection behind the tree; assign it only through Servers so that event
        /// subscriptions move with it. It is null until first set, and the Servers getter creates a
        /// default one on demand.
        /// </summary>
        private IServersInterface m_servers = null;
        /// <summary>
        /// Applied filter values, copied from the text boxes only by ApplyFilter (and blanked by
        /// ClearFilterValues). FilterChanged compares the boxes against these to decide whether
        /// Apply is enabled, and GetCurrentFilter sends them to the request.
        /// </summary>
        private string m_nameFilter;
        private string m_descriptionFilter;
        private string m_addressFilter;
        private bool m_exactMatchFilter;
        /// <summary>
        /// Sort column and direction included in every filter built here; lvTags_ColumnClick
        /// changes them and they survive tab and server changes.
        /// </summary>
        private aaSortColumn m_sortColumnFilter;
        private aaSortDirection m_sortDirectionFilter;
        /// <summary>
        /// Cache size passed to every aaRequest created by RefreshTags and AllTagsInGroup.
        /// </summary>
        private const int CACHESIZE = 5000;
        /// <summary>
        /// Nonzero while RefreshTags runs. Owner-data callbacks that meet a null row call
        /// RefreshTags again, and this count turns those nested calls into no-ops.
        /// </summary>
        private int m_reentrancyCount;
        /// <summary>
        /// Tree selection captured when a drag enters the tree. DragLeave and DragDrop restore it,
        /// and a drop that moves tags removes them from this node's group.
        /// </summary>
        private TreeNode m_selectedNode;
        /// <summary>
        /// True from DragEnter until DragLeave or DragDrop. While set, RefreshTags returns at once
        /// and a new tree selection starts hoverTimer instead of reloading the list.
        /// </summary>
        private bool m_dragging;
        /// <summary>
        /// Extent of the server tree along the splitter axis: its height when docked Top and its
        /// width when docked Left. SplitterOrientation reapplies it after turning the layout.
        /// </summary>
        private int m_treeWidth;
        /// <summary>
        /// Read both when OnNotifyUser is subscribed (Servers setter) and when it is removed
        /// (Servers setter, UnsubscribeEvents), so it needs the same value at both times.
        /// </summary>
        private bool m_bDisableUserNotifcation = false;
        /// <summary>
        /// Both set once in the static constructor; the separator joins server, count and tag names
        /// in the tag-list string.
        /// </summary>
        private static readonly string s_tagPickerDragFormat;
        private static readonly string s_CSVseparator;
        /// <summary>
        /// List row from which the last type-ahead search started; incrementalSearchTimer_Tick
        /// repeats the search from here.
        /// </summary>
        private int m_startIndex = 0;
        /// <summary>
        /// Remembered visibility choices. They are stored separately because a child control's
        /// Visible reads false while the whole control is hidden; aaTagPicker_VisibleChanged
        /// reapplies them.
        /// </summary>
        private bool m_bHideTagsCaption;
        private bool m_bHideFilterCaption;
        private bool m_bHideServersCaption;
        private bool m_bFilterVisible;
        private bool m_bTreeVisible = true;
        /// <summary>
        /// Set by ClearFilterValues before it blanks the filter for a replicated-tag lookup. The
        /// FilterVisible setter puts the saved text back when the pane is shown again, then resets
        /// the flag.
        /// </summary>
        private bool m_FilterCleared = false;
        private string m_backupDescriptionFilter;
        private string m_backupAddressFilter;
        private string m_backupNameFilter;
        /// <summary>
        /// Name (plain or hierarchical) and list row of the tag selected when a replication find or
        /// add started; used to reselect that row and to name it in the not-found message.
        /// </summary>
        private string m_sourceTagname;
        private int m_sourceTagIndex;
        /// <summary>
        /// Query prefixes completed by appending a tag name quoted through
        /// aaQueryBuilder.PlainSingleQuote; they run against the target server in
        /// CheckTagAvailability and ShowHideReplicationMenu.
        /// </summary>
        private static string analogSummaryQuery = "select TagCount=COUNT(TagName) from AnalogSummaryTag where TagName = ";
        /// <summary>
        /// Values written to aaFilter.SummaryTagType by RefreshTags when the analog or the state
        /// summary tab is selected.
        /// </summary>
        private const int AnalogSummaryTagType = 1;
        private const int StateSummaryTagType = 2;
        private static string tagTypeQuery = "select TagType from Tag where TagName = ";
        private string replicationEntityQuery = "select TagCount=Count(1)  from ReplicationTagEntity where SourceTagName = ";
        /// <summary>
        /// Backing field of UseHierarchicalName. ReadFromFile fills it by ref and then assigns it
        /// back through the property so the caption and list follow.
        /// </summary>
        private bool m_useHierarchicalName;
        /// <summary>
        /// Stays empty unless RestoreOptions runs in the host process it checks for.
        /// </summary>
        private string m_persistenceFileName = string.Empty;
        private bool m_bHideCaption;
        private System.Windows.Forms.Timer incrementalSearchTimer;
        /// <summary>
        /// Type-ahead state: the accumulated search text and the time the last search finished. A
        /// keystroke within 350 ms of that time extends the text instead of replacing it.
        /// </summary>
        private string m_startsWith = "";
        private DateTime m_timeAtLastSearch = DateTime.MinValue;
        /// <summary>
        /// Exposed through TabSelectedIndex and TagSelectedIndex. Together with SelectedPath, they
        /// give the values SetFocusOnSelectedTag takes to restore a position.
        /// </summary>
        private int m_tabSelectedIndex;
        private int m_tagSelectedIndex;
        /// <summary>
        /// Flag to show Replication context menu
        /// </summary>
        private bool m_showReplicationContextMenu = true;
        /// <summary>
        /// Set only by the constructor. When true, log-on from the tree menu raises OnLogOnThruRTT
        /// instead of showing the dialog, and history-version notices from the servers are answered
        /// without being shown.
        /// </summary>
        private bool m_enableInTouchHistory;
        private System.Windows.Forms.TabPage tabAnalogSummaryTagsPage;
        private System.Windows.Forms.TabPage tabStateSummaryTagsPage;
        private System.Windows.Forms.ColumnHeader lvTagsColumnSourceTag;
        private System.Windows.Forms.ColumnHeader lvTagsColumnSourceServer;
        /// <summary>
        /// When true, picking a server in cboServers adds or removes the two summary tabs according
        /// to that server's IsVersion10Pt2OrHigher.
        /// </summary>
        private bool m_displaySummaryTabs;
        /// <summary>
        /// DisplayIndex the two source columns had when they were last removed; -1 until the first
        /// removal. AddHistorian10Columns and SaveColumnSettings use them to put the columns back
        /// where they were.
        /// </summary>
        private int lvTagsColumnSourceTagDisplayIndex = -1;
        private int lvTagsColumnSourceServerDisplayIndex = -1;
        private ContextMenu menuReplication;
        private MenuItem menuItemReplicationSeprator;
        private MenuItem menuItemReplicationFind;
        private MenuItem menuItemReplicationAdd;
        /// <summary>
        /// Menu shown on list right-click. It is created once and then cleared and refilled from
        /// commonContextMenu plus the replication items on every popup.
        /// </summary>
        private ContextMenu m_menuCommonContextAndReplication;
        /// <summary>
        /// Set once the Find or Add submenu has been filled for the current popup, so later
        /// highlight events don't rebuild it; ShowHideReplicationMenu resets both.
        /// </summary>
        private bool m_isFindReplicatedTagsSubMenuAdded;
        private bool m_isAddReplicatedTagSubMenuAdded;
        /// <summary>
        /// XML file of column id, width and display index for each list column, plus the
        /// hierarchical-name flag. It is read in the constructor and written in OnHandleDestroyed.
        /// </summary>
        private string columnsSettingFilePath = aaXmlTools.ApplicationDataPath("TagPicker", "TagPickerColumnSettings.config");

        #region Construction - Destruction
        /// <summary>
        /// Runs the main constructor with the history flag off; the Localizer assignment after it
        /// repeats the one made there.
        /// </summary>
        [SecurityPermission(SecurityAction.Assert, ControlThread = true)]
        public aaTagPicker()
            : this(false)
        {
            Localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.TagPickerLocalization");
        }

        /// <summary>
        /// Builds the UI, then restores column layout, theme colours, image list, tab-to-type
        /// mapping, default filter and sort, tree size, visibility hooks and saved options.
        /// LoadColumnSettings may set UseHierarchicalName, whose setter calls RefreshTags; that
        /// call returns early because m_servers is still null.
        /// </summary>
        [SecurityPermission(SecurityAction.Assert, ControlThread = true)]
        public aaTagPicker(bool enableInTouchHistory)
        {
            Localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.TagPickerLocalization");
            m_enableInTouchHistory = enableInTouchHistory;
            // Makes resource lookups for this thread follow its formatting culture, so localized
            // text matches the regional settings. This changes the UI culture of the whole calling
            // thread, not only this control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Required designer variable.
            InitializeComponent();

            // Setting column name Id.
            lvTagsColumnName.Name = "TagName";
            // These Name values are the ColumnId keys that the column settings file is written and
            // matched with, so changing them orphans saved widths and positions.
            lvTagsColumnIOAddress.Name = "IOAddress";
            lvTagsColumnDescription.Name = "Description";
            lvTagsColumnSourceTag.Name = "SourceTag";
            lvTagsColumnSourceServer.Name = "SourceServer";

            // Load column setting.
            LoadColumnSettings();
            // Without visual themes the tabs fall back to normal system drawing instead of the
            // owner-drawn mode set in InitializeComponent.
            if (!aaThemeUtilities.ThemeEnabled)
            {
                this.tabControlTags.DrawMode = TabDrawMode.Normal;
            }

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetThemeColors();

            // One image list is shared by the tree, list and tabs, so every numeric image index
            // used in this class (6 and 7 for server nodes, 8 for groups, 1 to 5 for tag types)
            // points into the same strip.
            tvServers.ImageList =
            lvTags.SmallImageList =
            this.tabControlTags.ImageList =
                aaUtilities.GetImageList("ElleLix.HistClient.UI.Images.tagPickerList.bmp",
                                         "ElleLix.HistClient.UI.Images.tagPickerList.bmp");
            ((Bitmap)this.lblCloseFilterPane.Image).MakeTransparent(Color.Magenta);
            ((Bitmap)this.lblCloseTreeView.Image).MakeTransparent(Color.Magenta);
            // Gives the read-only box the combo's exact slot, so toggling their visibility swaps
            // one for the other without moving anything.
            this.txtServer.Location = this.cboServers.Location;
            this.txtServer.Size = this.cboServers.Size;
            this.txtServer.Anchor = this.cboServers.Anchor;

            // Each page's Tag holds the aaFilterTagType that GetCurrentFilter reads. Both summary
            // pages get AllSummaryTags, and RefreshTags tells them apart by their text.
            this.tabAllTagsPage.Tag = aaFilterTagType.AllTags;
            this.tabAnalogTagsPage.Tag = aaFilterTagType.AnalogTags;
            this.tabDiscreteTagsPage.Tag = aaFilterTagType.DiscreteTags;
            this.tabStringTagsPage.Tag = aaFilterTagType.StringTags;
            this.tabComplexTagsPage.Tag = aaFilterTagType.ComplexTags;
            this.tabEventTagsPage.Tag = aaFilterTagType.EventTags;
            this.tabAnalogSummaryTagsPage.Tag = aaFilterTagType.AllSummaryTags;
            this.tabStateSummaryTagsPage.Tag = aaFilterTagType.AllSummaryTags; ;

            m_nameFilter = "";
            m_descriptionFilter = "";
            m_addressFilter = "";
            m_exactMatchFilter = false;
            m_sortColumnFilter = aaSortColumn.TagName;
            m_sortDirectionFilter = aaSortDirection.Ascending;

            m_dragging = false;
            m_selectedNode = null;

            // Records the tree's extent along the splitter axis; in the horizontal layout the
            // panel's width and height are exchanged first.
            if (SplitterOrientation == aaTagPickerSplitterOrientation.Horizontal)
            {
                m_treeWidth = pnlServersTree.Height;
                pnlServersTree.Height = pnlServersTree.Width;
                pnlServersTree.Width = m_treeWidth;
            }
            else
            {
                m_treeWidth = pnlServersTree.Width;
            }

            // -1 has every bit set, so the setter re-adds each page that has a bit and attaches
            // the list to a page. The Complex page has no bit and is not re-added.
            TabsVisibility = -1;

            // Hooks that reapply the stored visibility flags whenever the control, the filter pane
            // or the tree panel becomes visible.
            VisibleChanged += new System.EventHandler(aaTagPicker_VisibleChanged);
            pnlFilter.VisibleChanged += new EventHandler(pnlFilter_VisibleChanged);
            pnlServersTree.VisibleChanged += new EventHandler(pnlServersTree_VisibleChanged);

            zalleDorMessagePumpPatcher.EnableMessagePumpPatch(this);

            // Runs after LoadColumnSettings, so where it applies, its saved hierarchical-name flag
            // wins over the one in the column settings file.
            RestoreOptions();
        }

        /// <summary>
        /// COM hosts release the control through this, taking the same path as Dispose().
        /// </summary>
        void ICOMDisposable.COMDispose()
        {
            Dispose(true);
        }

        private void aaTagPicker_Load(object sender, System.EventArgs e)
        {
            EnableDisableControls();
        }

        /// <summary>
        /// Setting Servers to null detaches every server-collection handler before the components
        /// are disposed, so the collection no longer calls back into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Servers = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The drag format string is the marker added to every tag-list DataObject; drop and paste
        /// test for its presence, not its empty content. The separator is a single comma.
        /// </summary>
        static aaTagPicker()
        {
            s_tagPickerDragFormat = "ElleLix.HistClient.UI.aaTagPicker.TagListDragFormat";
            s_CSVseparator = ",";
        }

        /// <summary>
        /// Designer layout: a filter pane, a caption, a horizontal splitter, and a selector panel
        /// holding the server tree, the tree/list splitter and the tab control, with the one list
        /// view on the All page. It also wires every control and menu event to the handlers below
        /// and sets the selection timer to 10 ms and the search timer to 350 ms.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaTagPicker));
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.commonContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.menuItemPaste = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemVerticalOrientation = new System.Windows.Forms.MenuItem();
            this.menuItemOrientationSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemServersPane = new System.Windows.Forms.MenuItem();
            this.menuItemFilterPane = new System.Windows.Forms.MenuItem();
            this.menuItemSeperator = new System.Windows.Forms.MenuItem();
            this.menuItemUseHierarchicalName = new System.Windows.Forms.MenuItem();
            this.btnClear = new System.Windows.Forms.Button();
            this.pnlFilterHeader = new ElleLix.HistClient.Util.aaThemedPanel();
            this.lblCloseFilterPane = new System.Windows.Forms.Label();
            this.lblFilterPaneHeader = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.chkExactMatch = new System.Windows.Forms.CheckBox();
            this.txtIOAddress = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtTagname = new System.Windows.Forms.TextBox();
            this.lblIOAddress = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.cboServers = new System.Windows.Forms.ComboBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.pnlSelector = new System.Windows.Forms.Panel();
            this.pnlTagListTabControl = new System.Windows.Forms.Panel();
            this.tabControlTags = new System.Windows.Forms.TabControl();
            this.tabAllTagsPage = new System.Windows.Forms.TabPage();
            this.lvTags = new ElleLix.HistClient.Util.UI.aaOwnerDataListView();
            this.lvTagsColumnName = new System.Windows.Forms.ColumnHeader();
            this.lvTagsColumnDescription = new System.Windows.Forms.ColumnHeader();
            this.lvTagsColumnIOAddress = new System.Windows.Forms.ColumnHeader();
            this.lvTagsColumnSourceTag = new System.Windows.Forms.ColumnHeader();
            this.lvTagsColumnSourceServer = new System.Windows.Forms.ColumnHeader();
            this.tabAnalogTagsPage = new System.Windows.Forms.TabPage();
            this.tabDiscreteTagsPage = new System.Windows.Forms.TabPage();
            this.tabStringTagsPage = new System.Windows.Forms.TabPage();
            this.tabEventTagsPage = new System.Windows.Forms.TabPage();
            this.tabComplexTagsPage = new System.Windows.Forms.TabPage();
            this.tabAnalogSummaryTagsPage = new System.Windows.Forms.TabPage();
            this.tabStateSummaryTagsPage = new System.Windows.Forms.TabPage();
            this.pnlTagsHeader = new ElleLix.HistClient.Util.aaThemedPanel();
            this.lblTagsHeader = new System.Windows.Forms.Label();
            this.treeListSplitter = new System.Windows.Forms.Splitter();
            this.pnlServersTree = new System.Windows.Forms.Panel();
            this.tvServers = new System.Windows.Forms.TreeView();
            this.pnlServersTreeHeader = new ElleLix.HistClient.Util.aaThemedPanel();
            this.lblCloseTreeView = new System.Windows.Forms.Label();
            this.lblServersTreeHeader = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitterHorizontal = new System.Windows.Forms.Splitter();
            this.pnlTagPickerLabel = new ElleLix.HistClient.Util.aaThemedPanel();
            this.lblTagPicker = new System.Windows.Forms.Label();
            this.mnuTvServers = new System.Windows.Forms.ContextMenu();
            this.mnuServerDetails = new System.Windows.Forms.MenuItem();
            this.mnuLogOn = new System.Windows.Forms.MenuItem();
            this.mnus1 = new System.Windows.Forms.MenuItem();
            this.mnuNewGroup = new System.Windows.Forms.MenuItem();
            this.mnuRenameGroup = new System.Windows.Forms.MenuItem();
            this.hoverTimer = new System.Windows.Forms.Timer(this.components);
            this.tabControlExtender = new ElleLix.HistClient.Util.aaTabControlExtender();
            this.selectionTimer = new System.Windows.Forms.Timer(this.components);
            this.incrementalSearchTimer = new System.Windows.Forms.Timer(this.components);
            this.menuReplication = new System.Windows.Forms.ContextMenu();
            this.menuItemReplicationSeprator = new System.Windows.Forms.MenuItem();
            this.menuItemReplicationFind = new System.Windows.Forms.MenuItem();
            this.menuItemReplicationAdd = new System.Windows.Forms.MenuItem();
            this.pnlFilter.SuspendLayout();
            this.pnlFilterHeader.SuspendLayout();
            this.pnlSelector.SuspendLayout();
            this.pnlTagListTabControl.SuspendLayout();
            this.tabControlTags.SuspendLayout();
            this.tabAllTagsPage.SuspendLayout();
            this.pnlTagsHeader.SuspendLayout();
            this.pnlServersTree.SuspendLayout();
            this.pnlServersTreeHeader.SuspendLayout();
            this.pnlTagPickerLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilter
            // 
            this.pnlFilter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFilter.ContextMenu = this.commonContextMenu;
            this.pnlFilter.Controls.Add(this.btnClear);
            this.pnlFilter.Controls.Add(this.pnlFilterHeader);
            this.pnlFilter.Controls.Add(this.txtServer);
            this.pnlFilter.Controls.Add(this.chkExactMatch);
            this.pnlFilter.Controls.Add(this.txtIOAddress);
            this.pnlFilter.Controls.Add(this.txtDescription);
            this.pnlFilter.Controls.Add(this.txtTagname);
            this.pnlFilter.Controls.Add(this.lblIOAddress);
            this.pnlFilter.Controls.Add(this.lblDescription);
            this.pnlFilter.Controls.Add(this.lblName);
            this.pnlFilter.Controls.Add(this.btnApply);
            this.pnlFilter.Controls.Add(this.cboServers);
            this.pnlFilter.Controls.Add(this.lblServer);
            resources.ApplyResources(this.pnlFilter, "pnlFilter");
            this.pnlFilter.Name = "pnlFilter";
            // 
            // commonContextMenu
            // 
            this.commonContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCopy,
            this.menuItemPaste,
            this.menuItem3,
            this.menuItemDelete,
            this.menuItem2,
            this.menuItemSelectAll,
            this.menuItem1,
            this.menuItemVerticalOrientation,
            this.menuItemOrientationSeparator,
            this.menuItemServersPane,
            this.menuItemFilterPane,
            this.menuItemSeperator,
            this.menuItemUseHierarchicalName});
            this.commonContextMenu.Popup += new System.EventHandler(this.commonContextMenu_Popup);
            // 
            // menuItemCopy
            // 
            resources.ApplyResources(this.menuItemCopy, "menuItemCopy");
            this.menuItemCopy.Index = 0;
            this.menuItemCopy.Click += new System.EventHandler(this.menuItemCopy_Click);
            // 
            // menuItemPaste
            // 
            resources.ApplyResources(this.menuItemPaste, "menuItemPaste");
            this.menuItemPaste.Index = 1;
            this.menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // menuItemDelete
            // 
            resources.ApplyResources(this.menuItemDelete, "menuItemDelete");
            this.menuItemDelete.Index = 3;
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // menuItemSelectAll
            // 
            resources.ApplyResources(this.menuItemSelectAll, "menuItemSelectAll");
            this.menuItemSelectAll.Index = 5;
            this.menuItemSelectAll.Click += new System.EventHandler(this.menuItemSelectAll_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 6;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItemVerticalOrientation
            // 
            this.menuItemVerticalOrientation.Index = 7;
            resources.ApplyResources(this.menuItemVerticalOrientation, "menuItemVerticalOrientation");
            this.menuItemVerticalOrientation.Click += new System.EventHandler(this.menuItemVerticalOrientation_Click);
            // 
            // menuItemOrientationSeparator
            // 
            this.menuItemOrientationSeparator.Index = 8;
            resources.ApplyResources(this.menuItemOrientationSeparator, "menuItemOrientationSeparator");
            // 
            // menuItemServersPane
            // 
            this.menuItemServersPane.Index = 9;
            resources.ApplyResources(this.menuItemServersPane, "menuItemServersPane");
            this.menuItemServersPane.Click += new System.EventHandler(this.menuItemServersPane_Click);
            // 
            // menuItemFilterPane
            // 
            this.menuItemFilterPane.Index = 10;
            resources.ApplyResources(this.menuItemFilterPane, "menuItemFilterPane");
            this.menuItemFilterPane.Click += new System.EventHandler(this.menuItemFilterPane_Click);
            // 
            // menuItemSeperator
            // 
            this.menuItemSeperator.Index = 11;
            resources.ApplyResources(this.menuItemSeperator, "menuItemSeperator");
            // 
            // menuItemUseHierarchicalName
            // 
            this.menuItemUseHierarchicalName.Index = 12;
            resources.ApplyResources(this.menuItemUseHierarchicalName, "menuItemUseHierarchicalName");
            this.menuItemUseHierarchicalName.Click += new System.EventHandler(this.menuItemUseHierarchicalName_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // pnlFilterHeader
            // 
            this.pnlFilterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))));
            this.pnlFilterHeader.BackEndColor = System.Drawing.SystemColors.Control;
            this.pnlFilterHeader.Controls.Add(this.lblCloseFilterPane);
            this.pnlFilterHeader.Controls.Add(this.lblFilterPaneHeader);
            resources.ApplyResources(this.pnlFilterHeader, "pnlFilterHeader");
            this.pnlFilterHeader.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlFilterHeader.Name = "pnlFilterHeader";
            this.pnlFilterHeader.SizeToChildren = false;
            // 
            // lblCloseFilterPane
            // 
            this.lblCloseFilterPane.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCloseFilterPane, "lblCloseFilterPane");
            this.lblCloseFilterPane.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblCloseFilterPane.Name = "lblCloseFilterPane";
            this.lblCloseFilterPane.Click += new System.EventHandler(this.lblCloseFilterPane_Click);
            // 
            // lblFilterPaneHeader
            // 
            this.lblFilterPaneHeader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblFilterPaneHeader, "lblFilterPaneHeader");
            this.lblFilterPaneHeader.Name = "lblFilterPaneHeader";
            // 
            // txtServer
            // 
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.Name = "txtServer";
            this.txtServer.ReadOnly = true;
            this.txtServer.TabStop = false;
            // 
            // chkExactMatch
            // 
            this.chkExactMatch.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.chkExactMatch, "chkExactMatch");
            this.chkExactMatch.Name = "chkExactMatch";
            this.chkExactMatch.UseVisualStyleBackColor = false;
            this.chkExactMatch.CheckedChanged += new System.EventHandler(this.FilterChanged);
            // 
            // txtIOAddress
            // 
            resources.ApplyResources(this.txtIOAddress, "txtIOAddress");
            this.txtIOAddress.Name = "txtIOAddress";
            this.txtIOAddress.TextChanged += new System.EventHandler(this.FilterChanged);
            this.txtIOAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilters_KeyPress);
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.TextChanged += new System.EventHandler(this.FilterChanged);
            this.txtDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilters_KeyPress);
            // 
            // txtTagname
            // 
            resources.ApplyResources(this.txtTagname, "txtTagname");
            this.txtTagname.Name = "txtTagname";
            this.txtTagname.TextChanged += new System.EventHandler(this.FilterChanged);
            this.txtTagname.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilters_KeyPress);
            // 
            // lblIOAddress
            // 
            this.lblIOAddress.BackColor = System.Drawing.SystemColors.Control;
            this.lblIOAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblIOAddress, "lblIOAddress");
            this.lblIOAddress.Name = "lblIOAddress";
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.SystemColors.Control;
            this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cboServers
            // 
            resources.ApplyResources(this.cboServers, "cboServers");
            this.cboServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServers.Name = "cboServers";
            this.cboServers.SelectedIndexChanged += new System.EventHandler(this.cboServers_SelectedIndexChanged);
            // 
            // lblServer
            // 
            this.lblServer.BackColor = System.Drawing.SystemColors.Control;
            this.lblServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // pnlSelector
            // 
            this.pnlSelector.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSelector.Controls.Add(this.pnlTagListTabControl);
            this.pnlSelector.Controls.Add(this.treeListSplitter);
            this.pnlSelector.Controls.Add(this.pnlServersTree);
            resources.ApplyResources(this.pnlSelector, "pnlSelector");
            this.pnlSelector.Name = "pnlSelector";
            // 
            // pnlTagListTabControl
            // 
            this.pnlTagListTabControl.Controls.Add(this.tabControlTags);
            this.pnlTagListTabControl.Controls.Add(this.pnlTagsHeader);
            resources.ApplyResources(this.pnlTagListTabControl, "pnlTagListTabControl");
            this.pnlTagListTabControl.Name = "pnlTagListTabControl";
            // 
            // tabControlTags
            // 
            resources.ApplyResources(this.tabControlTags, "tabControlTags");
            this.tabControlTags.Controls.Add(this.tabAllTagsPage);
            this.tabControlTags.Controls.Add(this.tabAnalogTagsPage);
            this.tabControlTags.Controls.Add(this.tabDiscreteTagsPage);
            this.tabControlTags.Controls.Add(this.tabStringTagsPage);
            this.tabControlTags.Controls.Add(this.tabEventTagsPage);
            this.tabControlTags.Controls.Add(this.tabComplexTagsPage);
            this.tabControlTags.Controls.Add(this.tabAnalogSummaryTagsPage);
            this.tabControlTags.Controls.Add(this.tabStateSummaryTagsPage);
            this.tabControlTags.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControlTags.HotTrack = true;
            this.tabControlTags.Name = "tabControlTags";
            this.tabControlTags.SelectedIndex = 0;
            this.tabControlExtender.SetUserDrawnTabs(this.tabControlTags, true);
            this.tabControlTags.SelectedIndexChanged += new System.EventHandler(this.tabControlTags_SelectedIndexChanged);
            // 
            // tabAllTagsPage
            // 
            this.tabAllTagsPage.Controls.Add(this.lvTags);
            resources.ApplyResources(this.tabAllTagsPage, "tabAllTagsPage");
            this.tabAllTagsPage.Name = "tabAllTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabAllTagsPage, true);
            this.tabAllTagsPage.UseVisualStyleBackColor = true;
            // 
            // lvTags
            // 
            this.lvTags.AllowColumnReorder = true;
            this.lvTags.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvTagsColumnName,
            this.lvTagsColumnDescription,
            this.lvTagsColumnIOAddress,
            this.lvTagsColumnSourceTag,
            this.lvTagsColumnSourceServer});
            resources.ApplyResources(this.lvTags, "lvTags");
            this.lvTags.FullRowSelect = true;
            this.lvTags.HideSelection = false;
            this.lvTags.ItemCount = 0;
            this.lvTags.Name = "lvTags";
            this.lvTags.UseCompatibleStateImageBehavior = false;
            this.lvTags.View = System.Windows.Forms.View.Details;
            this.lvTags.QueryFindItem += new ElleLix.HistClient.Util.UI.QueryFindItemDelegate(this.lvTags_QueryFindItem);
            this.lvTags.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvTags_ItemDrag);
            this.lvTags.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvTags_MouseUp);
            this.lvTags.QueryItemImage += new ElleLix.HistClient.Util.UI.QueryItemImageHandler(this.lvTags_QueryItemImage);
            this.lvTags.QueryItemText += new ElleLix.HistClient.Util.UI.QueryItemTextHandler(lvTags_OnQueryItemText);
            this.lvTags.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvTags_ColumnClick);
            this.lvTags.QueryCacheHint += new ElleLix.HistClient.Util.UI.QueryCacheHintHandler(this.lvTags_QueryCacheHint);
            this.lvTags.SelectedIndexChanged += new EventHandler(this.lvTags_SelectedIndexChanged);
            this.lvTags.DoubleClick += new EventHandler(OnDoubleClicked);
            this.lvTags.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvTags_KeyUp);
            this.lvTags.QueryDragItems += new ElleLix.HistClient.Util.UI.QueryDragItemsHandler(this.lvTags_QueryDragItems);
            // 
            // lvTagsColumnName
            // 
            resources.ApplyResources(this.lvTagsColumnName, "lvTagsColumnName");
            // 
            // lvTagsColumnDescription
            // 
            resources.ApplyResources(this.lvTagsColumnDescription, "lvTagsColumnDescription");
            // 
            // lvTagsColumnIOAddress
            // 
            resources.ApplyResources(this.lvTagsColumnIOAddress, "lvTagsColumnIOAddress");
            // 
            // lvTagsColumnSourceTag
            // 
            resources.ApplyResources(this.lvTagsColumnSourceTag, "lvTagsColumnSourceTag");
            // 
            // lvTagsColumnSourceServer
            // 
            resources.ApplyResources(this.lvTagsColumnSourceServer, "lvTagsColumnSourceServer");
            // 
            // tabAnalogTagsPage
            // 
            resources.ApplyResources(this.tabAnalogTagsPage, "tabAnalogTagsPage");
            this.tabAnalogTagsPage.Name = "tabAnalogTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabAnalogTagsPage, true);
            this.tabAnalogTagsPage.UseVisualStyleBackColor = true;
            // 
            // tabDiscreteTagsPage
            // 
            resources.ApplyResources(this.tabDiscreteTagsPage, "tabDiscreteTagsPage");
            this.tabDiscreteTagsPage.Name = "tabDiscreteTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabDiscreteTagsPage, true);
            this.tabDiscreteTagsPage.UseVisualStyleBackColor = true;
            // 
            // tabStringTagsPage
            // 
            resources.ApplyResources(this.tabStringTagsPage, "tabStringTagsPage");
            this.tabStringTagsPage.Name = "tabStringTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabStringTagsPage, true);
            this.tabStringTagsPage.UseVisualStyleBackColor = true;
            // 
            // tabEventTagsPage
            // 
            resources.ApplyResources(this.tabEventTagsPage, "tabEventTagsPage");
            this.tabEventTagsPage.Name = "tabEventTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabEventTagsPage, true);
            this.tabEventTagsPage.UseVisualStyleBackColor = true;
            // 
            // tabComplexTagsPage
            // 
            resources.ApplyResources(this.tabComplexTagsPage, "tabComplexTagsPage");
            this.tabComplexTagsPage.Name = "tabComplexTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabComplexTagsPage, true);
            this.tabComplexTagsPage.UseVisualStyleBackColor = true;
            //
            // tabAnalogSummaryTagsPage
            //
            resources.ApplyResources(this.tabAnalogSummaryTagsPage, "tabAnalogSummaryTagsPage");
            this.tabAnalogSummaryTagsPage.Name = "tabAnalogSummaryTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabAnalogSummaryTagsPage, true);
            this.tabAnalogSummaryTagsPage.UseVisualStyleBackColor = true;
            //
            // tabStateSummaryTagsPage
            //
            resources.ApplyResources(this.tabStateSummaryTagsPage, "tabStateSummaryTagsPage");
            this.tabStateSummaryTagsPage.Name = "tabStateSummaryTagsPage";
            this.tabControlExtender.SetUserPainted(this.tabStateSummaryTagsPage, true);
            this.tabStateSummaryTagsPage.UseVisualStyleBackColor = true;

            // 
            // pnlTagsHeader
            // 
            this.pnlTagsHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))));
            this.pnlTagsHeader.BackEndColor = System.Drawing.SystemColors.Control;
            this.pnlTagsHeader.Controls.Add(this.lblTagsHeader);
            resources.ApplyResources(this.pnlTagsHeader, "pnlTagsHeader");
            this.pnlTagsHeader.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlTagsHeader.Name = "pnlTagsHeader";
            this.pnlTagsHeader.SizeToChildren = false;
            // 
            // lblTagsHeader
            // 
            this.lblTagsHeader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTagsHeader, "lblTagsHeader");
            this.lblTagsHeader.Name = "lblTagsHeader";
            // 
            // treeListSplitter
            // 
            this.treeListSplitter.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.treeListSplitter, "treeListSplitter");
            this.treeListSplitter.Name = "treeListSplitter";
            this.treeListSplitter.TabStop = false;
            this.treeListSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.treeListSplitter_SplitterMoved);
            // 
            // pnlServersTree
            // 
            this.pnlServersTree.Controls.Add(this.tvServers);
            this.pnlServersTree.Controls.Add(this.pnlServersTreeHeader);
            resources.ApplyResources(this.pnlServersTree, "pnlServersTree");
            this.pnlServersTree.Name = "pnlServersTree";
            // 
            // tvServers
            // 
            this.tvServers.AllowDrop = true;
            this.tvServers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tvServers, "tvServers");
            this.tvServers.FullRowSelect = true;
            this.tvServers.HideSelection = false;
            this.tvServers.ItemHeight = 16;
            this.tvServers.Name = "tvServers";
            this.tvServers.DragLeave += new System.EventHandler(this.tvServers_DragLeave);
            this.tvServers.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvServers_AfterLabelEdit);
            this.tvServers.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvServers_BeforeExpand);
            this.tvServers.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvServers_BeforeCollapse);
            this.tvServers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvServers_MouseUp);
            this.tvServers.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvServers_DragDrop);
            this.tvServers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvServers_AfterSelect);
            this.tvServers.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvServers_DragEnter);
            this.tvServers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvServers_KeyUp);
            this.tvServers.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvServers_BeforeLabelEdit);
            this.tvServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvServers_KeyDown);
            this.tvServers.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvServers_ItemDrag);
            this.tvServers.DragOver += new System.Windows.Forms.DragEventHandler(this.tvServers_DragOver);
            // 
            // pnlServersTreeHeader
            // 
            this.pnlServersTreeHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))));
            this.pnlServersTreeHeader.BackEndColor = System.Drawing.SystemColors.Control;
            this.pnlServersTreeHeader.Controls.Add(this.lblCloseTreeView);
            this.pnlServersTreeHeader.Controls.Add(this.lblServersTreeHeader);
            resources.ApplyResources(this.pnlServersTreeHeader, "pnlServersTreeHeader");
            this.pnlServersTreeHeader.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlServersTreeHeader.Name = "pnlServersTreeHeader";
            this.pnlServersTreeHeader.SizeToChildren = false;
            // 
            // lblCloseTreeView
            // 
            this.lblCloseTreeView.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCloseTreeView, "lblCloseTreeView");
            this.lblCloseTreeView.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblCloseTreeView.Name = "lblCloseTreeView";
            this.lblCloseTreeView.Click += new System.EventHandler(this.lblCloseServersTree_Click);
            // 
            // lblServersTreeHeader
            // 
            this.lblServersTreeHeader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblServersTreeHeader, "lblServersTreeHeader");
            this.lblServersTreeHeader.Name = "lblServersTreeHeader";
            // 
            // splitterHorizontal
            // 
            this.splitterHorizontal.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitterHorizontal, "splitterHorizontal");
            this.splitterHorizontal.Name = "splitterHorizontal";
            this.splitterHorizontal.TabStop = false;
            // 
            // pnlTagPickerLabel
            // 
            this.pnlTagPickerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))));
            this.pnlTagPickerLabel.BackEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(178)))), ((int)(((byte)(165)))));
            this.pnlTagPickerLabel.Controls.Add(this.lblTagPicker);
            resources.ApplyResources(this.pnlTagPickerLabel, "pnlTagPickerLabel");
            this.pnlTagPickerLabel.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlTagPickerLabel.Name = "pnlTagPickerLabel";
            this.pnlTagPickerLabel.SizeToChildren = false;
            // 
            // lblTagPicker
            // 
            this.lblTagPicker.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTagPicker, "lblTagPicker");
            this.lblTagPicker.ForeColor = System.Drawing.Color.White;
            this.lblTagPicker.Name = "lblTagPicker";
            // 
            // mnuTvServers
            // 
            this.mnuTvServers.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuServerDetails,
            this.mnuLogOn,
            this.mnus1,
            this.mnuNewGroup,
            this.mnuRenameGroup});
            // 
            // mnuServerDetails
            // 
            this.mnuServerDetails.Index = 0;
            resources.ApplyResources(this.mnuServerDetails, "mnuServerDetails");
            this.mnuServerDetails.Click += new System.EventHandler(this.mnuServerDetails_Click);
            // 
            // mnuLogOn
            // 
            this.mnuLogOn.Index = 1;
            resources.ApplyResources(this.mnuLogOn, "mnuLogOn");
            this.mnuLogOn.Click += new System.EventHandler(this.mnuLogOn_Click);
            // 
            // mnus1
            // 
            this.mnus1.Index = 2;
            resources.ApplyResources(this.mnus1, "mnus1");
            // 
            // mnuNewGroup
            // 
            this.mnuNewGroup.Index = 3;
            resources.ApplyResources(this.mnuNewGroup, "mnuNewGroup");
            this.mnuNewGroup.Click += new System.EventHandler(this.mnuNewGroup_Click);
            // 
            // mnuRenameGroup
            // 
            this.mnuRenameGroup.Index = 4;
            resources.ApplyResources(this.mnuRenameGroup, "mnuRenameGroup");
            this.mnuRenameGroup.Click += new System.EventHandler(this.mnuRenameGroup_Click);
            // 
            // hoverTimer
            // 
            this.hoverTimer.Tick += new System.EventHandler(this.hoverTimer_Tick);
            // 
            // selectionTimer
            // 
            this.selectionTimer.Interval = 10;
            this.selectionTimer.Tick += new EventHandler(selectionTimer_Tick);
            // 
            // incrementalSearchTimer
            // 
            this.incrementalSearchTimer.Interval = 350;
            this.incrementalSearchTimer.Tick += new System.EventHandler(this.incrementalSearchTimer_Tick);
            // 
            // menuReplication
            // 
            this.menuReplication.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemReplicationSeprator,
            this.menuItemReplicationFind,
            this.menuItemReplicationAdd});
            // 
            // menuItemReplicationSeprator
            // 
            this.menuItemReplicationSeprator.Index = 0;
            resources.ApplyResources(this.menuItemReplicationSeprator, "menuItemReplicationSeprator");
            // 
            // menuItemReplicationFind
            // 
            this.menuItemReplicationFind.Index = 1;
            resources.ApplyResources(this.menuItemReplicationFind, "menuItemReplicationFind");
            this.menuItemReplicationFind.Select += new EventHandler(this.menuItemReplicationFind_Select);
            this.menuItemReplicationFind.Click += new System.EventHandler(this.menuItemReplicationFind_Click);
            // 
            // menuItemReplicationAdd
            // 
            this.menuItemReplicationAdd.Index = 2;
            resources.ApplyResources(this.menuItemReplicationAdd, "menuItemReplicationAdd");
            this.menuItemReplicationAdd.Select += new EventHandler(this.menuItemReplicationAdd_Select);
            this.menuItemReplicationAdd.Click += new System.EventHandler(this.menuItemReplicationAdd_Click);
            // 
            // aaTagPicker
            // 
            this.Controls.Add(this.pnlSelector);
            this.Controls.Add(this.splitterHorizontal);
            this.Controls.Add(this.pnlTagPickerLabel);
            this.Controls.Add(this.pnlFilter);
            resources.ApplyResources(this, "$this");
            this.Name = "aaTagPicker";
            this.Load += new System.EventHandler(this.aaTagPicker_Load);
            this.SystemColorsChanged += new System.EventHandler(this.aaTagPicker_SystemColorsChanged);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.pnlFilterHeader.ResumeLayout(false);
            this.pnlSelector.ResumeLayout(false);
            this.pnlTagListTabControl.ResumeLayout(false);
            this.tabControlTags.ResumeLayout(false);
            this.tabAllTagsPage.ResumeLayout(false);
            this.pnlTagsHeader.ResumeLayout(false);
            this.pnlServersTree.ResumeLayout(false);
            this.pnlServersTreeHeader.ResumeLayout(false);
            this.pnlTagPickerLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers for our own controls and menu items
        /// <summary>
        /// Moves the single list onto the newly selected page, redraws the sort arrow for the
        /// current sort column, and refreshes so the list shows that page's tag type.
        /// TabsVisibility also calls it directly with null arguments.
        /// </summary>
        [UIPermissionAttribute(SecurityAction.Assert, Unrestricted = true)]
        private void tabControlTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlTags.SelectedTab == null)
                return;

            // Reparenting is what makes the one list appear on every page.
            lvTags.Parent = tabControlTags.SelectedTab;

            Sortglyph.ShowSortGlyph((int)m_sortColumnFilter,
                                    lvTags,
                                    GetSortOrder(m_sortDirectionFilter),
                                    -1);

            if (lvTags.Parent != null)
            {
                RefreshTags();
            }

            if (OnSelectedTabChanged != null)
                OnSelectedTabChanged();

            // Recorded after the refresh, so TabSelectedIndex reports the page whose tags are on
            // display.
            m_tabSelectedIndex = tabControlTags.SelectedIndex;
        }

        private void lblCloseServersTree_Click(object sender, EventArgs e)
        {
            TreeVisible = false;
        }

        /// <summary>
        /// Keeps the server box and combo matched to the server that owns the chosen node, and
        /// reloads the list; during a drag it starts hoverTimer instead, so the node expands after
        /// a pause. Setting cboServers.SelectedItem fires cboServers_SelectedIndexChanged, which
        /// adjusts tabs and columns for that server.
        /// </summary>
        private void tvServers_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode serverNode = GetServerNode(e.Node);

            if (serverNode != null)
            {
                IServerInterface server = (IServerInterface)(serverNode.Tag);

                // ElleLix-type servers disable the filter and tag list and never show tags. Other
                // servers may log on automatically when selected.
                if (server.ServerType == aaServerType.ElleLix)
                {
                    txtServer.Text = server.Name;
                    cboServers.SelectedItem = server;
                    EnablePanels(false);

                    if (!m_dragging)
                    {
                        RefreshTags();
                    }
                    else
                    {
                        hoverTimer.Start();
                    }                
                }
                else
                {
                    EnablePanels(true);
                    // The result of LogonObeyingAutoConnect is not checked; if the server is still
                    // logged off, RefreshTags empties the list.
                    server.LogonObeyingAutoConnect();

                    txtServer.Text = server.Name;
                    cboServers.SelectedItem = server;

                    if (!m_dragging)
                    {
                        RefreshTags();
                    }
                    else
                    {
                        hoverTimer.Start();
                    }
                }
            }

            // Raised for every selection change, on server and group nodes alike.
            if (OnGroupChanged != null)
                OnGroupChanged();
        }

        private void EnablePanels(bool enable)
        {
            pnlTagListTabControl.Enabled = pnlFilter.Enabled = enable;
        }

        /// <summary>
        /// Keeps tree, tabs and columns matched to the chosen server. While the tree is hidden the
        /// combo is the only selector, so the choice is pushed into the tree, which runs
        /// tvServers_AfterSelect.
        /// </summary>
        private void cboServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!TreeVisible)
            {
                IServerInterface server = (IServerInterface)(cboServers.SelectedItem);
                TreeNode node = FindNode(server);

                SelectServersTreeNode(node);
            }
            if (DisplaySummaryTabs)
            {
                if (CurrentServer.IsVersion10Pt2OrHigher)
                {
                    // 96 = 32 | 64, the TabsVisibility bits of the analog and state summary pages;
                    // OR-ing leaves the other pages as they are.
                    TabsVisibility |= 96;
                }
                else
                {
                    // Clears only bits 32 and 64, removing the two summary pages.
                    TabsVisibility &= ~96;
                }
            }

            if (OnServerChanged != null)
                OnServerChanged();

            if (CurrentServer.IsVersion10Pt2OrHigher)
            {
                // Switches the name header to the hierarchical caption only while it still shows
                // the plain tag-name caption.
                if (this.UseHierarchicalName && TagNameColumn.Equals(Localizer.GetString("aaTagPicker_TagName_Column")))
                    TagNameColumn = Localizer.GetString("aaTagPicker_HierarchicalName_Column");

                 AddHistorian10Columns();
            }
            else
            {
                if (TagNameColumn.Equals(Localizer.GetString("aaTagPicker_HierarchicalName_Column")))
                    TagNameColumn = Localizer.GetString("aaTagPicker_TagName_Column");

                // The two source columns are removed only as a pair, and their display positions
                // are saved first so AddHistorian10Columns can put them back.
                if (lvTags.Columns.Contains(lvTagsColumnSourceTag) && lvTags.Columns.Contains(lvTagsColumnSourceServer))
                {
                    lvTagsColumnSourceTagDisplayIndex = lvTagsColumnSourceTag.DisplayIndex;
                    lvTagsColumnSourceServerDisplayIndex = lvTagsColumnSourceServer.DisplayIndex;
                    lvTags.Columns.Remove(lvTagsColumnSourceTag);
                    lvTags.Columns.Remove(lvTagsColumnSourceServer);
                }
            }
        }

        /// <summary>
        /// Re-adds the two source columns only when both are missing. Columns.Add appends them at
        /// the end, so the display positions saved at removal are restored. Example: SourceTag
        /// shown second before removal returns to second place instead of staying last.
        /// </summary>
        private void AddHistorian10Columns()
        {
            if (!lvTags.Columns.Contains(lvTagsColumnSourceTag) && !lvTags.Columns.Contains(lvTagsColumnSourceServer))
            {
                lvTags.Columns.Add(lvTagsColumnSourceTag);
                lvTags.Columns.Add(lvTagsColumnSourceServer);

                // Add and set the columns's displayIndex that is removed previously.
                if (lvTagsColumnSourceTagDisplayIndex != -1 && lvTagsColumnSourceServerDisplayIndex != -1)
                {
                    lvTagsColumnSourceTag.DisplayIndex = lvTagsColumnSourceTagDisplayIndex;
                    lvTagsColumnSourceServer.DisplayIndex = lvTagsColumnSourceServerDisplayIndex;
                }
                // then refresh because the newly added columns have the displayIndex not synch with ListView
                lvTags.Refresh();
            }
        }

        /// <summary>
        /// Owner-data text callback for row item, column subItem. Column numbers follow the order
        /// the columns were added (name, description, address, source tag, source server), not
        /// their on-screen order. A null row triggers a refresh and leaves the cell empty; an
        /// exception logs the selected server off and is logged.
        /// </summary>
        private void lvTags_OnQueryItemText(int item, int subItem, out string text)
        {
            text = null;
            aaTag tag;
            IServerInterface server;

            try
            {
                tag = ((aaRequest)(lvTags.Tag)).GetTag(item);
                if (tag == null)
                {
                    RefreshTags();
                    return;
                }

                switch (subItem)
                {
                    case 0:
                        // The hierarchical name is shown only when the option is on and the
                        // current server reports IsVersion10Pt2OrHigher; otherwise the plain tag
                        // name.
                        if (UseHierarchicalName && CurrentServer.IsVersion10Pt2OrHigher)
                            text = tag.HierarchicalName;
                        else
                            text = tag.Name;
                        break;
                    case 1:
                        text = tag.Description;
                        break;
                    case 2:
                        text = tag.IOAddress;
                        break;
                    case 3:
                        text = tag.SourceTag;
                        break;
                    case 4:
                        text = tag.SourceServer;
                        break;
                    default:
                        text = "Error!";
                        Trace.Assert(false, "Error!", "What's with the new column?");
                        break;
                }
            }
            catch (Exception exception)
            {
                server = (IServerInterface)GetServerNode(tvServers.SelectedNode).Tag;
                server.LogOff();
                Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// Icon only for the first column: analog 1, discrete 2, string 3, event 4, complex 5.
        /// Other types and other columns keep 0. The null-row and exception handling match the text
        /// callback.
        /// </summary>
        private void lvTags_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            imageIndex = 0;
            try
            {
                aaTag tag = ((aaRequest)(lvTags.Tag)).GetTag(item);

                if (tag == null)
                {
                    RefreshTags();
                    return;
                }

                if (subItem == 0)
                {
                    switch (tag.TypeAsTagType)
                    {
                        case aaTagType.Analog:
                            imageIndex = 1;
                            break;
                        case aaTagType.Digital:
                            imageIndex = 2;
                            break;
                        case aaTagType.Event:
                            imageIndex = 4;
                            break;
                        case aaTagType.String:
                            imageIndex = 3;
                            break;
                        case aaTagType.Complex:
                            imageIndex = 5;
                            break;
                        case aaTagType.Summary:
                            // Summary tags are split by their Units text. The two results, 24 and
                            // 23, are the same indexes GetStandardImageIndex gives the state and
                            // analog summary groups.
                            if (tag.Units.Contains("0|1"))
                            {
                                imageIndex = 24;
                            }
                            else
                            {
                                imageIndex = 23;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                IServerInterface server = (IServerInterface)GetServerNode(tvServers.SelectedNode).Tag;
                server.LogOff();
                Logger.LogError(exception.ToString());
            }
        }

        /// <summary>
        /// The list announces the rows iFrom..iTo it is about to show; reading them all now, under
        /// a wait cursor, loads them before the per-cell callbacks ask for each one.
        /// </summary>
        private void lvTags_QueryCacheHint(int iFrom, int iTo)
        {
            System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();
            try
            {
                aaRequest request = (aaRequest)(this.lvTags.Tag);
                PreFetch(iFrom, iTo, request);
            }
            catch (Exception exception)
            {
                Logger.LogError(
                    "TagPicker::lvTags_QueryCacheHint " + exception.ToString());
            }

            aaUtilities.RestoreCursor(cursor);
        }

        /// <summary>
        /// The range is inclusive: iFrom = 10 and iTo = 12 reads rows 10, 11 and 12. An exception
        /// ends the loop at the failing row and is logged, not rethrown.
        /// </summary>
        private void PreFetch(int iFrom, int iTo, aaRequest request)
        {
            try
            {
                Logger.LogTrace("Cache from = " + iFrom + ", cache to = " + iTo);
                while (iFrom <= iTo)
                {
                    request.GetTag(iFrom++);
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception.ToString());
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Empties the three boxes and unticks Exact Match, then ApplyFilter copies the empty
        /// values into the applied fields and reloads the unfiltered list.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtDescription.Clear();
            txtTagname.Clear();
            txtIOAddress.Clear();
            this.chkExactMatch.Checked = false;
            ApplyFilter();
            btnClear.Enabled = false;
        }

        /// <summary>
        /// Enter in any filter box acts as Apply when Apply is enabled; the key is marked handled
        /// either way so it goes no further.
        /// </summary>
        private void txtFilters_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (btnApply.Enabled)
                    btnApply.PerformClick();

                e.Handled = true;
            }
        }

        /// <summary>
        /// Raises OnTagsPicked only when a row is selected, so double-clicking empty list space
        /// does nothing.
        /// </summary>
        void OnDoubleClicked(object sender, EventArgs e)
        {
            if (OnTagsPicked != null && this.lvTags.SelectedIndices.Count > 0)
            {

                OnTagsPicked();

            }
        }

        /// <summary>
        /// Restarting the timer on each change means a run of changes, such as shift-click or
        /// Select All, raises one OnTagsSelected 10 ms after the last one. The first selected row
        /// is kept for TagSelectedIndex.
        /// </summary>
        void lvTags_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnTagsSelected != null)
            {
                selectionTimer.Stop();
                selectionTimer.Start();
            }

            if (lvTags.SelectedIndices.Count > 0)
            {
                m_tagSelectedIndex = lvTags.SelectedIndices[0];
            }

        }
        /// <summary>
        /// Stopped first so each burst of selection changes fires the event once.
        /// </summary>
        void selectionTimer_Tick(object sender, EventArgs e)
        {
            selectionTimer.Stop();
            if (OnTagsSelected != null)
            {
                OnTagsSelected();
            }
        }

        /// <summary>
        /// Expanding a server node logs on first, and a failed log-on cancels the expansion. A
        /// group node's icon is picked by standard name, then object type, then default 9. Each
        /// child group with no nodes then gets its own children, so the tree stays loaded one level
        /// below what the user has opened.
        /// </summary>
        private void tvServers_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag is IServerInterface)
            {
                IServerInterface server = ((IServerInterface)e.Node.Tag);

                if (!server.LogonObeyingAutoConnect())
                {
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                IGroupManage grpManage = (IGroupManage)e.Node.Tag;
                int indx = GetStandardImageIndex(grpManage.Name);
                if (indx < 0)
                {
                    indx = GetImageIndex(grpManage.ObjectType);
                }
                if (indx < 0)
                {
                    e.Node.ImageIndex = 9;
                    e.Node.SelectedImageIndex = 9;
                } 
                else
                {
                    e.Node.ImageIndex = indx;
                    e.Node.SelectedImageIndex = indx;
                }
            }

            foreach (TreeNode node in e.Node.Nodes)
            {
                if (node.Nodes.Count == 0 &&
                    node.Tag is IGroup)
                {
                    //group node with no child nodes.
                    AddGroupNodes(node, false);
                }
            }
        }

        /// <summary>
        /// Collapsing a group resets its icon in the same order as BeforeExpand but with default 8.
        /// Collapsing a logged-on server node reloads its children from the server (only the
        /// restricted group when RestrictedMode is on); those methods collapse the node again with
        /// this handler detached.
        /// </summary>
        private void tvServers_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {             
            if (!(e.Node.Tag is IServerInterface))
            {
                IGroupManage grpManage = (IGroupManage)e.Node.Tag;
                int indx = GetStandardImageIndex(grpManage.Name);
                if (indx < 0)
                {
                    indx = GetImageIndex(grpManage.ObjectType);
                }
                if (indx < 0)
                {
                    e.Node.ImageIndex = 8;
                    e.Node.ImageIndex = e.Node.SelectedImageIndex = 8;
                }
                else
                {
                    e.Node.ImageIndex = indx;
                    e.Node.ImageIndex = e.Node.SelectedImageIndex = indx;
                }
            }

            // Placeholder children of logged-off servers have a null Tag and fall through both
            // branches.
            IServerInterface server = e.Node.Tag as IServerInterface;
            
            if (server != null && server.LoggedOn)
            {
                if (server.RestrictedMode)
                {
                    PopulateSrvNodeWithRestriction(e.Node, false, server.GetRestrictedGrpNode().Name);
                }
                else
                {
                    PopulateServerNode(e.Node, false); 
                }
            }


        }

        /// <summary>
        /// Apply is enabled when the boxes differ from the applied filter; Clear is enabled when
        /// any box has non-blank text or Exact Match is ticked.
        /// </summary>
        private void FilterChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = FilterChanged();
            btnClear.Enabled =
                txtDescription.Text.Trim().Length > 0 || txtTagname.Text.Trim().Length > 0 ||
                txtIOAddress.Text.Trim().Length > 0 || chkExactMatch.Checked;
        }

        /// <summary>
        /// Identifies the clicked column by object, not position, because users can reorder
        /// columns. Clicking a different column sorts it ascending, and clicking the current one
        /// toggles direction. Example: TagName ascending, click Description gives Description
        /// ascending; click it again for descending.
        /// </summary>
        private void lvTags_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader column = this.lvTags.Columns[e.Column];
            aaSortColumn newSortColumn = aaSortColumn.TagName;

            if (column.Equals(this.lvTagsColumnDescription))
                newSortColumn = aaSortColumn.Description;
            else if (column.Equals(lvTagsColumnIOAddress))
                newSortColumn = aaSortColumn.IOAddress;
            else if (column.Equals(lvTagsColumnSourceTag))
                newSortColumn = aaSortColumn.SourceTag;
            else if (column.Equals(lvTagsColumnSourceServer))
                newSortColumn = aaSortColumn.SourceServer;

            // The old arrow position is read before m_sortColumnFilter changes, so ShowSortGlyph
            // can clear it.
            int oldColumnIndex = GetColumnIndex(m_sortColumnFilter);
            SortOrder newSortOrder;
            if (newSortColumn != m_sortColumnFilter)
            {
                m_sortColumnFilter = newSortColumn;
                newSortOrder = SortOrder.Ascending;
                m_sortDirectionFilter = aaSortDirection.Ascending;
            }
            else if (m_sortDirectionFilter == aaSortDirection.Ascending)
            {
                newSortOrder = SortOrder.Descending;
                m_sortDirectionFilter = aaSortDirection.Descending;
            }
            else
            {
                newSortOrder = SortOrder.Ascending;
                m_sortDirectionFilter = aaSortDirection.Ascending;
            }

            Sortglyph.ShowSortGlyph(this.lvTags.Columns[e.Column].Index, lvTags, newSortOrder, oldColumnIndex);
            RefreshTags();
        }

        /// <summary>
        /// Index in lvTags.Columns for each sort column, matching the order the columns were added;
        /// unknown values give -1.
        /// </summary>
        private static int GetColumnIndex(aaSortColumn column)
        {
            switch (column)
            {
                case aaSortColumn.TagName:
                    return 0;
                case aaSortColumn.Description:
                    return 1;
                case aaSortColumn.IOAddress:
                    return 2;
                case aaSortColumn.SourceTag:
                    return 3;
                case aaSortColumn.SourceServer:
                    return 4;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Unknown directions fall back to ascending.
        /// </summary>
        private static SortOrder GetSortOrder(aaSortDirection sortDirection)
        {
            switch (sortDirection)
            {
                case aaSortDirection.Ascending:
                    return SortOrder.Ascending;
                case aaSortDirection.Descending:
                    return SortOrder.Descending;
                default:
                    return SortOrder.Ascending;
            }
        }

        /// <summary>
        /// Cancels editing of nodes whose group disallows renaming and switches LabelEdit off
        /// again, because it is switched on only for one edit at a time (F2 or the rename menu).
        /// </summary>
        private void tvServers_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null || !((IGroup)(e.Node.Tag)).RenamingAllowed)
            {
                e.CancelEdit = true;
                e.Node.EndEdit(true);
                tvServers.LabelEdit = false;
            }
        }

        /// <summary>
        /// A null Label means the edit produced no new text, and the edit is cancelled. Unchanged
        /// text returns without renaming. Otherwise the trimmed label renames the group; on failure
        /// a message is shown and the edit cancelled so the node keeps its old text.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        private void tvServers_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null ||
                e.Label == null)
            {
                e.CancelEdit = true;
                e.Node.EndEdit(true);
                tvServers.LabelEdit = false;
                return;
            }

            if (e.Node.Text.Equals(e.Label))
            {
                return;
            }

            try
            {
                ((IGroupManage)e.Node.Tag).Rename(e.Label.Trim());
                e.Node.EndEdit(false);
            }
            catch (Exception exception)
            {
                aaSandBox.MessageBox(Parent,
                                     Localizer.Format("Error_Msg_Renaming", e.Label.Trim()) +
                                     exception.Message,
                                     Localizer.Format("aaTagPicker_ErrorRenaming", e.Label.Trim()),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);
                Logger.LogError(
                    Localizer.Format("Error_Msg_Renaming", e.Label.Trim()) +
                    exception.ToString());
                e.CancelEdit = true;
            }
            finally
            {
                tvServers.LabelEdit = false;
            }
        }

        /// <summary>
        /// F2 turns on LabelEdit and starts an in-place rename of the selected node when its group
        /// allows renaming.
        /// </summary>
        private void tvServers_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender == null)
                return;
            if (e.KeyCode == Keys.F2)
            {
                TreeNode node = ((TreeView)sender).SelectedNode;
                if (((IGroup)(node.Tag)).RenamingAllowed)
                {
                    tvServers.LabelEdit = true;
                    node.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Type-ahead window: a key pressed within this many milliseconds of the last finished
        /// search extends the search text.
        /// </summary>
        private int MilliSecondsBeforeNextSearch
        {
            get { return 350; }
        }

        /// <summary>
        /// Type-ahead callback. If the previous search ended more than 350 ms ago, startsWith
        /// replaces the search text; otherwise only its last character is appended. Example: "T",
        /// then "A" 200 ms later searches "TA"; a key 500 ms later starts over.
        /// </summary>
        private int lvTags_QueryFindItem(int startIndex, string startsWith)
        {
            m_startIndex = startIndex;

            // How much time has elapsed since this search was last called?
            DateTime timeNow = DateTime.Now;
            // The gap is measured from when FindTagIndex last finished, because it sets
            // m_timeAtLastSearch in its finally block.
            TimeSpan timeSpan = timeNow.Subtract(m_timeAtLastSearch);
            if (timeSpan.TotalMilliseconds > MilliSecondsBeforeNextSearch)
            {
                // Mimic Windows Explorer behaviour: nothing typed within the
                // timespan, so start a new search string.
                m_startsWith = startsWith;
            }
            else
            {
                // Incremental search. The user has already typed within a
                // reasonable timespan, so we continue adding.
                m_startsWith = m_startsWith + startsWith.Substring(startsWith.Length - 1);
            }

            Logger.LogTrace("m_startIndex = " + m_startIndex +
                        ", m_startsWith = " + m_startsWith +
                        ", startsWith = " + startsWith);

            return FindTagIndex(m_startIndex, m_startsWith, false);
        }

        /// <summary>
        /// Asks the list's current request for a matching row, passing startIndex - 1 to FindTag.
        /// Returns -1 when there is no request; request errors are logged and rethrown to the
        /// caller.
        /// </summary>
        private int FindTagIndex(int startIndex, string startsWith, bool exactMatch)
        {
            int tagIndex = -1;

            aaRequest request = (aaRequest)(this.lvTags.Tag);
            if (request != null)
            {
                System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();
                try
                {
                    tagIndex = request.FindTag(startIndex - 1, startsWith, exactMatch);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex.ToString());
                    throw;
                }
                finally
                {
                    m_timeAtLastSearch = DateTime.Now;
                    aaUtilities.RestoreCursor(cursor);
                }
            }

            return tagIndex;
        }

        /// <summary>
        /// Repeats the last search from the saved start row and, on a hit, makes that row the only
        /// selection.
        /// </summary>
        private void incrementalSearchTimer_Tick(object sender, EventArgs e)
        {
            incrementalSearchTimer.Stop();

            int tagIndex = FindTagIndex(m_startIndex, m_startsWith, false);

            if (tagIndex >= 0)
            { 
                this.DeselectSelectedTags();

                lvTags.SelectItem(tagIndex, true);
            }
        }

        /// <summary>
        /// Selected indexes are copied first because deselecting changes SelectedIndices while it
        /// is being enumerated.
        /// </summary>
        private void DeselectSelectedTags()
        {
            ArrayList selectedTags = new ArrayList();
            for (int tagIndex = lvTags.SelectedIndices.Count - 1;
                 tagIndex >= 0;
                 tagIndex--)
            {
                selectedTags.Add(lvTags.SelectedIndices[tagIndex]);
            }

            foreach (int selectedTag in selectedTags)
            {
                lvTags.SelectItem(selectedTag, false);
            }
        }

        /// <summary>
        /// Keeps m_treeWidth in step with the dragged splitter along the docking axis, so later
        /// layout changes restore this size.
        /// </summary>
        private void treeListSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (treeListSplitter.Dock == DockStyle.Top)
            {
                m_treeWidth = pnlServersTree.Height;
            }
            else if (treeListSplitter.Dock == DockStyle.Left)
            {
                m_treeWidth = pnlServersTree.Width;
            }
            else
            {
                Trace.Assert(false,
                             "TagPicker splitter in invalid dock style!",
                             treeListSplitter.Dock.ToString());
            }
        }

        private void aaTagPicker_SystemColorsChanged(object sender, EventArgs e)
        {
            SetThemeColors();
        }
        #endregion

        /// <summary>
        /// Server events may come from other threads. Without a window handle Invoke would throw,
        /// so the event is dropped; otherwise it is marshalled to the UI thread with a blocking
        /// Invoke before any control is touched.
        /// </summary>
        private void OnServerStateChange(object sender, aaServerStateChangeArgs args)
        {
            if (!this.IsHandleCreated)
            {
                Logger.LogTrace("aaTagPicker.OnServerStateChange -- not continuing foward since the window handle of the control doesn't exists");
                return;
            }

            if (this.InvokeRequired)
            {
                Action<aaServerStateChangeArgs> invokeDelegate = new Action<aaServerStateChangeArgs>(OnServerStateChangeImpl);
                this.Invoke(invokeDelegate, args);
                return;
            }

            OnServerStateChangeImpl(args);
        }

        /// <summary>
        /// Connected reloads the server's node, Disconnected is ignored, and every other state is
        /// handled as logged off.
        /// </summary>
        private void OnServerStateChangeImpl(aaServerStateChangeArgs args)
        {
            switch (args.State)
            {
                case aaServerState.Connected:
                    OnServerLoggedOn(args.Server);
                    break;

                case aaServerState.Disconnected:
                    // Do Nothing
                    break;

                default:
                    OnServerLoggedOff(args.Server);
                    break;
            }
        }

        #region Operations
        /// <summary>
        /// Reloads a server node's children one level deep, sets image 6 and collapses it. If
        /// bRefreshTags is set and the node is selected, the list reloads. A failure logs the
        /// server off.
        /// </summary>
        private void PopulateServerNode(TreeNode node, bool bRefreshTags)
        {
            System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();

            try
            {
                node.Nodes.Clear();
                AddGroupNodes(node, false);
                node.ImageIndex = node.SelectedImageIndex = 6;

                // BeforeCollapse on a logged-on server calls back into this method, so it is
                // detached around Collapse to avoid endless recursion.
                tvServers.BeforeCollapse -= new TreeViewCancelEventHandler(tvServers_BeforeCollapse);
                node.Collapse();
                tvServers.BeforeCollapse += new TreeViewCancelEventHandler(tvServers_BeforeCollapse);

                if (bRefreshTags &&
                    tvServers.SelectedNode == node)
                {
                    RefreshTags();
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception.ToString());
                IServerInterface server = (IServerInterface)node.Tag;
                server.LogOff();
            }
            finally
            {
                aaUtilities.RestoreCursor(cursor);
            }
        }

        /// <summary>
        /// Same steps as PopulateServerNode, but the children come from
        /// AddGroupNodesWithRestriction, so a restricted server shows only the group named
        /// lastnode.
        /// </summary>
        private void PopulateSrvNodeWithRestriction(TreeNode node, bool bRefreshTags, string lastnode)
        {
            System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();

            try
            {
                node.Nodes.Clear();
                AddGroupNodesWithRestriction(node, false,lastnode);
                node.ImageIndex = node.SelectedImageIndex = 6;

                tvServers.BeforeCollapse -= new TreeViewCancelEventHandler(tvServers_BeforeCollapse);
                node.Collapse();
                tvServers.BeforeCollapse += new TreeViewCancelEventHandler(tvServers_BeforeCollapse);

                if (bRefreshTags &&
                    tvServers.SelectedNode == node)
                {
                    RefreshTags();
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception.ToString());
                IServerInterface server = (IServerInterface)node.Tag;
                server.LogOff();
            }
            finally
            {
                aaUtilities.RestoreCursor(cursor);
            }
        }

        private void lblCloseFilterPane_Click(object sender, EventArgs e)
        {
            FilterVisible = false;
        }

        /// <summary>
        /// Hands the list's drag helper the DataObject for the selected rows; null when no row is
        /// selected.
        /// </summary>
        private void lvTags_QueryDragItems(int idx, out object draggedItems)
        {
            draggedItems = GetSelectedTags();
        }

        /// <summary>
        /// Offers copy and link, plus move when the selected tree node is a manageable group, since
        /// a move later removes the dragged tags from that group.
        /// </summary>
        private void lvTags_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragDropEffects mode =
                DragDropEffects.Copy | DragDropEffects.Link;

            if (tvServers.SelectedNode.Tag is IGroupManage)
                mode |= DragDropEffects.Move;

            DoDragDrop(e.Item, mode);
        }

        /// <summary>
        /// Dragging a group node carries every tag it holds under the current tab and filter;
        /// server nodes can't be dragged. The node is selected first, so DragEnter records it as
        /// m_selectedNode.
        /// </summary>
        private void tvServers_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode sourceNode = (TreeNode)(e.Item);
            ((TreeView)(sender)).SelectedNode = sourceNode;
            if (!(sourceNode.Tag is IServerInterface))
            {
                DragDropEffects mode =
                    DragDropEffects.Copy;

                if (sourceNode.Tag is IGroupManage)
                    mode |= DragDropEffects.Move;

                IGroup tagSourceGroup = (IGroup)sourceNode.Tag;
                DoDragDrop(GetIGroupTags(tagSourceGroup), mode);
            }
        }

        /// <summary>
        /// Accepts only tag-list data dropped on a group that takes tags, on a node other than the
        /// one selected when the drag entered, and on the server named in the data. The node under
        /// the pointer is selected, which during a drag starts hoverTimer rather than reloading.
        /// </summary>
        private void tvServers_DragOver(object sender, DragEventArgs e)
        {
            // Set the Default
            e.Effect = DragDropEffects.None;

            if (!e.Data.GetDataPresent(TagPickerTagListDragFormat))
                return;

            Point p = ((TreeView)(sender)).PointToClient(
                          new Point(e.X, e.Y));
            TreeNode node = ((TreeView)(sender)).GetNodeAt(p);
            if (node == null)
                return;
            SelectServersTreeNode(node);

            if (!((IGroup)node.Tag).TagAdditionAllowed)
                return;

            if (m_selectedNode == node)
            {
                return;
            }

            IServerInterface server = (IServerInterface)GetServerNode(node).Tag;
            if (server.Name.CompareTo(GetServerFromTagList(e.Data)) == 0)
            {
                Trace.Assert(node.Tag is IGroupManage,
                             "MUST be an aaGroup object.",
                             "tvServers_DragOver");

                // KeyState bit 4 is Shift and 8 is Ctrl: Shift alone (4) gives Move, Shift+Ctrl
                // (12) or no key (0) gives Copy.
                if ((e.KeyState & (8 | 4)) == 4)
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Arms a 1.5 s hover expansion and remembers the selection, so leave and drop can restore
        /// it after DragOver has moved it.
        /// </summary>
        private void tvServers_DragEnter(object sender, DragEventArgs e)
        {
            hoverTimer.Interval = 1500;
            hoverTimer.Enabled = m_dragging = true;
            m_selectedNode = tvServers.SelectedNode;
        }

        /// <summary>
        /// Restores the selection saved on entry and stops the hover expansion.
        /// </summary>
        private void tvServers_DragLeave(object sender, EventArgs e)
        {
            tvServers.SelectedNode = m_selectedNode;
            hoverTimer.Enabled = m_dragging = false;
        }

        /// <summary>
        /// Adds each dropped tag name to the group under the pointer; for a move it then removes
        /// the selected list rows from the original group without asking. Errors are reported and
        /// logged, and the rest of the cleanup still runs.
        /// </summary>
        private void tvServers_DragDrop(object sender, DragEventArgs e)
        {
            bool bRemove = ((e.Effect & DragDropEffects.Move) != 0);

            Point p = ((TreeView)(sender)).PointToClient(
                          new Point(e.X, e.Y));
            TreeNode destinationNode = ((TreeView)(sender)).GetNodeAt(p);

            Trace.Assert(destinationNode != null, "node cannot be null", "tvServers_DragDrop");
            Trace.Assert(destinationNode.Tag is IGroupManage, "node must be a group node", "tvServers_DragDrop");

            Logger.LogInfo("Dropped on " + destinationNode.Text);

            try
            {
                IGroupManage sourceGroup = (IGroupManage)destinationNode.Tag;
                string[] newTags = GetTagsFromTagList(e.Data);
                for (int cnt = 0; cnt < newTags.Length; cnt++)
                {
                    sourceGroup.AddTag(newTags[cnt]);
                }

                // RemoveSelectedTags with bConfirm false does not reload the list, so the refresh
                // after restoring the selection shows the removal.
                if ((e.Effect & DragDropEffects.Move) != 0)
                {
                    RemoveSelectedTags((IGroup)(m_selectedNode.Tag), false);
                }

            }
            catch (Exception exception)
            {
                aaSandBox.MessageBox(this,
                                     Localizer.Format("Error_Msg_TagsDragDrop", destinationNode.Text) +
                                     exception.Message,
                                     Localizer.Format("aaTagPicker_FailedToAddTags", destinationNode.Text),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);
                Logger.LogError(
                    Localizer.Format("Error_Msg_TagsDragDrop", destinationNode.Text) +
                    exception.ToString());
            }

            // m_dragging is still true here, so restoring the selection starts hoverTimer instead
            // of reloading; hoverTimer_Tick then does nothing because m_dragging is already false.
            tvServers.SelectedNode = m_selectedNode;
            m_dragging = false;
            if (bRemove)
                RefreshTags();
        }

        /// <summary>
        /// Runs once per arming and expands the selected node only if the drag is still in
        /// progress.
        /// </summary>
        private void hoverTimer_Tick(object sender, EventArgs e)
        {
            hoverTimer.Stop();

            if (m_dragging && tvServers.SelectedNode != null)
            {
                tvServers.SelectedNode.Expand();
            }
        }

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            Copy();
        }

        /// <summary>
        /// Saves the toggled option at once; WriteToFile writes only inside the host process it
        /// checks for.
        /// </summary>
        private void menuItemUseHierarchicalName_Click(object sender, EventArgs e)
        {
            UseHierarchicalName = !UseHierarchicalName;
            WriteToFile();
        }

        private void menuItemPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }

        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void menuItemSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        /// <summary>
        /// Sets each edit command's enabled state from its Can* property and shows pane and
        /// orientation state as check marks. Other menus call it directly just before merging these
        /// items, so the merged copies get the current state.
        /// </summary>
        private void commonContextMenu_Popup(object sender, EventArgs e)
        {
            menuItemCopy.Enabled = CanCopy;
            menuItemPaste.Enabled = CanPaste;
            menuItemDelete.Enabled = CanDelete;
            menuItemSelectAll.Enabled = CanSelectAll;

            // The orientation item and its separator appear only while the tree is visible.
            menuItemVerticalOrientation.Visible = menuItemOrientationSeparator.Visible = TreeVisible;

            menuItemVerticalOrientation.Checked = (TreeVisible && SplitterOrientation == aaTagPickerSplitterOrientation.Vertical);
            menuItemFilterPane.Checked = FilterVisible;
            menuItemServersPane.Checked = TreeVisible;

            // The hierarchical-name item is usable only when the current server supports
            // hierarchical names; its check mark is refreshed only then.
            menuItemSeperator.Enabled = menuItemUseHierarchicalName.Enabled = IsServerVersion10OrHigher;
            if (IsServerVersion10OrHigher)
            {
                menuItemUseHierarchicalName.Checked = UseHierarchicalName;
            }
        }

        private void menuItemVerticalOrientation_Click(object sender, EventArgs e)
        {
            SplitterOrientation = SplitterOrientation == aaTagPickerSplitterOrientation.Vertical ?
                aaTagPickerSplitterOrientation.Horizontal : aaTagPickerSplitterOrientation.Vertical;
        }

        private void menuItemServersPane_Click(object sender, EventArgs e)
        {
            TreeVisible = !TreeVisible;
        }

        /// <summary>
        /// Showing or hiding the pane also resets the name header to the caption that matches
        /// UseHierarchicalName, or to the plain caption on servers without hierarchical names.
        /// </summary>
        private void menuItemFilterPane_Click(object sender, EventArgs e)
        {
            FilterVisible = !FilterVisible;

            // Toggle the tag name / hierarchical name column on filter pane display.
            if (IsServerVersion10OrHigher)
            {
                if (UseHierarchicalName)
                    TagNameColumn = Localizer.GetString("aaTagPicker_HierarchicalName_Column");
                else
                    TagNameColumn = Localizer.GetString("aaTagPicker_TagName_Column");
            }
            else
            {
                TagNameColumn = Localizer.GetString("aaTagPicker_TagName_Column");
            }
        }

        /// <summary>
        /// Creates a child group under the selected group with the first unused name of the form
        /// base + number, adds and selects its node, and opens it for renaming.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        private void mnuNewGroup_Click(object sender, EventArgs e)
        {
            TreeNode parent = tvServers.SelectedNode;
            Trace.Assert(parent.Tag is IGroupManage, "Cannot be active!", "mnuNewGroup_Click");
            IGroupManage parentGroup = ((IGroupManage)parent.Tag);
            string newGroupName = Localizer.GetString("aaTagPicker_NewGroupBase");
            int groupCount = 0;

            try
            {
                // Example: if base0 and base1 already exist, the loop stops at 2 and base2 is
                // created.
                while (parentGroup.FindGroup(newGroupName + groupCount) != null)
                { groupCount++; }
                parentGroup.AddGroup(newGroupName + groupCount);

                TreeNode newGroupNode =
                    CreateGroupNode(parentGroup.FindGroup(newGroupName + groupCount));
                parent.Nodes.Add(newGroupNode);
                tvServers.SelectedNode = newGroupNode;

                tvServers.LabelEdit = true;
                newGroupNode.BeginEdit();
            }
            catch (Exception exception)
            {
                aaSandBox.MessageBox(Parent,
                                     Localizer.Format("Error_Msg_NewGroup", parent.Text) +
                                     exception.Message,
                                     Localizer.Format("aaTagPicker_FailedCreatingGroup", parent.Text),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);
                Logger.LogError(
                    Localizer.Format("Error_Msg_NewGroup", parent.Text) +
                    exception.ToString());
            }
        }

        /// <summary>
        /// Starts an in-place rename of the selected group; the label-edit handlers do the rest.
        /// </summary>
        private void mnuRenameGroup_Click(object sender, EventArgs e)
        {
            TreeNode parent = tvServers.SelectedNode;
            Trace.Assert(parent.Tag is IGroupManage, "Cannot be active!", "mnuRenameGroup_Click");

            tvServers.LabelEdit = true;
            parent.BeginEdit();
        }

        /// <summary>
        /// If setting Server or showing the dialog throws, the dialog is shown once more and a
        /// warning is logged.
        /// </summary>
        private void mnuServerDetails_Click(object sender, EventArgs e)
        {
            IServerInterface serverInterface = tvServers.SelectedNode.Tag as IServerInterface;
            using (aaServerDetailsInfo formServerDetailsInfo = new aaServerDetailsInfo())
            {
                try
                {
                    formServerDetailsInfo.Server = serverInterface;
                    formServerDetailsInfo.ShowDialog(this);
                }
                catch (Exception exp)
                {
                    formServerDetailsInfo.ShowDialog(this);
                    Logger.LogWarning(string.Format(CultureInfo.InvariantCulture, "Invalid ServerDetails : {0}", exp.Message));
                }
            }
        }

        /// <summary>
        /// With the history flag from the constructor, log-on is handed to the host through
        /// OnLogOnThruRTT; otherwise the connection dialog runs here.
        /// </summary>
        private void mnuLogOn_Click(object sender, EventArgs e)
        {
            if (!m_enableInTouchHistory)
            {
                IServerInterface server = tvServers.SelectedNode.Tag as IServerInterface;
                LogOn(server);
            }
            else
            {
                IServerInterface server = tvServers.SelectedNode.Tag as IServerInterface;
                OnLogOnThruRTT(server);
            }
        }

        /// <summary>
        /// A right-click first selects the node under the pointer, so the menu's enabled states
        /// describe that node.
        /// </summary>
        private void tvServers_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = tvServers.GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    SelectServersTreeNode(node);
                }
                ShowTreeViewContextMenu(new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// The menu key opens the same menu at the bottom-left corner of the selected node.
        /// </summary>
        private void tvServers_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                Rectangle r = tvServers.SelectedNode.Bounds;

                Point p = new Point(r.Left, r.Bottom);
                ShowTreeViewContextMenu(p);
            }
        }

        /// <summary>
        /// Builds a temporary menu. Server items show only on server nodes: details when logged on,
        /// log-on when not. Group items are enabled from the group's permissions while its server
        /// is logged on. Both are merged in only for server types other than the one named below,
        /// and the common edit and pane menu follows.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
        private void ShowTreeViewContextMenu(System.Drawing.Point p)
        {
            using (ContextMenu menu = new ContextMenu())
            {
                TreeNode node = tvServers.GetNodeAt(p);
                if (node != null &&
                    node.Tag != null)
                {
                    IServerInterface server = tvServers.SelectedNode.Tag as IServerInterface;
                    mnus1.Visible = !(server == null);
                    mnuServerDetails.Visible = server == null ? false : server.LoggedOn;
                    mnuLogOn.Visible = server == null ? false : !server.LoggedOn;

                    // Permissions are judged by the owning server's log-on state, so on a
                    // logged-off server both group items are disabled.
                    server = (IServerInterface)GetServerNode(node).Tag;
                    if (server.LoggedOn)
                    {
                        IGroup group = (IGroup)node.Tag;
                        mnuNewGroup.Enabled = group.GroupAdditionAllowed;
                        mnuRenameGroup.Enabled = group.RenamingAllowed;
                    }
                    else
                    {
                        mnuNewGroup.Enabled = mnuRenameGroup.Enabled = false;
                    }

                    // Server and group items are merged only for servers that are not of the
                    // ElleLix type.
                    if (server.ServerType != aaServerType.ElleLix)
                    {
                        menu.MergeMenu(mnuTvServers);

                        // Insert a dash in there to split off the common stuff.
                        menu.MenuItems.Add(new MenuItem("-"));
                    }
                }
                
                // Focuses the tree because the Can* checks behind the merged edit items require
                // tree or list focus.
                tvServers.Select();
                if (tvServers.Nodes.Count > 0)
                {
                    this.commonContextMenu_Popup(null, null);
                    menu.MergeMenu(this.commonContextMenu);
                    menu.Show(tvServers, p);
                }
            }
        }

        /// <summary>
        /// Shows or hides the tree with its splitter and swaps the read-only server box for the
        /// combo. Hiding it while the filter is visible moves the selection to the server node,
        /// since the combo can only choose servers; showing it gives the tree focus.
        /// </summary>
        public bool TreeVisible
        {
            get
            {
                return m_bTreeVisible;
            }

            [UIPermission(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
            set
            {
                // Remember this, exact value of true and false
                m_bTreeVisible = pnlServersTree.Visible = treeListSplitter.Visible = value;
                // The inner assignment sets txtServer.Visible to value, and the combo gets the
                // opposite.
                cboServers.Visible = !(txtServer.Visible = value);

                if (!value)
                {
                    if (FilterVisible)
                    {
                        SelectServersTreeNode(GetServerNode(tvServers.SelectedNode));
                    }
                }
                else
                {
                    tvServers.Select();
                }
            }
        }

        /// <summary>
        /// Each caption property stores its flag and hides or shows the matching header panel; the
        /// flag is reapplied when the control or pane becomes visible.
        /// </summary>
        public bool HideCaption
        {
            get
            {
                return m_bHideCaption;
            }
            set
            {
                m_bHideCaption = value;
                pnlTagPickerLabel.Visible = !value;
            }
        }

        public bool HideTagsCaption
        {
            get
            {
                return m_bHideTagsCaption;
            }
            set
            {
                m_bHideTagsCaption = value;
                pnlTagsHeader.Visible = !value;
            }
        }

        public bool HideServersCaption
        {
            get
            {
                return m_bHideServersCaption;
            }
            set
            {
                m_bHideServersCaption = value;
                pnlServersTreeHeader.Visible = !value;
            }
        }

        public bool HideFilterCaption
        {
            get
            {
                return m_bHideFilterCaption;
            }
            set
            {
                m_bHideFilterCaption = value;
                pnlFilterHeader.Visible = !value;
            }
        }

        /// <summary>
        /// Shows or hides the filter pane and its splitter. On a real change with servers present,
        /// a non-empty filter reloads the list, because GetCurrentFilter ignores the filter while
        /// the pane is hidden. After ClearFilterValues, showing the pane restores and applies the
        /// saved values unless all were empty.
        /// </summary>
        public bool FilterVisible
        {
            get
            {
                return m_bFilterVisible;
            }

            set
            {
                // pnlFilter.Visible reads false while the whole control is hidden, so reapplying
                // the flag from VisibleChanged can also count as a change.
                bool old = (pnlFilter.Visible != value);

                // Remember this, exact value of true and false
                m_bFilterVisible = splitterHorizontal.Visible = pnlFilter.Visible = value;

                // With the tree hidden, the filter works on the server node, so the selection
                // moves there.
                if (!TreeVisible)
                {
                    if (value)
                    {
                        SelectServersTreeNode(GetServerNode(tvServers.SelectedNode));
                    }
                }
                // Servers is read only after m_servers has been checked, so this never creates a
                // collection.
                if (old && m_servers != null && Servers.Items.Length > 0)
                {
                    if (!IsFilterEmpty())
                        RefreshTags();
                    if (m_FilterCleared == true)
                    {
                        txtTagname.Text = m_backupNameFilter;
                        txtIOAddress.Text = m_backupAddressFilter;
                        txtDescription.Text = m_backupDescriptionFilter;
                        m_FilterCleared = false;
                        if (String.IsNullOrEmpty(m_backupNameFilter) && String.IsNullOrEmpty(m_backupAddressFilter) && String.IsNullOrEmpty(m_backupDescriptionFilter))
                        {
                            return;
                        }
                        else
                        {
                            ApplyFilter();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// False when no server is selected or the version check throws; the exception is logged as
        /// a warning.
        /// </summary>
        public bool IsServerVersion10OrHigher
        {
            get
            {
                try
                {
                    if (CurrentServer != null)
                        return CurrentServer.IsVersion10Pt2OrHigher;
                }
                catch(Exception exp)
                {
                    Logger.LogWarning(string.Format(CultureInfo.InvariantCulture,"Server NotLoaded Properly : {0}", exp.Message));
                }
                return false;
            }
        }

        /// <summary>
        /// Whether to use the hierarchical name as the tag name display.
        /// </summary>
        public bool UseHierarchicalName
        {
            get
            {
                return m_useHierarchicalName;
            }
            // Changes the name header and reloads the list, so rows are read again with the other
            // name field. During construction the reload returns early because no servers are set.
            set
            {
                m_useHierarchicalName = value;
                
                if (value)
                    TagNameColumn = Localizer.GetString("aaTagPicker_HierarchicalName_Column");
                else
                    TagNameColumn = Localizer.GetString("aaTagPicker_TagName_Column");

                RefreshTags();
            }
        }

        #region TagPicker's Visibility events

        /// <summary>
        /// When the control becomes visible, reapply the visibility of the filter pane,
        /// the server tree, the tags caption and the caption.
        /// </summary>
        void aaTagPicker_VisibleChanged(object sender, EventArgs e)
        {
            // Each setter rewrites the child controls' Visible from the stored flags, because the
            // children read as hidden while the control itself was hidden.
            if (this.Visible)
            {
                FilterVisible = m_bFilterVisible;
                TreeVisible = m_bTreeVisible;
                HideTagsCaption = m_bHideTagsCaption;
                HideCaption = m_bHideCaption;
            }
        }

        /// <summary>
        /// Reapplies the filter header choice once the pane is shown.
        /// </summary>
        void pnlFilter_VisibleChanged(object sender, EventArgs e)
        {
            if (FilterVisible)
            {
                HideFilterCaption = m_bHideFilterCaption;
            }
        }

        /// <summary>
        /// Reapplies the server tree header choice once the panel is shown.
        /// </summary>
        void pnlServersTree_VisibleChanged(object sender, EventArgs e)
        {
            if (TreeVisible)
            {
                HideServersCaption = m_bHideServersCaption;
            }
        }
        #endregion

        public int SelectedTagCount
        {
            get
            {
                return lvTags.SelectedIndices.Count;
            }
        }

        /// <summary>
        /// index counts selected rows, not list rows: SelectedTag(0) is the first selected row. An
        /// out-of-range index or a request error returns null.
        /// </summary>
        public aaTag SelectedTag(int index)
        {
            if (index >= SelectedTagCount || index < 0)
            {
                return null;
            }

            try
            {
                aaRequest request = (aaRequest)(this.lvTags.Tag);
                return request.GetTag(lvTags.SelectedIndices[index]);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception.ToString());
            }

            return null;
        }

        /// <summary>
        /// Array with one slot per selected row, filled in the order SelectedIndices gives.
        /// </summary>
        public aaTag[] SelectedTags
        {
            get
            {
                aaTag[] tags = new aaTag[lvTags.SelectedIndices.Count];
                try
                {
                    aaRequest request = (aaRequest)(lvTags.Tag);
                    
                    int tempIndex=0;
                    foreach (int index in lvTags.SelectedIndices)
                    {
                        aaTag tag = request.GetTag(index);
                        // If any selected row is not loaded yet, the result is an empty array
                        // rather than a partial one.
                        if (tag == null)
                        {
                            return new aaTag[0];
                        }
                        tags[tempIndex++] = tag;
                    }

                }
                catch (Exception exception)
                {
                    Logger.LogError(exception.ToString());
                }

                return tags;
            }
        }
        
        /// <summary>
        /// The getter creates a default collection on first use. The setter moves the event
        /// subscriptions from the old collection to the new one, clears the tree, combo and server
        /// box, and adds one node per server. Assigning null only detaches and leaves the tree as
        /// it was.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServersInterface Servers
        {
            get
            {
                if (m_servers == null)
                {
                    Logger.LogTrace("Premature servers instantiation in tag picker");
                    // Goes through the setter, so the new collection is subscribed and loaded into
                    // the tree.
                    Servers = aaServersFactory.Create(false);
                }

                return m_servers;
            }
            set
            {
                if (m_servers != null)
                {
                    m_servers.OnServerAdded -= new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved -= new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated -= new ServerListChangeDelegate(OnServerUpdated);
                    m_servers.OnServerStateChange -= new ServerStateChangeDelegate(OnServerStateChange);

                    if (!DisableUserNotification)
                        m_servers.OnNotifyUser -= new NotifyUserDelegate(Servers_OnNotifyUser);
                }

                m_servers = value;

                if (m_servers != null)
                {
                    m_servers.OnServerAdded += new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved += new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated += new ServerListChangeDelegate(OnServerUpdated);
                    m_servers.OnServerStateChange += new ServerStateChangeDelegate(OnServerStateChange);

                    if (!DisableUserNotification)
                        m_servers.OnNotifyUser += new NotifyUserDelegate(Servers_OnNotifyUser);

                    // Cleared before loading, since every server in the new collection gets a
                    // fresh node and combo entry.
                    tvServers.Nodes.Clear();
                    cboServers.Items.Clear();
                    txtServer.Clear();

                    System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();

                    foreach (IServerInterface server in m_servers.Items)
                    {
                        AddServer(server);
                    }

                    aaUtilities.RestoreCursor(cursor);

                    EnableDisableControls();
                }
            }
        }

        /// <summary>
        /// Server that owns the selected node, or null when nothing is selected. Setting it selects
        /// that server's root node, or clears the selection when the server has no node.
        /// </summary>
        public IServerInterface CurrentServer
        {
            get
            {
                TreeNode node = GetServerNode(tvServers.SelectedNode);
                if (node == null)
                {
                    return null;
                }
                return (IServerInterface)(node.Tag);
            }
            set
            {
                SelectServersTreeNode(FindNode(value));
            }
        }

        /// <summary>
        /// Null when nothing is selected or the node's object is not a manageable group, such as a
        /// placeholder.
        /// </summary>
        public IGroupManage CurrentGroup
        {
            get
            {
                TreeNode node = tvServers.SelectedNode;
                if (node == null)
                {
                    return null;
                }

                return (node.Tag as IGroupManage);
            }
        }

        public static string TagPickerTagListDragFormat
        {
            get { return s_tagPickerDragFormat; }
        }

        /// <summary>
        /// The getter trims the box text; the setter changes only the box, which fires
        /// FilterChanged and enables Apply. The list changes only after ApplyFilter. The other
        /// filter properties below work the same way.
        /// </summary>
        public string TagNameFilter
        {
            get
            {
                return txtTagname.Text.Trim();
            }
            set
            {
                txtTagname.Text = value;
            }
        }

        public string DescriptionFilter
        {
            get
            {
                return txtDescription.Text.Trim();
            }
            set
            {
                txtDescription.Text = value;
            }
        }

        public string IOAddressFilter
        {
            get
            {
                return txtIOAddress.Text.Trim();
            }
            set
            {
                txtIOAddress.Text = value;
            }
        }

        public bool ExactMatchFilter
        {
            get
            {
                return chkExactMatch.Checked;
            }
            set
            {
                chkExactMatch.Checked = value;
            }
        }

        /// <summary>
        /// Single selection is expressed as the inverse of the list's MultiSelect.
        /// </summary>
        public bool SingleSelectMode
        {
            get
            {
                return !lvTags.MultiSelect;
            }
            set
            {
                lvTags.MultiSelect = !value;
            }
        }

        /// <summary>
        /// The orientation is kept only in the splitter's Dock: Top means horizontal and Left means
        /// vertical; any other dock asserts and reads as horizontal.
        /// </summary>
        public aaTagPickerSplitterOrientation SplitterOrientation
        {
            get
            {
                if (treeListSplitter.Dock == DockStyle.Top)
                {
                    return aaTagPickerSplitterOrientation.Horizontal;
                }
                else if (treeListSplitter.Dock == DockStyle.Left)
                {
                    return aaTagPickerSplitterOrientation.Vertical;
                }
                else
                {
                    Trace.Assert(false,
                                 "TagPicker splitter in invalid dock style!",
                                 treeListSplitter.Dock.ToString());
                }

                return aaTagPickerSplitterOrientation.Horizontal;
            }
            // Docks the tree panel and splitter together, then reapplies m_treeWidth along the new
            // axis. Example: a tree 200 px wide in vertical layout becomes 200 px high in
            // horizontal layout.
            set
            {
                if (aaTagPickerSplitterOrientation.Horizontal == value)
                {
                    pnlServersTree.Dock = DockStyle.Top;
                    treeListSplitter.Dock = DockStyle.Top;
                }
                else if (aaTagPickerSplitterOrientation.Vertical == value)
                {
                    pnlServersTree.Dock = DockStyle.Left;
                    treeListSplitter.Dock = DockStyle.Left;
                }
                else
                {
                    Trace.Assert(false,
                                 "TagPicker splitter cannot be set to an invalid dock style!",
                                 value.ToString());
                }

                TreeWidth = m_treeWidth;
            }
        }

        /// <summary>
        /// Applies the size to the panel's height or width according to the splitter dock, and
        /// remembers it for later orientation changes.
        /// </summary>
        public int TreeWidth
        {
            get
            {
                return m_treeWidth;
            }

            set
            {
                m_treeWidth = value;
                if (treeListSplitter.Dock == DockStyle.Top)
                {
                    pnlServersTree.Height = value;
                }
                else if (treeListSplitter.Dock == DockStyle.Left)
                {
                    pnlServersTree.Width = value;
                }
                else
                {
                    Trace.Assert(false,
                                 "TagPicker splitter in invalid dock style!",
                                 treeListSplitter.Dock.ToString());
                }
            }
        }

        /// <summary>
        /// Hiding the tag list lets the tree fill the selector panel; showing it docks the tree
        /// back to the side the orientation gives. The splitter shows only with the list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private bool HideTagList
        {
            get
            {
                return !pnlTagListTabControl.Visible;
            }

            set
            {
                if (value)
                {
                    pnlServersTree.Dock = DockStyle.Fill;
                }
                else
                {
                    if (SplitterOrientation == aaTagPickerSplitterOrientation.Horizontal)
                    {
                        pnlServersTree.Dock = DockStyle.Top;
                    }
                    else
                    {
                        pnlServersTree.Dock = DockStyle.Left;
                    }
                }

                pnlTagListTabControl.Visible = treeListSplitter.Visible = !value;
            }
        }

        /// <summary>
        /// Bit mask of the pages present: 1 All, 2 Analog, 4 Discrete, 8 Event, 16 String, 32
        /// Analog Summary, 64 State Summary. Example: 1 | 2 | 4 = 7 means All, Analog and Discrete.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TabsVisibility
        {
            // Built from the pages actually present, so it also reflects pages removed elsewhere.
            get
            {
                int visibility = 0;

                if (tabControlTags.TabPages.Contains(tabAllTagsPage))
                {
                    visibility |= 1;
                }
                if (tabControlTags.TabPages.Contains(tabAnalogTagsPage))
                {
                    visibility |= 2;
                }
                if (tabControlTags.TabPages.Contains(tabDiscreteTagsPage))
                {
                    visibility |= 4;
                }
                if (tabControlTags.TabPages.Contains(tabEventTagsPage))
                {
                    visibility |= 8;
                }
                if (tabControlTags.TabPages.Contains(tabStringTagsPage))
                {
                    visibility |= 16;
                }                
                if (tabControlTags.TabPages.Contains(tabAnalogSummaryTagsPage))
                {
                    visibility |= 32;
                }
                if (tabControlTags.TabPages.Contains(tabStateSummaryTagsPage))
                {
                    visibility |= 64;
                }                
                return visibility;
            }
            // Rebuilds the pages in a fixed order (All, Analog, Discrete, String, Event, then the
            // summaries) with the change handler detached, so clearing and adding pages doesn't
            // reload the list.
            [UIPermission(SecurityAction.Assert, Unrestricted = true)]
            set
            {
                // An equal mask returns without clearing and re-adding pages.
                if (TabsVisibility == value)
                {
                    return;
                }

                tabControlTags.SelectedIndexChanged -= new System.EventHandler(this.tabControlTags_SelectedIndexChanged);
                tabControlTags.TabPages.Clear();

                if ((value & 1) != 0)
                {
                    tabControlTags.TabPages.Add(tabAllTagsPage);
                }
                if ((value & 2) != 0)
                {
                    tabControlTags.TabPages.Add(tabAnalogTagsPage);
                }
                if ((value & 4) != 0)
                {
                    tabControlTags.TabPages.Add(tabDiscreteTagsPage);
                }
                if ((value & 16) != 0)
                {
                    tabControlTags.TabPages.Add(tabStringTagsPage);
                }
                if ((value & 8) != 0)
                {
                    tabControlTags.TabPages.Add(tabEventTagsPage);
                }
                if ((value & 32) != 0)
                {
                    tabControlTags.TabPages.Add(tabAnalogSummaryTagsPage);
                }
                if ((value & 64) != 0)
                {
                    tabControlTags.TabPages.Add(tabStateSummaryTagsPage);
                }

                // lvTags.Parent is still the page it sat on before Clear. If that page came back,
                // it is selected again and the list is not reloaded.
                if (lvTags.Parent != null && tabControlTags.Contains(lvTags.Parent))
                {
                    tabControlTags.SelectedTab = lvTags.Parent as TabPage;
                    tabControlTags.SelectedIndexChanged += new System.EventHandler(this.tabControlTags_SelectedIndexChanged);
                    HideTagList = false;
                    return;
                }

                tabControlTags.SelectedIndexChanged += new System.EventHandler(this.tabControlTags_SelectedIndexChanged);
                if (tabControlTags.TabPages.Count > 0)
                {
                    HideTagList = false;
                    // Called directly because the handler was detached while adding pages changed
                    // the selection.
                    tabControlTags_SelectedIndexChanged(null, null);
                }
                else
                {
                    HideTagList = true;
                }
            }
        }
        /// <summary>
        /// The getter returns 1 only when both summary pages are present. The setter adds both
        /// pages when bit 32 is set and bit 64 is clear, and removes both otherwise.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public int SummaryTabsDisplay
        {
            get
            {
                if ((tabControlTags.Contains(tabAnalogSummaryTagsPage)) && (tabControlTags.Contains(tabStateSummaryTagsPage)))
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (((value & 32) != 0) && ((value & 64) == 0))
                {
                    tabControlTags.TabPages.Add(tabAnalogSummaryTagsPage);
                    tabControlTags.TabPages.Add(tabStateSummaryTagsPage);
                }
                else
                {
                    tabControlTags.TabPages.Remove(tabAnalogSummaryTagsPage);
                    tabControlTags.TabPages.Remove(tabStateSummaryTagsPage);
                }
            }
        }

        /// <summary>
        /// The getter maps the selected page to its enumeration value; All, Complex and no page all
        /// read as AllTab.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public aaTagPickerTabsEnumeration SelectedTab
        {
            get
            {
                TabPage currentTab = tabControlTags.SelectedTab;
                if (currentTab == tabAnalogTagsPage)
                {
                    return aaTagPickerTabsEnumeration.AnalogTab;
                }
                if (currentTab == tabDiscreteTagsPage)
                {
                    return aaTagPickerTabsEnumeration.DiscreteTab;
                }
                if (currentTab == tabStringTagsPage)
                {
                    return aaTagPickerTabsEnumeration.StringTab;
                }
                if (currentTab == tabEventTagsPage)
                {
                    return aaTagPickerTabsEnumeration.EventTab;
                }
                if (currentTab == tabAnalogSummaryTagsPage)
                {
                    return aaTagPickerTabsEnumeration.AnalogSummaryTab;
                }
                if (currentTab == tabStateSummaryTagsPage)
                {
                    return aaTagPickerTabsEnumeration.StateSummaryTab;
                }
                return aaTagPickerTabsEnumeration.AllTab;
            }
            // Tests each flag in turn; when several are set, the last matching page in this order
            // ends up selected.
            set
            {
                if ((value & aaTagPickerTabsEnumeration.AllTab) != 0)
                {
                    tabControlTags.SelectedTab = tabAllTagsPage;
                }
                if ((value & aaTagPickerTabsEnumeration.AnalogTab) != 0)
                {
                    tabControlTags.SelectedTab = tabAnalogTagsPage;
                }
                if ((value & aaTagPickerTabsEnumeration.DiscreteTab) != 0)
                {
                    tabControlTags.SelectedTab = tabDiscreteTagsPage;
                }
                if ((value & aaTagPickerTabsEnumeration.StringTab) != 0)
                {
                    tabControlTags.SelectedTab = tabStringTagsPage;
                }
                if ((value & aaTagPickerTabsEnumeration.EventTab) != 0)
                {
                    tabControlTags.SelectedTab = tabEventTagsPage;
                }
                if ((value & aaTagPickerTabsEnumeration.AnalogSummaryTab) != 0)
                {
                    tabControlTags.SelectedTab = tabAnalogSummaryTagsPage;
                }
                if ((value & aaTagPickerTabsEnumeration.StateSummaryTab) != 0)
                {
                    tabControlTags.SelectedTab = tabStateSummaryTagsPage;
                }
            }
        }

        /// <summary>
        /// Number of visible list rows plus one, or 16 when that comes out non-positive;
        /// RefreshTags passes three times this and GetIGroupTags four times this to aaRequest.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private int PageSize
        {
            get
            {
                int pageSize = aaUtilities.VisibleCount(lvTags) + 1;

                if (pageSize <= 0)
                    pageSize = 16;
                return pageSize;
            }
        }

        /// <summary>
        /// Must be set before Servers is assigned, since the setter reads it to decide whether
        /// OnNotifyUser is hooked.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DisableUserNotification
        {
            get
            {
                return m_bDisableUserNotifcation;
            }
            set
            {
                m_bDisableUserNotifcation = value;
            }
        }

        /// <summary>
        /// Returns the index of the tab selected.
        /// </summary>
        public int TabSelectedIndex
        {
            get
            {
                return m_tabSelectedIndex;
            }
        }

        /// <summary>
        /// Returns the selected item's index of the list view.
        /// </summary>
        public int TagSelectedIndex
        {
            get
            {
                return m_tagSelectedIndex;
            }
        }

        /// <summary>
        /// Header text of the name column, trimmed on read. Setting it also relabels the filter's
        /// name field with a trailing colon and raises OnTagNameChanged; other code compares it
        /// with the localized captions to see which naming is shown.
        /// </summary>
        public string TagNameColumn
        {
            get
            {
                return lvTagsColumnName.Text.Trim();
            }
            set
            {
                lvTagsColumnName.Text = value;
                if (lblName != null)
                    lblName.Text = value + ":";

                // fire it
                if (OnTagNameChanged != null)
                    OnTagNameChanged(lvTagsColumnName.Text);
            }
        }
        /// <summary>
        /// Whether to display the summary tags or not
        /// </summary>
        public bool DisplaySummaryTabs
        {
            get
            {
                return m_displaySummaryTabs;
            }
            set
            {
                m_displaySummaryTabs = value;
            }
        }

        /// <summary>
        /// The flag to show/hide the Replication Context Menu
        /// </summary>
        public bool ShowReplicationContextMenu
        {
            get
            {
                return m_showReplicationContextMenu;
            }
            set
            {
                m_showReplicationContextMenu = value; 
            }
        }
        /// <summary>
        /// Repopulate the list of tags.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        public void RefreshTags()
        {
            // Rebuilds the list's data source for the selected node, tab and filter. It does
            // nothing without servers, a selected node or a tab, or while a drag is in progress,
            // since selections during a drag are temporary.
            if (m_servers == null ||
                tvServers.SelectedNode == null ||
                tabControlTags.SelectedTab == null ||
                m_dragging)
            {
                return;
            }

            // A call made while a refresh is already running, for example from an owner-data
            // callback, is dropped.
            if (m_reentrancyCount > 0)
            {
                Logger.LogTrace("m_reentrancyCount = " + m_reentrancyCount);
                return;
            }

            m_reentrancyCount++;
            if (m_reentrancyCount == 1)
            {
                IServerInterface server = (IServerInterface)GetServerNode(tvServers.SelectedNode).Tag;
                if (!server.LoggedOn || server.ServerType == aaServerType.ElleLix)
                {
                    lvTags.Tag = null;
                    lvTags.ItemCount = 0;
                    // When the server is not logged on, or is of the ElleLix type, the list is
                    // emptied and the counter is reset before the early return. Without the reset,
                    // every later refresh would be blocked.
                    m_reentrancyCount = 0;
                    return;
                }

                Cursor cursor = aaUtilities.SetWaitCursor();
                try
                {
                    IGroup group = (IGroup)tvServers.SelectedNode.Tag;
                    // In restricted mode the server node stands for its one allowed group, so when
                    // the server's own node is selected and the group was found, the request uses
                    // that group.
                    if (server.RestrictedMode && group.Name == server.Name && server.RestrGroupFound == true)
                    {
                        group = server.GetRestrictedGrpNode();
                    }

                    aaFilter filter = GetCurrentFilter();
                    // Both summary pages carry AllSummaryTags; the page's ToString text includes
                    // its caption, which picks the analog or state summary type.
                    if (filter.TagType == aaFilterTagType.AllSummaryTags)
                    {
                        if (tabControlTags.SelectedTab.ToString().Contains(tabAnalogSummaryTagsPage.Text))
                        {
                            filter.SummaryTagType = AnalogSummaryTagType;
                        }
                        else if (tabControlTags.SelectedTab.ToString().Contains(tabStateSummaryTagsPage.Text))
                        {
                            filter.SummaryTagType = StateSummaryTagType;
                        }
                    }
                    aaRequest request = (aaRequest)(this.lvTags.Tag);
                    if (request != null)
                    {
                        // An existing request is reused only when both filter and group are
                        // unchanged, which keeps its loaded rows. Otherwise it is closed and the
                        // list emptied before a new one is made.
                        if (!request.Filter.Equals(filter) || !request.Group.Equals(group))
                        {
                            request.Close();
                            request = null;
                            lvTags.Tag = null;
                            lvTags.ItemCount = 0;
                        }
                    }
                    if (request == null)
                    {
                        // The new request is stored in lvTags.Tag, where every callback and
                        // command in this class looks for it.
                        lvTags.Tag = request = new aaRequest(group, filter, CACHESIZE, PageSize * 3);
                    }

                    DeselectSelectedTags();

                    if (request != null)
                    {
                        // Setting ItemCount makes the owner-data list ask for its visible rows
                        // through the Query callbacks.
                        lvTags.ItemCount = request.Count;
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception.ToString());
                    server.LogOff();
                }
                finally
                {
                    aaUtilities.RestoreCursor(cursor);
                }

                // Only the shown page keeps a tooltip, which gives the row count of the list.
                foreach (TabPage tabPage in tabControlTags.TabPages)
                {
                    tabPage.ToolTipText = "";
                }

                tabControlTags.SelectedTab.ToolTipText = Localizer.Format(
                                                            "aaTagPicker_TagCount", lvTags.ItemCount);

                DeselectSelectedTags();
                // On a server's root node, the first row is selected when the list is not empty.
                if (tvServers.SelectedNode.Parent == null &&
                    lvTags.ItemCount > 0)
                {
                    lvTags.SelectItem(0, true);
                }

                m_reentrancyCount = 0;
            }
            else
            {
                Logger.LogTrace("The rentrancy count is " + m_reentrancyCount);
                m_reentrancyCount--;
            }
        }

        /// <summary>
        /// Closes any splash screen and shows the connection dialog. On OK the entered settings are
        /// copied into the server and saved, and the server logs on; a failure shows the returned
        /// error. On success, summary pages and source columns are added for servers with
        /// IsVersion10Pt2OrHigher and removed otherwise, keeping the columns' positions.
        /// </summary>
        public void LogOn(IServerInterface server)
        {
            aaSplashScreen.CloseForm();
            using (aaServerConnectionForm connectServerForm = new aaServerConnectionForm(false))
            {
                connectServerForm.Server = server;

                DialogResult result = connectServerForm.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    connectServerForm.ServerConnectionControl.CopyTo(server);

                    // this may fail validation, but we want to see the results of this validation back in logon
                    server.Update();

                    string strError;
                    bool bLogonSuccess = server.LogOn(out strError);
                    if (!bLogonSuccess)
                    {
                        aaSandBox.MessageBox(this,
                                             strError,
                                             Localizer.Format("aaTagPicker_CouldNotConnect", server.Name),
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        if (server.IsVersion10Pt2OrHigher)
                        {
                            // Sets bits 32 and 64, adding both summary pages and keeping the
                            // others.
                            TabsVisibility |= 96;

                            AddHistorian10Columns();
                        }
                        else
                        {
                            if (tabControlTags.TabPages.Contains(tabStateSummaryTagsPage))
                            {
                                tabControlTags.TabPages.Remove(tabStateSummaryTagsPage);
                            }
                            if (tabControlTags.TabPages.Contains(tabAnalogSummaryTagsPage))
                            {
                                tabControlTags.TabPages.Remove(tabAnalogSummaryTagsPage);
                            }

                            if (lvTags.Columns.Contains(lvTagsColumnSourceTag) && lvTags.Columns.Contains(lvTagsColumnSourceServer))
                            {
                                lvTagsColumnSourceTagDisplayIndex = lvTagsColumnSourceTag.DisplayIndex;
                                lvTagsColumnSourceServerDisplayIndex = lvTagsColumnSourceServer.DisplayIndex;
                                lvTags.Columns.Remove(lvTagsColumnSourceTag);
                                lvTags.Columns.Remove(lvTagsColumnSourceServer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commits the box contents into the fields GetCurrentFilter reads and disables Apply until
        /// a box changes again; the list reloads only when a node is selected.
        /// </summary>
        public void ApplyFilter()
        {
            btnApply.Enabled = false;

            m_nameFilter = txtTagname.Text;
            m_descriptionFilter = txtDescription.Text;
            m_addressFilter = txtIOAddress.Text;
            m_exactMatchFilter = chkExactMatch.Checked;

            if (tvServers.SelectedNode != null)
            {
                RefreshTags();
            }
        }

        /// <summary>
        /// Loads every tag of the given type from the selected group through its own new request,
        /// with the current sort but no text filter, separate from the list's request. Returns an
        /// empty array when nothing is selected, the server is logged off, or the load fails.
        /// </summary>
        public aaTag[] AllTagsInGroup(aaFilterTagType type)
        {
            try
            {
                if (m_servers == null ||
                    tvServers.SelectedNode == null ||
                    tabControlTags.SelectedTab == null)
                {
                    return new aaTag[0];
                }

                IServerInterface server = (IServerInterface)GetServerNode(tvServers.SelectedNode).Tag;

                if (!server.LoggedOn)
                {
                    return new aaTag[0];
                }

                IGroup group = (IGroup)tvServers.SelectedNode.Tag;
                aaFilter filter = GetFilter(type);

                aaRequest request = new aaRequest(group, filter, CACHESIZE);

                aaTag[] tags = request.GetTags();

                return tags;
            }
            catch (Exception exception)
            {
                Logger.LogError(exception.ToString());
            }
            return new aaTag[0];
        }


        /// <summary>
        /// Takes a dotted tree path such as SelectedPath returns, a tab index and a row index: it
        /// opens the path, selects the tab, then the row, and focuses the list.
        /// </summary>
        public void SetFocusOnSelectedTag(string treePath, int tabIndex, int tagIndex)
        {
            SetTreePath(treePath);
            this.tabControlTags.SelectedIndex = tabIndex;
            lvTags.SelectItem(tagIndex, true);
            this.lvTags.Focus();
        }

        /// <summary>
        /// Drops the first dotted segment: "S.A.B" gives "A.B"; a path without a dot gives "".
        /// </summary>
        private string FindSubTreePath(string path)
        {
            string subTreePath = "";
            int first = path.IndexOf(".");
            if (first >= 0)
                 subTreePath = path.Substring(first + 1);
            else
                subTreePath = "";

            return subTreePath;
        }

        /// <summary>
        /// Returns the first dotted segment: "S.A.B" gives "S"; a path without a dot is returned
        /// whole.
        /// </summary>
        private string FindTreeNodeName(string path)
        {
            string treeNodeName = "";
            int first = path.IndexOf(".");
            if (first >= 0)
                treeNodeName = path.Substring(0, first);
            else
                treeNodeName = path;

            return treeNodeName;
        }

  
        /// <summary>
        /// Recursive walk that expands the node and then matches the next segment against child
        /// texts exactly. Example, "S.A.B" from S: expand S, find A and recurse with "A.B"; expand
        /// A, find B and recurse with "B"; expand B, nothing remains, so B is selected. An
        /// unmatched segment stops the walk without changing the selection.
        /// </summary>
        private void ExpandSubTreeNodes(TreeNode currentTreeNode, string treePath)
        {
            if (currentTreeNode != null)
            {
                // Expanding runs BeforeExpand, which loads the grandchildren the next step
                // searches.
                currentTreeNode.Expand();
                string subTreePath = FindSubTreePath(treePath);
                if (subTreePath == "")
                {
                    tvServers.SelectedNode = currentTreeNode;
                    return;
                }
                string treeNodeName = FindTreeNodeName(subTreePath);
                foreach (TreeNode childTreeNode in currentTreeNode.Nodes)
                {
                    if (childTreeNode.Text == treeNodeName)
                    {
                        ExpandSubTreeNodes(childTreeNode, subTreePath);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The server is found by case-insensitive name, and the whole tree is collapsed first. A
        /// path without a dot selects the server node itself.
        /// </summary>
        private void SetTreePath(string path)
        {
            string serverName = "";
            serverName = FindTreeNodeName(path);
            TreeNode serverNode = GetServerNodeFromName(serverName);
            if (serverNode == null)
                return;
            tvServers.CollapseAll();
            serverNode.Collapse();
            if (path.IndexOf(".") > 0)
            {
                ExpandSubTreeNodes(serverNode, path);
            }
            else
            {
                tvServers.SelectedNode = serverNode;
            }
        }

        /// <summary>
        /// Walks "Server.Group.Sub…" from a logged-on server, expanding each level before searching
        /// its children, since expansion loads them. Group names compare without case unless the
        /// server is case-sensitive, and an empty segment stops the walk. Failures are only logged.
        /// </summary>
        public void OpenAndSelectGroup(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    Logger.LogInfo("Specified path is blank. Please provide a valid path");
                    return;
                }
                
                string[] allNodes = path.Split('.');
                if (string.IsNullOrEmpty(allNodes[0].Trim()))
                {
                    Logger.LogInfo("Specified server is invalid. Please check the path");
                    return;
                }
                
                TreeNode selectedNode = null, targetNode = null;
                IServerInterface currentServer = null;
                int lastSuccessfulNodeIndex = 0;

                targetNode = GetServerNodeFromName(allNodes[0].Trim().ToUpperInvariant());
                if (targetNode != null && (targetNode.Tag as IServerInterface).LoggedOn)
                {
                    currentServer = targetNode.Tag as IServerInterface;
                    selectedNode = targetNode;
                    tvServers.CollapseAll();

                    for (int index = 1; index < allNodes.Length; index++)
                    {
                        string groupName = allNodes[index].Trim();
                        if (selectedNode == null || string.IsNullOrEmpty(groupName))
                        {
                            break;
                        }
                        selectedNode.Expand();
                        lastSuccessfulNodeIndex = index;
                        // lastSuccessfulNodeIndex is set before this lookup, so the not-found
                        // message names the segment that failed: for "S.A.X" with no X it logs
                        // "X".
                        selectedNode = FindSpecifiedNode(selectedNode.Nodes, groupName, !currentServer.IsCaseSensitive);
                    }

                    if (selectedNode != null)
                    {
                        tvServers.SelectedNode = selectedNode;
                        tvServers.Focus();
                    }
                    else
                    {
                        Logger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Specified group :{0}  doesn't exist. Please check the given path.", allNodes[lastSuccessfulNodeIndex]));
                    }
                }
                else
                {
                    Logger.LogInfo(string.Format(CultureInfo.InvariantCulture, "Specified server :{0}  doesn't exist or it is not logged on.", allNodes[0]));
                }
            }
            catch (Exception exception)
            {
                Logger.LogWarning("Failed to open and select the specified group");
                Logger.LogWarning(exception.StackTrace);
            }
        }

        /// <summary>
        /// Returns the first child whose text matches by ordinal comparison, with or without case;
        /// null when none does.
        /// </summary>
        private static TreeNode FindSpecifiedNode(TreeNodeCollection treeNodecollection, string strNode, bool IgnoreCase)
        {
            TreeNode result = null;
            StringComparison comparison = IgnoreCase ? StringComparison.OrdinalIgnoreCase :
                                            StringComparison.Ordinal;
            foreach (TreeNode node in treeNodecollection)
            {
                if (string.Compare(node.Text, strNode, comparison) == 0)
                {
                    result = node;
                    break;
                }
            }

            return result;
        }
        #endregion

        #region Delegates

        /// <summary>
        /// Tags picked delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void TagsPickedDelegate();

        /// <summary>
        /// Tags Selected delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void TagsSelectedDelegate();

        /// <summary>
        /// Login Thru RTT delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void LogOnThruRTTDelegate(IServerInterface server);

        /// <summary>
        /// Selected Tab index changed delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void SelectedTabChangedDelegate();

        /// <summary>
        /// Server change delegate
        /// </summary>
        public delegate void ServerChangedDelegate();

        /// <summary>
        /// Tag name changed delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void TagNameChanged(string TagName);

        /// <summary>
        /// Group change delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void GroupChangedDelegate();

        /// <summary>
        /// Filter change delegate
        /// </summary>
        [ComVisible(false)]
        public delegate void FilterChangedDelegate();

        #endregion

        #region Events
        /// <summary>
        /// Tags picked event
        /// </summary>
        public event TagsPickedDelegate OnTagsPicked;

        /// <summary>
        /// Add replicated tag event
        /// </summary>
        public event AddReplicatedTagEventHandler OnAddReplicatedTag;

        /// <summary>
        /// Login thru RTT event
        /// </summary>
        public event LogOnThruRTTDelegate OnLogOnThruRTT;

        /// <summary>
        /// Selected Tab change event
        /// </summary>
        public event SelectedTabChangedDelegate OnSelectedTabChanged;

        /// <summary>
        /// Selected tags event
        /// </summary>
        public event TagsSelectedDelegate OnTagsSelected;

        /// <summary>
        /// Server change event
        /// </summary>
        public event ServerChangedDelegate OnServerChanged; 

        /// <summary>
        ///  Tag name change event
        /// </summary>
        public event TagNameChanged OnTagNameChanged;

        /// <summary>
        /// Group change event
        /// </summary>
        public event GroupChangedDelegate OnGroupChanged;

        /// <summary>
        /// Filter change event
        /// </summary>
        public event FilterChangedDelegate OnFilterChanged;
        #endregion

        #region Events Handling

        /// <summary>
        /// The three server-list handlers keep the tree and combo in step with the collection's
        /// additions, updates and removals.
        /// </summary>
        private void OnServerAdded(object sender, aaServerListChangeArgs args)
        {
            AddServer(args.Server);
        }

        private void OnServerUpdated(object sender, aaServerListChangeArgs args)
        {
            UpdateServer(args.Server);
        }

        private void OnServerRemoved(object sender, aaServerListChangeArgs args)
        {
            RemoveServer(args.Server);
        }

        /// <summary>
        /// With the history flag on, history-version notices are answered false without showing
        /// anything; all others go to aaServerNotifications.
        /// </summary>
        private bool Servers_OnNotifyUser(IServerInterface server, aaUserNotification notice, string message, ref object data)
        {
            if (m_enableInTouchHistory && (notice == aaUserNotification.History_Version))
                return false;

            return aaServerNotifications.NotifyUser(this,
                                                    server,
                                                    notice,
                                                    message,
                                                    ref data);
        }

        /// <summary>
        /// "System.String" is the DataFormats.StringFormat name the payload is stored under.
        /// Returns the text before the first comma: "SRV1,2,TagA,TagB" gives "SRV1".
        /// </summary>
        public static string GetServerFromTagList(IDataObject iDataObject)
        {
            String sData = (string)iDataObject.GetData("System.String");
            return sData.Substring(0, sData.IndexOf(s_CSVseparator));
        }

        /// <summary>
        /// Parses "server,count,tag1,…". The count between the first two commas limits Split:
        /// "SRV1,2,TagA,TagB" gives TagA and TagB. A count of 0 gives an empty array, and a payload
        /// with a single comma gives no tags.
        /// </summary>
        public static string[] GetTagsFromTagList(IDataObject iDataObject)
        {
            String serverWithTags = (String)iDataObject.GetData("System.String");
            int tagCountStartIndx = serverWithTags.IndexOf(s_CSVseparator) + 1;
            int tagCountEndIndx = serverWithTags.IndexOf(s_CSVseparator, tagCountStartIndx);
            if (-1 != tagCountEndIndx)
            {
                int tagCount = System.Convert.ToInt32(serverWithTags.Substring(tagCountStartIndx, tagCountEndIndx - tagCountStartIndx));
                return serverWithTags.Substring(tagCountEndIndx + 1).Split(s_CSVseparator.ToCharArray(), tagCount);
            }
            return new string[0];
        }
        #endregion

        #region Custom Implementation
        /// <summary>
        /// Lets a host merge the same edit and pane menu into its own menus.
        /// </summary>
        public System.Windows.Forms.ContextMenu GetCommonContextMenu()
        {
            return this.commonContextMenu;
        }

        /// <summary>
        /// The server box or combo follows the tree's visibility, and FilterChanged(null, null)
        /// recomputes Apply and Clear. The panels are enabled only when at least one server exists;
        /// otherwise the list is emptied.
        /// </summary>
        private void EnableDisableControls()
        {
            cboServers.Visible = !tvServers.Visible;
            txtServer.Visible = !cboServers.Visible;
            FilterChanged(null,null);

            bool enable = (m_servers != null && Servers.Items.GetLength(0) > 0);

            pnlTagListTabControl.Enabled = pnlFilter.Enabled = enable;
            if (!enable)
            {
                lvTags.ItemCount = 0;
            }
        }

        /// <summary>
        /// Adds a node for each subgroup, with its icon picked by standard name, then object type,
        /// then 8. Every call in this class passes bRecurse false, so only one level is added and
        /// BeforeExpand loads deeper levels. Errors are logged, and nodes added before the error
        /// stay.
        /// </summary>
        private void AddGroupNodes(TreeNode node, bool bRecurse)
        {
            System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();
            try
            {
                IGroup[] subGroups = ((IGroup)node.Tag).GetGroups();
                foreach (IGroup subGroup in subGroups)
                {
                    TreeNode childNode = CreateGroupNode(subGroup);
                    if (bRecurse)
                    {
                        AddGroupNodes(childNode, bRecurse);
                    }
                    IGroupManage grpManage = (IGroupManage)childNode.Tag;
                    int indx = GetStandardImageIndex(grpManage.Name);
                    if (indx < 0)
                    {
                        indx = GetImageIndex(grpManage.ObjectType);
                    }
                    if (indx < 0)
                    {
                        childNode.ImageIndex = 8;
                        childNode.SelectedImageIndex = 8;
                    }
                    else
                    {
                        childNode.ImageIndex = indx;
                        childNode.SelectedImageIndex = indx;
                    }
                    node.Nodes.Add(childNode);
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(Localizer.GetString("Error_logMsg_AddGroupNode") + exception.Message);
            }
            finally
            {
                aaUtilities.RestoreCursor(cursor);
            }
        }

        /// <summary>
        /// For a server's own node, searches the server's whole group hierarchy for the group named
        /// lastnode and adds only that group under the server. If no group matches, the restriction
        /// is switched off and the node is loaded normally. Other nodes get AddGroupNodes.
        /// </summary>
        private void AddGroupNodesWithRestriction(TreeNode node, bool bRecurse, string lastnode)
        {

            TreeNode serverNode = GetServerNode(node);
            IServerInterface server = (IServerInterface)serverNode.Tag;
            bool ignoreCase = !server.IsCaseSensitive;
            if (String.Compare(node.Text, server.Name, ignoreCase) == 0)
            {
                IGroup[] subGroups = ((IGroup)serverNode.Tag).GetGroups();
                server.RestrGroupFound = false;
                TreeNode childNode;
                Cursor cursor;
                int indx;
                IGroupManage grpManage;
                foreach (IGroup subGroup in subGroups)
                {

                    grpManage = (IGroupManage)subGroup;
                    // FindGroup sets RestrGroupFound on a hit, so the remaining top-level groups
                    // are skipped.
                    if (server.RestrGroupFound == false)
                    {
                        FindGroup(grpManage, lastnode, ref server);
                    }
                }
                cursor = aaUtilities.SetWaitCursor();
                try
                {
                    if (server.RestrGroupFound == true)
                    {
                        childNode = CreateGroupNode(server.GetRestrictedGrpNode());
                        grpManage = (IGroupManage)childNode.Tag;
                        indx = GetStandardImageIndex(grpManage.Name);
                        if (indx < 0)
                        {
                            indx = GetImageIndex(grpManage.ObjectType);
                        }
                        if (indx < 0)
                        {
                            childNode.ImageIndex = 8;
                            childNode.ImageIndex = childNode.SelectedImageIndex = 8;
                        }
                        else
                        {
                            childNode.ImageIndex = indx;
                            childNode.ImageIndex = childNode.SelectedImageIndex = indx;
                        }
                        node.Nodes.Add(childNode);
                    }
                    else
                    {
                        // Without a matching group the restriction is dropped and the node
                        // reloaded in full, with a list reload if it is selected.
                        server.RestrictedMode = false;
                        server.RestrGroupFound = false;
                        PopulateServerNode(node, true);
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogError("AddGroupNodesWithRestriction " + exception.ToString());
                }
                finally
                {
                    aaUtilities.RestoreCursor(cursor);
                }
            }
            else
            {
                AddGroupNodes(node, false);
            }
        }

        /// <summary>
        /// Depth-first search by name, case-sensitive only when the server is. A hit stores the
        /// group on the server as its restricted group and sets RestrGroupFound, which ends every
        /// pending call. Example: with A(B, C) and D, looking for C visits A, B and C and never D.
        /// </summary>
        private void FindGroup(IGroupManage group, string gName, ref IServerInterface server)
        {
            if (server.RestrGroupFound == true)
            { return; }
            bool ignoreCase = !server.IsCaseSensitive;
            if (String.Compare(group.Name, gName, ignoreCase) == 0)
            {
                //Set limited group
                server.RestrGroupFound = true;
                server.SetRestrictedGrpNode(group);
            }
            else
            {
                IGroup[] subGroups = ((IGroup)group).GetGroups();
                IGroupManage grpManage;
                foreach (IGroup subGroup in subGroups)
                {
                    grpManage = (IGroupManage)subGroup;
                    FindGroup(grpManage, gName, ref server);
                }
            }
        }

        /// <summary>
        /// Node text is the group's ToString, the default icon is 8, and the group object is kept
        /// in Tag, where every handler reads it back.
        /// </summary>
        private TreeNode CreateGroupNode(IGroup group)
        {
            return new TreeNode(group.ToString(), 8, 8)
            {
                Tag = group
            };
        }

        /// <summary>
        /// Switches the name header to the hierarchical caption when that option is on and the
        /// plain caption is showing, adds the source columns for servers that support them, then
        /// reloads the node and, if it is selected, the list.
        /// </summary>
        private void OnServerLoggedOn(IServerInterface server)
        {
            TreeNode node = FindNode(server);
            if (node != null)
            {
                if (server.IsVersion10Pt2OrHigher)
                {
                    if (this.UseHierarchicalName && TagNameColumn.Equals(Localizer.GetString("aaTagPicker_TagName_Column")))
                        TagNameColumn = Localizer.GetString("aaTagPicker_HierarchicalName_Column");

                    AddHistorian10Columns();
                }

                PopulateServerNode(node, true);
            }
        }

        /// <summary>
        /// Drops the list's request if it reads from this server, so no callback queries it, then
        /// gives the node a placeholder child and the logged-off icon 7.
        /// </summary>
        private void OnServerLoggedOff(IServerInterface server)
        {
            TreeNode node = FindNode(server);
            if (node != null)
            {
                aaRequest request = (lvTags.Tag as aaRequest);
                if (request != null && request.Group.GetServer() == server)
                {
                    lvTags.Tag = null;
                    lvTags.ItemCount = 0;
                }

                RefreshServerNode(server, node);
                node.ImageIndex = node.SelectedImageIndex = 7;
            }
        }

        /// <summary>
        /// Empties the list if the updated server is the current one, then clears the node with
        /// AfterSelect detached, so selection moves caused by removing nodes don't reload the list,
        /// and rebuilds the node according to log-on state.
        /// </summary>
        private void UpdateServer(IServerInterface server)
        {
            TreeNode node = FindNode(server);

            TreeNode current = GetServerNode(tvServers.SelectedNode);
            if (current != null && server == ((IServerInterface)(current.Tag)))
            {
                lvTags.Tag = null;
                lvTags.ItemCount = 0;
            }

            tvServers.AfterSelect -= new TreeViewEventHandler(tvServers_AfterSelect);
            node.Collapse();
            node.Nodes.Clear();
            tvServers.AfterSelect += new TreeViewEventHandler(tvServers_AfterSelect);

            RefreshServerNode(server, node);
            EnableDisableControls();
        }

        /// <summary>
        /// A logged-on server gets its real groups. A logged-off one keeps exactly one child named
        /// PLACEHOLDER so it still shows an expand marker; expanding it runs BeforeExpand, which
        /// asks for log-on.
        /// </summary>
        private void RefreshServerNode(IServerInterface server, TreeNode node)
        {
            if (server.LoggedOn)
            {
                PopulateServerNode(node, true);
            }
            else
            {
                if (node.Nodes.Count != 1 || !node.Nodes[0].Text.Equals("PLACEHOLDER"))
                {
                    node.Nodes.Clear();
                    node.Nodes.Add("PLACEHOLDER");
                }

                node.Collapse();
            }
        }

        /// <summary>
        /// Icon 7 for most servers and 22 for the type named in the test. The server object is both
        /// the node's Tag and the combo item, so FindNode and SelectedItem compare it directly.
        /// </summary>
        private void AddServer(IServerInterface server)
        {
            TreeNode node;
            if (server.ServerType != aaServerType.ElleLix)
            { 
                node = new TreeNode(server.Name, 7, 7);
            }
            else
            { 
                node = new TreeNode(server.Name, 22, 22);
            }
            node.Tag = server;
            tvServers.Nodes.Add(node);
            cboServers.Items.Add(server);
            RefreshServerNode(server, node);
            EnableDisableControls();
        }

        /// <summary>
        /// Runs with AfterSelect and the combo handler detached, so removing the node and clearing
        /// the combo don't trigger reloads or tab changes midway. The list is emptied if it showed
        /// this server; afterwards the combo and box follow whatever server the tree now has
        /// selected.
        /// </summary>
        private void RemoveServer(IServerInterface server)
        {
            tvServers.AfterSelect -= new TreeViewEventHandler(tvServers_AfterSelect);

            TreeNode node = FindNode(server);

            TreeNode current = this.GetServerNode(tvServers.SelectedNode);
            if (current != null && server == ((IServerInterface)(current.Tag)))
            {
                lvTags.Tag = null;
                lvTags.ItemCount = 0;
            }
            node.Remove();

            cboServers.Items.Remove(server);
            txtServer.Clear();

            cboServers.SelectedIndexChanged -= new EventHandler(cboServers_SelectedIndexChanged);
            cboServers.SelectedItem = null;
            cboServers.SelectedIndexChanged += new EventHandler(cboServers_SelectedIndexChanged);

            // The server parameter is reused here to hold the server of the new selection.
            node = GetServerNode(tvServers.SelectedNode);
            if (node != null &&
                ((server = node.Tag as IServerInterface) != null))
            {
                cboServers.SelectedItem = server;
                txtServer.Text = server.Name;
            }

            tvServers.AfterSelect += new TreeViewEventHandler(tvServers_AfterSelect);

            EnableDisableControls();
        }

        /// <summary>
        /// Searches root nodes only, comparing the server with each node's Tag through Equals.
        /// </summary>
        private TreeNode FindNode(IServerInterface server)
        {
            foreach (TreeNode node in tvServers.Nodes)
            {
                if (server.Equals(node.Tag))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks up through the parents until it reaches a node holding a server or a root node;
        /// null in gives null out. Example: a selection on S &gt; A &gt; B returns S.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        private TreeNode GetServerNode(TreeNode node)
        {
            if (node != null)
            {
                while (node.Parent != null &&
                       !(node.Tag is IServerInterface))
                {
                    node = node.Parent;
                }
            }

            return node;
        }

        /// <summary>
        /// Fixed icons for the standard "All … Tags" groups, matched by exact name; -1 lets callers
        /// try the object type next.
        /// </summary>
        private int GetStandardImageIndex(string name)
        {
            switch (name)
            {
                case "All Analog Tags":
                    return 1;
                case "All Discrete Tags":
                    return 2;
                case "All Event Tags":
                    return 4;                
                case "All String Tags":
                    return 3;
                case "All Analog Summary Tags":
                    return 23;
                case "All State Summary Tags":
                    return 24;
            }
            return -1;
        }

        /// <summary>
        /// Icon for known group object-type codes; any other code gives -1 so callers use their
        /// default.
        /// </summary>
        private int GetImageIndex(int objtype)
        {
            switch (objtype)
            {
                case 1999001:
                    return 14;
                case 1999003:
                    return 13;
                case 1999011:
                    return 12;
                case 1999013:
                    return 15;
                case 1999024:
                    return 11;
                case 1999901:
                    return 16;
                case 1999023:
                    return 17;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Case-insensitive match against root node text; the first match wins.
        /// </summary>
        private TreeNode GetServerNodeFromName(string name)
        {
            foreach (TreeNode node in tvServers.Nodes)
            {
                if (string.Compare(node.Text, name, true) == 0)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Setting SelectedNode raises AfterSelect when the selection changes, so this both selects
        /// and reloads; the null check only writes a trace.
        /// </summary>
        private void SelectServersTreeNode(TreeNode node)
        {
            if (tvServers.SelectedNode == null)
            {
                Logger.LogTrace("Selected node in tag picker is null");
            }
            tvServers.SelectedNode = node;
        }

        /// <summary>
        /// The tag type comes from the selected page's Tag, or 0 with no page. Text filters apply
        /// only while the filter pane is visible, and empty applied values are passed as null. The
        /// version and hierarchical flags come from the current server and the option.
        /// </summary>
        private aaFilter GetCurrentFilter()
        {
            aaFilterTagType tagType = 0;
            if (tabControlTags.SelectedTab != null)
            {
                tagType = (aaFilterTagType)(tabControlTags.SelectedTab.Tag);
            }

            if (FilterVisible)
            {
                return new aaFilter(
                    tagType,
                    m_nameFilter.Length == 0 ? null : m_nameFilter,
                    m_descriptionFilter.Length == 0 ? null : m_descriptionFilter,
                    m_addressFilter.Length == 0 ? null : m_addressFilter,
                    m_exactMatchFilter,
                    m_sortColumnFilter,
                    m_sortDirectionFilter,
                    CurrentServer.IsVersion10Pt2OrHigher, 
                    this.UseHierarchicalName);
            }
            return new aaFilter(tagType, null, null, null, false, m_sortColumnFilter, m_sortDirectionFilter, CurrentServer.IsVersion10Pt2OrHigher, this.UseHierarchicalName);
        }

        /// <summary>
        /// Type-only filter with the current sort; used by AllTagsInGroup.
        /// </summary>
        private aaFilter GetFilter(aaFilterTagType type)
        {
            return new aaFilter(
                    type, null, null, null, false, m_sortColumnFilter, m_sortDirectionFilter);
        }

        /// <summary>
        /// Checks only the three boxes for non-blank text; Exact Match is not considered.
        /// </summary>
        private bool IsFilterEmpty()
        {
            return
                txtDescription.Text.Trim().Length == 0 &&
                txtIOAddress.Text.Trim().Length == 0 && txtTagname.Text.Trim().Length == 0;
        }

        /// <summary>
        /// True when any box differs from its applied value, or when Exact Match changed while some
        /// box has non-blank text, so toggling Exact Match with empty boxes leaves Apply off.
        /// OnFilterChanged is raised on every call, whether or not anything differs.
        /// </summary>
        private bool FilterChanged()
        {
            bool bRetval =
                txtTagname.Text.CompareTo(m_nameFilter) != 0 ||
                txtDescription.Text.CompareTo(m_descriptionFilter) != 0 ||
                txtIOAddress.Text.CompareTo(m_addressFilter) != 0 ||
                (chkExactMatch.Checked != m_exactMatchFilter &&
                 (txtTagname.Text.Trim().Length +
                  txtIOAddress.Text.Trim().Length +
                  txtDescription.Text.Trim().Length) > 0);
            if (this.OnFilterChanged != null)
            {
                this.OnFilterChanged();
            }
            return bRetval;
        }

        /// <summary>
        /// Removes each selected row's tag name from the group, optionally after a Yes/No prompt; a
        /// failure stops at that tag and is reported. Only the prompting path reloads the list
        /// here, and the drag-move caller reloads itself.
        /// </summary>
        private void RemoveSelectedTags(IGroup igroup, bool bConfirm)
        {
            // A server node is not a group tags can be removed from, so the call only beeps.
            if (igroup is IServerInterface)
            {
                WindowsFunction.WrapperMessageBeep(unchecked((uint)-1));
                return;
            }

            if ((lvTags.SelectedIndices.Count > 0)
                &&
                igroup is IGroupManage
                &&
                lvTags.Tag != null)
            {
                if (bConfirm)
                {
                    if (!this.Confirm(Localizer.GetString("aaTagPicker_RemoveSelected")))
                    {
                        return;
                    }
                }
                
                IGroupManage grpManage = (IGroupManage)igroup;
                aaRequest request = (aaRequest)(lvTags.Tag);
                try
                {
                    foreach (int tagIndex in lvTags.SelectedIndices)
                    {
                        aaTag tag = request.GetTag(tagIndex);
                        if (tag != null)
                        {
                            grpManage.RemoveTag(tag.Name);
                        }
                    }
                }
                catch (Exception exception)
                {
                    aaSandBox.MessageBox(this,
                                         Localizer.GetString("Error_Msg_RemoveSelectedTags") + exception.Message,
                                         Localizer.GetString("MsgBox_Title"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Asterisk);
                    Logger.LogError(
                        Localizer.GetString("Error_Msg_RemoveSelectedTags") +
                        exception.ToString());
                }
                finally
                {
                    if (bConfirm)
                        RefreshTags();
                }
            }
        }

        /// <summary>
        /// Builds the tag-list DataObject for a whole group from a temporary request under the
        /// current filter: "server,count", then each loaded tag name, plus the marker format with
        /// an empty value. Returns null if anything throws.
        /// </summary>
        private object GetIGroupTags(IGroup group)
        {
            DataObject retval = null;
            System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();
            try
            {
                aaRequest request = new aaRequest(group, GetCurrentFilter(), PageSize * 4);
                StringBuilder serverTagList = new StringBuilder();
                serverTagList.Append(group.GetServer().Name);
                serverTagList.Append(s_CSVseparator);
                int tagCount = request.Count;
                serverTagList.Append(System.Convert.ToString(tagCount));
                // The count written above is request.Count; rows that come back null add no name.
                for (int i = 0; i < tagCount; i++)
                {
                    aaTag tag = request.GetTag(i);
                    if (tag != null)
                    {
                        serverTagList.Append(s_CSVseparator);
                        serverTagList.Append(tag.Name);
                    }
                }
                request.Close();
                retval = new DataObject(DataFormats.StringFormat, serverTagList.ToString());
                retval.SetData(TagPickerTagListDragFormat, "");
            }
            catch (Exception exception)
            {
                Logger.LogError(Localizer.GetString("Error_Msg_CreateTagList") + exception.ToString());
            }
            finally
            {
                aaUtilities.RestoreCursor(cursor);
            }

            return retval;
        }

        /// <summary>
        /// Same layout for the selected rows only: two rows TagA and TagB on SRV1 give
        /// "SRV1,2,TagA,TagB". Returns null when nothing is selected or on error.
        /// </summary>
        private object GetSelectedTags()
        {
            DataObject retval = null;

            if (lvTags.SelectedIndices.Count > 0)
            {
                System.Windows.Forms.Cursor cursor = aaUtilities.SetWaitCursor();
                try
                {
                    StringBuilder serverTagList = new StringBuilder();
                    serverTagList.Append(CurrentServer.Name);
                    serverTagList.Append(s_CSVseparator);
                    serverTagList.Append(System.Convert.ToString(lvTags.SelectedIndices.Count));
                    aaRequest request = (aaRequest)(lvTags.Tag);
                    foreach (int tagIndex in lvTags.SelectedIndices)
                    {
                        aaTag tag = request.GetTag(tagIndex);
                        if (tag != null)
                        {
                            serverTagList.Append(s_CSVseparator);
                            serverTagList.Append(tag.Name);
                        }
                    }
                    retval = new DataObject(DataFormats.StringFormat, serverTagList.ToString());
                    retval.SetData(TagPickerTagListDragFormat, "");
                }
                catch (Exception exception)
                {
                    Logger.LogError(Localizer.GetString("Error_Msg_GetSelectedTags") + exception.ToString());
                }
                finally
                {
                    aaUtilities.RestoreCursor(cursor);
                }
            }

            return retval;
        }

        /// <summary>
        /// True only when the user answers Yes.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        private bool Confirm(string question)
        {
            return (DialogResult.Yes ==
                    aaSandBox.MessageBox(Parent,
                                         question,

                                         Localizer.GetString("aaTagPicker_ConfirmationWarning"),
                                         MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Question));
        }

        /// <summary>
        /// After confirmation, deletes the selected group and removes its node; groups that can't
        /// be deleted, and other nodes, only beep. Errors are shown and logged.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Unrestricted = true)]
        private void DeleteGroup()
        {
            TreeNode node = tvServers.SelectedNode;
            IGroupManage group = node.Tag as IGroupManage;
            if (group != null && group.DeletionAllowed)
            {
                try
                {
                    if (Confirm(Localizer.GetString("aaTagPicker_DeleteGroup")))
                    {
                        group.Delete();

                        TreeNode pNode = node.Parent;
                        node.Remove();
                        // A parent group left without children gets its icon picked again, with
                        // default 8.
                        if (pNode != null && pNode.Nodes.Count == 0 && !(pNode.Tag is IServerInterface))
                        {
                            IGroupManage pGroup = (IGroupManage)pNode.Tag;
                            int indx = GetStandardImageIndex(pGroup.Name);
                            if (indx < 0)
                            {
                                indx = GetImageIndex(group.ObjectType);
                            }
                            if (indx < 0)
                            {
                                pNode.ImageIndex = 8;
                                pNode.SelectedImageIndex = 8;
                            }
                            else
                            {
                                pNode.ImageIndex = indx;
                                pNode.SelectedImageIndex = indx;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    aaSandBox.MessageBox(Parent,
                                         Localizer.Format("Error_Msg_DeleteGroup", node.Text) +
                                         exception.Message,
                                         Localizer.Format("aaTagPicker_FailedDeletingGroup", node.Text),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Asterisk);
                    Logger.LogError(
                        Localizer.Format("Error_Msg_DeleteGroup", node.Text) +
                        exception.ToString());
                }
            }
            else
            {
                WindowsFunction.WrapperMessageBeep(unchecked((uint)-1));
            }
        }

        /// <summary>
        /// Takes the splitter colours and the caption gradient colours from the current theme; it
        /// runs again on SystemColorsChanged.
        /// </summary>
        private void SetThemeColors()
        {
            splitterHorizontal.BackColor =
                treeListSplitter.BackColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartDockPaneCenterDivide1);
            pnlTagPickerLabel.BackColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartInEditingNodeBGBegin);
            pnlTagPickerLabel.BackEndColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartInEditingNodeBGEnd);
            pnlServersTreeHeader.BackColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartSelectingNodeBGBegin);
            pnlServersTreeHeader.BackEndColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartSelectingNodeBGEnd);
            pnlFilterHeader.BackColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartSelectingNodeBGBegin);
            pnlFilterHeader.BackEndColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartSelectingNodeBGEnd);
            pnlTagsHeader.BackColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartSelectingNodeBGBegin);
            pnlTagsHeader.BackEndColor = aaThemeUtilities.GetColor(CommonUI.ThemeColor.EUserInterfacePart.PartSelectingNodeBGEnd);
        }

        /// <summary>
        /// Rebuilds the list's right-click menu each time: the common edit and pane items, then the
        /// three replication items. Their visibility and state depend on the option flag, server
        /// support, a single selected row and its replication category, and whether the host is a
        /// trend form, which alone gets Add. Submenus get one dummy entry so they show an arrow;
        /// the Select handlers fill them.
        /// </summary>
        private void ShowHideReplicationMenu(System.Drawing.Point p)
        {
            this.menuItemReplicationAdd.MenuItems.Clear();
            this.menuItemReplicationFind.MenuItems.Clear();
            m_isFindReplicatedTagsSubMenuAdded = false;
            m_isAddReplicatedTagSubMenuAdded = false;
            bool isVersion10Pt2OrHigher = false;
            if (CurrentServer != null)
                isVersion10Pt2OrHigher = CurrentServer.IsVersion10Pt2OrHigher;

            bool isTrendMainOrSubform = false;

            if (this.Parent != null)
            {
                // The host is recognised by the text of its type names, not by type identity.
                if (this.Parent.GetType().Name.Contains("aaTrendControl") ||
                    (this.Parent.Parent != null && this.Parent.Parent.GetType().Name.Contains("aaTrendMainForm")))
                {
                    isTrendMainOrSubform = true;
                }
            }

            if (m_menuCommonContextAndReplication == null)
                m_menuCommonContextAndReplication = new ContextMenu();
            m_menuCommonContextAndReplication.MenuItems.Clear();

            if (m_showReplicationContextMenu && isVersion10Pt2OrHigher == true)
            {
                menuItemReplicationSeprator.Visible = menuItemReplicationFind.Visible = true;
                menuItemReplicationSeprator.Enabled = menuItemReplicationFind.Enabled = true;
                if (lvTags.SelectedIndices.Count == 1)
                {
                    aaRequest request = (aaRequest)(lvTags.Tag);
                    Int32 tagIndex = (lvTags.SelectedIndices)[0];
                    aaTag tag = request.GetTag(tagIndex);
                    if (tag != null)
                    {
                        // If the tag category is still undefined, query whether the tag is a ReplicationEntity
                        if (tag.TagCategory == Replication.UndefinedReplication)
                        {
                            // The lookup holds the server's ConnectionLock around a NoLock
                            // command, and lockTaken makes sure Exit runs only when Enter
                            // succeeded.
                            bool lockTaken = false;
                            object serverLock = null;
                            try
                            {
                                System.Threading.Monitor.Enter(serverLock = CurrentServer.ConnectionLock, ref lockTaken);
                                // Any ReplicationTagEntity row whose SourceTagName is this tag
                                // marks it as a replication entity; the category is kept on the
                                // tag, so later popups skip the query.
                                if (CurrentServer.ExecuteSingleIntValueCommandNoLock(replicationEntityQuery + aaQueryBuilder.PlainSingleQuote(tag.Name)) > 0)
                                {
                                    tag.TagCategory = Replication.ReplicationEntity;
                                }
                            }
                            finally
                            {
                                if (lockTaken) System.Threading.Monitor.Exit(serverLock);
                            }
                        }
                        if (tag.TagCategory == Replication.SourceTag)
                        {
                            this.menuItemReplicationFind.Text = Localizer.GetString("MenuReplication_FindSourceTag");
                        }
                        else if (tag.TagCategory == Replication.ReplicationEntity)
                        {
                            this.menuItemReplicationFind.Text = Localizer.GetString("MenuReplication_FindReplicatedTag");
                            // Placeholder child that turns the item into a submenu;
                            // menuItemReplicationFind_Select replaces it with the real entries.
                            this.menuItemReplicationFind.MenuItems.Add("Dummy");
                        }
                        else
                        {
                            this.menuItemReplicationFind.Enabled = false;
                            this.menuItemReplicationFind.Text = Localizer.GetString("MenuReplication_FindNotAvailable");
                        }
                        // Add is offered only inside a trend form, with its text and submenu
                        // chosen by the same category test as Find.
                        if (isTrendMainOrSubform)
                        {
                            this.menuItemReplicationAdd.Visible = this.menuItemReplicationAdd.Enabled = true;
                            if (tag.TagCategory == Replication.SourceTag)
                            {
                                this.menuItemReplicationAdd.Text = Localizer.GetString("MenuReplication_AddSourceTag");
                            }
                            else if (tag.TagCategory == Replication.ReplicationEntity)
                            {
                                this.menuItemReplicationAdd.Text = Localizer.GetString("MenuReplication_AddReplicatedTag");
                                this.menuItemReplicationAdd.MenuItems.Add("Dummy");
                            }
                            else
                            {
                                this.menuItemReplicationAdd.Enabled = false;
                                this.menuItemReplicationAdd.Text = Localizer.GetString("MenuReplication_AddNotAvailable");
                            }
                        }
                    }
                }
                else
                {
                    menuItemReplicationFind.Enabled = menuItemReplicationAdd.Enabled = false;
                    this.menuItemReplicationAdd.Text = Localizer.GetString("MenuReplication_AddNotAvailable");
                    this.menuItemReplicationFind.Text = Localizer.GetString("MenuReplication_FindNotAvailable");
                }
            }
            else
            {
                // With the option off, all three items are hidden. On servers without support they
                // are shown disabled with "not available" text.
                if (!m_showReplicationContextMenu)
                {
                    menuItemReplicationAdd.Visible = false;
                    menuItemReplicationSeprator.Visible = false;
                    menuItemReplicationFind.Visible = false;
                }
                else if (isVersion10Pt2OrHigher == false)
                {
                    this.menuItemReplicationSeprator.Visible = menuItemReplicationFind.Visible = true;
                    this.menuItemReplicationAdd.Visible = isTrendMainOrSubform;
                    this.menuItemReplicationSeprator.Enabled = this.menuItemReplicationFind.Enabled = this.menuItemReplicationAdd.Enabled = false;
                    this.menuItemReplicationAdd.Text = Localizer.GetString("MenuReplication_AddNotAvailable");
                    this.menuItemReplicationFind.Text = Localizer.GetString("MenuReplication_FindNotAvailable");
                }
            }
            m_menuCommonContextAndReplication.MergeMenu(this.commonContextMenu);
            m_menuCommonContextAndReplication.MenuItems.Add(menuItemReplicationSeprator);
            m_menuCommonContextAndReplication.MenuItems.Add(menuItemReplicationFind);
            m_menuCommonContextAndReplication.MenuItems.Add(menuItemReplicationAdd);
            this.commonContextMenu_Popup(null, null);
            m_menuCommonContextAndReplication.Show(lvTags, p);
        }

        /// <summary>
        /// Each submenu entry carries its ReplicationTags in Tag. Add runs the silent path, which
        /// raises OnAddReplicatedTag; Find navigates to the tag.
        /// </summary>
        private void addReplicatedTagSubMenu_Click(object sender, EventArgs e)
        {
            ReplicationTags replicationTags = (ReplicationTags)((MenuItem)sender).Tag;
            FindOrAddTargetTag(replicationTags.DestinationTagName, replicationTags.ReplicationServerName, true);
        }

        private void findReplicatedTagSubMenu_Click(object sender, EventArgs e)
        {
            ReplicationTags replicationTags = (ReplicationTags)((MenuItem)sender).Tag;
            FindOrAddTargetTag(replicationTags.DestinationTagName, replicationTags.ReplicationServerName, false);
        }

        /// <summary>
        /// Find the target server
        /// </summary>
        private bool FindTargetServer(string targetServerName, out IServerInterface tempServer )
        {
            // Looks the name up in the server collection; false when it is absent.
            tempServer = this.Servers.GetServer(targetServerName);
            return (tempServer == null) ? false : true;
        }

        /// <summary>
        /// Check tag's availablity
        /// </summary>
        private static bool CheckTagAvailability(string targetTag, IServerInterface targetServer, out aaTagType targetTagType, out bool isAnalogSummaryTag)
        {
            // Under the server's ConnectionLock, reads the tag's type from the Tag table; the tag
            // counts as found when a row comes back. For summary tags it also counts the tag in
            // AnalogSummaryTag to tell analog from state summaries. SQL errors are logged and read
            // as not found, while other exceptions propagate.
            try
            {
                bool lockTaken = false;
                object serverLock = null;
                try
                {
                    System.Threading.Monitor.Enter(serverLock = targetServer.ConnectionLock, ref lockTaken);
                    {
                        isAnalogSummaryTag = false;
                        targetTagType = aaTagType.Analog;
                        DataView tagType = targetServer.CreateDataViewNoLock(tagTypeQuery + aaQueryBuilder.PlainSingleQuote(targetTag));

                        if (tagType != null && tagType.Count > 0)
                        {
                            // The first column of the first row is unboxed as int and then
                            // converted to aaTagType.
                            targetTagType = (aaTagType)(int)(tagType).Table.Rows[0][0];
                            // Currently, interesting to find out just one kind summary tags: AnalogSummaryTag
                            if (targetTagType == aaTagType.Summary && targetServer.ExecuteSingleIntValueCommandNoLock(analogSummaryQuery + aaQueryBuilder.PlainSingleQuote(targetTag)) > 0)
                            {
                                isAnalogSummaryTag = true;
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                finally
                {
                    if (lockTaken) System.Threading.Monitor.Exit(serverLock);
                }
            }
            catch (System.Data.SqlClient.SqlException exception)
            {
                Logger.LogError("Exception while executing Query : " + exception.Message);
                isAnalogSummaryTag = false;
                targetTagType = aaTagType.Analog;
                return false;
            }
        }

        /// <summary>
        /// Method to set the Filter values to blank.
        /// </summary>
        private void ClearFilterValues()
        {
            // Blanks the boxes, saves the applied values and empties them, then hides the pane so
            // the lookup searches the unfiltered list. Hiding runs before the flag toggles, so the
            // pane's restore step waits for the next FilterVisible = true.
            txtDescription.Text = txtIOAddress.Text = txtTagname.Text = string.Empty;
            m_backupDescriptionFilter = m_descriptionFilter;
            m_backupAddressFilter = m_addressFilter;
            m_backupNameFilter = m_nameFilter;
            m_descriptionFilter = m_addressFilter = m_nameFilter = string.Empty;
            FilterVisible = false;
            m_FilterCleared = !m_FilterCleared;
        }
        
        /// <summary>
        /// Method used to Locate the target tag, 
        /// if the flag silent is set then Add the target tag to the TargetServer group.
        /// </summary>
        private void LocateOrAddTargetTag(string targetTag, IServerInterface targetServer, bool silent)
        {
            // If the target tag exists, find mode picks a page that can show it (All if present,
            // otherwise its type's page), selects the target server and selects the row whose name
            // matches exactly. Add mode only raises OnAddReplicatedTag. If the tag is missing, the
            // source row is reselected and the message names the missing tag.
            aaTagType tagType = 0;
            bool isAnalogSummaryTag = false;

            if (CheckTagAvailability(targetTag, targetServer, out tagType, out isAnalogSummaryTag))
            {
                if (silent == false)
                {
                    int resultIndex = -1;
                    bool targetTabFound = false;
                    if (!this.tabControlTags.TabPages.Contains(this.tabAllTagsPage))
                    {
                        switch (tagType)
                        {
                            case aaTagType.Analog:
                                if (this.tabControlTags.TabPages.Contains(this.tabAnalogTagsPage))
                                {
                                    this.SelectedTab = aaTagPickerTabsEnumeration.AnalogTab;
                                    targetTabFound = true;
                                }
                                break;
                            case aaTagType.Digital:
                                if (this.tabControlTags.TabPages.Contains(this.tabDiscreteTagsPage))
                                {
                                    this.SelectedTab = aaTagPickerTabsEnumeration.DiscreteTab;
                                    targetTabFound = true;
                                }
                                break;
                            case aaTagType.String:
                                if (this.tabControlTags.TabPages.Contains(this.tabStringTagsPage))
                                {
                                    this.SelectedTab = aaTagPickerTabsEnumeration.StringTab;
                                    targetTabFound = true;
                                }
                                break;
                            case aaTagType.Summary:
                                if (isAnalogSummaryTag)
                                {
                                    if (this.tabControlTags.TabPages.Contains(this.tabAnalogSummaryTagsPage))
                                    {
                                        this.SelectedTab = aaTagPickerTabsEnumeration.AnalogSummaryTab;
                                        targetTabFound = true;
                                    }
                                }
                                else if (this.tabControlTags.TabPages.Contains(this.tabStateSummaryTagsPage))
                                {
                                    this.SelectedTab = aaTagPickerTabsEnumeration.StateSummaryTab;
                                    targetTabFound = true;
                                }
                                break;
                        }
                        if (targetTabFound == false)
                        {
                            aaSandBox.MessageBox(this, Localizer.Format("Error_Msg_TargetTag_NotAvailable", targetTag, targetServer.Name), Localizer.Format("aaTagPicker_Componant_Name"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        targetTabFound = true;
                        this.SelectedTab = aaTagPickerTabsEnumeration.AllTab;
                    }
                    if (targetTabFound)
                    {
                        // Selecting the server node reloads the list for the target server before
                        // the search below.
                        this.CurrentServer = targetServer;
                    }
                    string targetTagString = targetTag;
                    if (this.UseHierarchicalName)
                    {
                        aaTag tag = Servers.CreateTag(targetServer.Name, targetTag, false);
                        if (tag != null)
                        {
                            targetTagString = tag.HierarchicalName;
                        }
                    }
                    // Exact-match search from the first row, using the hierarchical name when that
                    // option is on.
                    resultIndex = FindTagIndex(0, targetTagString, true);

                    if (resultIndex >= 0)
                    {
                        DeselectSelectedTags();

                        this.lvTags.SelectItem(resultIndex, true);
                    }
                }
                else
                {
                    if (this.OnAddReplicatedTag != null)
                    {
                        this.OnAddReplicatedTag(targetServer.Name, targetTag);
                    }
                }
            }
            else
            {
                // The message wording depends on whether the source row is a replication entity;
                // with no selected row, nothing is shown.
                string message = "Error_Msg_SourceTag_NotFound";
                if (this.SelectedTag(0) != null)
                {
                    if (this.SelectedTag(0).TagCategory == Replication.ReplicationEntity)
                    {
                        message = "Error_Msg_ReplicatedTag_NotFound";
                    }
                    DeselectSelectedTags();
                    this.lvTags.SelectItem(m_sourceTagIndex, true);
                    aaSandBox.MessageBox(this, Localizer.Format(message, targetTag, this.m_sourceTagname, targetServer.Name), Localizer.Format("aaTagPicker_Componant_Name"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Entry point for replication find and add. It clears the filter, remembers the selected
        /// source row, then locates the target directly when its server is known and logged on, or
        /// goes through NavigateToTargetTag otherwise. It expects at least one selected row.
        /// </summary>
        private void FindOrAddTargetTag(string targetTagName, string targetServername, bool silent)
        {
            this.ClearFilterValues();
            if (UseHierarchicalName)
            {
                m_sourceTagIndex = lvTags.SelectedIndices[0];
                m_sourceTagname = SelectedTag(0).HierarchicalName;
            }
            else
            {
                m_sourceTagname = SelectedTag(0).Name;
                m_sourceTagIndex = lvTags.SelectedIndices[0];
            }
            // Find the TargetServer, if it's not found then add thru logging in
            IServerInterface targetServer;
            if (this.FindTargetServer(targetServername, out targetServer))
            {
                if (targetServer.LoggedOn == true)
                {
                    // If TargetServer is Logged on then skip login process and
                    // find the target tag in TargetServer or add into target Group
                    LocateOrAddTargetTag(targetTagName, targetServer, silent);
                }
                else
                {
                    // If TargetServer is not logged on then login through the process
                    NavigateToTargetTag(targetTagName, targetServername, silent);
                }
            }
            else
            {
                // THIS IS THE CASE WHEN THE TARGETSERVER IS NOT ADDED IN THE SERVERS
                // NORMALLY THIS SHOULD NOT COME BECAUSE BY DEFAULT ONE CONNECTION IS 
                // THERE TO HISCONNECTION DB
                NavigateToTargetTag(targetTagName, targetServername, silent);
            }
        }

        /// <summary>
        /// Adds the target server when the collection lacks it, tries a silent log-on, and falls
        /// back to the connection dialog. When the picker sits in a query control, the current
        /// server and the source tag's category are saved before adding and restored after log-on.
        /// </summary>
        private void NavigateToTargetTag(string targetTagName, string targetServername, bool silent)
        {
            IServerInterface targetServer, queryCntrlSrvr = null;
            Replication previousTagCategory = Replication.UndefinedReplication;
            string strError = "";
            bool navigatedFromQuery = false;
            targetServer = this.Servers.GetServer(targetServername);
            if (targetServer == null)
            {
                //---Case to handle the flip connection from  RTT/RTWB/Query to Trend/History Process
                if (this.Parent != null && this.Parent.Parent != null)
                {
                    if ((this.Parent.Parent.Name.Equals("aaQueryControl") || this.Parent.Parent.Name.Equals("queryControl")))
                    {
                        queryCntrlSrvr = CurrentServer;
                        previousTagCategory = SelectedTag(0).TagCategory;
                        navigatedFromQuery = true;
                    }
                }
                // Adding raises OnServerAdded, which creates the new server's tree node and combo
                // entry.
                targetServer = this.Servers.Add(targetServername);
            }
            if (targetServer != null)
            {
                if (targetServer.LogOn(out strError))
                {
                    if (navigatedFromQuery)
                    {
                        CurrentServer = queryCntrlSrvr;
                        SelectedTag(0).TagCategory = previousTagCategory;
                    }
                    LocateOrAddTargetTag(targetTagName, targetServer, silent);
                }
                else
                {
                    LogOn(targetServer);
                    if (targetServer.LoggedOn)
                    {
                        LocateOrAddTargetTag(targetTagName, targetServer, silent);
                    }
                }
            }
        }

        /// <summary>
        /// Works only inside the host process named in the check. It loads the settings XML, or
        /// starts an empty root if the file is missing or unreadable, replaces the tagPickerOptions
        /// contents with the hierarchical-name attribute, wraps the element and saves. Errors are
        /// logged and swallowed.
        /// </summary>
        private void WriteToFile()
        {
            try
            {
                if( string.Equals(Process.GetCurrentProcess().ProcessName, "Excel", StringComparison.OrdinalIgnoreCase) )
                {
                    // write trendpicker option.
                    string folderPath = aaXmlTools.ApplicationDataPath("Addins", "wb.xml");

                    SecureXmlDocument doc = new SecureXmlDocument();

                    try
                    {
                        doc.Load(folderPath);
                    }
                    catch
                    {
                        doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><root/>");
                    }

                    XmlElement optionsElement = (XmlElement)doc.DocumentElement.SelectSingleNode("tagPickerOptions");
                    if (optionsElement == null)
                    {
                        optionsElement = doc.CreateElement("tagPickerOptions");
                        doc.DocumentElement.AppendChild(optionsElement);
                    }
                    else
                    {
                        // RemoveAll clears earlier attributes and children, so only the current
                        // option is written.
                        optionsElement.RemoveAll();
                    }

                    aaXmlTools toolsxml = new aaXmlTools(doc, optionsElement);
                    toolsxml.AddNewAttribute( UseHierNameKey, UseHierarchicalName );

                    // ReadFromFile unwraps the same element with aaXmlTools.UnwrapElement before
                    // reading it.
                    toolsxml.Wrap();

                    doc.Save(folderPath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Error saving tagpicker hierarchical name setting. Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Read the option for the use hierarchical from trend setup file.
        /// </summary>
        private void RestoreOptions()
        {
            // The file name is set only in that host process, so ReadFromFile runs nowhere else
            // and the option otherwise comes from the column settings file alone.
            if( string.Equals(Process.GetCurrentProcess().ProcessName, "Excel", StringComparison.OrdinalIgnoreCase) )
            {
                // read for trendpicker options
                m_persistenceFileName = aaXmlTools.ApplicationDataPath("Addins", "wb.xml");
                ReadFromFile();
            }
        }

        /// <summary>
        /// Reads the flag into the backing field, then assigns it through the property so the
        /// caption changes and the list reloads. A missing file or element leaves the option as it
        /// was; errors are logged at info level.
        /// </summary>
        private void ReadFromFile()
        {
            try
            {
                if (File.Exists(m_persistenceFileName))
                {
                    SecureXmlDocument doc = new SecureXmlDocument();
                    doc.Load(m_persistenceFileName);
                    XmlElement settings =
                        (XmlElement)doc.DocumentElement.SelectSingleNode("tagPickerOptions");

                    if (settings != null)
                    {
                        settings = aaXmlTools.UnwrapElement(doc, doc.DocumentElement, settings);
                        aaXmlTools Xmltools = new aaXmlTools(settings);

                        Xmltools.BoolAttribute(UseHierNameKey, ref m_useHierarchicalName);
                        UseHierarchicalName = m_useHierarchicalName;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Fail to read tagpicker setting. Error: " + ex.ToString());
            }
        }
        #endregion

        #region ISupportEdit Members

        /// <summary>
        /// No edit history: Undo and Redo report unavailable and only write a trace if called.
        /// </summary>
        public bool CanUndo
        {
            get { return false; /* say that we can't undo! */ }
        }

        public void Undo()
        {
            Logger.LogTrace("Undo-Should not be called");
        }

        public bool CanRedo
        {
            get { return false; /* say that we can't redo! */ }
        }

        public void Redo()
        {
            Logger.LogTrace("Redo-Should not be called");
        }

        public bool CanCut
        {
            get { return CanDelete; }
        }

        /// <summary>
        /// Copies and then deletes. With list focus, Delete asks first, so declining leaves the
        /// tags in the group but on the clipboard.
        /// </summary>
        public void Cut()
        {
            Copy();
            Delete();
        }

        /// <summary>
        /// True when the control is enabled and either the tree has focus on a group of a logged-on
        /// server, or the list has focus with a selection. Exceptions are logged and read as false.
        /// </summary>
        public bool CanCopy
        {
            get
            {
                try
                {
                    TreeNode node = tvServers.SelectedNode;
                    if (node != null)
                    {
                        IServerInterface server = (GetServerNode(node).Tag as IServerInterface);

                        return
                            Enabled &&
                            ((
                                (tvServers.Focused) && node != null && node.Tag is IGroup &&
                                server.LoggedOn)
                             ||
                             ((lvTags.Focused) && lvTags.SelectedIndices.Count > 0));
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogError(Localizer.GetString("Error_Msg_CanCopy") + exception.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// With list focus, copies the selected rows; otherwise the whole selected group under the
        /// current filter. The DataObject holds the string plus the marker format CanPaste tests.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Clipboard = UIPermissionClipboard.AllClipboard)]
        public void Copy()
        {
            if (lvTags.Focused)
            {
                Clipboard.SetDataObject(GetSelectedTags());
            }
            else
            {
                TreeNode node = tvServers.SelectedNode;
                Clipboard.SetDataObject(GetIGroupTags((IGroup)(node.Tag)));
            }
        }

        public bool CanPaste
        {
            get
            {
                IDataObject lDataObject = Clipboard.GetDataObject();
                TreeNode node = tvServers.SelectedNode;
                // Paste needs a group that accepts tags and allows paste, with the tag-list format
                // on the clipboard (GetDataObject is null when the clipboard is empty).
                bool result = (Enabled && (tvServers.Focused || lvTags.Focused) && (node != null && node.Tag is IGroup && ((IGroup)node.Tag).TagAdditionAllowed && lDataObject != null && lDataObject.GetDataPresent(TagPickerTagListDragFormat))) && ((IGroup)node.Tag).PasteAllowed;
                // The clipboard's leading server name must match the target's server, and that
                // server must be logged on, so tags are never pasted across servers.
                if (result)
                {
                    IServerInterface server = (IServerInterface)GetServerNode(node).Tag;
                    result = result && server.LoggedOn && server.Name.CompareTo(GetServerFromTagList(lDataObject)) == 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Adds each clipboard tag to the selected group; a failing tag is reported and the
        /// remaining tags are still tried. A parse failure is reported once, and the list reloads
        /// afterwards in both cases.
        /// </summary>
        [UIPermission(SecurityAction.Assert, Clipboard = UIPermissionClipboard.AllClipboard)]
        public void Paste()
        {
            IGroupManage group = (IGroupManage)tvServers.SelectedNode.Tag;
            try
            {
                String[] newTags = GetTagsFromTagList(Clipboard.GetDataObject());
                for (int cnt = 0; cnt < newTags.Length; cnt++)
                {
                    try
                    {
                        group.AddTag(newTags[cnt]);
                    }
                    catch (Exception exception)
                    {
                        aaSandBox.MessageBox(this,
                                             Localizer.Format("Error_Msg_Paste", tvServers.SelectedNode.Text) +
                                             exception.Message,
                                             Localizer.Format("aaTagPicker_FailedToAddTags", tvServers.SelectedNode.Text),
                                             MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Logger.LogError(
                                 Localizer.Format("Error_Msg_Paste", tvServers.SelectedNode.Text) +
                                 exception.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                aaSandBox.MessageBox(this,
                                     Localizer.Format("Error_Msg_Paste", tvServers.SelectedNode.Text) +
                                     exception.Message,
                                     Localizer.Format("aaTagPicker_FailedToAddTags", tvServers.SelectedNode.Text),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);
                Logger.LogError(
                        Localizer.Format("Error_Msg_Paste", tvServers.SelectedNode.Text) +
                        exception.ToString());
            }

            RefreshTags();
        }

        public bool CanSelectAll
        {
            get
            {
                return (tvServers.Focused || lvTags.Focused) && lvTags.ItemCount > 0;
            }
        }

        /// <summary>
        /// Selects each row index from 0 to ItemCount - 1 in turn.
        /// </summary>
        public void SelectAll()
        {
            for (int tagIndex = 0; tagIndex < lvTags.ItemCount; tagIndex++)
            {
                // Show all items as selected.
                lvTags.SelectItem(tagIndex, true);
            }
        }

        /// <summary>
        /// With list focus it needs selected rows in a group that allows deletion; with tree focus,
        /// the selected group itself must allow deletion. Both need the server logged on.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                TreeNode node = tvServers.SelectedNode;
                if ((!lvTags.Focused && !tvServers.Focused) ||
                    node == null ||
                    !(node.Tag is IGroup))
                {
                    return false;
                }

                IGroup group = (IGroup)(node.Tag);
                IServerInterface server = (IServerInterface)GetServerNode(node).Tag;

                return (server.LoggedOn &&
                        ((lvTags.Focused && lvTags.SelectedIndices.Count > 0 && group.DeletionAllowed)
                         ||
                         (tvServers.Focused && group.DeletionAllowed)));
            }
        }

        /// <summary>
        /// Routes by focus: the list removes the selected tags from the selected group after
        /// confirmation, and the tree deletes the selected group.
        /// </summary>
        public void Delete()
        {
            if (lvTags.Focused)
            {
                RemoveSelectedTags((IGroup)(tvServers.SelectedNode.Tag), true);
            }
            else if (tvServers.Focused)
            {
                DeleteGroup();
            }
        }
        #endregion

        #region COM Registration

        /// <summary>
        /// COM registration hooks run when the assembly is registered or unregistered; both hand
        /// the type to aaCOMInterop.
        /// </summary>
        [ComRegisterFunction]
        private static void ComRegister(Type t)
        {
            aaCOMInterop.ComRegister(t, true);
        }

        [ComUnregisterFunction]
        private static void ComUnregister(Type t)
        {
            aaCOMInterop.ComUnregister(t);
        }

        #endregion

        #region IObjectSafety Members

        /// <summary>
        /// Option bits reported by the two methods below.
        /// </summary>
        private const int INTERFACE_IS_SAFE_FOR_SCRIPTING = 1;
        private const int INTERFACE_IS_SAFE_FOR_INITIALIZING = 2;

        /// <summary>
        /// Reports both bits, 1 | 2 = 3, as supported and enabled for every interface ID, and
        /// returns 0 (S_OK).
        /// </summary>
        public int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = INTERFACE_IS_SAFE_FOR_SCRIPTING | INTERFACE_IS_SAFE_FOR_INITIALIZING;
            pdwEnabledOptions = INTERFACE_IS_SAFE_FOR_SCRIPTING | INTERFACE_IS_SAFE_FOR_INITIALIZING;
            return 0;

        }

        /// <summary>
        /// Accepts any requested options without storing them and returns 0.
        /// </summary>
        public int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return 0;
        }
        #endregion


        #region ITagPickerInterface Members
        /// <summary>
        /// This property is named SelectedPath, it return the complete tree path upto last selected node (from top)
        /// </summary>
        public string SelectedPath
        {
            get
            {             

                // Converts the node's FullPath, which uses the tree's default backslash separator,
                // into dotted form. In restricted mode the server name is replaced by the
                // restricted path minus its last segment. Example: RestrictedPath "SRV.Plant.G1"
                // and tree path "SRV.G1.G2" give "SRV.Plant.G1.G2".
                string path = "";
                TreeNode currTreeNode = null;
                bool pathException = false;
                try
                {
                    path = tvServers.SelectedNode.FullPath;
                    currTreeNode = GetServerNode(tvServers.SelectedNode);
                }
                catch (System.Exception)
                {                    
                    pathException = true;
                }
               
                if (currTreeNode == null || pathException == true)
                {
                    return "";
                }
 
                IServerInterface server = (IServerInterface)currTreeNode.Tag;

                path = path.Replace("\\", ".");

                // Unrestricted servers, and the bare server node, return the tree path unchanged.
                if (!server.RestrictedMode || path == server.Name)
                {
                    
                    return path;
                }
                else
                {
                    string restrictedPath = server.RestrictedPath;

                    int last = restrictedPath.LastIndexOf(".");
                    if (last >= 0)
                    {
                        string restrictedPath2 = restrictedPath.Substring(0, last);
                        string newPath = path.Replace(server.Name, restrictedPath2);

                        return newPath;
                    }
                    return ""; 
                }
            }
            // Takes "Server" or "Server.….Group". With a dot and a non-empty last segment, the
            // server enters restricted mode with the full path saved and shows only the last-named
            // group. A bare name, or a trailing dot, clears the restriction and reloads normally.
            // Unknown servers are ignored.
            set
            {
                if (value == "" || value == null)
                {
                    return;
                }
                
                string path = value;
                string serverName;
                bool resPath = false;
                IServerInterface server;

                string resPath2 = "";
                int first = path.IndexOf(".");
                int last;
                int end;
                // Example: "SRV.Plant.G1" gives server "SRV" and restricted group "G1".
                if (first >= 0)
                {
                    serverName = path.Substring(0, first);

                    last = path.LastIndexOf(".");
                    end = path.Length;
                    if (last >= 0)
                    {
                        resPath2 = path.Substring(last + 1, end - last - 1);
                    }
                    resPath = true;
                }
                else
                {
                    resPath = false;
                    serverName = path;
                }

                TreeNode sNode = GetServerNodeFromName(serverName);
                if (sNode == null)
                {
                    return;
                }
                try
                {
                    server = (IServerInterface)sNode.Tag;
                }
                catch (System.Exception e)
                {
                    Logger.LogError(e.Message);
                    return;
                }

                if (resPath == true && resPath2 != "")
                {
                    server.RestrictedMode = true;
                    server.RestrictedPath = path;
                    PopulateSrvNodeWithRestriction(sNode, true, resPath2);
                }
                else
                {
                    server.RestrictedMode = false;
                    server.RestrictedPath = "";
                    server.RestrGroupFound = false;
                    PopulateServerNode(sNode, true);
                }

            }
        }
        #endregion

        /// <summary>
        /// Detaches this control from the current server collection without releasing it; any
        /// exception is swallowed.
        /// </summary>
        public void UnsubscribeEvents()
        {
            try
            {
                if (m_servers != null)
                {
                    if (!DisableUserNotification)
                        m_servers.OnNotifyUser -= new NotifyUserDelegate(Servers_OnNotifyUser);

                    m_servers.OnServerAdded -= new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved -= new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated -= new ServerListChangeDelegate(OnServerUpdated);
                    m_servers.OnServerStateChange -= new ServerStateChangeDelegate(OnServerStateChange);
                }
            }
            catch { }
        }

        /// <summary>
        /// Find on the top-level item navigates to the selected row's SourceTag on its
        /// SourceServer; submenu entries go through findReplicatedTagSubMenu_Click instead.
        /// </summary>
        private void menuItemReplicationFind_Click(object sender, EventArgs e)
        {
            aaRequest request = (aaRequest)(lvTags.Tag);
            Int32 tagIndex = (lvTags.SelectedIndices)[0];
            aaTag tag = request.GetTag(tagIndex);
            FindOrAddTargetTag(tag.SourceTag, tag.SourceServer, false);
        }

        /// <summary>
        /// Same lookup as Find but in add mode, which raises OnAddReplicatedTag once the tag is
        /// confirmed to exist.
        /// </summary>
        private void menuItemReplicationAdd_Click(object sender, EventArgs e)
        {
            aaRequest request = (aaRequest)(lvTags.Tag);
            Int32 tagIndex = (lvTags.SelectedIndices)[0];
            aaTag tag = request.GetTag(tagIndex);
            FindOrAddTargetTag(tag.SourceTag, tag.SourceServer, true);
        }

        /// <summary>
        /// Fills the Find submenu the first time it is highlighted in this popup: one "server:tag"
        /// entry per ReplicationTags of the selected entity, replacing the dummy. The flag stops
        /// later highlights from rebuilding it.
        /// </summary>
        private void menuItemReplicationFind_Select(object sender, EventArgs e)
        {
            if (this.menuItemReplicationFind.Enabled && m_isFindReplicatedTagsSubMenuAdded == false)
            {
                aaRequest request = (aaRequest)(lvTags.Tag);
                Int32 tagIndex = (lvTags.SelectedIndices)[0];
                aaTag tag = request.GetTag(tagIndex);
                if (tag != null && tag.TagCategory == Replication.ReplicationEntity)
                {
                    this.menuItemReplicationFind.MenuItems.Clear();
                    MenuItem subMenuItem;
                    foreach (ReplicationTags repTags in tag.ReplicationTagsList)
                    {
                        subMenuItem = new MenuItem();
                        subMenuItem.Click += new EventHandler(this.findReplicatedTagSubMenu_Click);
                        subMenuItem.Tag = repTags;
                        subMenuItem.Text = repTags.ReplicationServerName + ":" + repTags.DestinationTagName;
                        this.menuItemReplicationFind.MenuItems.Add(subMenuItem);
                        m_isFindReplicatedTagsSubMenuAdded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy fill for the Add submenu, with entries that run the add path.
        /// </summary>
        private void menuItemReplicationAdd_Select(object sender, EventArgs e)
        {
            if (this.menuItemReplicationAdd.Enabled && m_isAddReplicatedTagSubMenuAdded == false)
            {
                aaRequest request = (aaRequest)(lvTags.Tag);
                Int32 tagIndex = (lvTags.SelectedIndices)[0];
                aaTag tag = request.GetTag(tagIndex);
                if (tag != null && tag.TagCategory == Replication.ReplicationEntity)
                {
                    this.menuItemReplicationAdd.MenuItems.Clear();
                    MenuItem subMenuItem;
                    foreach (ReplicationTags reptags in tag.ReplicationTagsList)
                    {
                        subMenuItem = new MenuItem();
                        subMenuItem.Click += new EventHandler(this.addReplicatedTagSubMenu_Click);
                        subMenuItem.Tag = reptags;
                        subMenuItem.Text = reptags.ReplicationServerName + ":" + reptags.DestinationTagName;
                        this.menuItemReplicationAdd.MenuItems.Add(subMenuItem);
                        m_isAddReplicatedTagSubMenuAdded = true;
                    }
                }
            }
        }

        /// <summary>
        /// The menu key opens the list menu, placed at the selected tree node's bounds.
        /// </summary>
        private void lvTags_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                Rectangle r = tvServers.SelectedNode.Bounds;

                Point p = new Point(r.Left, r.Bottom);
                ShowHideReplicationMenu(p);
            }
        }

        /// <summary>
        /// A right-click opens the freshly built list menu at the pointer.
        /// </summary>
        private void lvTags_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowHideReplicationMenu(new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Saves the column layout when the window handle goes away, before the base class finishes
        /// tearing it down.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Save column.
            SaveColumnSettings();

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Reads the saved {ColumnId, Width, DisplayIndex} entries and applies width and position
        /// to each column whose Name matches; unknown ids are ignored. The entry keyed
        /// UseHierNameKey stores the option in Width (1 means on), and a missing entry turns it
        /// off. A missing file keeps the defaults, and a bad file is logged.
        /// </summary>
        private void LoadColumnSettings()
        {
            Logger.LogInfo("Loading the TagPicker columns settings (width and order). ");
            
            if (File.Exists(columnsSettingFilePath))
            {
                try
                {
                    List<ListViewColumn> listViewColumnsList;

                    // Read columns setting back from file.
                    XmlSerializer deSerializer =
                        new XmlSerializer(typeof(List<ListViewColumn>));
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs in the settings file are ignored rather than processed.
                    readerSettings.DtdProcessing = DtdProcessing.Ignore;
                    using (XmlReader xmlReader = XmlReader.Create(columnsSettingFilePath, readerSettings))
                    {
                        listViewColumnsList = deSerializer.Deserialize(xmlReader) as List<ListViewColumn>;
                    }

                    // Updte width and order of the columns if found any.
                    foreach (ColumnHeader columnHeader in lvTags.Columns)
                    {
                        // Columns are matched by the Name set in the constructor, so header text
                        // and language don't matter.
                        ListViewColumn savedColumn = listViewColumnsList.Find(c => c.ColumnId == columnHeader.Name);
                        if (null != savedColumn)
                        {
                            columnHeader.Width = savedColumn.Width;
                            columnHeader.DisplayIndex = savedColumn.DisplayIndex;
                        }
                    }
                    lvTags.Refresh();

                    ListViewColumn savedHNBool = listViewColumnsList.Find(c => c.ColumnId == UseHierNameKey);
                    UseHierarchicalName = (savedHNBool != null) ? (savedHNBool.Width == 1) : false;
                }
                catch (Exception e)
                {
                    Logger.LogError("Unable to load the TagPicker's column settings. " + e.ToString());
                }
            }
            else
            {
                Logger.LogInfo("There is no TagPicker columns setting file.");
            }
        }

        /// <summary>
        /// Writes one entry per current column plus the option entry. When the source columns are
        /// removed, they are still written: the shown columns are sorted by position and the two
        /// are inserted at their remembered positions. Example: Name, Description, IOAddress with
        /// SourceTag at 1 and SourceServer at 3 give Name, SourceTag, Description, SourceServer,
        /// IOAddress.
        /// </summary>
        private void SaveColumnSettings()
        {
            try
            {
                Logger.LogInfo("Saving the TagPicker columns settings (position and width). ");

                List<ListViewColumn> columns = new List<ListViewColumn>();
                foreach (ColumnHeader columnHeader in lvTags.Columns)
                {
                    columns.Add(new ListViewColumn(columnHeader.Name, columnHeader.Width, columnHeader.DisplayIndex));
                }

                if (!this.lvTags.Columns.Contains(lvTagsColumnSourceTag) && !this.lvTags.Columns.Contains(lvTagsColumnSourceServer))
                {
                    // Sort the columns so that the columns order is fit with the display order in listivew.
                    columns.Sort(ListViewColumnDisplayIndexComparer);

                    ListViewColumn sourceTag = new ListViewColumn(lvTagsColumnSourceTag.Name,
                                                                  lvTagsColumnSourceTag.Width,
                                                                  lvTagsColumnSourceTagDisplayIndex);
                    ListViewColumn sourceServer = new ListViewColumn(lvTagsColumnSourceServer.Name,
                                                                     lvTagsColumnSourceServer.Width,
                                                                     lvTagsColumnSourceServerDisplayIndex);
                    // The saved display indexes of the removed source columns are only set when
                    // the columns were removed, so insert them back at those positions.
                    if (lvTagsColumnSourceTagDisplayIndex < lvTagsColumnSourceServerDisplayIndex)
                    {
                        // The lower position is inserted first so the higher one still lands where
                        // it was; positions are then renumbered 0 to n-1.
                        columns.Insert(lvTagsColumnSourceTagDisplayIndex, sourceTag);
                        columns.Insert(lvTagsColumnSourceServerDisplayIndex, sourceServer);
                    }
                    else
                    {
                        columns.Insert(lvTagsColumnSourceServerDisplayIndex, sourceServer);
                        columns.Insert(lvTagsColumnSourceTagDisplayIndex, sourceTag);
                    }
                    // refreash the display index 
                    for (int i = 0; i < columns.Count; i++)
                    {
                        columns[i].DisplayIndex = i;
                    }
                }
                // The option travels as a column entry whose Width holds 1 or 0;
                // LoadColumnSettings reads only that Width.
                columns.Add(new ListViewColumn(UseHierNameKey, (m_useHierarchicalName ? 1 : 0), 100));

                // Create a serializer and settings setting file.
                FileInfo columnsSetting = new FileInfo(columnsSettingFilePath);
                // Creates the settings folder on first save.
                if (!Directory.Exists(columnsSetting.DirectoryName))
                {
                    Directory.CreateDirectory(columnsSetting.DirectoryName);
                }
                XmlSerializer serializer = new XmlSerializer(typeof(List<ListViewColumn>));
                using (XmlWriter xmlWriter = XmlWriter.Create(columnsSettingFilePath))
                {
                    serializer.Serialize(xmlWriter, columns);
                }
            }
            catch (Exception e)
            {
                Logger.LogError("Unable to save the TagPicker's column settings. " + e.ToString());
            }
        }

        /// <summary>
        /// Orders entries by DisplayIndex, ascending.
        /// </summary>
        private static int ListViewColumnDisplayIndexComparer(ListViewColumn firstColumn, ListViewColumn secondColumn)
        {
            return firstColumn.DisplayIndex - secondColumn.DisplayIndex;
        }
    }
}
