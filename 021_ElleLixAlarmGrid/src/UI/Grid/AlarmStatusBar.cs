/*
 * Shows the state of an alarm grid in a WinForms status strip, with a requery button beside it.
 * Callers set the property values, and each setter only stores its value. BindData then copies the
 * stored values into the labels. SetStatusBarType picks the Current or Historical layout and
 * rebuilds the strip items through InitStatusBar. The design-time flag starts true and is read by
 * both InitStatusBar and GenerateStatusInfo, so SetDesignTimeMode should run before
 * SetStatusBarType and BindData. Clicking the requery button raises StatusBar_RequaryEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Properties;
using ElleLix.HistClient.Util;

namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// Alarm StatusBar
    /// </summary>
    internal class AlarmStatusBar : UserControl
    {
        /// <summary>
        /// StatusBar_RequaryEvent
        /// </summary>
        public event EventHandler StatusBar_RequaryEvent;

        /// <summary>
        /// StatusBarType
        /// </summary>
        public AlarmStatusBarType StatusBarType { get { return this.m_StatusBarType; } }

        /// <summary>
        /// Chosen control type, CurrentAlarms until SetStatusBarType changes it; GetAlarmModeName
        /// turns it into the tooltip of the mode label.
        /// </summary>
        private AlarmControlType m_alarmControlType = AlarmControlType.CurrentAlarms;
        /// <summary>
        /// Resource Manager
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(AlarmStatusBar));

        /// <summary>
        /// Indicate Design Mode
        /// </summary>
        public bool DesignTimeMode { get { return m_DesignTimeMode; } }
        /// <summary>
        /// Starts true, so until SetDesignTimeMode(false) is called the strip holds only the mode
        /// label and GenerateStatusInfo clears the label texts.
        /// </summary>
        private bool m_DesignTimeMode = true;

        private string m_QueryName = "";

        #region StatusBar Count
        /// <summary>
        /// These strings start empty rather than null: ServerName is used directly as label text,
        /// and DBName is tested with IsNullOrEmpty before it is appended.
        /// </summary>
        private string m_DBName = "";
        private string m_ServerName = "";
        private string m_ServerConnectionStatus = "";

        /// <summary>
        /// Set only by SetStatusBarType; before that call it holds the enum's default value.
        /// </summary>
        private AlarmStatusBarType m_StatusBarType;
        /// <summary>
        /// The counts and flags below are shown only on the next BindData; a null m_TimeZone clears
        /// the time zone label.
        /// </summary>
        private int m_UnackedAlarms;
        private int m_QueryProgress;
        private int m_DisplayItemFrom;
        private int m_DisplayItemTo;
        private int m_DisplayItemAll;
        private bool m_Frozen;
        private int m_SuppressedAlarms;
        private aaTimeZone m_TimeZone;

        #endregion

        /// <summary>
        /// The separators are created once and reused: each InitStatusBar call detaches them with
        /// Items.Clear and adds them again.
        /// </summary>
        private ToolStripSeparator m_AlarmModeSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_UnAckedAlarmSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_SuppressedSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_FrozenSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_DisplayStatusSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_QueryNameSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_QueryStatusSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_RequeryButtonSeparator = new ToolStripSeparator();

        private ToolStripSeparator m_DBInfoSeparator = new ToolStripSeparator();
        private ToolStripSeparator m_ServerStatusSeparator = new ToolStripSeparator();

        #region Designer Fields
        private System.ComponentModel.IContainer components;
        private ToolStripStatusLabel LblUnAckAlarm;
        private ToolStripStatusLabel LblSuppressed;
        private ToolStripStatusLabel LblFrozen;
        private ToolStripStatusLabel LblDisplayStatus;
        private ToolStripStatusLabel LblQueryStatus;
        private ToolStripStatusLabel LblTimeZone;
        private ToolStripStatusLabel LblDBInfoStatus;
        private ToolStripStatusLabel LblServerStatus;
        private ToolStripStatusLabel lblAlarmMode;
        private ToolStripStatusLabel LblQueryName;
        private ToolTip toolTip1;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Internal so that the owner can reach the button; InitStatusBar makes it visible only in
        /// the Historical layout.
        /// </summary>
        internal Button BtnRequery;
        #endregion

        #region Public Method
        /// <summary>
        /// Constructor
        /// </summary>
        public AlarmStatusBar()
        {
            // Must run before BindData, because GenerateStatusInfo writes to the label fields that
            // InitializeComponent creates.
            InitializeComponent();
            // Populate Display data
            BindData();
        }

        /// <summary>
        /// Set to Design Mode
        /// </summary>
        public void SetDesignTimeMode(bool designMode)
        {
            // Only stores the flag; the strip changes only after SetStatusBarType rebuilds it and
            // BindData refills it.
            this.m_DesignTimeMode = designMode;
        }

        /// <summary>
        /// Set statusBarType
        /// </summary>
        /// <param name="alarmControlType"></param>
        public void SetStatusBarType(AlarmControlType alarmControlType)
        {
            this.m_alarmControlType = alarmControlType;
            // The three historical types map to Historical; every other value, CurrentAlarms and
            // RecentAlarmsAndEvents included, maps to Current.
            switch (alarmControlType)
            {
                case AlarmControlType.HistoricalAlarms:
                case AlarmControlType.HistoricalEvents:
                case AlarmControlType.HistoricalAlarmsAndEvents:
                    this.m_StatusBarType = AlarmStatusBarType.Historical;
                    break;
                default:
                    this.m_StatusBarType = AlarmStatusBarType.Current;
                    break;
            }
            // Rebuilds only which items the strip holds; the label contents stay stale until
            // BindData runs.
            InitStatusBar();
            //cause the item alignment
            OnResize(null, null);
        }

        /// <summary>
        /// UnackedAlarms
        /// </summary>
        public int UnackedAlarms
        {
            get
            {
                return m_UnackedAlarms;
            }
            set
            {
                // Storing does not refresh the label; GenerateStatusInfo shows the unacked icon
                // only when this is above zero on a Current bar.
                m_UnackedAlarms = value;
            }
        }

        /// <summary>
        /// QueryName
        /// </summary>
        public string QueryName
        {
            set
            {
                m_QueryName = value;
            }
            get
            {
                return m_QueryName;
            }
        }

        /// <summary>
        /// QueryProgress
        /// </summary>
        public int QueryProgress
        {
            get
            {
                return m_QueryProgress;
            }
            set
            {
                m_QueryProgress = value;
            }
        }
        /// <summary>
        /// DisplayItemFrom
        /// </summary>
        public int DisplayItemFrom
        {
            get
            {
                return m_DisplayItemFrom;
            }
            set
            {
                m_DisplayItemFrom = value;
            }
        }

        /// <summary>
        /// DislayItemTo
        /// </summary>
        public int DisplayItemTo
        {
            set
            {
                m_DisplayItemTo = value;
            }
            get
            {
                return m_DisplayItemTo;
            }
        }

        /// <summary>
        /// Whole Item Count
        /// </summary>
        public int DisplayItemAll
        {
            set
            {
                m_DisplayItemAll = value;
            }
            get
            {
                return m_DisplayItemAll;
            }
        }

        /// <summary>
        /// Frozen
        /// </summary>
        public bool Frozen
        {
            get
            {
                return m_Frozen;
            }
            set
            {
                m_Frozen = value;
            }
        }

        /// <summary>
        /// Suppressed Alarm Count
        /// </summary>
        public int SuppressedAlarms
        {
            get
            {
                return m_SuppressedAlarms;
            }
            set
            {
                m_SuppressedAlarms = value;
            }
        }

        /// <summary>
        /// DBName
        /// </summary>
        public string DBName
        {
            get
            {
                return m_DBName;
            }
            set
            {
                m_DBName = value;
            }
        }

        /// <summary>
        /// ServerName
        /// </summary>
        public string ServerName
        {
            get
            {
                return m_ServerName;
            }
            set
            {
                m_ServerName = value;
            }
        }

        /// <summary>
        /// ServerConnectionStatus
        /// </summary>
        public string ServerConnectionStatus
        {
            get
            {
                return m_ServerConnectionStatus;
            }
            set
            {
                m_ServerConnectionStatus = value;
            }
        }

        /// <summary>
        /// TimeZone
        /// </summary>
        public aaTimeZone TimeZone
        {
            get
            {
                return m_TimeZone;
            }
            set
            {
                // Null is accepted, and GenerateStatusInfo then empties the time zone label text.
                m_TimeZone = value;
            }
        }


        #endregion

        #region StatusBar Layout

        /// <summary>
        /// Init StatusBar
        /// </summary>
        private void InitStatusBar()
        {
            // Clearing first keeps repeated calls from adding the same items twice.
            this.statusStrip1.Items.Clear();

            // Design mode shows only the mode label and its separator, hides the requery button
            // and returns before either layout is built.
            if (this.DesignTimeMode)
            {
                //design mode, alarm mode
                this.statusStrip1.Items.AddRange(new ToolStripItem[] 
                {
                    this.lblAlarmMode,
                    this.m_AlarmModeSeparator
                });
                this.BtnRequery.Visible = false;
                return;
            }

            if (this.StatusBarType == AlarmStatusBarType.Current)
            {
                // Current layout, fifteen items. LblTimeZone comes last and has Spring set, so it
                // takes up any width left over.
                this.statusStrip1.Items.AddRange(new ToolStripItem[] 
                {
                    this.lblAlarmMode,
                    this.m_AlarmModeSeparator,
                    this.LblUnAckAlarm,
                    m_UnAckedAlarmSeparator,
                    this.LblSuppressed,
                    m_SuppressedSeparator,
                    this.LblFrozen,
                    m_FrozenSeparator,
                    this.LblDisplayStatus,
                    m_DisplayStatusSeparator,
                    this.LblQueryName,
                    m_QueryNameSeparator,
                    this.LblQueryStatus,
                    m_QueryStatusSeparator,
                    this.LblTimeZone,
                });

                this.BtnRequery.Visible = false;
            }
            else
            {
                // Historical layout, nine items: the unacked, suppressed, frozen and query labels
                // give way to the database and server labels.
                this.statusStrip1.Items.AddRange(new ToolStripItem[] 
                {
                    this.lblAlarmMode,
                    this.m_AlarmModeSeparator,
                    this.LblDisplayStatus,
                    m_DisplayStatusSeparator,
                    this.LblDBInfoStatus,
                    m_DBInfoSeparator,
                    this.LblServerStatus,
                    m_ServerStatusSeparator,
                    this.LblTimeZone,
                });
                this.BtnRequery.Visible = true;
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// OnResize handler
        /// Set the width of the requery button
        /// </summary>
        public void OnResize(Object sender, System.EventArgs e)
        {
            // The width is always 75 and both arguments are ignored, which is why SetStatusBarType
            // can pass nulls.
            this.BtnRequery.Width = 75;

            return;
        }

        #endregion

        #region Private Method
        /// <summary>
        /// PopulateData for control
        /// </summary>
        public void BindData()
        {
            // Call this after changing any property; the setters do not update the labels
            // themselves.
            GenerateStatusInfo();
        }

        private string GetDisplayStatus4DB(string connectStatus)
        {
            // Compares the text without regard to case against the enum names, so "connected"
            // returns the localized Connected text. Any other value, null included, gives an empty
            // string.
            if (string.Compare(connectStatus, ConnectStatus.Connected.ToString(), true) == 0)
                return FENTEVEX.StatusBar_Connected;
            else if (string.Compare(connectStatus, ConnectStatus.InProgress.ToString(), true) == 0)
                return FENTEVEX.StatusBar_InProgress;
            else if (string.Compare(connectStatus, ConnectStatus.NotConnected.ToString(), true) == 0)
                return FENTEVEX.StatusBar_NotConnected;
            else
                return "";

        }

        /// <summary>
        /// Indicator labels get their image and tooltip only when their value is set and the bar is
        /// Current. Otherwise they get the empty image and no tooltip, so UnackedAlarms = 3 on a
        /// Historical bar shows nothing.
        /// </summary>
        private void GenerateStatusInfo()
        {
            //Alarm Unack Count
            if (UnackedAlarms > 0 && m_StatusBarType == AlarmStatusBarType.Current)
            {
                LblUnAckAlarm.Image = Resources.UnackAlarm_16x16;

                // The localized format string is filled in with the unacked count.
                LblUnAckAlarm.ToolTipText = StringUtil.GetLocalizationString("StatusBar_UnAck", UnackedAlarms);
            }
            else
            {
                LblUnAckAlarm.Image = Resources.empty;
                LblUnAckAlarm.ToolTipText = "";
            }
            //Alarm Suppressed Count
            if (SuppressedAlarms > 0 && m_StatusBarType == AlarmStatusBarType.Current)
            {
                LblSuppressed.Image = Resources.HiddenAlarm_16x16;
                LblSuppressed.ToolTipText = StringUtil.GetLocalizationString("StatusBar_Suppress", SuppressedAlarms);
            }
            else
            {
                LblSuppressed.Image = Resources.empty;
                LblSuppressed.ToolTipText = "";
            }
            //Freeze Display
            if (Frozen && m_StatusBarType == AlarmStatusBarType.Current)
            {
                LblFrozen.Image = Resources.Freeze_Display_16x16;
                LblFrozen.ToolTipText = StringUtil.GetLocalizationString("StatusBar_Frozen");
            }
            else
            {
                LblFrozen.Image = Resources.empty;
                LblFrozen.ToolTipText = "";
            }

            //display status
            if (!DesignTimeMode)
            {
                if (this.StatusBarType == AlarmStatusBarType.Current)
                {
                    // Both branches set the same display text and differ only in the mode image.
                    LblDisplayStatus.Text = StringUtil.GetLocalizationString("StatusBar_DisplayStatus", DisplayItemFrom, DisplayItemTo, DisplayItemAll);
                    this.lblAlarmMode.Image = Resources.DistributeAlarm;
                }
                else
                {
                    LblDisplayStatus.Text = StringUtil.GetLocalizationString("StatusBar_DisplayStatus", DisplayItemFrom, DisplayItemTo, DisplayItemAll);
                    this.lblAlarmMode.Image = Resources.DBAlarm;
                }

                this.lblAlarmMode.ToolTipText = GetAlarmModeName(this.m_alarmControlType);

                LblDisplayStatus.ToolTipText = LblDisplayStatus.Text;

                //query status
                LblQueryName.Text = QueryName;
                LblQueryName.ToolTipText = LblQueryName.Text;

                LblQueryStatus.Text = StringUtil.GetLocalizationString("StatusBar_Progress", QueryProgress);
                LblQueryStatus.ToolTipText = LblQueryStatus.Text;

                //DBName and Server display
                LblDBInfoStatus.Text = ServerName;
                // A ServerName of "SRV" with a DBName of "Hist" gives "SRV - Hist"; an empty
                // DBName leaves just "SRV".
                if (!string.IsNullOrEmpty(DBName))
                    LblDBInfoStatus.Text = LblDBInfoStatus.Text + " - " + DBName;
                LblDBInfoStatus.ToolTipText = LblDBInfoStatus.Text;


                LblServerStatus.Text = GetDisplayStatus4DB(ServerConnectionStatus);
                // When the text equals the localized InProgress string, a bold font is built from
                // the label's current font.
                if (LblServerStatus.Text == FENTEVEX.StatusBar_InProgress)
                    LblServerStatus.Font = new System.Drawing.Font(LblServerStatus.Font, FontStyle.Bold);
                LblServerStatus.ToolTipText = LblServerStatus.Text;

                //Timezone
                if (TimeZone == null)
                {
                    LblTimeZone.Text = "";
                    LblTimeZone.Tag = "";
                }
                else
                {
                    // The label shows the string that DateUtil builds from DisplayName, and the
                    // tooltip shows the full DisplayName.
                    LblTimeZone.Text = DateUtil.GetTimeZoneString(TimeZone.DisplayName);
                    LblTimeZone.ToolTipText = TimeZone.DisplayName;
                }
            }
            else
            {
                //clear
                LblUnAckAlarm.Image = Resources.empty;
                // In design mode the texts and indicator images are cleared, but the mode image
                // and tooltip are still set from the bar type.
                LblSuppressed.Image = Resources.empty;
                LblFrozen.Image = Resources.empty;
                LblDisplayStatus.Text = "";
                LblQueryName.Text = "";
                LblQueryStatus.Text = "";
                LblServerStatus.Text = "";
                LblDBInfoStatus.Text = "";
                LblTimeZone.Text = "";

                //set alarm mode image
                if (this.StatusBarType == AlarmStatusBarType.Current)
                {
                    this.lblAlarmMode.Image = Resources.DistributeAlarm;
                }
                else
                {
                    this.lblAlarmMode.Image = Resources.DBAlarm;
                }

                this.lblAlarmMode.ToolTipText = GetAlarmModeName(this.m_alarmControlType);
            }
        }

        /// <summary>
        /// Maps each of the five control types to its localized name; any other value gives an
        /// empty string.
        /// </summary>
        private string GetAlarmModeName(AlarmControlType alarmmode)
        {
            switch (alarmmode)
            {
                case AlarmControlType.CurrentAlarms:
                    return FENTEVEX.StatusBar_CurrentAlarms;

                case AlarmControlType.RecentAlarmsAndEvents:
                    return FENTEVEX.StatusBar_RecentAlarmsAndEvents;

                case AlarmControlType.HistoricalAlarms:
                    return FENTEVEX.StatusBar_HistoricalAlarms;

                case AlarmControlType.HistoricalEvents:
                    return FENTEVEX.StatusBar_HistoricalEvents;

                case AlarmControlType.HistoricalAlarmsAndEvents:
                    return FENTEVEX.StatusBar_HistoricalAlarmsAndEvents;

                default:
                    return "";
            }
        }

        #endregion

        #region events
        private void StatusBarItem_MouseHover(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;

            if (item != null && item.Tag != null)
            {
                String toolTip = item.Tag.ToString().Trim();
                if (!String.IsNullOrEmpty(toolTip) && toolTip.Length > 0)
                {
                    Point tempPoint = System.Windows.Forms.Control.MousePosition;
                    tempPoint = new Point(tempPoint.X + 20, System.Windows.Forms.Control.MousePosition.Y + 20);
                    tempPoint = this.PointToClient(tempPoint);
                }
            }

        }
        private void StatusBarItem_MouseLeave(object sender, EventArgs e)
        {
        }

        private void BtnRequery_Click(object sender, EventArgs e)
        {
            // The null check avoids an exception when nothing is subscribed; subscribers receive a
            // null sender and null args.
            if (StatusBar_RequaryEvent != null)
                StatusBar_RequaryEvent(null, null);
        }

        private void BtnRequery_MouseHover(object sender, EventArgs e)
        {
            // If the resource string is missing or empty, no tooltip is shown.
            string toolTip = resources.GetString("BtnRequery.ToolTip");
            if (!String.IsNullOrEmpty(toolTip))
            {
                Point tempPoint = System.Windows.Forms.Control.MousePosition;
                tempPoint = new Point(tempPoint.X, System.Windows.Forms.Control.MousePosition.Y + 20);
                // The cursor point is moved 20 pixels down and converted to client coordinates of
                // this control, because ToolTip.Show expects them.
                tempPoint = this.PointToClient(tempPoint);
                this.toolTip1.Show(toolTip, this, tempPoint);
            }
        }

        private void BtnRequery_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip that BtnRequery_MouseHover showed on this control.
            this.toolTip1.Hide(this);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns toolTip1, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the labels and applies localized resources, but it does not add the labels to
        /// the strip, because InitStatusBar does that. It wires the requery button handlers and
        /// sets the button's font to the tahoma family while keeping size, style and unit. It adds
        /// the strip and the button to Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmStatusBar));
            this.LblUnAckAlarm = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblSuppressed = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblFrozen = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblDisplayStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblQueryStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblTimeZone = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblDBInfoStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblServerStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAlarmMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.LblQueryName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.BtnRequery = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.SuspendLayout();
            // 
            // LblUnAckAlarm
            // 
            this.LblUnAckAlarm.Name = "LblUnAckAlarm";
            resources.ApplyResources(this.LblUnAckAlarm, "LblUnAckAlarm");
            // 
            // LblSuppressed
            // 
            this.LblSuppressed.Name = "LblSuppressed";
            resources.ApplyResources(this.LblSuppressed, "LblSuppressed");
            // 
            // LblFrozen
            // 
            this.LblFrozen.Name = "LblFrozen";
            resources.ApplyResources(this.LblFrozen, "LblFrozen");
            // 
            // LblDisplayStatus
            // 
            this.LblDisplayStatus.Name = "LblDisplayStatus";
            resources.ApplyResources(this.LblDisplayStatus, "LblDisplayStatus");
            // 
            // LblQueryStatus
            // 
            this.LblQueryStatus.Name = "LblQueryStatus";
            resources.ApplyResources(this.LblQueryStatus, "LblQueryStatus");
            // 
            // LblTimeZone
            // 
            this.LblTimeZone.Name = "LblTimeZone";
            resources.ApplyResources(this.LblTimeZone, "LblTimeZone");
            this.LblTimeZone.Spring = true;
            // 
            // LblDBInfoStatus
            // 
            this.LblDBInfoStatus.Name = "LblDBInfoStatus";
            resources.ApplyResources(this.LblDBInfoStatus, "LblDBInfoStatus");
            // 
            // LblServerStatus
            // 
            this.LblServerStatus.Name = "LblServerStatus";
            resources.ApplyResources(this.LblServerStatus, "LblServerStatus");
            // 
            // lblAlarmMode
            // 
            this.lblAlarmMode.Name = "lblAlarmMode";
            resources.ApplyResources(this.lblAlarmMode, "lblAlarmMode");
            // 
            // LblQueryName
            // 
            this.LblQueryName.Name = "LblQueryName";
            resources.ApplyResources(this.LblQueryName, "LblQueryName");
            // 
            // BtnRequery
            // 
            this.BtnRequery.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.BtnRequery, "BtnRequery");
            this.BtnRequery.Image = Resources.btnbk;
            this.BtnRequery.Name = "BtnRequery";
            this.toolTip1.SetToolTip(this.BtnRequery, resources.GetString("BtnRequery.ToolTip"));
            this.BtnRequery.UseVisualStyleBackColor = false;
            this.BtnRequery.MouseLeave += new System.EventHandler(this.BtnRequery_MouseLeave);
            this.BtnRequery.Click += new System.EventHandler(this.BtnRequery_Click);
            this.BtnRequery.MouseHover += new System.EventHandler(this.BtnRequery_MouseHover);
            this.BtnRequery.Text = resources.GetString("BtnRequery.ToolTip");
            System.Drawing.FontFamily fontFamily = new System.Drawing.FontFamily("tahoma");
            this.BtnRequery.Font = new System.Drawing.Font(fontFamily, this.BtnRequery.Font.Size, this.BtnRequery.Font.Style, this.BtnRequery.Font.Unit);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // AlarmStatusBar
            // 
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.BtnRequery);
            this.Name = "AlarmStatusBar";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
