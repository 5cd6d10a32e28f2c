/*
 * Hosts an alarm grid, a status bar and a no-records label in one user control, and holds the
 * settings the NeedSerialize attributes mark for saving. The constructor builds the designer
 * controls first; Initial then creates the helper managers, each given this control, registers a
 * configuration object in the shared UI context, wires the colour objects' change events and may
 * start watching InTouch.ini for language changes. Most property setters store the value, push it
 * through a manager such as ColorManager, RuntimeBehaviorManager or TimerManager, and then
 * invalidate the control so it repaints. Some setters check isLoading or DesignTimeMode so that
 * runtime-only work, such as timers and unfreezing, is skipped while settings load or while the
 * control is edited in a designer. Internal getters expose the managers, the grid and the status
 * bar so helper classes reach shared state through this one control.
 */
namespace ElleLix.AlarmGrid.UI.Grid
{
    #region Namespaces and References

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Infragistics.Win.UltraWinGrid;
    using ElleLix.AlarmGrid.Common.Constants;
    using ElleLix.AlarmGrid.Common.Util;
    using ElleLix.AlarmGrid.Common.Localization;
    using ElleLix.AlarmGrid.UI.Shared.Util;
    using ElleLix.AlarmGrid.UI.Grid.Properties;
    using ElleLix.AlarmGrid.UI.Grid.GridManager;
    using ElleLix.AlarmGrid.UI.Shared.Context;
    using ElleLix.AlarmGrid.UI.Grid.Methods;
    using ElleLix.AlarmGrid.UI.Action;
    using ElleLix.AlarmGrid;
    using ElleLix.AlarmGrid.Entity.Configuration;
    using ElleLix.AlarmGrid.Entity.Alarm;
    using ElleLix.AlarmGrid.UI.UnredoEntity;
    using ElleLix.Visualization.GraphicLibraryPublic;
    using ElleLix.AlarmGrid.UI.PropertyControl;

    #endregion

    [ToolboxItem(typeof(FENTEVEXToolboxItem))]
    public partial class AlarmClient : 
        UserControl,
        IWellKnownClientControl,
        IRuntimeEvents,
        IExpressionDataChangeCallback,
        IUndoRedo
    {
        #region Event Definition

        public event StartUpDelegate Startup;
        public event ShutdownDelegate ShutDown;
        public event NewAlarmDelegate NewAlarm;
        /// <summary>
        /// Raised only through CallOnChangeEvent, which does nothing when no handler is attached.
        /// </summary>
        public event OnChangeDelegate OnChange;
        #endregion

        #region Private Member Variables

        /// <summary>
        /// Created in Initial, which stores a ConfigInformation in it under ContextKey.ConfigInfo;
        /// other code reaches it through the UIContext property.
        /// </summary>
        private IContext m_UIContext;
        private IGridMgr gridMgr;
        private ColorManager m_ColorManager;
        /// <summary>
        /// Initial points this at the control itself.
        /// </summary>
        private AlarmClient m_AlarmControlGrid;
        private ColumnsManager m_ColumnsManager;
        private SortingManager m_SortingManager;
        private TimeFormatManager m_TimeFormatManager;
        private RuntimeBehaviorManager m_RuntimeBehaviorManager;
        private AlarmStatusManager m_AlarmStatusManager;
        private TimerManager m_TimerManager;
        private HideRuleManager m_HideRuleManager;
        private FENTEVEXConfiguration fentevexConfiguration;
        /// <summary>
        /// Initial sets this to true. While it is true, the FlashUnAckAlarms setter only stores its
        /// value and neither starts nor stops the flash timer.
        /// </summary>
        private bool isLoading = false;
        private bool isStarting = false;
        [Browsable(false)]
        internal bool isBinding = false;
        internal FENTEVEXContextMenu contextMenu;
        /// <summary>
        /// Language ID seen at the last InTouch.ini change. It starts at 0, so the first change
        /// that reports any nonzero ID triggers a refresh.
        /// </summary>
        private uint m_PreLangID = 0;
        /// <summary>
        /// Created by MonitorInTouchIni only at runtime and only when the localization helper
        /// reports the InTouch path; otherwise it stays null.
        /// </summary>
        private FileSystemWatcher m_InTouchIniWatcher;

        /// <summary>
        /// Raw duration. The public AutoResumeDuration getter reports -1 as 0, while
        /// AutoResumeDurationInternal returns the stored value unchanged.
        /// </summary>
        private int m_AutoResumeDuration;
        private bool m_AutoScroll;
        private bool m_FlashUnAckAlarms;
        private bool m_HideErrors;
        private int m_NewAlarmEventMode;
        private FilterProperty m_QueryFilters;
        private bool m_RetainHidden;
        private bool m_ShowGrid;
        private bool m_ShowRowHeader;
        private bool m_ShowGroupByHeader;
        private TimeFormat m_TimeFormat;
        private Properties.TimeZone1 m_TimeZone;
        internal string m_oldtimezone;
        private AckSignature m_AckSignature;
        private bool m_IsSignatureComment;
        private bool m_IsSmartCardLogin;
        private Properties.Database m_Database;
        private Properties.SortColumn m_SortColumn_Internal;
        private SortColumnDisplayName m_SortColumnDisplayName;
        private Properties.SortOrder m_SortOrder;
        private Properties.TimeRangePicker m_TimeRangePicker;
        private Ack m_Ack;
        private Favorite m_Favorites;
        private Hide m_Hide;
        private Select m_Select;
        private Toggle m_Toggle;
        private Show m_Show;

        private IGraphicSite m_graphicSite;
        private IUndoRedoService m_UndoService;
        private IUpdateErrorStatus m_StatusService;
        private IExpressionSubscription m_SubscriptionService;
        private IExpressionCreator m_expCreator;
        private string m_SubscribeAlarmQuery;
        private bool m_hasErrors;
        private ColorsProperty m_ColorsProperty;
        private RuntimeBehaviorProperty m_RuntimeBehaviorProperty;
        private AlarmModeEntity m_alarmModeEntity;
        private TimeFormatAndZoneEntity m_timeFormatAndZoneEntity;
        private ColumnsDetailEntity m_columnsDetailEntity;
        private Alarm m_newAlarm;
        private int m_iPercentQuery;
        private ElleLix.HistClient.Database.ISQLDataProvider sqlAlarmProvider;
        private AlarmMgrDataProviderCOM.AlarmMgrDataProvider alarmProvider;
        private DataTable m_runtimetable;
        private DataTable m_backupTable;
        private DataTable m_bindedtable;
        private bool isTimerCreated;
        private RequestType requestType;
        private bool isClosing;
        private bool isRetrieve;
        private bool isAlarmProviderSubscribed;
        private bool isNewAlarmTriggered;
        private DateTime dtLastAlarmAccess;
        private bool m_ReSubscribeAlarms;
        private FENTEVEXConfiguration.HistorianNode _historianNode;
        private bool isReferenceSubscribed;
        internal ElleLix.HistClient.Util.aaTimeZone m_aaSelectedTimeZone;
        internal ElleLix.HistClient.Util.aaTimeZone m_aaOldTimeZone;

        /// <summary>
        /// Fallback read by DesignTimeMode while no graphic site is set. Because it starts as true,
        /// a newly built control acts as if it were in design mode.
        /// </summary>
        private bool m_DesignTimeMode = true;
        private LocalizationHelper m_LocHelper = new LocalizationHelper();
        private AlarmColor m_AlarmColor = new AlarmColor();
        private EventColor m_EventColor = new EventColor();
        private HeadingColor m_HeadingColor = new HeadingColor();
        private NoRecordsMessage m_NoRecordsMessage = new NoRecordsMessage();
        private string m_AlarmQuery = "\\InTouch!$System";
        private AlarmControlType m_ClientMode = AlarmControlType.CurrentAlarms;
        private bool m_AllowColumnResize = true;
        private string m_ConnectStatus = "";
        private string m_Domain = "";
        internal string m_FavoritesName = "Default";
        private string m_Font = "Arial";
        private Color m_GridColor = Color.Gray;
        private int m_MaxDatabaseRecords = 100;
        private bool m_QueryStartup = true;
        private string m_RowSelection = RowSelectionType.Multiple.ToString();
        private bool m_ShowContextMenu = true;
        private bool m_ShowHeading = true;
        private bool m_ShowStatusBar = true;
        /// <summary>
        /// Default display format comes from TimeFormatManager, so this field and that manager
        /// agree on their starting format.
        /// </summary>
        internal string m_TimeFormat_Format = TimeFormatManager.GetDetaultNetFormat();
        private bool m_UpdateToCurrentTime = true;
        private bool m_Visible = true;
        private Color m_WindowColor = Color.White;
        private AckComment m_AckComment = new AckComment();
        private string m_SigLoginOperatorName = string.Empty;
        private string m_SigLoginOpeatorDomain = string.Empty;
        private Properties.ContextMenu m_ContextMenu = new Properties.ContextMenu();
        private List<ExpressionData> m_ExpressionDataList = new List<ExpressionData>();
        internal int m_currentposition = -1;
        private Timer timer1 = new Timer();
        private Timer timer2 = new Timer();
        private Timer timer3 = new Timer();
        private Timer timer4 = new Timer();
        internal TimeFormatType m_TimeFormatType = TimeFormatType.Default;
        private string m_CurrentAreaRef = "";
        private string m_CurrentTagRef = "";
        private bool isAlarmHandled = true;
        private string _serverConnected = string.Empty;
        #endregion

        #region Designer 
        private object lockobj = new object();

        /// <summary>
        /// Default priority range runs from 1 through 999.
        /// </summary>
        private int m_nFromPriority = 1;
        private int m_nToPriority = 999;


        [Browsable(false)]
        internal bool bConnect = true;

        private IContainer components;
        /// <summary>
        /// Grid that shows the alarm rows. GetGridFENTEVEX hands it out typed as UltraGrid.
        /// </summary>
        private FENTEVEXGrid grdFENTEVEX;
        private AlarmStatusBar staAlarmStatusBar;
        private Label lblNoRecordMessage;
        internal BindingSource bindingSource1;

        #endregion


        #region Constructor
        /// <summary>
        /// consructor
        /// </summary>
        public AlarmClient()
        {
            // Must run before Initial, which reads grdFENTEVEX.DisplayLayout and the other
            // designer controls; if Initial ran first those fields would still be null.
            InitializeComponent();
            Initial();
            // Hooks the status bar's requery request to StatusBar_Requary in this control.
            staAlarmStatusBar.StatusBar_RequaryEvent += new System.EventHandler(StatusBar_Requary);

            // If the localized lookup fails, the error is logged and the group-by box keeps its
            // current prompt, so construction still completes.
            try
            {
                this.grdFENTEVEX.DisplayLayout.GroupByBox.Prompt = StringUtil.GetLocalizationString(
                                                            "GroupByPromt");
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("Get group by promt error: " + e.Message);
            }
            // Created only after Initial has finished, so nothing called from Initial can rely on
            // this field.
            fentevexConfiguration = new FENTEVEXConfiguration();
        }


        #endregion

        #region Intialization and Binding

        /// <summary>
        /// Initialize
        /// </summary>
        /// <returns> void </returns>
        private void Initial()
        {
            // Both flags are raised before any manager exists, so setters triggered during setup
            // can see that loading is still in progress.
            isLoading = true;
            isStarting = true;
            this.m_UIContext = new UIContext();
            // Every manager receives this control, which lets them reach each other and the grid
            // through its internal getters.
            this.m_ColorManager = new ColorManager(this);
            this.m_ColumnsManager = new ColumnsManager(this);

            this.m_SortingManager = new SortingManager(this);
            this.m_TimeFormatManager = new TimeFormatManager(this);
            this.m_RuntimeBehaviorManager = new RuntimeBehaviorManager(this);
            this.m_AlarmStatusManager = new AlarmStatusManager(this);
            this.m_TimerManager = new TimerManager(this);
            this.m_AlarmControlGrid = this;
            this.m_HideRuleManager = new HideRuleManager(this);
            // These property objects are also bound to this control when they are created.
            this.m_SortColumn_Internal = new Properties.SortColumn(this);
            this.m_SortOrder = new Properties.SortOrder(this);

            this.m_TimeZone = new Properties.TimeZone1(this);

            // Registered under the string form of the key, so readers of the context must look it
            // up with ContextKey.ConfigInfo.ToString().
            ConfigInformation configInfo = new ConfigInformation();
            m_UIContext.AddParameter(ContextKey.ConfigInfo.ToString(), configInfo);

            // Clicking any cell selects the whole row instead of entering the cell.
            this.grdFENTEVEX.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            // The grid manager and the context menu are built once the managers and the context
            // exist; both take this control.
            gridMgr = new GridMgr(this);
            contextMenu = new FENTEVEXContextMenu(this);

            // While no graphic site is set, this reads m_DesignTimeMode, which starts as true. In
            // that case the default column list is loaded and bound so the designer shows columns.
            if (DesignTimeMode)
            {
                GetDefaultColumnList();
                m_ColumnsManager.BindColumns();
            }
            // Changes made inside the colour objects are routed to ColorChanged, so editing one
            // colour repaints the grid without replacing the whole object.
            m_AlarmColor.ColorEvent += ColorChanged;
            m_EventColor.ColorEvent += ColorChanged;
            m_HeadingColor.ColorEvent += ColorChanged;


            // Runs during construction, so the watcher exists only if DesignTimeMode already reads
            // false at this point.
            MonitorInTouchIni();

            //set scrollbar to always visible
            this.grdFENTEVEX.DisplayLayout.RowScrollRegions[0].Scrollbar = Scrollbar.Show;

        }

        /// <summary>
        /// Watches only the file InTouch.ini in the InTouch application path. Setting
        /// EnableRaisingEvents last means no Changed event arrives before the handler is attached.
        /// </summary>
        private void MonitorInTouchIni()
        {
            if (!DesignTimeMode && m_LocHelper.IsInInTouchPath())
            {
                m_InTouchIniWatcher = new FileSystemWatcher();
                m_InTouchIniWatcher.Path=AlmCmtLocalization.InTouchAppPath;
                m_InTouchIniWatcher.Filter = "InTouch.ini";
                m_InTouchIniWatcher.Changed += new FileSystemEventHandler(InTouchIni_OnChanged);
                m_InTouchIniWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Refreshes localized text only when the language ID differs from the one last seen. For
        /// example, if the stored ID is 0 and the file now reports 5, the text is refreshed and 5
        /// is stored; a later save that still reports 5 does nothing.
        /// </summary>
        private void InTouchIni_OnChanged(object source, FileSystemEventArgs e)
        {
            if (!DesignTimeMode)
            {
                uint curLangId = this.m_LocHelper.GetCurrentLanguageID();

                if (m_PreLangID != curLangId)
                {
                    RefreshLocalizedContent();
                    // Updated after the refresh, so if RefreshLocalizedContent throws, the old ID
                    // stays and the next file change tries again.
                    m_PreLangID = curLangId;
                }
            }
        }

        #endregion

        #region Private member variables

        /// <summary>
        /// Settable so the helper used for the language-ID check and the path test can be replaced.
        /// </summary>
        internal LocalizationHelper LocHelper
        {
            get { return m_LocHelper; }
            set { m_LocHelper = value; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// When a graphic site is present, its DesignMode decides the result and the setter's value
        /// is ignored; the setter only matters while no site is set.
        /// </summary>
        [Browsable(false)]
        internal bool DesignTimeMode
        {
            get
            {
                if (m_graphicSite == null)
                {
                    return m_DesignTimeMode;
                }
                return m_graphicSite.DesignMode;
            }

            set { m_DesignTimeMode = value; }
        }


        /// <summary>
        /// The setter also gives the no-records label the same background, so the label blends into
        /// the window colour before ColorManager recolours the grid.
        /// </summary>
        [NeedSerialize("AlarmControlGrid.WindowColor")]
        [Browsable(false)]
        public Color WindowColor
        {
            get { return m_WindowColor; }

            set
            {
                this.m_WindowColor = value;
                this.lblNoRecordMessage.BackColor = value;
                ColorChanged(ColorProperties.WindowColor);
            }
        }

        [NeedSerialize("AlarmControlGrid.GridColor")]
        [Browsable(false)]
        public Color GridColor
        {
            get { return m_GridColor; }

            set
            {
                this.m_GridColor = value;
                ColorChanged(ColorProperties.GridColor);
            }
        }

        /// <summary>
        /// Shared handler for the direct colour setters and for the ColorEvent of the alarm, event
        /// and heading colour objects. It passes which property changed to ColorManager and then
        /// invalidates the control so it repaints.
        /// </summary>
        private void ColorChanged(ColorProperties colorProp)
        {
            m_ColorManager.SetGridControlColor(colorProp);
            this.Invalidate();
        }

        /// <summary>
        /// Raises OnChange for the handlers the script attached, if any.
        /// </summary>
        internal void CallOnChangeEvent()
        {
            OnChange?.Invoke();
        }

        [NeedSerialize("AlarmControlGrid.AlarmColor")]
        [Browsable(false)]
        public AlarmColor AlarmColor
        {
            // When the field is null, the getter returns a fresh default that is neither stored
            // nor subscribed, so changes made to that object never reach the grid.
            get
            {
                if (m_AlarmColor == null)
                {
                    return new AlarmColor();
                }
                return m_AlarmColor;
            }

            // The new object is subscribed before it is applied. Passing null stores null and then
            // throws NullReferenceException on the subscription line.
            set
            {
                this.m_AlarmColor = value;
                this.m_AlarmColor.ColorEvent += ColorChanged;
                ColorChanged(ColorProperties.AlarmColor);
            }
        }

        [NeedSerialize("AlarmControlGrid.EventColor")]
        [Browsable(false)]
        public EventColor EventColor
        {
            get
            {
                if (m_EventColor == null)
                {
                    return new EventColor();
                }
                return m_EventColor;
            }

            set
            {
                this.m_EventColor = value;
                this.m_EventColor.ColorEvent += ColorChanged;
                ColorChanged(ColorProperties.EventColor);
            }
        }

        [NeedSerialize("AlarmControlGrid.HeadingColor")]
        [Browsable(false)]
        public HeadingColor HeadingColor
        {
            get
            {
                if (m_HeadingColor == null)
                {
                    return new HeadingColor();
                }
                return m_HeadingColor;
            }

            set
            {
                this.m_HeadingColor = value;
                this.m_HeadingColor.ColorEvent += ColorChanged;
                ColorChanged(ColorProperties.HeadingColor);
            }
        }

        [NeedSerialize("AlarmControlGrid.FlashUnAckAlarms")]
        [Browsable(false)]
        public bool FlashUnAckAlarms
        {
            get { return m_FlashUnAckAlarms; }

            set
            {
                this.m_FlashUnAckAlarms = value;

                if (isLoading)
                    return;

                // The flash timer runs only when flashing is on, at runtime, when
                // IsDistributeAlarm is true and at least one row exists. In every other case the
                // timer stops and unacknowledged rows go back to their normal colour.
                if (this.m_FlashUnAckAlarms && !DesignTimeMode && IsDistributeAlarm() && RowCount > 0)
                {
                    m_TimerManager.StartFlashUnAckTimer(1);
                }//if
                else
                {
                    m_TimerManager.StopFlashUnAckTimer();
                    m_ColorManager.SetNormalColor4Unack();
                }//else
                this.Invalidate();
            }
        }

        [NeedSerialize("AlarmControlGrid.ShowHeading")]
        [Browsable(false)]
        public bool ShowHeading
        {
            get { return m_ShowHeading; }

            set
            {
                this.m_ShowHeading = value;

                // Applied in design mode as well, unlike ShowGroupByHeader, so the designer
                // preview shows or hides the heading immediately.
                m_RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.ShowHeading);

                this.Invalidate();
            }
        }

        [NeedSerialize("AlarmControlGrid.ShowGroupByHeader")]
        [Browsable(false)]
        public bool ShowGroupByHeader
        {
            get { return m_ShowGroupByHeader; }

            set
            {
                this.m_ShowGroupByHeader = value;

                // At design time the value is only stored; the grid layout changes only at
                // runtime.
                if (!DesignTimeMode)
                {
                    m_RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.ShowGroupByHeader);
                    this.Invalidate();
                }
                
            }
        }

        [NeedSerialize("AlarmControlGrid.ShowStatusBar")]
        [Browsable(false)]
        public bool ShowStatusBar
        {
            get { return m_ShowStatusBar; }

            set
            {
                this.m_ShowStatusBar = value;

                // Hides or shows the status bar, then calls the resize handler directly with null
                // arguments to redistribute the space. That handler must therefore not rely on its
                // sender or args.
                this.staAlarmStatusBar.Visible = value;

                AlarmControlGrid_Resize(null, null);

                this.Invalidate();
            }
        }

        [NeedSerialize("AlarmControlGrid.ShowGrid")]
        [Browsable(false)]
        public bool ShowGrid
        {
            get { return m_ShowGrid; }

            set
            {
                this.m_ShowGrid = value;

                m_RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.ShowGrid);

                this.Invalidate();
            }
        }

        [NeedSerialize("AlarmControlGrid.NoRecordMessage")]
        [Browsable(false)]
        public NoRecordsMessage NoRecordsMessage
        {
            // Only stores the value; nothing here repaints the control or updates the no-records
            // label.
            get { return m_NoRecordsMessage; }

            set
            {
                this.m_NoRecordsMessage = value;
            }
        }

        /// <summary>
        /// This setter and the plain flag setters after it only store the value; any effect comes
        /// from code that reads the flag later.
        /// </summary>
        [NeedSerialize("AlarmControlGrid.ShowContextMenu")]
        [Browsable(false)]
        public bool ShowContextMenu
        {
            get { return m_ShowContextMenu; }

            set { this.m_ShowContextMenu = value; }
        }

        [NeedSerialize("AlarmControlGrid.QueryStartup")]
        [Browsable(false)]
        public bool QueryStartup
        {
            get { return m_QueryStartup; }

            set { this.m_QueryStartup = value; }
        }

        [NeedSerialize("AlarmControlGrid.HideErrors")]
        [Browsable(false)]
        public bool HideErrors
        {
            get { return m_HideErrors; }

            set { this.m_HideErrors = value; }
        }

        [NeedSerialize("AlarmControlGrid.RetainHidden")]
        [Browsable(false)]
        public bool RetainHidden
        {
            get { return m_RetainHidden; }

            set { this.m_RetainHidden = value; }
        }

        [NeedSerialize("AlarmControlGrid.AutoScroll")]
        [Browsable(false)]
        public bool AutoScroll
        {
            get { return m_AutoScroll; }

            set { this.m_AutoScroll = value; }
        }

        [NeedSerialize("AlarmControlGrid.RowSelection")]
        [Browsable(false)]
        public string RowSelection
        {
            // A null stored value is reported as an empty string. The setter stores whatever
            // string it is given and does not check it against RowSelectionType.
            get 
            {
                if (m_RowSelection == null)
                {
                    return "";
                }
                return this.m_RowSelection; 

            }

            set 
            { 
                this.m_RowSelection = value;

                m_RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.RowSelection);

                this.Invalidate();
            }
        }

        [NeedSerialize("AlarmControlGrid.AllowColumnResize")]
        [Browsable(false)]
        public bool AllowColumnResize
        {
            get { return m_AllowColumnResize; }

            set
            {
                this.m_AllowColumnResize = value;

                m_RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.AllowColumnResize);

                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns the stored value unchanged, including -1, which the public getter hides.
        /// </summary>
        internal int AutoResumeDurationInternal
        {
            get { return m_AutoResumeDuration; }

        }

        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.AutoResumeDuration")]
        public int AutoResumeDuration
        {
               
            get 
            {
                // -1 is reported as 0.
                if (m_AutoResumeDuration == -1)
                {
                    return 0;
                }
                return this.m_AutoResumeDuration; 
            }

            set
            {
                this.m_AutoResumeDuration = value;

                // Worked cases at runtime: with the value 30 while alarms are frozen, the
                // auto-resume timer starts with 30. With 0 while frozen, the timer stops and
                // alarms unfreeze at once. With -1, or when not frozen, the timer only stops.
                if (m_AutoResumeDuration > 0 && !DesignTimeMode && (m_AlarmStatusManager.IsFrozen()))
                {
                    m_TimerManager.StartAutoResumeTimer(m_AutoResumeDuration);
                }//if
                else
                {
                    m_TimerManager.StopAutoResumeTimer();

                    if (m_AutoResumeDuration == 0 && !DesignTimeMode && (m_AlarmStatusManager.IsFrozen()))
                    {
                        m_RuntimeBehaviorManager.UnFreezeAlarms();
                    }//if
                }//else

                this.Invalidate();
            }//set
        }
        #endregion

        #region internal member variables getter/setter
        /// <summary>
        /// Each manager behind these getters is assigned in Initial, so after construction they
        /// return the same shared instances.
        /// </summary>
        [Browsable(false)]
        internal ColumnsManager ColumnsManager
        {
            get { return m_ColumnsManager; }
        }

        [Browsable(false)]
        internal HideRuleManager HideRuleManager
        {
            get { return m_HideRuleManager; }
        }

        [Browsable(false)]
        internal SortingManager SortingManager
        {
            get { return m_SortingManager; }
        }

        [Browsable(false)]
        internal AlarmStatusManager AlarmStatusManager
        {
            get { return m_AlarmStatusManager; }
        }


        [Browsable(false)]
        internal ColorManager ColorManager
        {
            get { return m_ColorManager; }
        }

        [Browsable(false)]
        internal IGridMgr GridManager
        {
            get { return gridMgr; }
        }

        [Browsable(false)]
        internal TimeFormatManager TimeFormatManager
        {
            get { return m_TimeFormatManager; }
        }

        [Browsable(false)]
        internal RuntimeBehaviorManager RuntimeBehaviorManager
        {
            get { return m_RuntimeBehaviorManager; }
        }

        [Browsable(false)]
        internal IContext UIContext
        {
            get { return m_UIContext; }
        }

        #endregion

        #region GetMethod

        /// <summary>
        /// Gives helper classes direct access to the grid's layout and rows.
        /// </summary>
        internal UltraGrid GetGridFENTEVEX()
        {
            return this.grdFENTEVEX;
        }

        /// <summary>
        /// Gives helper classes the status bar so they can update it directly.
        /// </summary>
        internal AlarmStatusBar GetStatusBar()
        {
            return this.staAlarmStatusBar;
        }

        #endregion
    }
}
