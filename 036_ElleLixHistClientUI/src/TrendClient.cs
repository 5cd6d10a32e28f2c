/*
 * Hosts a trend chart as a user control, keeps the per-pen configuration, and feeds the chart with
 * both live values and stored history. Live values arrive through expression subscriptions keyed
 * by integer user data. Each value is appended to a pen's row list and to a backup list. History
 * is fetched on a worker thread in two ways: by launching a separate history-file service process,
 * and by asynchronous dataset requests whose completions are marshalled back to the UI thread.
 * After a load, backup rows newer than the history are merged back in. The chart pulls the
 * combined rows through GetDataSetForTrend. Persistence, undo/redo, localization and a script
 * method surface all work on the same pen list, option, appearance and server objects.
 */
using System;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;

using ElleLix;
using ArchestrA.Common.Util;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.UI.RTTrendProperties;
using RTTProperties = ElleLix.HistClient.UI.RTTrendProperties;

using ElleLix.Diagnostics;
using IUndoRedo = ElleLix.Visualization.GraphicLibraryPublic.IUndoRedo;
using ICOMDisposable = ElleLix.Visualization.GraphicLibraryPublic.ICOMDisposable;

namespace ElleLix.HistClient.UI
{
    [ToolboxItem(typeof(RTTrendToolboxItem))]
    public class TrendClient : UserControl, IWellKnownClientControl, ICOMDisposable, ITrendContainer, IUndoRedo, IRuntimeEvents, IExpressionDataChangeCallback, IRTTrendScriptMethods
    {
        #region Variables

        #region Constants

        /// <summary>
        /// Property keys shared by the undo/redo service and ProcessUndoRedo. The same string is
        /// passed to AddUndoRedo and later matched in the switch, so renaming one without the other
        /// stops that undo entry from being restored.
        /// </summary>
        private const string PEN_CONFIG_NAME = "Pen_Config";
        private const string TREND_OPTION_CONFIG_NAME = "Trend_Option";
        private const string TREND_APPEARENCE_CONFIG_NAME = "Trend_Appearence";
        private const string PLOTIMAGE_NAME = "PlotImage";
        private const string SUPPRESSERRORS_NAME = "SuppressErrors";
        private const string PENUQRELATIVEOPACITY_NAME = "PenUQRelativeOpacity";
        private const string PENUQRELATIVETHICKNESS_NAME = "PenUQRelativeThickness";
        private const string PENSELECTORHEIGHT_NAME = "PenSelectorHeight";

        internal const string SQL_AUTHENTICATION = "SQL Server";
        internal const string INTEGRATED_AUTHENTICATION = "Windows Integrated";
        internal const string WINDOWS_AUTHENTICATION = "Windows Account";

        private const string CategoryBehaviorAttribute = "\tRuntime Behavior";

        //defaults for runtime properties

        private const int RELATIVE_OPACITY = 25;
        /// <summary>
        /// Defaults copied into the uncertain-quality pen settings by ContructProperties: 25 for
        /// relative opacity and 200 for relative thickness, both read as percentages by the chart
        /// control.
        /// </summary>
        private const int RELATIVE_THICKNESS = 200;
        /// <summary>
        /// 1,800,000 ms is 30 minutes between backup-list cleanups run by m_CacheCleanUpTimer.
        /// </summary>
        private const int CACHE_CLEANUP_INTEVAL = 1800000;    //In milliseconds
        /// <summary>
        /// Default height of the pen selector, applied in ContructProperties and later overwritten
        /// by Load or the PenSelectorHeight setter.
        /// </summary>
        private const int PENSELECTOR_HEIGHT = 70;
         
        //Serialization version for persistence
        internal const int LATEST_SERIALIZATION_VERSION = 3;
        /// <summary>
        /// Used only when the OS major version is 5: a one-second wait after starting the history
        /// service, and up to five one-second retries when the first best-fit request returns null.
        /// </summary>
        private const int XP2003WCFWAITINTERVAL = 1000;
        private const int XP2003WCFRETRYTIMES = 5;
        private const int s_flagColumnFirstRecord = 1;//only the first record will have flag column has value 1, the rest are all 0 in the row
        #endregion

        #region Configuration Variables

        //Graphic Objects
        private IGraphicSite m_graphicSite;
        /// <summary>
        /// Stays null if the provider constructor throws; every history path checks for null, so
        /// the control then shows live values only.
        /// </summary>
        private ITrendDataSetProvider m_dsProvider;
        private IExpressionSubscription m_SubscriptionService;
        private IUndoRedoService m_UndoRedoService;
        private IUpdateErrorStatus m_StatusService;

        //Configuration data
        private aaTrendOption m_optionsData;
        /// <summary>
        /// The three configuration objects are created in Initialize, replaced through the
        /// undo-aware properties, and disposed in Dispose.
        /// </summary>
        private aaTrendAppearance m_appearanceData;
        private aaPenEditorData m_penData;

        /// <summary>
        /// Invariant-culture formatter exposed through Provider so that numbers are formatted the
        /// same way whatever the user locale.
        /// </summary>
        private IFormatProvider _provider;

        
        /// <summary>
        /// Maps PenID to the List&lt;RTDataRow&gt; that AssignAndDrawLiveData appends each pen's
        /// pending rows to. AddPen creates the entry; RemovePen, DeleteCurrentPen and ClearPens
        /// remove it.
        /// </summary>
        internal SortedList pens = new SortedList();
        /// <summary>
        /// Created lazily by the Servers property. Some script methods read this field directly, so
        /// they rely on Servers having been touched first.
        /// </summary>
        private RTTServers m_servers;
        /// <summary>
        /// Starts true so the first GetDataSetForTrend at runtime launches a history load. It is
        /// set again whenever a source, tag, owning object or refresh needs fresh history, and
        /// cleared as soon as the worker thread is started.
        /// </summary>
        internal bool m_isDirty = true;

        /// <summary>
        /// Staging area used when Chart.AddMultiplePens is on: AddPen stores the trend item and pen
        /// here, keyed by PenID, instead of adding them to the live pen list.
        /// </summary>
        internal SortedList m_rttagListForMultiplepensFlag = new SortedList();
        internal SortedList m_penItemListForMultiplepensFlag = new SortedList();


        /// <summary>
        /// Backing value for PlotImage; it is written to the stream by Save and pushed to the chart
        /// control on resize.
        /// </summary>
        private string m_plotImage;
        private bool m_suppressErrors;
        private int m_penUQRelativeOpacity;
        private int m_penUQRelativeThickness;
        private int m_penSelectorHeight;

        private bool m_showContextMenu;
        private string m_toolTipText;
        private string m_trendVersion;
        /// <summary>
        /// Monotonic counter handed out as subscription user data. Each subscribed expression takes
        /// the next value, and values are never reused, so a stale callback cannot be mapped to a
        /// different pen.
        /// </summary>
        internal int m_uniqueExpressionHandle = 1;

        #region Trend Properties

        /// <summary>
        /// Script-facing wrappers, each built with a back reference to this control in
        /// ContructProperties and refreshed by InitializeProperties.
        /// </summary>
        private RTTProperties.ChartProperty m_chart;
        private RTTProperties.HistorySourcesProperty m_historySources;
        private RTTProperties.PenProperty m_pen;
        private RTTProperties.PlotAreaProperty m_plotArea;
        private RTTProperties.TimeAxisProperty m_timeAxis;
        private RTTProperties.TimeSelectorProperty m_timeSelector;
        private RTTProperties.ValueAxisProperty m_valueAxis;
        #endregion Trend Properties

        #region state variables
        /// <summary>
        /// Maps a subscription's user data, as a string, to the PenID that owns it.
        /// OnExpressionDataChange uses it to find the pen; unsubscribe paths remove the entries.
        /// </summary>
        internal Dictionary<string, string> m_penIndexMap;
        /// <summary>
        /// Set after the first OnStartup so the chart is built from configuration only once per
        /// instance.
        /// </summary>
        internal bool m_OneTimeInitializationDone;
        /// <summary>
        /// While true, CallHistoryDataUpdate refuses to start history retrieval. It begins true and
        /// UpdateChartControlAll clears it in its finally block.
        /// </summary>
        internal bool m_inInitialRuntimeChartUpdate = true;
        /// <summary>
        /// Asks the next worker run to log on to servers again and reload history; it is reset in
        /// UpdateHistorianData's finally block.
        /// </summary>
        internal bool m_refreshRuntimeHistoryUpdate;
        /// <summary>
        /// True until the first worker run finishes, so the first load always performs the server
        /// log-on pass.
        /// </summary>
        internal bool m_inInitialRuntimeHistoryUpdate = true;
        /// <summary>
        /// Only one history worker runs at a time: CallHistoryDataUpdate checks IsAlive on this
        /// reference before starting another.
        /// </summary>
        internal Thread m_updateHistoryThread;
        /// <summary>
        /// Static, so the design mode of the most recently initialized control is seen by every
        /// instance in the process.
        /// </summary>
        internal static bool IsDesignMode = false;
        /// <summary>
        /// Static counter incremented once per pen removed by RemovePen, DeleteCurrentPen and
        /// ClearPens.
        /// </summary>
        internal static int delPenCount = 1;
        internal static int ID = 0;

        /// <summary>
        /// Reused best-fit result from the history service. UpdateLGHData clears it at the start of
        /// each pen and replaces it with each new response.
        /// </summary>
        internal aaTrendDataBestFitList LGHlist;

        /// <summary>
        /// Delegate targets used with Invoke so retrieval results are copied on the UI thread. The
        /// constructor seeds them with this class's own copy methods.
        /// </summary>
        private InSQLRetrievalCompletedDelegate m_inSQLRetrievalCompletedHandler;
        private LGHRetrievalCompletedDelegate m_lghRetrievalCompletedHandler;
        private GetDataSetForTrendDelegate m_getDataSetForTrendHandler;

        // Cache Cleanup related Objects
        internal System.Windows.Forms.Timer m_CacheCleanUpTimer;

        //The singularly important ITHistory service process
        private static Process m_processItHistorySvc;
        /// <summary>
        /// Static, so once a too-old history file library is found, UpdateLGHData skips file-based
        /// history for every instance until the process ends.
        /// </summary>
        private static bool m_oldVersionITHistoricalFile; 
        /// <summary>
        /// Set from Environment.OSVersion (major version 5). It selects between sleep-based
        /// start-up and shutdown of the service and stdin/stdout signalling.
        /// </summary>
        private bool m_isWinXPor2003;


        //Indicate if the current expression has owning object references
        internal static bool m_hasMeReferences = false;
        /// <summary>
        /// Set by OnOwningObjectChange and consumed lazily on the next expression callback, which
        /// rebuilds relative-reference pens.
        /// </summary>
        internal bool m_owningObjectChanged = false;
        /// <summary>
        /// Static, so the last owning object name set on any instance is shared by all of them.
        /// </summary>
        internal static string m_currentObjectName = string.Empty;

        //INSQL only
        internal delegate void InSQLRetrievalCompletedDelegate(aaTrendDataRequest request);
        /// <summary>
        /// Custom accessors add extra handlers to the field that already holds
        /// CopyInSQLDataFromRequest, so subscribers run after the built-in copy.
        /// </summary>
        internal event InSQLRetrievalCompletedDelegate InSQLRetrievalCompleted
        {
            add { m_inSQLRetrievalCompletedHandler += value; }
            remove { m_inSQLRetrievalCompletedHandler -= value; }
        }

        /// <summary>
        /// Same pattern for file-based history: extra handlers run after CopyLGHData.
        /// </summary>
        internal delegate void LGHRetrievalCompletedDelegate(List<aaTrendDataRec> LGHlist, aaPenItem penItem);
        internal event LGHRetrievalCompletedDelegate LGHRetrievalCompleted
        {
            add { m_lghRetrievalCompletedHandler += value; }
            remove { m_lghRetrievalCompletedHandler -= value; }
        }

        /// <summary>
        /// Same pattern for the UI-thread callback that asks the chart to pull the combined
        /// dataset.
        /// </summary>
        internal delegate void GetDataSetForTrendDelegate();
        internal event GetDataSetForTrendDelegate GetDataSetForTrend
        {
            add { m_getDataSetForTrendHandler += value; }
            remove { m_getDataSetForTrendHandler -= value; }
        }

        /// <summary>
        /// Backing delegate for OnDataSetForTrendFetched, raised when a history load finishes in
        /// freeze mode.
        /// </summary>
        private DataSetForTrendFetchedEventHandler m_dataSetForTrendFetched;
        #endregion state variables
        #endregion Configuration Variables

        //Editor support
        private string m_persistenceKey;

        /// <summary>
        /// These four fields are scratch state overwritten by every OnExpressionDataChange call.
        /// They hold only the most recent value, quality and status.
        /// </summary>
        private IData iData;

        // Quality of the last received value
        private int m_quality;

        /// <summary>
        /// Quality object used to interpret Database quality enumeration values
        /// </summary>
        private aaQuality aaQ;
        /// <summary>
        /// Data status object of the expression being evaluated
        /// </summary>
        private aaDataStatus aaS;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The single child control that draws everything. It is created in InitializeComponent,
        /// and almost every method here forwards to it.
        /// </summary>
        private aaChartControl m_chartControl;

        #endregion

        #region Constructor, Initialization and Assignment of Properties

        /// <summary>
        /// InitializeComponent must run first because it creates m_chartControl, which the later
        /// steps wire events to. A data-provider constructor failure is logged and tolerated,
        /// leaving history retrieval disabled.
        /// </summary>
        public TrendClient()
            : base()
        {
            InitializeComponent();
            // Builds a CultureInfo from the invariant culture's name, which yields an invariant
            // culture.
            _provider = new CultureInfo(CultureInfo.InvariantCulture.ToString());
            try
            {
                m_dsProvider = new aaTrendDataSetProvider();
            }
            catch (Exception ex) 
            {
                Logger.LogInfo(ex.Message);
            }
            // The completion handler is attached only when the provider exists; dataset
            // completions then arrive on a provider thread and are marshalled through Invoke.
            if (m_dsProvider != null)
            {
                m_dsProvider.HistorianDataSetCompleted += new HistorianDataSetCompletedEventHandler(m_dsProvider_HistorianDataSetCompleted);
            }
            // Makes the chart call back into this control's ITrendContainer methods, including
            // GetDataSetForTrend.
            m_chartControl.TrendContainer = this;
            this.Resize += new EventHandler(aaRTTrendControl_Resize);
            m_penIndexMap = new Dictionary<string, string>();

            //Runtime related events
            m_chartControl.OnRefreshData += new TrendDataRefreshed(m_chartControl_OnRefreshData);
            m_chartControl.OnPenSelectionChanged += new aaChartControl.PenSelectionChangedDelegate(m_chartControl_OnPenSelectionChanged);
            m_chartControl.OnPenDisplayChanged += new aaChartControl.PenDisplayChangedDelegate(m_chartControl_OnPenDisplayChanged);
            m_chartControl.MouseClick += new MouseEventHandler(m_chartControl_MouseClick);
            // Keeps the chart font in step with the control font.
            FontChanged += new EventHandler(RealtimeTrend_FontChanged);
            
            // ContructProperties starts the cache-cleanup timer as well, so cleanup ticks can
            // occur before Initialize; the tick handler reads m_graphicSite to decide whether to
            // run.
            ContructProperties();
            LGHlist = new aaTrendDataBestFitList( );
            // The default retrieval handlers are installed after the property wrappers exist.
            m_inSQLRetrievalCompletedHandler = new InSQLRetrievalCompletedDelegate(CopyInSQLDataFromRequest);
            m_lghRetrievalCompletedHandler = new LGHRetrievalCompletedDelegate(CopyLGHData);
            m_getDataSetForTrendHandler = new GetDataSetForTrendDelegate(GetDataSet);
        }

        /// <summary>
        /// Copies the new font to the chart's property and also has the chart apply it to its own
        /// sub-parts.
        /// </summary>
        void RealtimeTrend_FontChanged(object sender, EventArgs e)
        {
            ChartControl.Font = this.Font;
            ChartControl.ApplyFont(this.Font);
        }

        /// <summary>
        /// Re-raises chart clicks as this control's MouseClick so the host sees clicks on the chart
        /// surface.
        /// </summary>
        void m_chartControl_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnMouseClick(e);
        }

        private void m_chartControl_OnPenDisplayChanged()
        {
            RaisePenDisplayChangedEvent();
        }

        private void m_chartControl_OnPenSelectionChanged()
        {
            RaiseCurrentPenChangedEvent();
        }

        /// <summary>
        /// Runs when the chart asks for fresh data. It marks history dirty, records whether this is
        /// a user refresh, trims backups to one row per pen, and asks the chart to pull data.
        /// Errors are logged only, so a failed refresh leaves the previous rows in place.
        /// </summary>
        internal void m_chartControl_OnRefreshData()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                m_isDirty = true;
                // Copied before the pull so that UpdateHistorianData knows to log on again and
                // reload.
                m_refreshRuntimeHistoryUpdate = m_chartControl.IsInRefreshMethod;
                // Must run before the pull so each pen's latest live value is already in its row
                // list when the new history load starts.
                RemoveBackupDataOnRefresh();

               
                // TrendContainer is this control, so this reaches
                // ITrendContainer.GetDataSetForTrend, which may start the worker thread.
                m_chartControl.TrendContainer.GetDataSetForTrend();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Tells the chart that the next draw is a refresh rather than a full
                // reconfiguration.
                m_chartControl.BOnlyRefresh = true;
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Unable to perform RefreshData : " + ex.Message);
            }
        }

        /// <summary>
        /// Remove all the data in the back
        /// </summary>
        private void RemoveBackupDataOnRefresh()
        {
            // Only acts during the chart's refresh method and only for pens with a history tag.
            // Each such pen's backup list is reduced to its newest row, and that row is added to
            // the pen's live rows. Example: a backup of 3 rows keeps only the third, which is then
            // appended to RTDataRowList. A backup of 1 row is kept as it is and appended; an empty
            // backup changes nothing.
            try
            {
                if (m_chartControl.IsInRefreshMethod)
                {
                    foreach (aaPenItem in_PenItem in PenData.PenList.Values)
                    {
                        if (in_PenItem.HistTagStr != string.Empty || in_PenItem.HistTagExp != null)
                        {
                            RTDataRow penrow = new RTDataRow();
                            if (in_PenItem.BackupList.Count > 1)
                            {
                                penrow = in_PenItem.BackupList[in_PenItem.BackupList.Count - 1];
                                in_PenItem.BackupList.Clear();
                                in_PenItem.BackupList.Add(penrow);
                            }

                            if (in_PenItem.BackupList.Count > 0)
                            {
                                in_PenItem.RTDataRowList.Add(in_PenItem.BackupList[0]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Unable to perform RemoveBackupDataOnRefresh. " + ex.Message);
            }
        }


        // Logon To Server and Merge Backup Table for each pen

        private void LogOnToServersAndMergeBackupTable()
        {
            // Runs on the worker thread. It flags every pen queued for retrieval as needing a
            // first load, then logs on to each non-file history server once. Each failure is
            // logged and the loop moves to the next item.
            aaPenItem aaitem = null;
            string msg = string.Empty;
            SortedList lstServers = new SortedList();
            // RTTItemsForRetrieval is null until the chart has built its retrieval list; in that
            // case no pen is flagged.
            if (m_chartControl.RTTItemsForRetrieval == null)
            {
                return ;
            }
          

            foreach (aaRTTrendItem item in m_chartControl.RTTItemsForRetrieval)
            {
                try
                {
                    aaitem = PenData.PenList[item.PenData.PenID];

                    if (aaitem!= null)
                    {
                        // Set before the tag checks, so pens without a usable history tag are also
                        // flagged for a first load.
                        aaitem.IsFirstTime = true;

                        if (item.HTag != null && item.HTag.Server != null && item.HTag.Server.Name.Trim().Length > 0 && item.HTag.Name.Trim().Length > 0)
                        {
                            // Pens whose tag name is an expression get no history, so their server
                            // is not visited.
                            if (aaitem.TagNameIsExpression)
                            {
                                continue;
                            }

                            //*** Getting Server form sorted list instead array 
                            RTTServer aaServer = Servers.GetServer(item.HTag.Server.Name);


                            // ITHistorical sources are files read through the service process and
                            // need no log-on.
                            if (aaServer != null && aaServer.ServerType != aaServerType.ITHistorical)
                            {
                                msg = string.Empty;

                                // lstServers remembers visited servers for this call only, so
                                // several pens on one server cause a single log-on attempt. The
                                // server is marked visited even when both attempts fail.
                                if (lstServers[aaServer.Name] == null)
                                {
                                    // Each server gets two attempts; only the second failure is
                                    // logged.
                                    if (!aaServer.LogOn(out msg))
                                    {
                                        if (!aaServer.LogOn(out msg))
                                        {
                                            Logger.LogInfo("Unable to log on to server: " + aaServer.Name + ". " + msg);
                                        }
                                    }
                                    lstServers.Add(aaServer.Name, "Visited");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogInfo("Unable to log on to server. " + ex.Message);
                }
            }            
        }

        //log on to servers
        private void LogOnToServerIfNotLoggedOn(string servername)
        {
            // Used by AddPen. Unlike the bulk pass, this checks LoggedOn first, so a server
            // already logged on is not contacted again. The two-attempt retry is the same, and
            // errors are only logged.
            string msg = string.Empty;
            try
            {
                RTTServer server = Servers.GetServer(servername);

                if ((server != null) &&
                    (server.ServerType != aaServerType.ITHistorical) &&
                    (server.LoggedOn == false))
                {
                    msg = string.Empty;

                    if (!server.LogOn(out msg))
                    {
                        if (!server.LogOn(out msg))
                        {
                            Logger.LogInfo("Unable to log on to server: " + server.Name + ". " + msg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Unable to log on to server. " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the runtime defaults and starts the 30-minute cleanup timer. It then creates the
        /// seven property wrappers; each holds this control, so they must be created after the
        /// defaults are set.
        /// </summary>
        private void ContructProperties()
        {
            m_plotImage = string.Empty;
            m_suppressErrors = true;
            m_penUQRelativeOpacity = RELATIVE_OPACITY;
            m_penUQRelativeThickness = RELATIVE_THICKNESS;
            m_penSelectorHeight = PENSELECTOR_HEIGHT;

            //Cache Cleanup Timer
            m_CacheCleanUpTimer = new System.Windows.Forms.Timer();
            m_CacheCleanUpTimer.Interval = CACHE_CLEANUP_INTEVAL;
            m_CacheCleanUpTimer.Tick += new EventHandler(m_CacheCleanUpTimer_Tick);
            // The timer starts immediately in the constructor, including in design mode. The tick
            // handler then returns without cleaning when the site is in design mode.
            m_CacheCleanUpTimer.Start();
           
            m_showContextMenu = true;
            m_trendVersion = "1.0.0.0";
            m_toolTipText = "";

            m_chart = new RTTProperties.ChartProperty(this);
            
            m_historySources = new RTTProperties.HistorySourcesProperty(this);
            
            m_pen = new RTTProperties.PenProperty(this);

            m_plotArea = new RTTProperties.PlotAreaProperty(this);

            m_timeAxis = new RTTProperties.TimeAxisProperty(this);

            m_timeSelector = new RTTProperties.TimeSelectorProperty(this);
            
            m_valueAxis = new RTTProperties.ValueAxisProperty(this);
        }

        void aaRTTrendControl_Resize(object sender, EventArgs e)
        {
            m_chartControl.Refresh();
            m_chartControl.PlotImage = m_plotImage;            
        }

        /// <summary>
        /// Sizes the chart to the control unless AutoSize is on. With the pen selector visible, the
        /// chart is shrunk by 3 px in width and 1 px in height and placed at (1,0). Without it, the
        /// chart is enlarged by 10 px in width and 20 px in height and shifted to (-10,-10), so its
        /// edges fall outside the control. Example: a 400x300 control gives a 397x299 chart with
        /// the selector, or a 410x320 chart without it.
        /// </summary>
        internal void ResizeChartControl()
        {
            Size mainSize = this.Size;
            if (!this.AutoSize)
            {
                if (m_chartControl.ShowPenSelector)
                {
                    mainSize.Height -= 1;
                    mainSize.Width -= 3;

                    m_chartControl.Location = new Point(1, 0);
                }
                else
                {
                    mainSize.Height += 20;

                    m_chartControl.Location = new Point(-10, -10);
                    mainSize.Width += 10;
                }
            }

            m_chartControl.Size = mainSize;
            m_chartControl.PlotImage = m_plotImage;
        }
        #endregion Constructor, Initialization and Assignment of Properties

        #region IWellKnownClientControl Implementation

        #region Compilation
        /// <summary>
        /// Reports errors from the pen configuration only; appearance and option errors are not
        /// included here.
        /// </summary>
        bool IWellKnownClientControl.HasErrors
        {
            get
            {
                return PenData.HasErrors;
            }
        }

        /// <summary>
        /// Validates every pen, then the appearance, then the options, against the compiled data.
        /// Pens are skipped when the pen data or its list is null; appearance and options are
        /// always validated.
        /// </summary>
        void IWellKnownClientControl.Compile(ICompiledData compiledData)
        {
            if (m_penData != null && m_penData.PenList != null)
            {
                foreach (aaPenItem item in m_penData.PenList.Values)
                {
                    item.Validate(compiledData);
                }
            }

            m_appearanceData.Validate(compiledData);
            m_optionsData.Validate(compiledData);
        }
        #endregion Compilation

        #region Configurations and Persistence
        #region Configurations
        /// <summary>
        /// Builds a fresh four-element array on each read: pens, appearance editor, option editor
        /// and server list. The editor wrappers are new objects each time, while the pen data is
        /// the live instance.
        /// </summary>
        ICustomConfigurationData[] IWellKnownClientControl.CustomConfigurations
        {
            get
            {
                ICustomConfigurationData[] configurationList = new ICustomConfigurationData[4];

                configurationList[0] = m_penData;
                configurationList[1] = new aaTrendAppearanceEditorData(this);
                configurationList[2] = new aaTrendOptionEditorData(this);
                configurationList[3] = new aaServerListConfigurationData(this);

                return configurationList;
            }
        }
        #endregion Configurations

        #region Expression support
        /// <summary>
        /// Returns seven expressions per pen, in a fixed order: tag name, min, max, description,
        /// units, history tag, history source. Example: 2 pens give 14 entries. With no pen data
        /// the list is empty.
        /// </summary>
        void IWellKnownClientControl.GetExpressions(out List<IExpression> expressions)
        {
            expressions = new List<IExpression>();
            if (m_penData != null && m_penData.PenList != null)
            {
                foreach (aaPenItem item in m_penData.PenList.Values)
                {
                    expressions.Add(item.TagNameExpression);
                    expressions.Add(item.MinLimitExpression);
                    expressions.Add(item.MaxLimitExpression);
                    expressions.Add(item.TagDescriptionEx);
                    expressions.Add(item.TagUnitsEx);
                    expressions.Add(item.HistTagExp);
                    expressions.Add(item.HistSourceExp);
                }
            }

        }
        #endregion Expression support

        #region Localization support
        /// <summary>
        /// Keys each pen name by its position in PenList enumeration order. SetLocalizedContent
        /// writes names back in the same order, so the two calls must see the same list order.
        /// </summary>
        void IWellKnownClientControl.GetLocalizedContent(out Dictionary<int, string> content)
        {
            content = new Dictionary<int, string>();
            int index = 0;
            foreach (aaPenItem item in m_penData.PenList.Values)
            {
                content.Add(index, item.PenName);
                index++;
            }
        }

        /// <summary>
        /// Produces the same 0..n-1 indices as GetLocalizedContent, marking every pen name as
        /// substitutable.
        /// </summary>
        void IWellKnownClientControl.GetStringsForSubstitution(out List<int> strings)
        {
            strings = new List<int>();
            int index = 0;
            foreach (aaPenItem item in m_penData.PenList.Values)
            {
                strings.Add(index);
                index++;
            }
        }

        bool IWellKnownClientControl.HasLocalizableContent
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Stores the site, copies its design mode to the chart and to the static IsDesignMode, and
        /// turns on live mode outside design. It then fetches the undo, subscription and status
        /// services and replaces all configuration with empty defaults. Undo and status may be null
        /// if the site does not provide them; the undo-aware setters check undo, but the status
        /// service is called without a check.
        /// </summary>
        void IWellKnownClientControl.Initialize(IGraphicSite site)
        {
            m_graphicSite = site;

            // Set the runtime control mode
            m_chartControl.RTTrendControlDesignMode = IsDesignMode = m_graphicSite.DesignMode;
            if (!m_graphicSite.DesignMode)
            {
                ChartControl.LiveMode = true;
            }
            // Get Undo/Redo service

            m_UndoRedoService = site.GetService(typeof(IUndoRedoService)) as IUndoRedoService;

            // Get Expression Creator service
            m_graphicSite.GetService(typeof(IExpressionCreator));

            // Get Subscription service
            m_SubscriptionService = site.GetService(typeof(IExpressionSubscription)) as IExpressionSubscription;

            // Get StatusService
            m_StatusService = site.GetService(typeof(IUpdateErrorStatus)) as IUpdateErrorStatus;
            
            // Create the initial configurations
            m_optionsData = new aaTrendOption(null);
            // Each Initialize discards any earlier configuration, so Load must follow Initialize
            // to take effect.
            m_appearanceData = new aaTrendAppearance();
            m_penData = new aaPenEditorData(this, Servers);

            // In design mode, the empty defaults are pushed into the chart right away so the
            // designer shows a blank trend.
            if (IsDesignMode)
            {
                aaTrendOptionEditorPage.UpdateChartControl(m_chartControl, m_optionsData, this);
                aaPenEditorPage.UpdateChartControl(m_chartControl, m_penData, this, Servers);
                aaTrendAppearanceEditorPage.UpdateChartControl(m_chartControl, m_appearanceData, this);
                InitializeProperties();
            }
           
        }

        /// <summary>
        /// Reads the layout written by Save, in the same order: version, pen count, pens, options,
        /// appearance, plot image, suppress flag, opacity, thickness, selector height, server count
        /// and servers. Any change to one method must be mirrored in the other.
        /// </summary>
        void IWellKnownClientControl.Load(IBinaryReader reader)
        {
            int version = reader.ReadInt32();

            // A stream from a newer version is left unread and the defaults stay in place.
            // Versions up to 3 continue, and the version is passed to the options loader.
            if (version > LATEST_SERIALIZATION_VERSION)
            {
                return;
            }

            // Pens are created with the site's expression creator so their expressions can be
            // evaluated.
            IExpressionCreator ec = m_graphicSite.GetService(typeof(IExpressionCreator)) as IExpressionCreator;

            int itemCount = 0;
            itemCount = reader.ReadInt32();
            aaPenItem[] items = null;
            // Pens are read into a temporary array and only added to PenList after the servers are
            // loaded.
            if (itemCount > 0)
            {
                items = new aaPenItem[itemCount];
                for (int i = 0; i < itemCount; i++)
                {
                    items[i] = new aaPenItem(ec, null, i);
                    items[i].Load(reader);
                }
            }

            m_optionsData.Version = version;
            m_optionsData.Load(reader);
            m_appearanceData.Load(reader);
    
            // Goes through the PlotImage setter, so the image is validated and an undo entry may
            // be recorded. An invalid path is logged and leaves the current value.
            PlotImage = reader.ReadString();
            m_suppressErrors = reader.ReadBoolean();

            // Each value is stored both in this control's field and on the chart control.
            ChartControl.PenUQRelativeOpacity = m_penUQRelativeOpacity = reader.ReadInt32();
            ChartControl.PenUQRelativeThickness = m_penUQRelativeThickness = reader.ReadInt32();
            ChartControl.PenSelectorHeight = m_penSelectorHeight = reader.ReadInt32();

           
            //read serverlist
            int noofServers = reader.ReadInt32();
            
            {
                try
                {
                    for (int i = 0; i < noofServers; i++)
                    {
                        // Each server record is read as a name string followed by the server's own
                        // Load. A server whose name is already registered is read but not added,
                        // so the first registration wins.
                        RTTServer server = new RTTServer(reader.ReadString());
                        server.Load(reader);
                        if (Servers.GetServer(server.Name) == null)
                        {
                            Servers.AddServer(server);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception here stops reading further servers and is only logged; the pen
                    // list is still filled afterwards.
                    Logger.LogError("Exception While Adding ServerList in IWellKnownClientControl.Load Method  " + ex.Message);
                }
            }

            try
            {
                // Pens with a PenID already in the list are skipped, so duplicates in the stream
                // keep the first occurrence.
                for (int i = 0; itemCount > 0 && i < items.Length; i++)
                {
                    if (!m_penData.PenList.ContainsKey(items[i].PenID))
                    {
                        m_penData.PenList.Add(items[i].PenID, items[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex.Message);
            }

            // Runtime instances build the chart later, in OnStartup; only the designer updates it
            // right after loading.
            if (IsDesignMode)
            {
                UpdateChartControlAll();
            }
        }
        /// <summary>
        /// Writes the counterpart of Load. The version always comes first and a pen count always
        /// follows, written as 0 when there is no pen data, so Load can read the stream back in the
        /// same order.
        /// </summary>
        void IWellKnownClientControl.Save(IBinaryWriter writer)
        {
           

            writer.Write(LATEST_SERIALIZATION_VERSION);

            if (m_penData != null && m_penData.PenList != null)
            {
                writer.Write(m_penData.PenList.Count);

                foreach (aaPenItem item in m_penData.PenList.Values)
                {
                    item.Save(writer);
                }
            }
            else
            {
                writer.Write(0);
            }

            // The options object is stamped with the current version before saving so the version
            // it records matches the header.
            m_optionsData.Version = LATEST_SERIALIZATION_VERSION;
            m_optionsData.Save(writer);
            m_appearanceData.Save(writer);
            
            writer.Write(m_plotImage);
            writer.Write(m_suppressErrors);
            writer.Write(m_penUQRelativeOpacity);
            writer.Write(m_penUQRelativeThickness);
            writer.Write(m_penSelectorHeight);

           

            //save serverlist

            int noofServers = Servers.Count;
            writer.Write(noofServers);
            {
                try
                {
                    // Servers are written in list order. A failing server stops the loop after the
                    // count has already been written, and the error is only logged.
                    for (int i = 0; i < Servers.Count; i++)
                    {
                        (Servers.Items[i] as RTTServer).Save(writer);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogInfo(ex.Message);
                }
            }


        }

        /// <summary>
        /// Applies translated pen names in enumeration order. The content is ignored unless its
        /// count equals the number of entries in the runtime pens list. At runtime each rename also
        /// updates the matching chart item; in design mode the whole pen list is pushed to the
        /// chart once at the end.
        /// </summary>
        void IWellKnownClientControl.SetLocalizedContent(Dictionary<int, string> content)
        {
            if (content == null || content.Count != pens.Count)
            {
                return;
            }

            int index = 0;

            foreach (aaPenItem item in m_penData.PenList.Values)
            {
                if (!GraphicSite.DesignMode)
                {
                    UpdateTrendItem(item.PenID, content[index]);
                }

                item.PenName = content[index];
                index++;
            }

            if (GraphicSite.DesignMode)
            {
                aaPenEditorPage.UpdateChartControl(m_chartControl, m_penData, this, Servers);
            }
        }
        /// <summary>
        /// Renames every chart item whose pen has this PenID and refreshes its editor cell. It
        /// assumes all chart items are aaTrendItem.
        /// </summary>
        private void UpdateTrendItem(String penID, string newName)
        {
            foreach (ITrendItemImpl item in ChartControl.Items)
            {
                if (penID == (item as aaTrendItem).PenData.PenID)
                {
                    (item as aaTrendItem).PenData.PenName = newName;
                    m_chartControl.UpdateItemEditor(item as aaTrendItem, newName, aaChartControl.aaPropertyType.PenName);
                }
            }
        }

        void IWellKnownClientControl.Load(XmlNode node)
        {
        }
        void IWellKnownClientControl.Save(XmlDocument doc, XmlNode nodeIn)
        {
        }
        #endregion Persistence

        #endregion Configurations and Persistence

        #endregion IWellKnownClientControl Implementation

        internal IGraphicSite GraphicSite
        {
            get
            {
                return m_graphicSite;
            }
        }

        private void FeedMockData(double MinVal, double MaxVal, long Duration, aaPenItem TempPenItem, int RandomNo)
        {
            try
            {
                double sinVal = 0d;
                double cosVal = 0d;


                // Example: max 100, min 0, RandomNo 6 gives 93 at the start and 7 at the end.
                sinVal = MaxVal - (1 + RandomNo);
                cosVal = MinVal + (1 + RandomNo);

                Logger.LogTrace("PenName : " + TempPenItem.PenName + "DataPoint1 : " + sinVal + "DataPoint2 : " + cosVal);
                TempPenItem.RTDataRowList.Add(new RTDataRow(m_chartControl.StartTime.ToUniversalTime(), TempPenItem.Expression, sinVal, sinVal.ToString(), 192, 0, 192, 0, 0));
                TempPenItem.RTDataRowList.Add(new RTDataRow(m_chartControl.EndTime.ToUniversalTime(), TempPenItem.Expression, cosVal, cosVal.ToString(), 192, 0, 192, 0, 0));
            }

            catch (Exception ex)
            {
                Logger.LogInfo("Exception in FeedMockData  :" + ex.Message); ;
            }


        }


        #region ITrendContainer Members

        public event DataSetForTrendFetchedEventHandler OnDataSetForTrendFetched
        {
            add { m_dataSetForTrendFetched += value; }
            remove { m_dataSetForTrendFetched -= value; }
        }

        /// <summary>
        /// Invoked with a null sender, so handlers must not rely on the sender.
        /// </summary>
        public void RaiseOnDataSetForTrendFetched()
        {
            if (m_dataSetForTrendFetched != null)
            {
                m_dataSetForTrendFetched(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called by the chart when it wants rows. It returns null while history is still loading
        /// or a worker is needed. Otherwise it returns the pens list with each pen's pending rows
        /// appended. Exceptions are logged and also produce null.
        /// </summary>
        SortedList ITrendContainer.GetDataSetForTrend()
        {
            SortedList item = null;

            try
            {
                if (!CallHistoryDataUpdate())
                {
                    item = null;
                    return item;
                }


               item = AssignAndDrawLiveData();
             
            }

            catch (Exception ex)
            {
                Logger.LogInfo("Unable to perform GetDataSetForTrend :" + ex.Message); ;
            }



            return item;

        }

        /// <summary>
        /// In design mode it always feeds mock rows and returns true. At runtime it returns false
        /// while the chart is being built or a worker thread is alive. If history is dirty, it
        /// starts a worker and clears the flag, and returns false if that worker is already
        /// running. It returns true only when no load is needed or in progress.
        /// </summary>
        private bool CallHistoryDataUpdate()
        {
            bool blnflag = true;

            if (m_graphicSite.DesignMode)
            {
                // Duration in seconds, passed through to FeedMockData.
                long duration = ChartControl.TimeRangePicker.DurationMS / 1000;
                int mockPenItemCount = PenData.PenList.Count;
                int mockPenItemIndex = 0;

                double maxValInMockData = 0d;
                double minValInMockData = 100d;

                foreach (aaPenItem tempPenItem in PenData.PenList.Values)
                {
                   maxValInMockData = aaPenEditorPage.GetMaxValue(PenData, tempPenItem.Expression, this);

                    minValInMockData = aaPenEditorPage.GetMinValue(PenData, tempPenItem.Expression, this);

                    FeedMockData(minValInMockData, maxValInMockData, duration, tempPenItem, mockPenItemIndex);

                    // Each pen gets an offset 6 larger than the previous one, so pen k uses
                    // max-(1+6k) and min+(1+6k). Example: first pen 99/1 and second pen 93/7 on a
                    // 0..100 range.
                    mockPenItemIndex += 6;
                }
            }
            else
            {
                // IsAlive also holds while the worker itself is inside Invoke, so any pull made
                // from the worker's callback also takes this branch.
                if (m_inInitialRuntimeChartUpdate || (m_updateHistoryThread != null && m_updateHistoryThread.IsAlive))
                {
                    return false;
                }

                if (m_isDirty)
                {
                    UpdateHistoryDataAsync();
                    m_isDirty = false;

                    // Thread start is asynchronous, so in most cases the new thread is already
                    // alive here and the caller gets null until the worker calls back.
                    if (m_updateHistoryThread != null && m_updateHistoryThread.IsAlive)
                    {
                        return false;
                    }
                }
            }

            return blnflag;
        }


        /// <summary>
        /// Runs on the UI thread when a dataset request completes. For each pen in the request that
        /// is waiting for a first load, it selects that pen's rows by tag name and sorts them by
        /// time. It then replaces the pen's rows with them, keeps only newer backup rows, and
        /// appends those after the history. The request's data is cleared at the end whether or not
        /// anything was copied.
        /// </summary>
        private void CopyInSQLDataFromRequest(aaTrendDataRequest req)
        {
            aaPenItem aaitem = null;
            // RetrieveCompleted is set by the provider completion handler; incomplete or null
            // requests fall through to DisposeRequest.
            if (req != null && req.RetrieveCompleted)
            {
                foreach (aaTrendItem item in req.TrendItems)
                {
                    aaitem = PenData.PenList[item.PenData.PenID];
                    // Pens already loaded are left alone, so a late duplicate completion cannot
                    // overwrite newer rows.
                    if (aaitem.IsFirstTime)
                    {
                        if (aaitem.TagNameIsExpression)
                        {
                            continue;
                        }

                        // Only the first table is read; it holds rows for every tag in the
                        // request, which is why a per-pen RowFilter is applied.
                        DataView objDV = req.DataSet.Tables[0].DefaultView;

                        // The filter name is chosen by priority: a history tag equal to the live
                        // expression under a known owning object, then a subscribed history-tag
                        // expression's current value, then another relative reference, and finally
                        // the plain history tag. Example: "me.PV" with owning object Tank1 filters
                        // on aaN='Tank1.PV'.
                        if (aaitem.HistTagStr.Equals(aaitem.Expression) && m_chartControl.OwningObjectName != null && m_chartControl.OwningObjectName.Length > 0)
                        {
                            objDV.RowFilter = "aaN=" + aaQueryBuilder.PlainSingleQuote(GetValidHistoryTagname(aaitem));
                        }
                        else if (HistoryTagCanBeSubscribed(aaitem) && aaitem.HistTagExp.Value != null)
                        {
                            objDV.RowFilter = "aaN=" +aaQueryBuilder.PlainSingleQuote(aaitem.HistTagExp.Value.String);
                        }
                        else if (HistoryTagHasRelRefs(aaitem))
                        {
                            objDV.RowFilter = "aaN=" + aaQueryBuilder.PlainSingleQuote(GetValidHistoryTagname(aaitem));
                        }
                        else
                        {
                            objDV.RowFilter = "aaN=" + aaQueryBuilder.PlainSingleQuote(aaitem.HistTagStr);
                        }

                       
                        // Only the first row copied for a pen carries flag 1; later rows carry 0.
                        int flag = s_flagColumnFirstRecord;

                        if (objDV.Count > 0)
                        {
                            try
                            {
                                // The lock is on the pen's row list, which CopyLGHData also locks,
                                // so two history copies for the same pen cannot interleave.
                                Monitor.Enter(aaitem.RTDataRowList);
                                ClearPenDataSet(aaitem);
                               
                                // Rows are sorted by time so the last row marks the end of the
                                // history, which RemoveRedundantRowsFromBackupTable compares
                                // against.
                                objDV.Sort = "aaT";

                                foreach (DataRowView row in objDV)
                                {
                                    try
                                    {
                                        aaitem.RTDataRowList.Add(new RTDataRow((DateTime)row["aaT"],
                                           aaitem.Expression, Convert.ToDouble(row["aaDV"]), Convert.ToString(row["aaSV"]), (int)row["aaQ"],
                                          Convert.ToInt32(row["aaIQ"]), (int)row["aaQD"], Convert.ToInt32(row["aaS"]), flag));
                                    }
                                    catch
                                    {

                                    }
                                    // The flag is cleared after the first row even when that row
                                    // failed to convert and was skipped, so the flagged row may be
                                    // missing.
                                    flag = 0;
                                }

                                // This order matters: trimming uses the last history row, and the
                                // merge checks IsFirstTime, which is still true at this point.
                                // Clearing IsFirstTime before the merge would stop backup rows
                                // from being appended.
                                RemoveRedundantRowsFromBackupTable(aaitem);
                                MergeBackupTableForPenItem(aaitem);

                                aaitem.IsFirstTime = false;
                            }
                            finally
                            {
                                Monitor.Exit(aaitem.RTDataRowList);
                            }
                        }
                    }
                }
            }
            // Clears the dataset and request lists so the next BuildRequestsForRTT starts empty;
            // any failure is logged inside DisposeRequest.
            DisposeRequest(req);
        }



        /// <summary>
        /// The file-history counterpart of CopyInSQLDataFromRequest, run on the UI thread. It
        /// converts each best-fit record into a row with good quality (192), flagging only the
        /// first. It then empties the source list, trims the backup, appends newer backup rows and
        /// marks the pen as loaded.
        /// </summary>
        private void CopyLGHData(List<aaTrendDataRec> lst, aaPenItem penItem)
        {
            try
            {
                lock (penItem.RTDataRowList)
                {
                    // Copy directly
                    penItem.DataList = lst;
                    // As in the dataset path, only the first copied row gets flag 1.
                    int flag = s_flagColumnFirstRecord;
                    ClearPenDataSet(penItem);
                    foreach (aaTrendDataRec recOld in penItem.DataList)
                    {
                        //flag only set for the first record
                        penItem.RTDataRowList.Add(new RTDataRow(recOld.Time, penItem.Expression, recOld.Value, recOld.Value.ToString(), 192, 0, 192, 0, flag));
                        flag = 0;
                    }

                    // The caller's list is emptied after copying, since DataList refers to the
                    // same list object.
                    penItem.DataList.Clear();
                    RemoveRedundantRowsFromBackupTable(penItem);
                    MergeBackupTableForPenItem(penItem);

                    // Cleared after MergeBackupTableForPenItem, which only merges while
                    // IsFirstTime is still true.
                    penItem.IsFirstTime = false;
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
            }

        }


        /// <summary>
        /// Appends each pen's pending rows to its entry in pens, then clears the pending rows of
        /// every pen queued for retrieval. Each row is therefore handed to the chart once. The
        /// returned list is the shared pens field itself.
        /// </summary>
        private SortedList AssignAndDrawLiveData()
        {
       

            try
            {
                foreach (aaPenItem objPenItem in PenData.PenList.Values)
                {
                    // Expects every pen in PenList to have an entry in pens. A missing entry
                    // throws, and the exception is logged and stops the loop.
                    List<RTDataRow> tmpLst = (List<RTDataRow>)pens[objPenItem.PenID];
                    tmpLst.AddRange(objPenItem.RTDataRowList);
                }
                // Clearing only touches pens in RTTItemsForRetrieval; pens not queued keep their
                // pending rows.
                ClearAllPensDataSet();
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Can not perform AssignAndDrawLiveData() : " + ex.Message);
            }

            return pens;
          
        }

        /// <summary>
        /// Each pen is cleared inside its own try, so one failure does not stop the rest.
        /// </summary>
        private void ClearAllPensDataSet()
        {
            aaPenItem aaitem = null;
            foreach (aaRTTrendItem item in m_chartControl.RTTItemsForRetrieval)
            {
                try
                {
                    aaitem = PenData.PenList[item.PenData.PenID];
                    if (aaitem != null)
                    {

                        ClearPenDataSet(aaitem);


                    }
                }
                catch (Exception ex)
                {
                    Logger.LogInfo("GetDataSetForTrend failed to clear rows: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears only the pending live rows; BackupList is kept so it can be merged after the next
        /// history load.
        /// </summary>
        private void ClearPenDataSet(aaPenItem penItem)
        {
            if (penItem.RTDataRowList != null)
            {
                penItem.RTDataRowList.Clear();
            }
           
        }


        #endregion

        #region Cache Related functions
        internal List<aaTrendDataRec> GetMemoryCacheForTag(string tagName)
        {
            List<aaTrendDataRec> lstvalues = null;
            return lstvalues;
        }

        #endregion Cache Helper Functions


        #region Data Update functions

        /// <summary>
        /// Starts UpdateHistorianData on a new foreground thread, passing this control as its
        /// argument; the thread reference is what CallHistoryDataUpdate checks.
        /// </summary>
        internal void UpdateHistoryDataAsync()
        {
            m_updateHistoryThread = new Thread(new ParameterizedThreadStart(UpdateHistorianData));
            m_updateHistoryThread.Start(this);
        }

        #endregion Data Update functions


        #region ICOMDisposable Members
        /// <summary>
        /// COM hosts release the control through this path, which runs the full Dispose.
        /// </summary>
        void ICOMDisposable.COMDispose()
        {
            Dispose(true);
        }

        #endregion
        #region IUndoRedo Members

        /// <summary>
        /// Called by the undo service when it drops a stored value. Pen data disposes each pen, and
        /// the option and appearance objects dispose themselves. Other property names hold plain
        /// values and need nothing.
        /// </summary>
        void IUndoRedo.Dispose(object property, object value)
        {
            string propertyName = (string)property;
            if (propertyName == PEN_CONFIG_NAME)
            {
                if ((value as aaPenEditorData).PenList != null)
                {
                    foreach (aaPenItem penData in (value as aaPenEditorData).PenList.Values)
                    {
                        penData.Dispose();
                    }
                }
            }
            else if (propertyName == TREND_OPTION_CONFIG_NAME)
            {
                (value as aaTrendOption).Dispose();
            }
            else if (propertyName == TREND_APPEARENCE_CONFIG_NAME)
            {
                (value as aaTrendAppearance).Dispose();
            }
        }

        /// <summary>
        /// Restores a value taken from the undo or redo stack. Configuration objects go back
        /// through their undo-aware properties and are pushed into the chart again. The scalar
        /// properties go through their public setters, which record the value being replaced so the
        /// step can be redone.
        /// </summary>
        void IUndoRedo.ProcessUndoRedo(object property, object value)
        {
            string propertyName = (string)property;
            switch (propertyName)
            {

                case PEN_CONFIG_NAME:
                    // Assigning through PenData records the current pens as a new undo entry
                    // before the restored ones take their place.
                    this.PenData = (aaPenEditorData)value;
                    aaPenEditorPage.UpdateChartControl(m_chartControl, this.PenData, this, Servers);
                    break;

                case TREND_OPTION_CONFIG_NAME:
                    TrendOptionData = (aaTrendOption)value;
                    aaTrendOptionEditorPage.UpdateChartControl(m_chartControl, TrendOptionData, this);
                    break;

                case TREND_APPEARENCE_CONFIG_NAME:
                    TrendAppearanceData = (aaTrendAppearance)value;
                    aaTrendAppearanceEditorPage.UpdateChartControl(m_chartControl, TrendAppearanceData, this);
                    break;

                case PLOTIMAGE_NAME:
                    // The PlotImage setter already refreshes the chart; the extra refreshes also
                    // repaint this control.
                    PlotImage = (string)value;
                    m_chartControl.PlotImage = PlotImage;
                    m_chartControl.Refresh();
                    Refresh();
                    break;

                case SUPPRESSERRORS_NAME:
                    SuppressErrors = (bool)value;
                    break;

                case PENUQRELATIVEOPACITY_NAME:
                    PenUQRelativeOpacity = (int)value;
                    break;

                case PENUQRELATIVETHICKNESS_NAME:
                    PenUQRelativeThickness = (int)value;
                    break;

                case PENSELECTORHEIGHT_NAME:
                    PenSelectorHeight = (int)value;
                    m_chartControl.Refresh();
                    break;

            }
        }

        /// <summary>
        /// The setter hands the old object to the undo service, or disposes it when there is none.
        /// It then swaps in the new value and asks the status service to update when the error
        /// state changed. The old object is therefore never disposed while the undo service still
        /// holds it.
        /// </summary>
        internal aaTrendOption TrendOptionData
        {
            get
            {
                return m_optionsData;
            }

            set
            {
                bool hasErrors = m_optionsData.HasErrors;
                if (m_UndoRedoService != null)
                {
                    m_UndoRedoService.AddUndoRedo(TREND_OPTION_CONFIG_NAME, m_optionsData, String.Empty, this);
                }
                else
                {
                    m_optionsData.Dispose();
                }
                m_optionsData = value;
                // m_StatusService is used without a null check, so a site that has no status
                // service must not change the error state.
                if (m_optionsData.HasErrors != hasErrors)
                {
                    m_StatusService.Update();
                }
            }
        }

        /// <summary>
        /// Same pattern as TrendOptionData, for appearance data.
        /// </summary>
        internal aaTrendAppearance TrendAppearanceData
        {
            get
            {
                return m_appearanceData;
            }
            set
            {
                bool hasErrors = m_appearanceData.HasErrors;
                if (m_UndoRedoService != null)
                {
                    m_UndoRedoService.AddUndoRedo(TREND_APPEARENCE_CONFIG_NAME, m_appearanceData, String.Empty, this);
                }
                else
                {
                    m_appearanceData.Dispose();
                }
                m_appearanceData = value;
                
                if (m_appearanceData.HasErrors != hasErrors)
                {
                    m_StatusService.Update();
                }
            }
        }

        /// <summary>
        /// Same pattern for pens, except that without undo each old pen is disposed one by one,
        /// because the editor data object has no Dispose of its own here.
        /// </summary>
        internal aaPenEditorData PenData
        {
            get
            {
                return m_penData;
            }
            set
            {
                bool hasErrors = m_penData.HasErrors;
                if (m_UndoRedoService != null)
                {
                    m_UndoRedoService.AddUndoRedo(PEN_CONFIG_NAME , m_penData, String.Empty, this);
                }
                else
                {
                    //Dispose the existing data if it's not our responsability to dispose
                    foreach (aaPenItem item in m_penData.PenList.Values)
                    {
                        item.Dispose();
                    }
                }
                m_penData = value;
                if (m_penData.HasErrors != hasErrors)
                {
                    m_StatusService.Update();
                }
            }
        }

        internal IFormatProvider Provider
        {
            get
            {
                return _provider;
            }
        }

        internal aaChartControl ChartControl
        {
            get
            {
                return m_chartControl;
            }
        }

        internal IExpressionSubscription SubscriptionService
        {
            get
            {
                return m_SubscriptionService;
            }
        }

        /// <summary>
        /// Created lazily. InitializeComponent reads it before the constructor body runs, which is
        /// what creates the list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal RTTServers Servers
        {
            get
            {
                if (m_servers == null)
                {
                    m_servers = new RTTServers(false, true);
                }
                return m_servers;
            }
        }

       
        #endregion


        /// <summary>
        /// Builds a history tag for the named server. It returns null for a null tag name, an
        /// unknown server, or any exception. A tag with an UNDEFINED type is treated as ANALOG.
        /// </summary>
        internal aaTag CreateTagForRTT(string serverName, string tagName)
        {
            aaTag historyTag = null;

            try
            {
                if (tagName == null)
                {
                    return null;
                }



                RTTServer server = Servers.GetServer(serverName);

                if (server == null)
                {
                    return null;
                }

                historyTag = new aaTag(tagName, server);

                if (historyTag != null && historyTag.TypeAsTagType == aaTagType.UNDEFINED)
                {
                    historyTag.TypeAsTagType = aaTagType.ANALOG;
                }
            }
            catch
            {
                historyTag = null;
            }
            return historyTag;
        }

        #region Private Helper Methods

        /// <summary>
        /// Gets the server list XML element for the configuration.
        /// </summary>
        /// <param name="serverLists">XML element contains the server lists.</param>
        /// <returns>XML element contains the server list of interest.</returns>
        private XmlElement FindServerList(XmlElement serverLists)
        {
            // Builds an XPath such as serverList[not(@KEY)] when there is no persistence key, or
            // serverList[@KEY='k1'] for key k1. The key is inserted between single quotes as it
            // is.
            StringBuilder xpath = new StringBuilder("serverList[");
            if (m_persistenceKey == null)
            {
                xpath.Append("not(@KEY)");
            }
            else
            {
                xpath.Append("@KEY='").Append(m_persistenceKey).Append('\'');
            }
            xpath.Append("]");

            return (XmlElement)serverLists.SelectSingleNode(xpath.ToString());
        }

        /// <summary>
        /// Adds the nine columns that CopyInSQLDataFromRequest reads: time, name, double and string
        /// value, three quality fields, status and flags. Any exception, such as adding the columns
        /// a second time, is swallowed.
        /// </summary>
        internal static void CreateTableColumns(DataTable dt)
        {
            try
            {
                // add columns the client HistData.dll
                dt.Columns.Add("aaT", Type.GetType("System.DateTime"));
                dt.Columns.Add("aaN", Type.GetType("System.String"));
                dt.Columns.Add("aaDV", Type.GetType("System.Double"));
                dt.Columns.Add("aaSV", Type.GetType("System.String"));
                dt.Columns.Add("aaQ", Type.GetType("System.Int32"));
                dt.Columns.Add("aaIQ", Type.GetType("System.Int32"));
                dt.Columns.Add("aaQD", Type.GetType("System.Int32"));
                dt.Columns.Add("aaS", Type.GetType("System.Int32"));
                dt.Columns.Add("aaFLAGS", Type.GetType("System.Int32"));
            }
            catch
            { }
        }

        /// <summary>
        /// Empties the first table, the table collection, the dataset, and the request's tag and
        /// item lists. It assumes at least one table exists when Tables is not null. Failures,
        /// including a null request, are logged.
        /// </summary>
        private void DisposeRequest(aaTrendDataRequest request)
        {
            try
            {
                if (request.DataSet != null && request.DataSet.Tables != null)
                {
                    request.DataSet.Tables[0].Rows.Clear();
                    request.DataSet.Tables.Clear();
                    request.DataSet.Clear();
                }



                request.Tags.Clear();
                request.TrendItems.Clear();
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Unable to DisposeRequests: " + ex.Message);
            }
        }

        /// <summary>
        /// Worker-thread body. It logs on to servers when this is the first load or a refresh, then
        /// pulls file-based history synchronously and issues dataset requests asynchronously.
        /// Finally it hands control back to the UI thread. The flags in finally are reset even when
        /// a step throws.
        /// </summary>
        private void UpdateHistorianData(object data)
        {
            TrendClient item;
            Action LHistorianDataSetCompleted = null;
            item = (TrendClient)data;

            // Lets the chart know a history load is in progress for the duration of this method.
            item.ChartControl.InHistoryDataUpdateThread = true;
            // A dirty chart forces the log-on and reload pass just like a user refresh.
            if (item.ChartControl.Dirty)
            {
                m_refreshRuntimeHistoryUpdate = true;
            }

            try
            {



                if (m_inInitialRuntimeHistoryUpdate || m_refreshRuntimeHistoryUpdate)
                {
                    LogOnToServersAndMergeBackupTable();
                }

                // File-based history is fetched first and copied through Invoke. The dataset
                // requests that follow complete later through
                // m_dsProvider_HistorianDataSetCompleted.
                UpdateLGHData();
                UpdateInSQLData();

                if (m_chartControl.FreezeModeOn)
                {
                    // In freeze mode the thread reference is dropped before returning, so
                    // CallHistoryDataUpdate no longer sees a live worker. The fetched event is
                    // then posted with BeginInvoke, which does not wait.
                    m_updateHistoryThread = null;

                    if (LHistorianDataSetCompleted == null)
                    {
                        LHistorianDataSetCompleted = () => { RaiseOnDataSetForTrendFetched(); };
                    }

                    BeginInvoke(LHistorianDataSetCompleted);
                }
                else
                {
                    // Otherwise the worker blocks until the UI thread has run GetDataSet, which
                    // asks the chart to pull rows.
                    Invoke(m_getDataSetForTrendHandler);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Exception in UpdateHistorian Data :" + ex.Message);
                Logger.LogInfo("Historian Data Can't be Intialised");

                // After an error, dirty is cleared so the next pull does not immediately start
                // another failing load.
                m_isDirty = false;
            }
            finally
            {

                m_inInitialRuntimeHistoryUpdate = false;
                m_refreshRuntimeHistoryUpdate = false;
                item.ChartControl.InHistoryDataUpdateThread = false;
            }
        }
        
        /// <summary>
        /// Reads the file version of the history file library in the given folder and compares its
        /// first numeric part. Example: "672.0.1" gives 672 and passes; "671.5" gives 671 and
        /// fails. A missing file or an unparsable part leaves 0, which also fails.
        /// </summary>
        private bool CheckFileVersion(string folder)
        {
            int iFileVersion = 0;
            try
            {
                var strFilePath = Path.Combine(folder, "ITHistoryFile.dll");
                var strCurrentVersion = FileVersionInfo.GetVersionInfo(strFilePath).FileVersion;
                if (!string.IsNullOrWhiteSpace(strCurrentVersion))
                {
                    var fileVersions = strCurrentVersion.Split('.');
                    //only the first part of the FileVersion is used for comparison
                    int.TryParse(fileVersions[0], out iFileVersion);
                }
            }
            catch(Exception ex)
            {
                Logger.LogWarning("CheckFileVersion exception: " + ex.Message);
            }
            
            if (iFileVersion <= 671)
            {
                // The static flag makes every later UpdateLGHData return at once for the rest of
                // the process.
                m_oldVersionITHistoricalFile = true;
                Logger.LogWarning("Trend Client in InTouch application contains old version of ITHistoryFile.dll. Trend Client cannot read data from InTouch history files. Undeploy this InTouch application and redeploy it again will resolve this issue.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each ITHistorical pen that needs a first load, it makes sure the shared service
        /// process is running. It requests best-fit buckets for the chart's time range, expands
        /// each bucket into up to four time-ordered records, and copies them on the UI thread. Any
        /// exception ends the whole pass and is logged.
        /// </summary>
        private void UpdateLGHData()
        {
            try
            {
                // Set by CheckFileVersion; once true, file-based history is never requested again
                // in this process.
                if (m_oldVersionITHistoricalFile)
                {
                    return;
                }
                bool started = false;
                foreach (aaPenItem penItem in PenData.PenList.Values)
                {
                    // The shared list is emptied at the start of each pen so a pen that does not
                    // qualify leaves no records behind.
                    if (LGHlist != null)
                    {
                        if (LGHlist.GetRecordCount() > 0)
                        {
                            LGHlist.ClearList();
                        }
                    }

                    if (penItem.HistServerType == aaServerType.ITHistorical &&
                        penItem.IsFirstTime &&
                        penItem.TagNameIsExpression == false &&
                        m_dsProvider != null)
                    {
                        // The process handle is static, so only the first qualifying pen in the
                        // process starts the service; later calls reuse it.
                        if (m_processItHistorySvc == null)
                        {
                            ProcessStartInfo psInfo = new ProcessStartInfo();
                            var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                            // A too-old library ends the whole method, not just this pen.
                            if (!CheckFileVersion(dir))
                            {
                                return;
                            }

                            psInfo.FileName = Path.Combine(dir, "ITHistoryFileSvc.exe");
                            psInfo.CreateNoWindow = true;
                            psInfo.UseShellExecute = false;

                            // With OS major version 5 the service's I/O is not redirected, and
                            // start-up and shutdown rely on sleeping and closing the window.
                            // Otherwise stdin and stdout are redirected so the control can wait
                            // for a ready line and later send a shutdown line.
                            m_isWinXPor2003 = Environment.OSVersion.Version.Major == 5;
                            if (!m_isWinXPor2003) //except Win XP or  Win2003
                            {
                                psInfo.RedirectStandardInput = true;
                                psInfo.RedirectStandardOutput = true;
                            }

                            try
                            {
                                m_processItHistorySvc = Process.Start(psInfo);
                                if (m_processItHistorySvc != null)
                                {
                                    if (m_isWinXPor2003)
                                    {
                                        //for XP, 2003, wait WCF service instance is created  
                                        Thread.Sleep(XP2003WCFWAITINTERVAL); 
                                    }
                                    else
                                    {
                                        // Blocks the worker until the service writes its first
                                        // line of output.
                                        m_processItHistorySvc.StandardOutput.ReadLine();
                                    }

                                    // The exit handler stops the service when the application
                                    // domain's process exits.
                                    AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
                                }

                                // Marks that this call started the service, which allows the retry
                                // loop below. It is true even if Process.Start returned null.
                                started = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogWarning("Exception while starting the ITHistoryFileSvc: " + ex.Message);
                            }
                        }

                        // Asks for width × quality buckets. Example: a 500-pixel-wide chart with a
                        // factor of 2 requests 1000 buckets for the pen's tag and UNC path.
                        ushort quality = aaTrendDataBestFitList.GetChartQualityFactor();
                        LGHlist = m_dsProvider.GetHistorianFileForTagBestFitData(penItem.HistTagStr, this.ChartControl.StartTime,this.ChartControl.EndTime, this.ChartControl.Width*quality, penItem.UNCPath);

                        if (LGHlist == null && m_isWinXPor2003)
                        {
                            if (started)
                            {
                                // Retries only on OS major version 5 and only on the call that
                                // just started the service. It makes up to 5 more attempts, one
                                // second apart, and stops at the first non-null result.
                                for (int counter = 0; counter < XP2003WCFRETRYTIMES && LGHlist == null; counter++)
                                {
                                    //keep trying to consume WCF service instance until it is created 
                                    Thread.Sleep(XP2003WCFWAITINTERVAL);                                        
                                    LGHlist = m_dsProvider.GetHistorianFileForTagBestFitData(penItem.HistTagStr, this.ChartControl.StartTime, this.ChartControl.EndTime, this.ChartControl.Width*quality, penItem.UNCPath);
                                }
                            }
                        }
                        List<aaTrendDataRec> lstLGHData = new List<aaTrendDataRec>();

                        if (LGHlist != null)
                        {
                            int recordCount = LGHlist.GetRecordCount();
                            if (recordCount > 0)
                            {
                                for (int counter = 0; counter < recordCount; counter++)
                                {
                                    aaTrendDataBestFit objTrendDataBestFit = LGHlist.GetAt(counter);

                                    // Empty buckets add nothing. A bucket with one value adds only
                                    // its first value; with more than one, it adds first, the min
                                    // and max in time order, then last.
                                    if (objTrendDataBestFit.m_numValuesSeen > 0)
                                    {
                                        lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_firstValue,
                                            objTrendDataBestFit.m_firstValueTime));
                                        if (objTrendDataBestFit.m_numValuesSeen > 1)
                                        {
                                            //Min and max are added in time order between the first and the last sample
                                            if (objTrendDataBestFit.m_minValueTime < objTrendDataBestFit.m_maxValueTime)
                                            {
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_minValue,
                                                    objTrendDataBestFit.m_minValueTime));
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_maxValue,
                                                    objTrendDataBestFit.m_maxValueTime));
                                            }
                                            else if (objTrendDataBestFit.m_minValueTime > objTrendDataBestFit.m_maxValueTime)
                                            {
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_maxValue,
                                                    objTrendDataBestFit.m_maxValueTime));
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_minValue,
                                                    objTrendDataBestFit.m_minValueTime));
                                            }
                                            // If min and max happen to be in the same timestamp
                                            else if (objTrendDataBestFit.m_minIndex < objTrendDataBestFit.m_maxIndex)
                                            {
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_minValue,
                                                    objTrendDataBestFit.m_minValueTime));
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_maxValue,
                                                    objTrendDataBestFit.m_maxValueTime));
                                            }
                                            else if (objTrendDataBestFit.m_minIndex > objTrendDataBestFit.m_maxIndex)
                                            {
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_maxValue,
                                                    objTrendDataBestFit.m_maxValueTime));
                                                lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_minValue,
                                                    objTrendDataBestFit.m_minValueTime));
                                            }
                                            // The last value closes every multi-value bucket.
                                            // Example: first 10 at t1, max 9 at t2, min 2 at t3,
                                            // last 5 at t4 gives 10, 9, 2, 5. When min and max
                                            // share both time and index, only first and last are
                                            // added.
                                            lstLGHData.Add(new aaTrendDataRec(LGHlist.m_tagName, objTrendDataBestFit.m_lastValue,
                                                objTrendDataBestFit.m_lastValueTime));
                                        }
                                    }
                                }
                            }
                        }


                        try
                        {
                            // Copying on the UI thread keeps RTDataRowList changes on the same
                            // thread as the live callbacks, which do not lock.
                            if (InvokeRequired)
                            {
                                Invoke(m_lghRetrievalCompletedHandler, new object[] { lstLGHData, penItem });
                            }
                            else
                            {
                                m_lghRetrievalCompletedHandler(lstLGHData, penItem);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogInfo(" Exception in LGHRetrievalCompleted:" + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Exception in UpdateLGHData Data :" + ex.Message);
            }
        }

        /// <summary>
        /// Stops the shared service when the application domain's process exits. With OS major
        /// version 5 it closes the window or kills the process, ignoring errors. Otherwise it
        /// writes the line "E" to the service's redirected input. The static handle is then
        /// cleared.
        /// </summary>
        private void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            if (m_processItHistorySvc != null && !m_processItHistorySvc.HasExited)
            {
                if (m_isWinXPor2003)
                {
                    try
                    {
                        if (!m_processItHistorySvc.CloseMainWindow())
                        {
                            m_processItHistorySvc.Kill();
                        }

                        m_processItHistorySvc.Close();
                    }
                    catch { }//Win xp,2003 doesn't support CloseMainWindow() method, ignore.
                }
                else
                {
                    m_processItHistorySvc.StandardInput.WriteLine("E");
                }
                m_processItHistorySvc = null;
            }
        }

        /// <summary>
        /// Target of m_getDataSetForTrendHandler; it calls back through the chart's container so
        /// the normal pull path runs on the UI thread.
        /// </summary>
        private void GetDataSet()
        {
            ChartControl.TrendContainer.GetDataSetForTrend();
        }
        /// <summary>
        /// Has the chart build one request per server and time range. Each request is then sent to
        /// the provider, using its position in the Requests list as its id. Results arrive
        /// asynchronously.
        /// </summary>
        private void UpdateInSQLData()
        {
            m_chartControl.BuildRequestsForRTT();

            if (m_dsProvider != null)
            {
                SortedList requests = m_chartControl.Requests;
                if (requests != null && requests.Count > 0)
                {
                    foreach (aaTrendDataRequest req in requests.Values)
                    {
                        aaRetrievalOptions ro = req.GetRetrievalOptions(m_chartControl);
                        // The completion handler looks requests up with GetByIndex on the same id,
                        // so Requests must stay unchanged until every completion has arrived.
                        int requestId = requests.IndexOfValue(req);

                        m_dsProvider.GetHistorianDataSet(requestId,
                             req.Server, ro, req.Tags,
                            req.StartTime, req.EndTime);
                    }
                }
            }

        }

        /// <summary>
        /// Replaces a leading relative prefix ("me.", "myengine.", "myplatform.", "myarea.",
        /// "mycontainer.") with the owning object name and a dot. Example: "Me.PV" with owner Tank1
        /// becomes "Tank1.pv"; the rest of the string is lower-cased. Names without such a prefix
        /// are returned unchanged.
        /// </summary>
        private string GetValidHistoryTagname(aaPenItem penItem)
        {
            string tagName = string.Empty;
            if (penItem.HistTagStr.ToLower().StartsWith("me."))
            { 
                tagName = penItem.HistTagStr.ToLower().Replace("me.", m_chartControl.OwningObjectName + ".");
            }
            else if (penItem.HistTagStr.ToLower().StartsWith("myengine."))
            { 
                tagName = penItem.HistTagStr.ToLower().Replace("myengine.", m_chartControl.OwningObjectName + ".");
            }
            else if (penItem.HistTagStr.ToLower().StartsWith("myplatform."))
            { 
                tagName = penItem.HistTagStr.ToLower().Replace("myplatform.", m_chartControl.OwningObjectName + ".");
            }
            else if (penItem.HistTagStr.ToLower().StartsWith("myarea."))
            { 
                tagName = penItem.HistTagStr.ToLower().Replace("myarea.", m_chartControl.OwningObjectName + ".");
            }
            else if (penItem.HistTagStr.ToLower().StartsWith("mycontainer."))
            { 
                tagName = penItem.HistTagStr.ToLower().Replace("mycontainer.", m_chartControl.OwningObjectName + ".");
            }
            else
            {
                tagName = penItem.HistTagStr;
            }

            return tagName;
        }

        /// <summary>
        /// Keeps only backup rows stamped at or after the last loaded history row, so live values
        /// already covered by history are not repeated. Example: history ending at t=5 and a backup
        /// at t=3, 5, 6 keeps 5 and 6. With no loaded rows the backup is left as it is.
        /// </summary>
        private void RemoveRedundantRowsFromBackupTable(aaPenItem penItem)
        {
            if (penItem.RTDataRowList.Count > 0)
            {
                List<RTDataRow> backupDataRows = new List<RTDataRow>();
                foreach (RTDataRow rows in penItem.BackupList)
                {
                    if (rows.Time >= penItem.RTDataRowList[penItem.RTDataRowList.Count - 1].Time)
                    {
                        backupDataRows.Add(rows);
                    }
                }
                penItem.BackupList.Clear();
                penItem.BackupList.AddRange(backupDataRows);
                backupDataRows.Clear();
                backupDataRows = null;
            }
        }

        /// <summary>
        /// Appends the remaining backup rows after the history rows. It acts only while IsFirstTime
        /// is still true, so callers must clear that flag afterwards.
        /// </summary>
        private void MergeBackupTableForPenItem(aaPenItem penItem)
        {
            if (penItem.IsFirstTime && penItem.BackupList.Count > 0)
            {
                foreach (RTDataRow rows in penItem.BackupList)
                {
                    penItem.RTDataRowList.Add(rows);
                }
            }
        }
        #endregion Private Helper Methods

        #region Cache CleanUp Functions
        /// <summary>
        /// Timer-driven trimming of each pen's backup list to rows at or after the chart's start
        /// time. The list is replaced only when more than one row would remain. Example: rows at
        /// t=1, 4, 8 with start 5 leave a single row, so all three are kept. With start 3, the rows
        /// at 4 and 8 remain.
        /// </summary>
        private void CleanupTheCache()
        {
            try
            {
                if (this.PenData != null && this.PenData.PenList != null && this.PenData.PenList.Count > 0)
                {
                    foreach (aaPenItem aaPenItem in this.PenData.PenList.Values)
                    {
                        if (aaPenItem.BackupList.Count > 1)
                        {
                            List<RTDataRow> backupDataRows = new List<RTDataRow>();

                            foreach (RTDataRow pendata in aaPenItem.BackupList)
                            {
                                if (pendata.Time >= ChartControl.StartTime)
                                {
                                    backupDataRows.Add(pendata);
                                }
                            }
                            if (backupDataRows.Count > 1)
                            {
                                aaPenItem.BackupList.Clear();
                                aaPenItem.BackupList.AddRange(backupDataRows);
                            }
                            backupDataRows.Clear();
                            backupDataRows = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("Failed to cleanup the cache. " + ex.Message);
            }
        }

        /// <summary>
        /// Skips cleanup while the site is in design mode; m_graphicSite must be set by Initialize
        /// before the first tick, 30 minutes after construction.
        /// </summary>
        void m_CacheCleanUpTimer_Tick(object sender, EventArgs e)
        {
            if (!m_graphicSite.DesignMode)
            {
                CleanupTheCache();
            }
        }
        #endregion Cache CleanUp Functions

        #region RTTrend Properties related functions

        /// <summary>
        /// Copies the context-menu flag from the options, then lets each of the seven property
        /// wrappers reload its values from the current configuration.
        /// </summary>
        private void InitializeProperties()
        {
            m_showContextMenu = m_optionsData.ShowContextMenu;
            ((IBaseProperty)m_chart).InitializeData();
            ((IBaseProperty)m_historySources).InitializeData();
            ((IBaseProperty)m_pen).InitializeData();
            ((IBaseProperty)m_plotArea).InitializeData();
            ((IBaseProperty)m_timeAxis).InitializeData();
            ((IBaseProperty)m_timeSelector).InitializeData();
            ((IBaseProperty)m_valueAxis).InitializeData();
        }

        /// <summary>
        /// Replaces the first dot-separated part with objectName and keeps only the second part.
        /// Example: "Me.PV.Raw" with Tank1 gives "Tank1.PV". A null reference gives an empty
        /// string.
        /// </summary>
        private string GetReferenceString(string reference, string objectName)
        {
            string[] tmpString;
            if (reference != null)
            {
                tmpString = reference.Split('.');
                tmpString[0] = objectName;
                return (tmpString[0] + "." + tmpString[1]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Undoes SubscribeExpressions in the same slot order, removing each map entry by the user
        /// data stored in that slot. The history-tag slot is undone only when it was subscribed. An
        /// exception at any step skips the remaining ones silently.
        /// </summary>
        internal void UnSubscribeExpressionsAll(aaPenItem item)
        {
            try
            {
                m_SubscriptionService.Unsubscribe(item.iTagNameExpHandle);
                m_penIndexMap.Remove(item.userData[0].ToString());

                m_SubscriptionService.Unsubscribe(item.iMinExpHandle);
                m_penIndexMap.Remove(item.userData[1].ToString());

                m_SubscriptionService.Unsubscribe(item.iMaxExpHandle);
                m_penIndexMap.Remove(item.userData[2].ToString());

                m_SubscriptionService.Unsubscribe(item.iDescHandle);
                m_penIndexMap.Remove(item.userData[3].ToString());

                m_SubscriptionService.Unsubscribe(item.iUnitsHandle);
                m_penIndexMap.Remove(item.userData[4].ToString());

                m_SubscriptionService.Unsubscribe(item.iHistSourceHandle);
                m_penIndexMap.Remove(item.userData[5].ToString());

                if (HistoryTagCanBeSubscribed(item))
                {
                    m_SubscriptionService.Unsubscribe(item.iHistTagHandle);
                    m_penIndexMap.Remove(item.userData[6].ToString());
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Subscribes all of a pen's expressions, the same as flag 0.
        /// </summary>
        internal void SubscribeExpressionsAll(aaPenItem item)
        {
            SubscribeExpressions(item, 0);
        }

        /// <summary>
        /// Subscribes a pen's expressions and records their user data. Flag 0 subscribes all of
        /// them, 1 only the tag name, 2 everything except the tag name. Each subscription takes the
        /// next counter value, maps it to the PenID and stores it in a fixed userData slot: 0 tag
        /// name, 1 min, 2 max, 3 description, 4 units, 5 history source, 6 history tag. Example:
        /// with the counter at 1 and no history-tag subscription, flag 0 uses 1..6 and leaves the
        /// counter at 7.
        /// </summary>
        internal void SubscribeExpressions(aaPenItem item,int flag)
        {
            try
            {
                if (flag == 0 || flag == 1)
                {
                    m_SubscriptionService.Subscribe(item.TagNameExpression, this, m_uniqueExpressionHandle, out item.iTagNameExpHandle);
                    // Map keys are the counter as a string, matching the lookup in
                    // OnExpressionDataChange. Adding a key that is already present throws, and the
                    // rest of the pen is then skipped and the error logged.
                    m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                    item.userData[0] = m_uniqueExpressionHandle;
                    m_uniqueExpressionHandle++;
                }

                if (flag == 0 || flag == 2)
                {
                    m_SubscriptionService.Subscribe(item.MinLimitExpression, this, m_uniqueExpressionHandle, out item.iMinExpHandle);
                    m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                    item.userData[1] = m_uniqueExpressionHandle;
                    m_uniqueExpressionHandle++;

                    m_SubscriptionService.Subscribe(item.MaxLimitExpression, this, m_uniqueExpressionHandle, out item.iMaxExpHandle);
                    m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                    item.userData[2] = m_uniqueExpressionHandle;
                    m_uniqueExpressionHandle++;

                    m_SubscriptionService.Subscribe(item.TagDescriptionEx, this, m_uniqueExpressionHandle, out item.iDescHandle);
                    m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                    item.userData[3] = m_uniqueExpressionHandle;
                    m_uniqueExpressionHandle++;

                    m_SubscriptionService.Subscribe(item.TagUnitsEx, this, m_uniqueExpressionHandle, out item.iUnitsHandle);
                    m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                    item.userData[4] = m_uniqueExpressionHandle;
                    m_uniqueExpressionHandle++;

                    m_SubscriptionService.Subscribe(item.HistSourceExp, this, m_uniqueExpressionHandle, out item.iHistSourceHandle);
                    m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                    item.userData[5] = m_uniqueExpressionHandle;
                    m_uniqueExpressionHandle++;

                    // The history tag is subscribed only when it is a relative, concatenated
                    // expression; otherwise slot 6 keeps its previous value.
                    if (HistoryTagCanBeSubscribed(item))
                    {
                        m_SubscriptionService.Subscribe(item.HistTagExp, this, m_uniqueExpressionHandle, out item.iHistTagHandle);
                        m_penIndexMap.Add(m_uniqueExpressionHandle.ToString(), item.PenID);
                        item.userData[6] = m_uniqueExpressionHandle;
                        m_uniqueExpressionHandle++;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.LogInfo(ex.Message);
            }            
        }
        
        internal void ActivateExpressionsAll(aaPenItem item)
        {
            ActivateExpressions(item,0);
        }
        
        /// <summary>
        /// Activates the handles obtained by SubscribeExpressions, using the same flag meanings. It
        /// must follow the subscription, and any exception is swallowed.
        /// </summary>
        internal void ActivateExpressions(aaPenItem item,int flag)
        {
            try
            {
                if (flag == 0 || flag == 1)
                {
                    m_SubscriptionService.Activate(item.iTagNameExpHandle);
                }

                if(flag == 0 || flag == 2)
                {
                    m_SubscriptionService.Activate(item.iMinExpHandle);

                    m_SubscriptionService.Activate(item.iMaxExpHandle);

                    m_SubscriptionService.Activate(item.iDescHandle);

                    m_SubscriptionService.Activate(item.iUnitsHandle);

                    m_SubscriptionService.Activate(item.iHistSourceHandle);

                    if (HistoryTagCanBeSubscribed(item))
                    {
                        m_SubscriptionService.Activate(item.iHistTagHandle);
                    }
                }
            }
            catch
            {
            }
        }

        #region Helper Methods

        /// <summary>
        /// True only for a history tag that starts with a relative prefix, contains "+", and parses
        /// as an expression. Example: me.Name + ".PV" qualifies, but plain me.PV does not.
        /// </summary>
        private bool HistoryTagCanBeSubscribed(aaPenItem item)
        {
            bool res = false;
            if (HistoryTagHasRelRefs(item))
            {
                if (item.HistTagStr.Contains("+") && item.HistTagExp.IsExpression)
                {
                    res = true;
                }
                
            }

            return res;
        }

        /// <summary>
        /// Case-insensitive prefix test for the five relative reference forms.
        /// </summary>
        private bool HistoryTagHasRelRefs(aaPenItem item)
        {
            return item.HistTagStr.ToLower().StartsWith("me.") || item.HistTagStr.ToLower().StartsWith("mycontainer.") ||
                   item.HistTagStr.ToLower().StartsWith("myarea.") || item.HistTagStr.ToLower().StartsWith("myplatform.") ||
                   item.HistTagStr.ToLower().StartsWith("myengine.");
        }

        #endregion

        #region Expression helper methods
        /// <summary>
        /// Applies a pending owning-object change. Every pen whose expression contains a relative
        /// prefix is flagged for a first load, its rows are cleared and its chart item is reset.
        /// When the history tag equals the expression, the tag is rebuilt for the new owner with
        /// "me." replaced, and the retrieval list is updated.
        /// </summary>
        private void UpdateOwningObjectChange()
        {
            aaTrendItem trendItem = null;
            string expression = null;
            aaTag historytag = null;
            string histSource = null;
            string histTag = null;
            
            foreach (aaPenItem penItem in PenData.PenList.Values)
            {
                expression = penItem.Expression.ToLower();
                if (expression.Contains("me.") || 
                    expression.Contains("mycontainer.") || 
                    expression.Contains("myarea.") || 
                    expression.Contains("myplatform.") || 
                    expression.Contains("myengine."))
                {
                    // Resetting IsFirstTime makes the next history copy replace this pen's rows.
                    penItem.IsFirstTime = true;
                    ClearPenDataSet(penItem);
                    foreach (ITrendItemImpl item in m_chartControl.Items)
                    {
                        trendItem = item as aaTrendItem;
                        if (trendItem.PenID.Equals(penItem.PenID))
                        {
                            trendItem.ResetData();
                            break;
                        }
                    }
                    // Update history tag upon ME object name change only if Expression==HistoryTag
                    if (penItem.HistTagStr.Equals(penItem.Expression))
                    {
                        histSource = trendItem.PenData.HistSource;
                        // Only the "me." prefix is replaced here; other relative prefixes are kept
                        // in the lower-cased tag.
                        histTag = penItem.HistTagStr.ToLower().Replace("me.", m_chartControl.OwningObjectName + ".");
                       
                        if (histSource != null && histSource.Length > 0)
                        {
                            if (histTag.Trim().Length > 0)
                            {
                                RTTServer server = Servers.GetServer(histSource);
                                if (server != null)
                                {
                                    historytag = trendItem.Tag = CreateTagForRTT(server.Name, histTag);
                                }
                            }
                            else
                            {
                                historytag = null;
                            }
                            // Marks history dirty so the next pull starts a load for the
                            // retargeted tag.
                            m_isDirty = true;
                           m_chartControl.UpdateRTItemsForRetrieval(historytag, penItem.PenID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps one expression of a pen while keeping its user data. The old handle is
        /// unsubscribed, the text is replaced, and the same user data is subscribed again and
        /// activated, so the map entry stays valid. Index meaning: 0 tag, 1 min, 2 max, 3
        /// description, 4 units, 5 history tag, 6 history source. Indices 5 and 6 use userData
        /// slots 6 and 5 respectively.
        /// </summary>
        internal void ReplaceTheExpression(aaPenItem item, string newExpression, int index)
        {
            switch(index)
            {
                case 0:
                    SubscriptionService.Unsubscribe(item.iTagNameExpHandle);
                    item.Expression = newExpression;
                    SubscriptionService.Subscribe(item.TagNameExpression, this, item.userData[0], out item.iTagNameExpHandle);
                    SubscriptionService.Activate(item.iTagNameExpHandle);
                    break;

                case 1:
                    SubscriptionService.Unsubscribe(item.iMinExpHandle);
                    item.MinimumLimitStr = newExpression;
                    SubscriptionService.Subscribe(item.MinLimitExpression, this, item.userData[1], out item.iMinExpHandle);
                    SubscriptionService.Activate(item.iMinExpHandle);
                    break;

                case 2:
                    SubscriptionService.Unsubscribe(item.iMaxExpHandle);
                    item.MaximumLimitStr = newExpression;
                    SubscriptionService.Subscribe(item.MaxLimitExpression, this, item.userData[2], out item.iMaxExpHandle);
                    SubscriptionService.Activate(item.iMaxExpHandle);
                    break;

                case 3:
                    SubscriptionService.Unsubscribe(item.iDescHandle);
                    item.TagDescriptionStr = newExpression;
                    SubscriptionService.Subscribe(item.TagDescriptionEx, this, item.userData[3], out item.iDescHandle);
                    SubscriptionService.Activate(item.iDescHandle);
                    break;

                case 4:
                    SubscriptionService.Unsubscribe(item.iUnitsHandle);
                    item.TagUnitsStr = newExpression;
                    SubscriptionService.Subscribe(item.TagUnitsEx, this, item.userData[4], out item.iUnitsHandle);
                    SubscriptionService.Activate(item.iUnitsHandle);
                    break;

                case 5:
                    SubscriptionService.Unsubscribe(item.iHistTagHandle);
                    item.HistTagStr = newExpression;
                    SubscriptionService.Subscribe(item.HistTagExp, this, item.userData[6], out item.iHistTagHandle);
                    SubscriptionService.Activate(item.iHistTagHandle);
                    break;

                case 6:
                    SubscriptionService.Unsubscribe(item.iHistSourceHandle);
                    item.HistSourceStr = newExpression;
                    SubscriptionService.Subscribe(item.HistSourceExp, this, item.userData[5], out item.iHistSourceHandle);
                    SubscriptionService.Activate(item.iHistSourceHandle);
                    break;
            }
        }
        #endregion
        #region Sanity functions

        /// <summary>
        /// Clamps value into [minvalue, maxvalue] and logs a below-range or above-range message
        /// naming the property. Example: min 0, max 100, value 150 returns 100. Formatting errors
        /// are swallowed and the value computed so far is returned.
        /// </summary>
        internal static int GetValuesInRage(string propertyname, int minvalue, int maxvalue, int value)
        {
            int returnvalue = 0;
            string msg=string.Empty;
            try
            {

                returnvalue =value;

                if (returnvalue < minvalue)
                {
                    returnvalue = minvalue;
                    msg = string.Format(Resources.ValueBelowRange_Msg,value, propertyname, minvalue, maxvalue);
                }
                else if (returnvalue > maxvalue)
                {
                    returnvalue = maxvalue;
                    msg = string.Format(Resources.ValueAboveRange_Msg, value, propertyname, minvalue, maxvalue);
                }

                if (msg.Length > 0)
                {
                    LogAndShowInfoMessage(msg);
                }
            }
            catch
            {
            }
            return returnvalue;

        }
        /// <summary>
        /// Double version of the same clamp and message logic.
        /// </summary>
        internal static double GetValuesInRage(string propertyname, double minvalue, double maxvalue, double value)
        {
            double returnvalue = 0;
            string msg=string.Empty;

           
            try
            {
                returnvalue = value;

                if (returnvalue < minvalue)
                {
                    returnvalue = minvalue;
                    msg = string.Format(Resources.ValueBelowRange_Msg, value, propertyname, minvalue, maxvalue);
                }
                else if (returnvalue > maxvalue)
                {
                    returnvalue = maxvalue;
                    msg = string.Format(Resources.ValueAboveRange_Msg, value, propertyname, minvalue, maxvalue);
                }

                if (msg.Length > 0)
                {
                    LogAndShowInfoMessage(msg);
                }
            }
            catch
            {
            }
            return returnvalue;
        }
        internal static void ShowMessageBox(string msg, MessageBoxIcon msgtype)
        {
        }
        /// <summary>
        /// Level 0 is traced only. Levels 1, 2 and 3 log as info, warning and error and call
        /// ShowMessageBox with a matching icon. Any other level is treated like 1.
        /// </summary>
        internal static void LogAndShowMessage(int msgtype, string msg)
        {
            switch(msgtype)
            {
                case 0:
                    Logger.LogTrace(msg);
                    break;
                case 1:
                    Logger.LogInfo(msg);
                    ShowMessageBox(msg, MessageBoxIcon.Asterisk);
                    break;
                case 2:
                    Logger.LogWarning(msg);
                    ShowMessageBox(msg, MessageBoxIcon.Exclamation);
                    break;
                case 3:
                    Logger.LogError(msg);
                    ShowMessageBox(msg, MessageBoxIcon.Hand);
                    break;
                default:
                    Logger.LogInfo(msg); 
                    ShowMessageBox(msg, MessageBoxIcon.Asterisk);
                    break;
            }            
        }
        /// <summary>
        /// All argument and state messages in this class go through this info level.
        /// </summary>
        internal static void LogAndShowInfoMessage(string msg)
        {
            LogAndShowMessage(1,msg);
        }
        #endregion

        /// <summary>
        /// Widens the chart by one pixel and refreshes, then restores the size and refreshes again,
        /// so the chart runs its size-change path with the original dimensions.
        /// </summary>
        internal static void RefreshChartCoercion(aaChartControl chartControl)
        {
            Size curSize = chartControl.Size;
            Size wideSize = curSize;

            // make the main form a little bigger for a moment
            wideSize.Width = wideSize.Width + 1;
            chartControl.Size = wideSize;

            // call refresh while it is still bigger (to capture the changefactor)
            chartControl.Refresh();

            // now resize it
            chartControl.Size = curSize;

            // and refresh again
            chartControl.Refresh();
        }
         
        /// <summary>
        /// Pushes options, pens and appearance into the chart, in that order, with the control
        /// disabled and a wait cursor shown. It then reloads the property wrappers. The finally
        /// block re-enables the control and clears the chart-update flag even when a step throws.
        /// </summary>
        private void UpdateChartControlAll()
        {
            Cursor OldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Enabled = false;
            // While this is true, CallHistoryDataUpdate returns false, so no history load starts
            // against a half-built chart.
            m_inInitialRuntimeChartUpdate = true;

            try
            {
                #region set up options

                if (m_optionsData != null)
                {
                    aaTrendOptionEditorPage.UpdateChartControl(m_chartControl, m_optionsData, this);
                }
                #endregion
                #region set up pen items

                if (m_penData != null)
                {
                   aaPenEditorPage.UpdateChartControl(m_chartControl, m_penData, this, Servers);
                }
                #endregion
                #region Setup Appearance items

                if (m_appearanceData != null)
                {
                    m_chartControl.Refresh();
                    Refresh();
                    // Highlighting is copied before the appearance editor runs so that editor sees
                    // the current value.
                    m_chartControl.HighlightCurrentTag = m_chartControl.AllowHighlightPen = m_appearanceData.AllowHighlightPen;
                    aaTrendAppearanceEditorPage.UpdateChartControl(m_chartControl, m_appearanceData, this);
                }
                #endregion
                m_chartControl.Refresh();
                this.Refresh();
                InitializeProperties();
            }
            finally
            {
                Enabled = true;
                Cursor.Current = OldCursor;
                m_inInitialRuntimeChartUpdate = false;
            }
        }

        /// <summary>
        /// Forwarded to the chart; OnShow and AddPen turn fast polylines on.
        /// </summary>
        internal void SetFastPolyLines(bool bUseFastPolyLines)
        {
            m_chartControl.SetFastPolyLines(bUseFastPolyLines);
        }
        #endregion RTTrend Properties related functions

        /// <summary>
        /// Provider callback, raised on the provider's thread. It looks up the request by index,
        /// attaches the result, marks it complete and runs the copy synchronously on the UI thread.
        /// A null event argument or an id that does not match a request is ignored.
        /// </summary>
        void m_dsProvider_HistorianDataSetCompleted(object sender, HistorianDataSetCompletedEventArgs e)
        {
            if (e != null)
            {
                SortedList lstTrendRequests = ChartControl.Requests;
                aaTrendDataRequest dataRequest = lstTrendRequests.GetByIndex(e.RequestId) as aaTrendDataRequest;
                if (dataRequest != null)
                {
                    dataRequest.DataSet = e.DataSet;
                    dataRequest.RetrieveCompleted = true;
                    this.Invoke(m_inSQLRetrievalCompletedHandler, new object[] { dataRequest });
                }
            }
        }

   
        #region Trend Base Class Properties

        #region Misc Properties

        //BackGroundImage
        [Category(CategoryBehaviorAttribute)]
        [Browsable(true)]
        [Description("Allows to associate a Plot image for the chart")]
        [Editor(typeof(FileBrowse), typeof(System.Drawing.Design.UITypeEditor))]
        public string PlotImage
        {
            get
            {
                return m_plotImage;
            }
            // Equal values are ignored. Whitespace-only values become an empty string, which is
            // always accepted. Other values are trimmed only for validation and stored as given. A
            // valid value records an undo entry with the old image, then updates the field and the
            // chart; an invalid one is logged and discarded.
            set
            {
                if (value != m_plotImage)
                {
                    string in_Value = value.Trim();

                    bool in_blnImageValidity = false;
                    string in_strErrorMsg = string.Empty;

                    if (in_Value.Length > 0)
                    {
                        in_blnImageValidity = aaUtilities.ValidateImage(in_Value, !SuppressErrors, out in_strErrorMsg);
                    }
                    else
                    {
                        value = string.Empty;
                         in_blnImageValidity = true;
                    }

                    if (in_blnImageValidity)
                    {
                        if (m_UndoRedoService != null)
                        {
                            m_UndoRedoService.AddUndoRedo(PLOTIMAGE_NAME, m_plotImage, PLOTIMAGE_NAME, this);
                        }
                        m_plotImage = value;
                        m_chartControl.PlotImage = m_plotImage;
                        m_chartControl.Refresh();
                    }
                    else
                    {
                        Logger.LogWarning(in_strErrorMsg);
                    }
                }
            }
        }

        [Category(CategoryBehaviorAttribute)]
        [Browsable(true)]
        [Description("Enables/disables error message pop-ups in runtime")]
        public bool SuppressErrors
        {
            get
            {
                return m_suppressErrors;
            }
            // Records the old value for undo and mirrors the new one to the chart control; setting
            // the same value does nothing.
            set
            {
                if (value != m_suppressErrors)
                {
                    if (m_UndoRedoService != null)
                    {
                        m_UndoRedoService.AddUndoRedo(SUPPRESSERRORS_NAME, m_suppressErrors, SUPPRESSERRORS_NAME, this);
                    }
                    m_suppressErrors = value;
                    m_chartControl.SuppressErrors = m_suppressErrors;
                }
            }
        }

        [Category(CategoryBehaviorAttribute)]
        [Browsable(true)]
        [Description("Creates a visual distinction for values with uncertain quality using relative opacity (%)")]
        public int PenUQRelativeOpacity
        {
            get
            {
                return m_penUQRelativeOpacity;
            }
            // Stored without range checking in both this control and the chart, then repainted;
            // equal values are ignored.
            set
            {
                if (value != m_penUQRelativeOpacity)
                {
                    if (m_UndoRedoService != null)
                    {
                        m_UndoRedoService.AddUndoRedo(PENUQRELATIVEOPACITY_NAME, m_penUQRelativeOpacity, PENUQRELATIVEOPACITY_NAME, this);
                    }

                    ChartControl.PenUQRelativeOpacity = m_penUQRelativeOpacity = value;
                    Refresh();
                }
            }
        }

        [Category(CategoryBehaviorAttribute)]
        [Browsable(true)]
        [Description("Creates a visual distinction for values with uncertain quality using relative thickness (%)")]
        public int PenUQRelativeThickness
        {
            get
            {
                return m_penUQRelativeThickness;
            }
            // Same handling as PenUQRelativeOpacity, for relative thickness.
            set
            {
                if (value != m_penUQRelativeThickness)
                {
                    if (m_UndoRedoService != null)
                    {
                        m_UndoRedoService.AddUndoRedo(PENUQRELATIVETHICKNESS_NAME, m_penUQRelativeThickness, PENUQRELATIVETHICKNESS_NAME, this);
                    }

                    ChartControl.PenUQRelativeThickness = m_penUQRelativeThickness = value;
                    Refresh();
                }
            }
        }

        [Category(CategoryBehaviorAttribute)]
        [Browsable(true)]
        [Description("Sets the pen selector height")]
        public int PenSelectorHeight
        {
            // The getter re-reads the height from the chart and caches it, so the chart's value
            // wins over the field.
            get
            {
                m_penSelectorHeight = ChartControl.PenSelectorHeight;
                return m_penSelectorHeight;
            }
            // Unlike the other setters, this records an undo entry even when the value is
            // unchanged.
            set
            {
                if (m_UndoRedoService != null)
                {
                    m_UndoRedoService.AddUndoRedo(PENSELECTORHEIGHT_NAME, m_penSelectorHeight, PENSELECTORHEIGHT_NAME, this);
                }

                ChartControl.PenSelectorHeight = m_penSelectorHeight = value;
                Refresh();
            }
        }

        [Browsable(false)]
        [Description("Show/Hide Context menu")]
        public bool ShowContextMenu
        {
            get
            {
                return m_showContextMenu;
            }
            // Writes the flag to three places: this field, the chart's context-menu switch and the
            // options, so Save persists it.
            set
            {
                m_showContextMenu = value;
                m_chartControl.EnableContextMenu = m_optionsData.ShowContextMenu = m_showContextMenu;
                m_chartControl.Refresh();
            }
        }

        [Browsable(false)]
        [Description("ToolTip text")]
        public string ToolTipText
        {
            get
            {
                return m_toolTipText;
            }

            // Stores the text and passes it to the chart's tooltip.
            set
            {
                m_toolTipText = value;
                m_chartControl.UpdateToolTip(m_toolTipText);
            }
        }

        [Description("Version information of RealtimeTrend control")]
        [Browsable(false)]
        public string TrendVersion
        {
            get
            {
                return m_trendVersion;
            }
        }

        #endregion Misc Properties

        #region Chart Property

        [Browsable(false)]
        [Description("Chart Property")]
        public RTTProperties.ChartProperty Chart
        {
            get
            {
                return m_chart;

            }
            // Replacing a wrapper only swaps the reference and repaints; the wrapper is not
            // re-initialized.
            set
            {
                if (value != m_chart)
                {
                    m_chart = value;
                    Refresh();
                }
            }
        }

        #endregion Chart Property

        #region HistorySources Property

        [Browsable(false)]
        [Description("HistorySources Property")]
        public RTTProperties.HistorySourcesProperty HistorySources
        {
            get
            {
                return m_historySources;
            }
        }

        #endregion HistorySources Property

        #region Pen Property

        [Browsable(false)]
        [Description("Pen Property")]
        public RTTProperties.PenProperty Pen
        {
            get
            {
                return m_pen;
            }

            set
            {
                if (value != m_pen)
                {
                    m_pen = value;
                    Refresh();
                }
            }
        }

        #endregion Pen Property

        #region PlotArea Property

        [Description("PlotArea Property")]
        [Browsable(false)]
        public RTTProperties.PlotAreaProperty PlotArea
        {
            get
            {
                return m_plotArea;

            }
            set
            {
                if (value != m_plotArea)
                {
                    m_plotArea = value;
                    Refresh();
                }
            }
        }

        #endregion PlotArea Property

        #region TimeAxis Property

        [Description("TimeAxis Property")]
        [Browsable(false)]
        public RTTProperties.TimeAxisProperty TimeAxis
        {
            get
            {

                return m_timeAxis;

            }
            set
            {
                if (value != m_timeAxis)
                {
                    m_timeAxis = value;
                    Refresh();
                }
            }
        }

        #endregion TimeAxis Property

        #region TimeSelector Property

        [Browsable(false)]
        [Description("TimeSelector Property")]
        public RTTProperties.TimeSelectorProperty TimeSelector
        {
            get
            {

                return m_timeSelector;

            }


        }

        #endregion TimeSelector Property

        #region ValueAxis Property

        [Description("ValueAxis Property")]
        [Browsable(false)]
        public RTTProperties.ValueAxisProperty ValueAxis
        {
            get
            {
                return m_valueAxis;

            }
            set
            {
                if (value != m_valueAxis)
                {
                    m_valueAxis = value;
                    Refresh();
                }
            }
        }

        #endregion ValueAxis Property
        #endregion Trend Base Class Properties

        #region IRuntimeEvents Members

        /// <summary>
        /// Builds the chart once per instance, then subscribes and activates every pen's
        /// expressions on each start-up. It then asks the chart to load data and raises Startup.
        /// Both branches of the loop subscribe every slot, so each new start takes fresh user data
        /// values.
        /// </summary>
        void IRuntimeEvents.OnStartup()
        {
            if (!m_OneTimeInitializationDone)
            {
                UpdateChartControlAll();
            }

            // Calling OnStartup again without OnShutDown adds new map entries for the same pens
            // while the old ones remain.
            foreach (aaPenItem item in PenData.PenList.Values)
            {
                if (!m_OneTimeInitializationDone)
                {
                    SubscribeExpressions(item,0);
                    ActivateExpressions(item,0);
                }
                else
                {
                    SubscribeExpressionsAll(item);
                    ActivateExpressionsAll(item);
                }
            }

            if (!m_OneTimeInitializationDone)
            {
                m_OneTimeInitializationDone = true;
            }

            // Triggers the chart's refresh path, which leads to the first GetDataSetForTrend and
            // history load.
            m_chartControl.RefreshDataForRTT();

            RaiseStartupEvent();
        }

        /// <summary>
        /// Fast polylines are switched on whenever the control is shown.
        /// </summary>
        void IRuntimeEvents.OnShow()
        {
            SetFastPolyLines(true);
        }

        void IRuntimeEvents.OnHide()
        {

        }

        /// <summary>
        /// Unsubscribes every pen, clears the user data map, and then raises ShutDown.
        /// </summary>
        void IRuntimeEvents.OnShutDown()
        {
            foreach (aaPenItem item in PenData.PenList.Values)
            {
                UnSubscribeExpressionsAll(item);
                (m_penIndexMap as Dictionary<string, string>).Clear();
            }

            RaiseShutDownEvent();
        }
        /// <summary>
        /// Null or empty names are ignored. Otherwise the name goes to the chart and the shared
        /// static, and the pen rebuild is left to the next expression callback.
        /// </summary>
        void IRuntimeEvents.OnOwningObjectChange(string newOwningObject)
        {
            if (newOwningObject != null && newOwningObject != "")
            {
                m_owningObjectChanged = true;
                m_chartControl.OwningObjectName = m_currentObjectName = newOwningObject;
                m_isDirty = true;
            }
        }

        #endregion

        #region IExpressionDataChangeCallback Members

        /// <summary>
        /// Entry point for every subscribed expression change. It finds the pen from the user data,
        /// applies a pending owning-object change, then handles the slot that fired. Values whose
        /// text contains "No Data" are ignored. Every exception is swallowed, including a user data
        /// value whose map entry has been removed.
        /// </summary>
        void IExpressionDataChangeCallback.OnExpressionDataChange(int userData)
        {
            try
            {
                // -1 remains the quality when the status is neither bad, good nor uncertain.
                m_quality = -1;
                iData = null;
                string penDataSource = null;
                string penTagName = null;
                aaTag newTag = null;
                DateTime timeStamp = DateTime.UtcNow;
                aaTrendItem changedTrendItem = null;
                // The lookup uses the map filled by SubscribeExpressions; slots unsubscribed by
                // ScalePen or ScaleAllPens no longer resolve and end in the catch.
                aaPenItem penItem = PenData.PenList[m_penIndexMap[userData.ToString()]];//Item that has exp change

                // The owning-object change is applied before the new value, so relative pens are
                // rebuilt and cleared first.
                if (m_owningObjectChanged)
                {
                    foreach (ITrendItemImpl item in m_chartControl.Items)
                    {
                        m_chartControl.OwningObjectChanged(item as aaTrendItem);
                    }
                    UpdateOwningObjectChange();
                    m_owningObjectChanged = false;
                }
                // Slot 0 is the live tag value; its row goes to both the pending list and the
                // backup list.
                if (userData == penItem.userData[0])
                {
                    if (!penItem.TagNameExpression.Value.Value.ToString().Contains("No Data"))
                    {
                        penItem.TagNameExpression.GetValueQualityAndStatus(out iData, out aaQ, out aaS);

                        // Quality maps to 0 for bad, 192 for good and 64 for uncertain.
                        if (aaQ.IsBad)
                        {
                            m_quality = 0;
                        }
                        else if (aaQ.IsGood)
                        {
                            m_quality = 192;
                        }
                        else if (aaQ.IsUncertain)
                        {
                            m_quality = 64;
                        }

                        // Expressions starting with "intouch:" are stamped with the current UTC
                        // time; others use the expression's own timestamp converted to UTC.
                        if (penItem.Expression.ToLower().StartsWith("intouch:"))
                        {
                            timeStamp = DateTime.UtcNow;
                        }
                        else
                        {
                            timeStamp = penItem.TagNameExpression.Time.ToUniversalTime();
                        }

                        penItem.RTDataRowList.Add(new RTDataRow(timeStamp, penItem.Expression, iData.Double, iData.String, m_quality, 0, m_quality, 0, 0));
                        // The backup copy survives the clears done by AssignAndDrawLiveData, so
                        // values arriving during a history load can be merged after it.
                        penItem.BackupList.Add(new RTDataRow(timeStamp, penItem.Expression, iData.Double, iData.String, m_quality, 0, m_quality, 0, 0));
                    }

                }
                else if (userData == penItem.userData[1])
                {
                    // Slot 1 sets the pen's value-axis minimum and refreshes the axis labels and
                    // the pen's editor cell.
                    if (!penItem.MinLimitExpression.Value.Value.ToString().Contains("No Data"))
                    {
                        foreach (ITrendItemImpl item in ChartControl.Items)
                        {
                            changedTrendItem = item as aaTrendItem;
                            if (changedTrendItem.PenID.Equals(penItem.PenID))
                            {
                                item.BottomY = penItem.MinLimitExpression.Value.Double;

                                m_chartControl.SetValueAxisGridAndLabels();
                                m_chartControl.UpdateItemEditor(changedTrendItem, penItem.MinLimitExpression.Value.String, aaChartControl.aaPropertyType.PenMin);
                                m_chartControl.Refresh();
                                break;
                            }
                        }
                    }
                }
                else if (userData == penItem.userData[2])
                {
                    if (!penItem.MaxLimitExpression.Value.Value.ToString().Contains("No Data"))
                    {
                        foreach (ITrendItemImpl item in ChartControl.Items)
                        {
                            changedTrendItem = item as aaTrendItem;
                            if (changedTrendItem.PenID.Equals(penItem.PenID))
                            {
                                // Slot 2 sets the maximum the same way; the editor receives the
                                // value formatted from its double.
                                item.TopY = penItem.MaxLimitExpression.Value.Double;

                                m_chartControl.SetValueAxisGridAndLabels();
                                m_chartControl.UpdateItemEditor(changedTrendItem, penItem.MaxLimitExpression.Value.Double.ToString(), aaChartControl.aaPropertyType.PenMax);
                                m_chartControl.Refresh();
                                break;
                            }
                        }
                    }
                }
                else if (userData == penItem.userData[3])
                {
                    // Slot 3 updates only the description shown in the pen editor.
                    if (!penItem.TagDescriptionEx.Value.Value.ToString().Contains("No Data"))
                    {
                        foreach (ITrendItemImpl item in ChartControl.Items)
                        { 
                            changedTrendItem = item as aaTrendItem;
                            if (changedTrendItem.PenID.Equals(penItem.PenID))
                            {
                                m_chartControl.UpdateItemEditor(changedTrendItem, penItem.TagDescriptionEx.Value.String, aaChartControl.aaPropertyType.PenDescription);
                                m_chartControl.Refresh();
                                break;
                            }
                        }
                    }
                }
                else if (userData == penItem.userData[4])
                {
                    // Slot 4 updates only the units shown in the pen editor.
                    if (!penItem.TagUnitsEx.Value.Value.ToString().Contains("No Data"))
                    {
                        foreach (ITrendItemImpl item in ChartControl.Items)
                        {
                            changedTrendItem = item as aaTrendItem;
                            if (changedTrendItem.PenID.Equals(penItem.PenID))
                            {
                                m_chartControl.UpdateItemEditor(changedTrendItem, penItem.TagUnitsEx.Value.String, aaChartControl.aaPropertyType.PenUnit);
                            
                                m_chartControl.Refresh();
                                break;
                            }
                        }
                    }
                }
                else if (userData == penItem.userData[5])
                {
                   
                        // Slot 5 is the history source. A non-empty new source is upper-cased and
                        // used to retarget the pen's history tag. The pen is cleared and reloaded,
                        // and StateChanged is raised.
                        if (!penItem.HistSourceExp.Value.Value.ToString().Contains("No Data"))
                        {
                            foreach (ITrendItemImpl item in ChartControl.Items)
                            {
                                changedTrendItem = item as aaTrendItem;
                                if (changedTrendItem.PenID.Equals(penItem.PenID))
                                {
                                    var newValue = penItem.HistSourceExp.Value.String;
                                    // penDataSource is still null here, so this returns early only
                                    // when the new value is null.
                                    if (penDataSource == newValue)
                                        return;

                                    if (!string.IsNullOrWhiteSpace(newValue))
                                        penDataSource = newValue.ToUpperInvariant();
                                    else
                                        penDataSource = string.Empty;
                                    penTagName = changedTrendItem.PenData.HistTag;
                                    m_chartControl.UpdateItemEditor(changedTrendItem, penDataSource, aaChartControl.aaPropertyType.PenDataSrc);

                                    // An empty source only updates the editor and repaints; no
                                    // reload is triggered.
                                    if (penDataSource != null && penDataSource.Length > 0)
                                    {
                                        if (penTagName.Trim().Length > 0)
                                        {
                                            RTTServer server = Servers.GetServer(penDataSource);
                                            if (server != null)
                                            {
                                                newTag = changedTrendItem.Tag = CreateTagForRTT(server.Name, penTagName);
                                            }
                                        }
                                        else
                                        {
                                            newTag = null;
                                        }

                                        m_chartControl.UpdateRTItemsForRetrieval(newTag, penItem.PenID);
                                        // Dirty and first-load are set together, so the next pull
                                        // starts a worker and the next copy replaces the rows.
                                        m_isDirty = penItem.IsFirstTime = true;
                                        ClearPenDataSet(penItem);

                                        // Both flags make the worker log on to servers again
                                        // before loading.
                                        m_inInitialRuntimeHistoryUpdate = m_refreshRuntimeHistoryUpdate = true;
                                        RaiseStateChangedEvent();
                                    }
                                    m_chartControl.Refresh();
                                    break;
                                }
                            }
                        }
                }
                else if (userData == penItem.userData[6])
                {
                  // Slot 6 is a subscribed history-tag expression. It retargets the tag on the
                  // pen's existing source, clears the pen and its chart data, and marks a reload.
                  // An empty source only updates the editor.
                  if (!penItem.HistTagExp.Value.Value.ToString().Contains("No Data"))
                        {
                            foreach (ITrendItemImpl item in ChartControl.Items)
                            {
                                changedTrendItem = item as aaTrendItem;
                                if (changedTrendItem.PenID.Equals(penItem.PenID))
                                {
                                    penDataSource = changedTrendItem.PenData.HistSource;
                                    penTagName = penItem.HistTagExp.Value.String;
                                    m_chartControl.UpdateItemEditor(changedTrendItem, penTagName, aaChartControl.aaPropertyType.PenHistTag);

                                    if (penDataSource != null && penDataSource.Length > 0)
                                    {
                                        if (penTagName.Trim().Length > 0)
                                        {
                                            RTTServer server = Servers.GetServer(penDataSource);
                                            if (server != null)
                                            {
                                                newTag = changedTrendItem.Tag = CreateTagForRTT(server.Name, penTagName);
                                            }
                                        }
                                        else
                                        {
                                            newTag = null;
                                        }

                                        m_chartControl.UpdateRTItemsForRetrieval(newTag, penItem.PenID);
                                        m_isDirty = penItem.IsFirstTime = true;
                                        ClearPenDataSet(penItem);
                                        changedTrendItem.ResetData();
                                        m_chartControl.Refresh();
                                        break;
                                    }
                                }
                            }
                        }
                    }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region DISPOSE
        /// <summary>
        /// Disposes the designer components, the appearance, options and every pen. It then stops
        /// the cleanup timer and removes its handler before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The appearance and options are disposed unconditionally, whether or not the call
            // comes from Dispose.
            if (m_appearanceData != null)
            {
                m_appearanceData.Dispose();
            }

            if (m_optionsData != null)
            {
                m_optionsData.Dispose();
            }

            if (m_penData != null && m_penData.PenList != null)
            {
                foreach (aaPenItem penData in m_penData.PenList.Values)
                {
                    if (penData != null)
                    {
                        penData.Dispose();
                    }
                }
            }

            // Removing the handler by a new delegate instance works because delegate equality
            // compares target and method.
            if (m_CacheCleanUpTimer != null)
            {
                m_CacheCleanUpTimer.Stop();
                m_CacheCleanUpTimer.Tick -= new EventHandler(m_CacheCleanUpTimer_Tick);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendClient));
            aaPenProperties aapenproperties1 = new aaPenProperties();
            aaPenProperties aapenproperties2 = new aaPenProperties();
            aaPenProperties aapenproperties3 = new aaPenProperties();
            aaPenProperties aapenproperties4 = new aaPenProperties();
            this.m_chartControl = new ElleLix.HistClient.UI.aaChartControl(true);
            m_chartControl.RTTrendControlDesignMode = true;
            m_chartControl.Servers = Servers;
            this.SuspendLayout();
            // 
            // m_chartControl
            // 
            this.m_chartControl.AllowDrop = true;
            this.m_chartControl.AllowFreeze = false;
            this.m_chartControl.AllowGridEditing = true;
            this.m_chartControl.AllowHighlightPen = false;
            this.m_chartControl.AlwaysUseFullForXYScatterPlots = true;
            this.m_chartControl.BackGradient = aaTrendGradientType.NoGradient;
            this.m_chartControl.BackGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_chartControl.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_chartControl.BackImage = "";
            this.m_chartControl.BorderColor = System.Drawing.Color.Black;
            this.m_chartControl.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.m_chartControl.BorderWidth = 1;
            this.m_chartControl.ChartType = aaChartType.Line;
            this.m_chartControl.CurrentTagVisible = false;
            this.m_chartControl.DataPointLabelType = aaDataPointLabelingType.NoLabeling;
            this.m_chartControl.DemoExpiration = new System.DateTime(0L);
            this.m_chartControl.Dirty = true;
            this.m_chartControl.DisplayMode = DisplayModeEnum.DrawData;
            resources.ApplyResources(this.m_chartControl, "m_chartControl");
            this.m_chartControl.Elevation3D = 30;
            this.m_chartControl.Enable3D = false;
            this.m_chartControl.EnableContextMenu = true;
            this.m_chartControl.EndTime = new System.DateTime(2008, 4, 18, 7, 9, 39, 625);
            this.m_chartControl.Feature1DisplayMode = Feature1DisplayModeEnum.DisplayRTValue;
            this.m_chartControl.FreezeDuration = 0;
            this.m_chartControl.FreezeModeOn = false;
            this.m_chartControl.GraceModeExpiration = new System.DateTime(0L);
            this.m_chartControl.GridColor = System.Drawing.Color.LightGray;
            this.m_chartControl.GridHorizontal = true;
            this.m_chartControl.GridStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.m_chartControl.GridVertical = true;
            this.m_chartControl.GridWidth = 1;
            this.m_chartControl.HighlightColor = System.Drawing.Color.Yellow;
            this.m_chartControl.HighlightCurrentTag = false;
            this.m_chartControl.HighlightPenWidth = 2;
            this.m_chartControl.HighlightShadowColor = System.Drawing.Color.Yellow;
            this.m_chartControl.HighlightShadowOffset = 2;
            this.m_chartControl.ItemsListVisible = true;
            this.m_chartControl.LimitsVisible = true;
            this.m_chartControl.LiveMode = false;
            this.m_chartControl.LiveModeIntervalMS = 1000;
            this.m_chartControl.LiveModeRefreshEntireChartIntervalCount = 100;
            this.m_chartControl.MovingAverageMode = false;
            this.m_chartControl.MovingAverageSamples = 0;
            this.m_chartControl.Name = "m_chartControl";
            this.m_chartControl.NumDataPointLabels = 6;
            this.m_chartControl.NumTimeAxisGridPerValue = 3;
            this.m_chartControl.NumTimeAxisValues = 6;
            this.m_chartControl.NumValueAxisGridPerValue = 2;
            this.m_chartControl.NumValueAxisValues = 6;
            this.m_chartControl.NumXValueAxisGridLinesPerLabel = 3;
            this.m_chartControl.NumXValueAxisLabels = 6;
            this.m_chartControl.PanPercentage = 75;
            this.m_chartControl.PenUQRelativeOpacity = 0;
            this.m_chartControl.PenUQRelativeThickness = 0;
            this.m_chartControl.Perspective3D = 30;
            this.m_chartControl.PlotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_chartControl.PlotGradient = aaTrendGradientType.NoGradient;
            this.m_chartControl.PlotGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_chartControl.PlotImage = "";
            this.m_chartControl.PointDepth3D = 20;
            this.m_chartControl.PointGapDepth3D = 8;
            this.m_chartControl.PrintTitle = "";
            this.m_chartControl.PrintTitleVisible = true;
            this.m_chartControl.PrintTrendItemsList = true;
            this.m_chartControl.PublicAnnotationsVisible = true;
            this.m_chartControl.RetrieveAnnotations = true;
            this.m_chartControl.RightAngledAxes3D = true;
            this.m_chartControl.Rotation3D = 30;
            this.m_chartControl.RTTItemsForRetrieval = null;
            this.m_chartControl.RTTrendControlMode = true;
            this.m_chartControl.SelectedIndex = -1;
            this.m_chartControl.SelectedItem = null;
            this.m_chartControl.ShowPenSelector = false;
            this.m_chartControl.ShowTimeAxisCursorDifference = true;
            this.m_chartControl.ShowTimeAxisCursors = false;
            this.m_chartControl.ShowValueAxisCursors = false;
            this.m_chartControl.ShowValuesAtCursors = false;
            this.m_chartControl.SingleTagMode = false;
            this.m_chartControl.StackTraces = false;
            this.m_chartControl.SummaryDataMode = false;
            this.m_chartControl.SuppressErrors = false;
            this.m_chartControl.TargetRegionExcursionColor = System.Drawing.Color.Red;
            this.m_chartControl.TargetRegionExcursionType = aaTargetRegionExcursionType.ExcursionFromReg;
            this.m_chartControl.TargetRegionOpacity = 20;
            aapenproperties1.Color = System.Drawing.Color.Red;
            aapenproperties1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            aapenproperties1.Style = ElleLix.HistClient.Util.aaDashStyle.Solid;
            aapenproperties1.Width = 1;
            this.m_chartControl.TimeAxisCursor1Pen = aapenproperties1;
            aapenproperties2.Color = System.Drawing.Color.Blue;
            aapenproperties2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            aapenproperties2.Style = ElleLix.HistClient.Util.aaDashStyle.Solid;
            aapenproperties2.Width = 1;
            this.m_chartControl.TimeAxisCursor2Pen = aapenproperties2;
            this.m_chartControl.TimeAxisLabelColor = System.Drawing.Color.Black;
            this.m_chartControl.TimeAxisZoomOutPercentage = 25;
            this.m_chartControl.TraceGradientEndingPercentage = 100;
            this.m_chartControl.TraceGradientStartingPercentage = 20;
            this.m_chartControl.TraceGradientType = aaTraceGradientType.GradientToLeft;
            this.m_chartControl.TrendContainer = null;
            this.m_chartControl.UpdateToCurrentTimeButtonState = 1;
            aapenproperties3.Color = System.Drawing.Color.Green;
            aapenproperties3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            aapenproperties3.Style = ElleLix.HistClient.Util.aaDashStyle.Solid;
            aapenproperties3.Width = 1;
            this.m_chartControl.ValueAxisCursor1Pen = aapenproperties3;
            aapenproperties4.Color = System.Drawing.Color.Green;
            aapenproperties4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            aapenproperties4.Style = ElleLix.HistClient.Util.aaDashStyle.Solid;
            aapenproperties4.Width = 1;
            this.m_chartControl.ValueAxisCursor2Pen = aapenproperties4;
            this.m_chartControl.ValueAxisLabel = aaValueAxisLabelEnumeration.StandardMinToMax;
            // 
            // TrendClient
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_chartControl);
            this.Name = "TrendClient";
            this.ResumeLayout(false);

        }
        #endregion
        #region IRTTrendScriptMethods Members

        /// <summary>
        /// Script method that creates and registers one pen. It normalizes the arguments and
        /// validates the history configuration, dropping it on any inconsistency. It then picks a
        /// colour and ID and builds the chart item. Unless multiple-pen staging is on, it
        /// registers, subscribes and activates the pen and pushes the updated options. It returns
        /// false on a blank expression or any exception.
        /// </summary>
        public bool AddPen(string PenName, string Expression, string HistorySource, string HistoryTagName, int HistoryTagType)
        {
            bool retValue = false;

            aaPenItem penItem = null;
            aaTag tag = null;
            try
            {
                string logMsg = string.Empty;

                // Null arguments become empty strings; the history source is also upper-cased, so
                // later server lookups use the upper-case name.
                if (PenName != null)
                {
                    PenName = PenName.Trim();
                }
                else
                {
                    PenName = string.Empty;
                }
                
                if (Expression != null)
                {
                    Expression = Expression.Trim();
                }
                else
                {
                    Expression = string.Empty;
                }
                
                if (HistorySource != null)
                {
                    HistorySource = HistorySource.Trim().ToUpperInvariant();
                }
                else
                {
                    HistorySource = string.Empty;
                }
                
                if (HistoryTagName != null)
                {
                    HistoryTagName = HistoryTagName.Trim();
                }
                else
                {
                    HistoryTagName = string.Empty;
                }

                bool useHistoryTag = true;

                // The expression is the only mandatory argument.
                if (Expression.Length <= 0)
                {
                    logMsg = (string.Format(Resources.ParameterBlankInMethod_Msg, "Expression", "AddPen()") + " ");
                }

                if (logMsg.Length > 0)
                {
                    LogAndShowInfoMessage(logMsg);
                    return false;
                }

                // With both source and tag given, any type other than ArchestrAHistorian or
                // ITHistorical is reported and replaced by ArchestrAHistorian.
                if (HistorySource.Length > 0 && HistoryTagName.Length > 0 &&
                    (int)HistoryTagType != (int)aaServerType.ArchestrAHistorian &&
                    (int)HistoryTagType != (int)aaServerType.ITHistorical)
                {
                    string validValues = "1, 3";
                    string displayString = "1 - " + Resources.InSQL;
                    LogAndShowInfoMessage((string.Format(Resources.InvalidParameterForMethod_UsingDefault_Msg, HistoryTagType, "HistoryTagType", "AddPen()", validValues, displayString)));

                    HistoryTagType = (int)aaServerType.ArchestrAHistorian;
                }

                // A source without a tag, or a tag without a source, drops the history
                // configuration but still adds the pen.
                if ((HistorySource.Length > 0 && HistoryTagName.Length == 0) ||
                    (HistorySource.Length == 0 && HistoryTagName.Length > 0))
                {
                    LogAndShowInfoMessage(Resources.InvalidHistSourceOrTag_Msg);
                    LogAndShowInfoMessage(Resources.IgnoringHistoryTagConfig_Msg);
                    useHistoryTag = false;
                }

                //Set pen parameters

                IExpressionCreator expressionCreator = m_graphicSite.GetService(typeof(IExpressionCreator)) as IExpressionCreator;

                // The pen is built with index 0 through the site's expression creator, then filled
                // with the normalized arguments.
                penItem = new aaPenItem(expressionCreator, null,0);
                penItem.PenName = PenName;
                penItem.Expression = Expression;
                penItem.HistSourceStr = HistorySource;
                penItem.HistTagStr = HistoryTagName;

                //Check for validity

                if (useHistoryTag)
                {
                    if (HistorySource.Length > 0 && HistoryTagName.Length > 0)
                    {
                        RTTServer server = Servers.GetServer(HistorySource);

                        // The requested type must equal the registered server's type; a mismatch
                        // drops the history configuration.
                        if (server != null && (int)HistoryTagType != Convert.ToInt32(server.ServerType))
                        {
                            LogAndShowInfoMessage(Resources.HistoryTagTypeMismatch_Msg);
                            LogAndShowInfoMessage(Resources.IgnoringHistoryTagConfig_Msg);
                            useHistoryTag = false;
                        }
                        else
                        {
							if (server != null)
							{
                                switch (HistoryTagType)
                                {
                                    case (int)aaServerType.ArchestrAHistorian:
                                        // For ArchestrAHistorian the server is logged on
                                        // immediately if needed, before the tag is created.
                                        LogOnToServerIfNotLoggedOn(HistorySource);
                                        penItem.HistServerType = aaServerType.ArchestrAHistorian;
                                        tag = CreateTagForRTT(penItem.HistSourceStr, HistoryTagName);
                                        break;

                                    case (int)aaServerType.ITHistorical:
                                        tag = CreateTagForRTT(penItem.HistSourceStr, HistoryTagName);
                                        penItem.HistServerType = aaServerType.ITHistorical;
                                        // The UNC path comes from the server with the exact
                                        // upper-cased name; if several match, the last one wins.
                                        foreach (RTTServer serv in Servers.Items)
                                        {
                                            if (serv.Name.Equals(HistorySource))
                                            {
                                                penItem.UNCPath = serv.UNCPath;
                                            }
                                        }
                                        // File-based tags get fixed metadata: the pen's tag name
                                        // and description, a 0..100 engineering range and the
                                        // ANALOG type.
                                        tag.Name = penItem.HistTagStr;
                                        tag.Description = penItem.TagDescriptionStr;
                                        tag.MaxEU = 100.000000;
                                        tag.MinEU = 0.000000;
                                        tag.TypeAsTagType = aaTagType.ANALOG;
                                        tag.ServerType = penItem.HistServerType;
                                        break;
                                }
							}
							else
							{
								LogAndShowInfoMessage(string.Format(Resources.InvalidValueInMethod_Msg, "HistorySource", "AddPen()"));
								LogAndShowInfoMessage(Resources.IgnoringHistoryTagConfig_Msg);
								useHistoryTag = false;
							}
                        }
                    }
                    else if (HistorySource.Length > 0 && HistoryTagName.Length > 0 && penItem.TagNameIsExpression)
                    {
                        LogAndShowInfoMessage(String.Format(Resources.ExpressionIsExpression_Msg,Expression));
                        LogAndShowInfoMessage(Resources.IgnoringHistoryTagConfig_Msg);
                        useHistoryTag = false;
                    }
                }

                // Clearing both strings makes the pen live-only; the tag, if any was created, is
                // still passed to the chart item.
                if (!useHistoryTag)
                {
                    penItem.HistSourceStr = HistorySource = string.Empty;
                    penItem.HistTagStr = HistoryTagName = string.Empty;
                }

               

                penItem.Show = true;
                penItem.TagDescriptionStr = string.Empty;
                
                // The first pen of an empty control is blue; later pens get a random colour. The
                // ID is the colour name followed by the current millisecond. Example: Blue at
                // millisecond 417 gives "Blue417". The loop repeats only while the ID is already
                // staged for multiple pens.
                do
                {
                    if (m_penData.PenList.Count == 0 && m_rttagListForMultiplepensFlag.Count == 0)
                    {
                        penItem.PenColor = Color.Blue;
                    }
                    else
                    {
                        penItem.PenColor = penItem.GetRandomColor();
                    }
                    penItem.PenID = penItem.PenColor.Name + DateUtil.GetLocalCurrentTime().Millisecond.ToString();
                }
                while (m_rttagListForMultiplepensFlag.ContainsKey(penItem.PenID));
                penItem.TagUnitsStr = string.Empty;
                // Width 1, a solid line, and the option's precision and retrieval mode; the same
                // values go to the chart-side PenStyle.
                penItem.PenStyle = new aaPenStyle(1, (int)DashStyle.Solid, TrendOptionData.PenPrecision, (int)aaTrendValueFormat.Standard, 3, TrendOptionData.RetrivalMode);
                PenStyle penStyle = new PenStyle(1, DashStyle.Solid, TrendOptionData.PenPrecision, aaTrendValueFormat.Standard, 3, TrendOptionData.RetrivalMode);
                
                RTPenData penData = new RTPenData(penItem.Show, penItem.PenName, penItem.Expression, penItem.TagDescriptionStr, penItem.HistTagStr, penItem.PenColor,
                    penItem.HistSourceStr, penItem.TagUnitsStr, penStyle, penItem.PenID);
                // The chart item is created with a 0..100 value range; limit expressions may
                // change it later.
                aaRTTrendItem trendItem = new aaRTTrendItem(ChartControl, penData, tag, 0, 100);

                // In staging mode the pen is stored only in the two staging lists and returned at
                // once, without being subscribed or added to PenList.
                if (Chart.AddMultiplePens)
                {
                    m_rttagListForMultiplepensFlag.Add(trendItem.PenData.PenID, trendItem);
                    m_penItemListForMultiplepensFlag.Add(penItem.PenID, penItem);
                    return true;
                }
                
                m_penData.PenList.Add(penItem.PenID, penItem);
                pens.Add(penItem.PenID, new List<RTDataRow>());
                
                // Marks the static flag when the live expression uses a relative reference.
                if (penItem.Expression.ToLower().StartsWith("me.") || 
                    penItem.Expression.ToLower().StartsWith("mycontainer.") || 
                    penItem.Expression.ToLower().StartsWith("myarea.") || 
                    penItem.Expression.ToLower().StartsWith("myplatform.") || 
                    penItem.Expression.ToLower().StartsWith("myengine."))                    
                {
                    m_hasMeReferences = true;
                }
                // Subscribing takes the next user data values, so the map is extended for this pen
                // before activation.
                SubscribeExpressionsAll(penItem);

                ActivateExpressionsAll(penItem);
                
                // The chart's current time range is copied into the options before they are pushed
                // back, so the time range is kept.
                m_optionsData.Duration = ChartControl.TimeRangePicker.DurationMS;
                m_optionsData.RangeEnumeration = ChartControl.TimeRangePicker.TimeDuration;
                m_optionsData.StartTime = ChartControl.TimeRangePicker.StartDate;
                m_optionsData.EndTime = ChartControl.TimeRangePicker.EndDate;
                m_optionsData.TrendLabelsDisplay = ChartControl.TrendLabelsDisplay;

                aaTrendOptionEditorPage.UpdateChartControl(ChartControl, TrendOptionData, this);
                aaTrendAppearanceEditorPage.UpdateChartControl(ChartControl, TrendAppearanceData, this);
                
                retValue = true;


                // Adding a pen leaves freeze mode and restarts the freeze interval count from the
                // configured duration.
                if (m_chartControl.FreezeModeOn)
                {
                   m_chartControl.FreezeModeOn = false;
                    m_chartControl.m_FreezeIntervalCount = m_chartControl.FreezeDuration;
                }
                RaisePenlistChangedEvent();
                SetFastPolyLines(true);
            }
            catch (Exception ex)
            {
                retValue = false;
                Logger.LogInfo(ex.Message);
            }
            return retValue;
        }

        /// <summary>
        /// Removes every chart item, then unsubscribes and disposes every pen and empties PenList
        /// and pens. When the chart has no items, it only shows a message and returns false, even
        /// if PenList still holds pens.
        /// </summary>
        public bool ClearPens()
        {
            bool status = false;
            aaPenItem tmpPendata = null;
            try
            {
                if (ChartControl.Items != null && ChartControl.Items.Length > 0)
                {
                    foreach (ITrendItemImpl item in ChartControl.Items)
                    {
                        ChartControl.Remove(item);
                    }

                    foreach (object objPenItem in PenData.PenList.Values)
                    {
                        tmpPendata = (aaPenItem)objPenItem;
                        if (tmpPendata != null)
                        {
                            UnSubscribeExpressionsAll(tmpPendata);
                            tmpPendata.Dispose();
                            // delPenCount grows by one per disposed pen.
                            delPenCount++;
                        }
                    }

                    PenData.PenList.Clear();
                    pens.Clear();

                    status = true;
                    RaisePenlistChangedEvent();
                }
                else
                {
                    LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                }
            }
            catch (Exception ex)
            {
                status = false;
                Logger.LogInfo(ex.Message);
            }

            return status;
        }

        /// <summary>
        /// Removes the chart's selected item and the pen with the same PenID, and returns true when
        /// that pen was found. Without a selection it shows a message and returns false.
        /// </summary>
        public bool DeleteCurrentPen()
        {
            bool state = false;

            string penId;
            aaPenItem tmpPendata = null;
            try
            {

                if (ChartControl.SelectedItem != null)
                {

                    // The ID is read before Remove so the pen can still be matched after the item
                    // is gone.
                    penId = (ChartControl.SelectedItem as aaTrendItem).PenData.PenID;

                    ChartControl.Remove(ChartControl.SelectedItem);

                    foreach (object objPenItem in PenData.PenList.Values)
                    {
                        tmpPendata = objPenItem as aaPenItem;
                        if (tmpPendata.PenID.Equals(penId))
                        {
                            delPenCount++;
                            UnSubscribeExpressionsAll(tmpPendata);
                            pens.Remove(tmpPendata.PenID);
                            PenData.PenList.Remove(tmpPendata.PenID);
                            tmpPendata.Dispose();
                            // When the chart is left empty, both pen lists are emptied completely.
                            if (ChartControl.Items.Length == 0)
                            {
                                PenData.PenList.Clear();
                                pens.Clear();
                            }

                            state = true;
                            RaisePenlistChangedEvent();
                            break;
                        }
                    }

                }
                else
                {
                    LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }
            }
            catch (Exception e)
            {
                Logger.LogInfo(e.Message);
                state = false;
            }

            return state;
        }

        /// <summary>
        /// Returns the chart's value at the cursor for the first pen whose name matches
        /// case-insensitively. It returns 0 when no pen matches, the chart is empty, or an error
        /// occurs, for example a null name.
        /// </summary>
        public double GetPenValAtX1(string PenName)
        {
            double val = 0;
            try
            {
                if (ChartControl.Items != null && ChartControl.Items.Length > 0)
                {
                    foreach (ITrendItemImpl item in ChartControl.Items)
                    {
                        if ((item as aaTrendItem).PenName.ToLower().Equals(PenName.ToLower()))
                        {
                            val = ChartControl.GetPenValueAtCurs(item);
                            break;
                        }
                    }
                }
                else
                {
                    LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
            }

            // The result is logged at info level on every call.
            Logger.LogInfo("GetPenValAtX1 : " + val.ToString());
            return val;
        }

        /// <summary>
        /// The pen navigation wrappers return the chart's own result.
        /// </summary>
        public bool MoveNextPen()
        {
            return ChartControl.MoveNextTag();
        }

        public bool MovePrevPen()
        {
            return ChartControl.MovePreviousTag();
        }

        /// <summary>
        /// Removes the first chart item whose pen name matches case-insensitively, together with
        /// its pen data and subscriptions. It returns false when nothing matches or on error.
        /// </summary>
        public bool RemovePen(string PenName)
        {
            bool state = false;
            aaPenItem tmpPendata = null;
            try
            {
                if (ChartControl.Items != null && ChartControl.Items.Length > 0)
                {
                    foreach (ITrendItemImpl item in ChartControl.Items)
                    {
                        if ((item as aaTrendItem).PenName.ToLower().Equals(PenName.ToLower()))
                        {
                            foreach (object objPenItem in PenData.PenList.Values)
                            {
                                tmpPendata = objPenItem as aaPenItem;
                                if (tmpPendata.PenID.Equals((item as aaTrendItem).PenID))
                                {
                                    UnSubscribeExpressionsAll(tmpPendata);
                                    pens.Remove(tmpPendata.PenID);
                                    PenData.PenList.Remove(tmpPendata.PenID);
                                    tmpPendata.Dispose();
                                    delPenCount++;
                                    break;
                                }
                            }
                            // The chart item is removed even when no pen data with its ID was
                            // found.
                            ChartControl.Remove(item);
                            state = true;
                            RaisePenlistChangedEvent();
                            break;
                        }
                    }
                }
                else
                {
                    LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
                state = false;
            }

            return state;
        }

        /// <summary>
        /// Applies one manual value range to every pen. Equal bounds are widened to Min-1 .. Max+2;
        /// for example 5 and 5 become 4 and 7. The min and max limit expressions are then
        /// unsubscribed so later limit values cannot override the manual scale.
        /// </summary>
        public bool ScaleAllPens(double Min, double Max)
        {
            bool opened = false;

            if (Min == Max)
            {
                Min--;
                Max += 2;
            }

            try
            {
                if (ChartControl.Items != null && ChartControl.Items.Length > 0)
                {
                    foreach (ITrendItemImpl item in ChartControl.Items)
                    {
                        item.BottomY = Min;
                        item.TopY = Max;

                        aaPenItem tmpPendata = PenData.PenList[(item as aaTrendItem).PenData.PenID];

                        if (tmpPendata != null)
                        {
                            // Removing the map entries means late callbacks for those user data
                            // values no longer resolve and are dropped in OnExpressionDataChange.
                            m_SubscriptionService.Unsubscribe(tmpPendata.iMaxExpHandle);
                            m_penIndexMap.Remove(tmpPendata.userData[2].ToString());

                            m_SubscriptionService.Unsubscribe(tmpPendata.iMinExpHandle);
                            m_penIndexMap.Remove(tmpPendata.userData[1].ToString());
                        }
                    }

                    m_chartControl.SetValueAxisGridAndLabels();
                    m_chartControl.UpdateItemList();
                    opened = true;
                }
                else
                {
                    LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
                opened = false;
            }

            return opened;
        }

        /// <summary>
        /// These scaling wrappers share one rule: with no pens they show PenListEmpty_Msg and
        /// return false; otherwise they return the chart's result.
        /// </summary>
        public bool ScaleAutoAllPens()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleAutoAllTags();
        }

        public bool ScaleAutoPen()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleAutoTag();
        }

        public bool ScaleDownAllPens()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleDownAllTags();
        }

        public bool ScaleDownPen()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleDownTag();
        }

        public bool ScaleMoveAllPensUp()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleMoveUpAllTags();
        }

        public bool ScaleMoveAllPensDown()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }

            return ChartControl.ScaleMoveDownAllTags();
        }

        public bool ScaleMovePenDown()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleMoveDownTag();
        }

        public bool ScaleMovePenUp()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }

            return ChartControl.ScaleMoveUpTag();
        }

        /// <summary>
        /// Same as ScaleAllPens, but only for the selected pen; without a selection it shows
        /// NoPenSelected_Msg and returns false.
        /// </summary>
        public bool ScalePen(double Min, double Max)
        {
            bool opened = false;

            if (Min == Max)
            {
                Min--;
                Max += 2;
            }

            try
            {
                if (ChartControl.SelectedItem != null)
                {
                    ChartControl.SelectedItem.BottomY = Min;
                    ChartControl.SelectedItem.TopY = Max;

                    m_chartControl.SetValueAxisGridAndLabels();
                    m_chartControl.UpdateItemList();

                    aaPenItem tmpPendata = (PenData.PenList[(ChartControl.SelectedItem as aaTrendItem).PenData.PenID]);

                    // Assumes the selected item's pen is in PenList and still subscribed;
                    // otherwise the exception is caught and the method returns false.
                    m_SubscriptionService.Unsubscribe(tmpPendata.iMaxExpHandle);
                    m_penIndexMap.Remove(tmpPendata.userData[2].ToString());

                    m_SubscriptionService.Unsubscribe(tmpPendata.iMinExpHandle);
                    m_penIndexMap.Remove(tmpPendata.userData[1].ToString());

                    m_chartControl.Refresh();
                    opened = true;
                }
                else
                {
                    LogAndShowInfoMessage(Resources.NoPenSelected_Msg);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
                opened = false;
            }
            return opened;
        }

        public bool ScaleUpAllPens()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleUpAllTags();
        }

        public bool ScaleUpPen()
        {
            if (ChartControl.Items == null || ChartControl.Items.Length <= 0)
            {
                LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                return false;
            }
            return ChartControl.ScaleUpTag();
        }

        /// <summary>
        /// Selects the first pen whose name matches case-insensitively and returns the chart's
        /// SelectedPenChanged result. CurrentPenChanged is raised either way. No match gives false.
        /// </summary>
        public bool SetCurrentPen(string PenName)
        {
            bool state = false;
            try
            {
                if (ChartControl.Items != null && ChartControl.Items.Length > 0)
                {
                    foreach (ITrendItemImpl item in ChartControl.Items)
                    {
                        if ((item as aaTrendItem).PenName.ToLower().Equals(PenName.ToLower()))
                        {
                            ChartControl.SelectedItem = item;
                            state = ChartControl.SelectedPenChanged();
                            RaiseCurrentPenChangedEvent();
                            break;
                        }
                    }
                }
                else
                {
                    LogAndShowInfoMessage(Resources.PenListEmpty_Msg);
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
                state = false;
            }

            return state;
        }

        public bool SetDuration(DateTime duration)
        {
            bool state = false;
            long msDuration = 0;

            try
            {
                DateTime present = DateUtil.GetLocalCurrentTime();
                // The DateTime is read as an OLE automation date, so its numeric value is a length
                // in days. Example: 0.5 gives 12 hours, or 43,200,000 ms, and 1.25 gives 30 hours.
                DateTime past = present.AddDays(-duration.ToOADate());
                // The span is rebuilt into milliseconds from its parts. Example: 1 day 6 hours
                // gives 86,400,000 + 21,600,000 = 108,000,000 ms. Negative parts are skipped by
                // the > 0 tests, so a negative span yields 0.
                TimeSpan temp = present.Subtract(past);

                if (temp.Days > 0)
                {
                    msDuration = ((long)temp.Days * 24 * 60 * 60 * 1000) + msDuration;
                }
                if (temp.Hours > 0)
                {
                    msDuration = (temp.Hours * 60 * 60 * 1000) + msDuration;
                }
                if (temp.Minutes > 0)
                {
                    msDuration = (temp.Minutes * 60 * 1000) + msDuration;
                }
                if (temp.Seconds > 0)
                {
                    msDuration = (temp.Seconds * 1000) + msDuration;
                }
                if (temp.Milliseconds > 0)
                {
                    msDuration += temp.Milliseconds;
                }

                // Always true here, so any duration, including 0, is applied.
                if (msDuration >= 0)
                {
                    // In replay with freeze on, freeze is reset before the new duration is
                    // applied.
                    if (m_chartControl.InReplayMode && m_chartControl.FreezeModeOn)
                    {
                        m_chartControl.ResetFreezeMode();
                    }

                    // The same milliseconds go to the picker and the options; UpdateTrendTime then
                    // recomputes the start and end.
                    m_chartControl.TimeRangePicker.DurationMS = m_optionsData.Duration = msDuration;

                    // since we changed the timespan, but set the end date to old one,
                    // the duration won't match up, so we have to reset that ourselves
                    m_chartControl.UpdateToCurrentTimeButtonState = 1;
                    m_chartControl.UpdateTrendTime();
                    // The options are refreshed from the picker after UpdateTrendTime so they
                    // store the recomputed range.
                    m_optionsData.EndTime = m_chartControl.TimeRangePicker.EndDate;
                    m_optionsData.StartTime = m_chartControl.TimeRangePicker.StartDate;
                    m_optionsData.Duration = m_chartControl.TimeRangePicker.DurationMS;
                    m_optionsData.RangeEnumeration = m_chartControl.TimeRangePicker.TimeDuration;

                    m_optionsData.InReplayMode = false;
                    // Forces the next worker run to log on again and reload history for the new
                    // range.
                    m_inInitialRuntimeHistoryUpdate = m_refreshRuntimeHistoryUpdate = true;
                    m_chartControl.Refresh();
                    RaiseDatesChangedEvent();


                    // Resets the data of every historized pen and triggers the refresh path that
                    // starts the load.
                    ReinitializePensWithHistorian();

                    // reset the time-change flag so that changing to a new trend
                    // also changes the current time back to now
                    if (m_chartControl.FreezeModeOn) { m_chartControl.BDateTimeChanged = true; }
                    else
                    {
                        m_chartControl.BDateTimeChanged = false;
                    }

                    m_chartControl.BTimeChanged = true;
                    Chart.bDateChange = true;



                    state = true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo(ex.Message);
                state = false;
            }

            return state;
        }
        /// <summary>
        /// Forwards to the chart, which leads back into m_chartControl_OnRefreshData.
        /// </summary>
        public bool RefreshData()
        {
            return m_chartControl.RefreshDataForRTT();
        }
        /// <summary>
        /// Registers a history source by name. The type is compared case-insensitively with two
        /// resource strings, and an unknown type falls back to the default with a message. The
        /// server type is then set and saved. Chart items already pointing at this source get a
        /// rebuilt tag. The return value is a new property wrapper, or null when the source cannot
        /// be found after adding.
        /// </summary>
        public object AddHistorianSource(string SourceName, string Type)
        {
            if (Type.ToUpper() != Resources.InTouch.ToUpper() && Type.ToUpper() != Resources.InSQL.ToUpper())
            {
                string validValues = "'" + Resources.InTouch + "', '" + Resources.InSQL + "'";
                string displayString = "'" + Resources.InSQL + "'";
                LogAndShowInfoMessage(string.Format(Resources.InvalidParameterForMethod_UsingDefault_Msg, Type, "Type", "HistorySources.Add()", validValues, displayString));
                Type = Resources.InSQL;
            }

            // Uses m_servers directly, so the Servers property must already have created the list.
            m_servers.AddServer(new RTTServer(SourceName));
            RTTServer defaultServer = m_servers.GetServer(SourceName);
            if (defaultServer == null)
            {
                LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return null;
            }

            if (Type.ToUpper() == Resources.InTouch.ToUpper())
            {
                defaultServer.ServerType = aaServerType.ITHistorical;
            }
            else
            {
                defaultServer.ServerType = aaServerType.ArchestrAHistorian;
            }

            m_servers.Update(defaultServer);
            RTTProperties.HistorySourceProperty historySourceProperty = new RTTProperties.HistorySourceProperty(this, defaultServer);
            foreach (ITrendItemImpl item in m_chartControl.Items)
            {
                aaTrendItem penItem = item as aaTrendItem;
                // Items are matched by exact, case-sensitive source name.
                if (penItem.PenData.HistSource == defaultServer.Name)
                {
                    penItem.Tag = CreateTagForRTT(defaultServer.Name, penItem.PenData.HistTag);
                    m_chartControl.UpdateRTItemsForRetrieval(penItem.Tag, penItem.PenData.PenID);
                }
            }
            return historySourceProperty;
        }

        /// <summary>
        /// Wraps an existing source, or shows InvalidServer_Msg and returns null when there is
        /// none.
        /// </summary>
        public object GetHistorianSource(string SourceName)
        {
            RTTServer historySource = m_servers.GetServer(SourceName);
            if (historySource == null)
            {
                LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return null;
            }

            RTTProperties.HistorySourceProperty historySourceProperty = new RTTProperties.HistorySourceProperty(this, historySource);

            return historySourceProperty;
        }

        /// <summary>
        /// Returns the list's Remove result; pens using the source are not changed.
        /// </summary>
        public bool RemoveHistorianSource(string SourceName)
        {
            RTTServer historySource = m_servers.GetServer(SourceName);
            if (historySource == null)
            {
                LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return false;
            }

            return m_servers.Remove(historySource);

        }

        /// <summary>
        /// Saves the server's current settings. Pens on an ITHistorical source, matched
        /// case-insensitively, receive its UNC path. The result is the Update result.
        /// </summary>
        public bool UpdateHistorianSource(string SourceName)
        {
            bool state = false;

            RTTServer historySource = m_servers.GetServer(SourceName);
            if (historySource == null)
            {
                LogAndShowInfoMessage(Resources.InvalidServer_Msg);
                return false;
            }

            state = m_servers.Update(historySource);

            //update all pens on this datasource
            foreach (aaPenItem penItem in PenData.PenList.Values)
            {
                // Only file-based sources carry a UNC path, so other types leave pens untouched.
                if (penItem.HistSourceStr.ToLower().Equals(SourceName.ToLower()) && historySource.ServerType == aaServerType.ITHistorical)
                {
                    penItem.UNCPath = historySource.UNCPath;
                }
            }

            return state;
        }

        /// <summary>
        /// Read-only pass-through to the time picker.
        /// </summary>
        public aaTimeRangeEnumeration GetStartAndEndTimes(out DateTime startTime, out DateTime endTime)
        {
            return m_chartControl.TimeRangePicker.GetStartAndEndTimes(out startTime, out endTime);
        }

        /// <summary>
        /// Leaves freeze mode, moves the picker to current times and ends replay. The chart's end
        /// time and span are rebuilt from the picker, and the historized pens are reloaded. The
        /// options are updated from the picker at the end.
        /// </summary>
        public void RefreshTimes(bool bFireEvent)
        {
            if (m_chartControl.FreezeModeOn)
            {
                m_chartControl.FreezeModeOn = false;
                m_chartControl.m_FreezeIntervalCount = m_chartControl.FreezeDuration;
            }
            m_chartControl.TimeRangePicker.RefreshTimes(bFireEvent);
            m_optionsData.InReplayMode = false;

            // ensure refresh is sane
            // use global as thetime picker does not know about the EndTime variable here
            // also the start time variable in refresh is redundant.
            m_chartControl.EndTime = m_chartControl.TimeRangePicker.EndDate.ToUniversalTime();
            // DurationMS is cast to int, so only durations up to int.MaxValue ms, about 24.8 days,
            // carry over unchanged.
            m_chartControl.TimeSpan = new TimeSpan(0, 0, 0, 0, (int)m_chartControl.TimeRangePicker.DurationMS);

            m_chartControl.UpdateTrendTime();
            // Forces a log-on and reload on the next worker run.
            m_inInitialRuntimeHistoryUpdate = m_refreshRuntimeHistoryUpdate = true;

            ReinitializePensWithHistorian();

            UpdateStartAndEndDates();
        }



        /// <summary>
        /// Applies an explicit range. Nothing changes when the picker rejects it, and the picker's
        /// result is returned. When accepted, the chart and options are updated, pens reload and
        /// DatesChanged is raised. Follow-current-time is then switched on only when the end time
        /// lies in the future, and replay or freeze is set up to match.
        /// </summary>
        public bool SetStartAndEndTimes(DateTime startTime, DateTime endTime, int duration)
        {
            // turn off to current time mode when setting start and end time explicitly
            m_chartControl.UpdateToCurrentTimeButtonState = 0;
            // To-current mode is turned off before the picker call, so a rejected range also
            // leaves it off.
            bool state = m_chartControl.TimeRangePicker.SetStartAndEndTimes(startTime, endTime, duration);
            if (state == true)
            {
                m_chartControl.EndTime = m_chartControl.TimeRangePicker.EndDate.ToUniversalTime();

                m_chartControl.TimeSpan = new TimeSpan(0, 0, 0, 0, (int)m_chartControl.TimeRangePicker.DurationMS);
                m_chartControl.UpdateTrendTime();
                m_inInitialRuntimeHistoryUpdate = m_refreshRuntimeHistoryUpdate = true;

                UpdateStartAndEndDates();

                m_optionsData.InReplayMode = m_chartControl.InReplayMode;

                ReinitializePensWithHistorian();

                // determine whether new outer end date will be in the past or future
                // this time can be a truncated version of actual end date, so use this rather than checking against the end date
                m_chartControl.BDateTimeChanged = true;
                m_chartControl.BTimeChanged = true;
                Chart.bDateChange = true;

                RaiseDatesChangedEvent();

                // Compared against local DateTime.Now, so endTime is treated as local time.
                if (endTime.Subtract(DateTime.Now).TotalMilliseconds > 0)
                {
                    m_chartControl.UpdateToCurrentTimeButtonState = 1;
                }
                else
                {
                    m_chartControl.UpdateToCurrentTimeButtonState = 0;
                }

                // Outside replay any freeze is cleared; in replay the trend is redrawn once and
                // freeze is switched on.
                if (!m_chartControl.InReplayMode && m_chartControl.FreezeModeOn)
                {
                    m_chartControl.ResetFreezeMode();
                }

                if (m_chartControl.InReplayMode)
                {
                    m_chartControl.UpdateTrend(false);
                    m_chartControl.SetFreezeMode();
                }
            }

            return state;
        }

        /// <summary>
        /// Resets the chart data of every pen that has both a history source and a tag, skipping
        /// all of them while frozen. It then runs the refresh path, which trims backups and starts
        /// the history load.
        /// </summary>
        internal void ReinitializePensWithHistorian()
        {
            aaPenItem penItem ;
            aaTrendItem runtimeitem ;
            foreach (ITrendItemImpl item in m_chartControl.Items)
            {

                penItem = PenData.PenList[(item as aaTrendItem).PenID];

                runtimeitem = item as aaTrendItem;

                // Live-only pens keep their rows because there is no history to reload them from.
                if ((penItem.HistSourceStr == string.Empty) || penItem.HistTagStr == string.Empty || m_chartControl.FreezeModeOn == true)
                {
                    continue;
                }

                
             runtimeitem.ResetData();
            }
            m_chartControl_OnRefreshData();
        }

        /// <summary>
        /// True only when both the name and the expression have non-blank text.
        /// </summary>
        private bool IsPenInfoValid(string penName, string strExpression)
        {
            bool blnIsInfoValid = false;

            if (penName.Trim().Length > 0 && strExpression.Trim().Length > 0)
            {
                blnIsInfoValid = true;
            }
            return blnIsInfoValid;
        }

        /// <summary>
        /// Copies the picker's end, start, duration and range kind into the options so they are
        /// saved; any error is ignored.
        /// </summary>
        private void UpdateStartAndEndDates()
        {
            try
            {
                TrendOptionData.EndTime = m_chartControl.TimeRangePicker.EndDate;
                TrendOptionData.StartTime = m_chartControl.TimeRangePicker.StartDate;
                TrendOptionData.Duration = m_chartControl.TimeRangePicker.DurationMS;
                TrendOptionData.RangeEnumeration = m_chartControl.TimeRangePicker.TimeDuration;
            }
            catch
            {
            }
        }

        #endregion

        #region RTTrend Properties
        /// <summary>
        /// Backing fields for the script-visible events; each Raise method calls its delegate only
        /// when it is not null.
        /// </summary>
        private CurrentPenChangedDelegate m_currentPenChanged;
        private DatesChangedDelegate m_datesChanged;
        private ShutDownDelegate m_shutDown;
        private StartUpDelegate m_startup;
        private StateChangedDelegate m_stateChanged;
        private PenDisplayChangedDelegate m_penDisplayChanged;
        private PenlistChangedDelegate m_penlistChanged;

        /// <summary>
        /// Explicit accessors store handlers in the private fields above, which the Raise methods
        /// invoke.
        /// </summary>
        public event CurrentPenChangedDelegate CurrentPenChanged
        {
            add
            {
                this.m_currentPenChanged += value;
            }
            remove
            {
                this.m_currentPenChanged -= value;
            }
        }
        public event DatesChangedDelegate DatesChanged
        {
            add
            {
                this.m_datesChanged += value;
            }
            remove
            {
                this.m_datesChanged -= value;
            }
        }
        public event ShutDownDelegate ShutDown
        {
            add
            {
                this.m_shutDown += value;
            }
            remove
            {
                this.m_shutDown -= value;
            }
        }
        public event StartUpDelegate Startup
        {
            add
            {
                this.m_startup += value;
            }
            remove
            {
                this.m_startup -= value;
            }
        }
        public event StateChangedDelegate StateChanged
        {
            add
            {
                this.m_stateChanged += value;
            }
            remove
            {
                this.m_stateChanged -= value;
            }
        }
        public event PenDisplayChangedDelegate PenDisplayChanged
        {
            add
            {
                this.m_penDisplayChanged += value;
            }
            remove
            {
                this.m_penDisplayChanged -= value;
            }
        }
        public event PenlistChangedDelegate PenlistChanged
        {
            add
            {
                this.m_penlistChanged += value;
            }
            remove
            {
                this.m_penlistChanged -= value;
            }
        }
        /// <summary>
        /// ShutDown is raised after all pens have been unsubscribed.
        /// </summary>
        internal void RaiseShutDownEvent()
        {
            if (this.m_shutDown != null)
            {
                this.m_shutDown();
            }
        }
        internal void RaiseStartupEvent()
        {
            if (this.m_startup != null)
            {
                this.m_startup();
            }
        }
        internal void RaiseDatesChangedEvent()
        {
            if (this.m_datesChanged != null)
            {
                this.m_datesChanged();
            }
        }
        internal void RaiseCurrentPenChangedEvent()
        {
            if (this.m_currentPenChanged != null)
            {
                this.m_currentPenChanged();
            }
        }
        internal void RaiseStateChangedEvent()
        {
            if (this.m_stateChanged != null)
            {
                this.m_stateChanged();
            }
        }
        internal void RaisePenDisplayChangedEvent()
        {
            if (this.m_penDisplayChanged != null)
            {
                this.m_penDisplayChanged();
            }
        }
        internal void RaisePenlistChangedEvent()
        {
            if (this.m_penlistChanged != null)
            {
                this.m_penlistChanged();
            }
        }

        #endregion

        #region Delegates
        /// <summary>
        /// All script events are parameterless; handlers read the current state through the
        /// control's properties.
        /// </summary>
        public delegate void CurrentPenChangedDelegate();
        public delegate void DatesChangedDelegate();
        public delegate void PenDisplayChangedDelegate();
        public delegate void PenlistChangedDelegate();
        public delegate void ShutDownDelegate();
        public delegate void StartUpDelegate();
        public delegate void StateChangedDelegate();
        #endregion
    }
}
