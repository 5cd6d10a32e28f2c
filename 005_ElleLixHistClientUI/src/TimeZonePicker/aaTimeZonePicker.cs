/*
 * A user control for choosing a time zone. A drop-down list starts with a client-time-zone entry,
 * followed by the time zones of a servers object. A detail list shows the chosen application zone,
 * the client zone and each server's zone, with the start and end for the current year. The Servers
 * property fills the drop-down and subscribes to the server add, remove, update and state events,
 * which rebuild the detail list. A change of selection rebuilds the list and raises
 * OnTimeZoneChanged. Double-clicking a row selects that row's zone. Dispose clears Servers so the
 * event subscriptions are removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.UI.TimeZonePicker
{
    /// <summary>
    /// Standard Windows.Forms control for allowing a time zone to be selected.
    /// </summary>
    /// <remarks>
    /// This control presents a picklist of time zones used both by the Historian and
    /// by the client application. This control does not currently handle changes
    /// to the time zone list that occur during the sessio (e.g. if a new server is added).
    /// </remarks>
    public class aaTimeZonePicker : UserControl
    {
        #region Private - Members/Helpers
        /// <summary>
        /// Localizer object
        /// </summary>
        private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        #endregion

        #region Private - interface fields
        private ComboBox cbTimeZones;
        private ListView lvTimeZones;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label lblCurrentTimeZone;
        #endregion

        #region Private - standard Container cruft
        private System.ComponentModel.Container components = null;
        #endregion

        #region Construction and destruction
        /// <summary>
        /// Instantiate and initialize this object.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        [SecurityPermissionAttribute(SecurityAction.Assert, ControlThread=true)]
        public aaTimeZonePicker()
        {
            // This runs before InitializeComponent, so the resource lookups there and the
            // localizer's strings use the thread's formatting culture. The change stays on the
            // calling thread after construction.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Adjust own configuration
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // WinForms accepts a transparent BackColor only after the SupportsTransparentBackColor
            // style is set, so the SetStyle call must come first.
            this.BackColor = System.Drawing.Color.Transparent;

            // Hook up the callbacks
            m_serverListChangeDelegate += new ServerListChangeDelegate(OnServerListChange);
            // The delegates are kept in fields so that the Servers setter can detach the same
            // instances it attached.
            m_serverStateChangeDelegate += new ServerStateChangeDelegate(OnServerStateChange);
        }

        /// <summary>
        /// Clean up our mess
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Unhook from the server events so they no longer reach this control.
                Servers = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        ///  Required for designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(aaTimeZonePicker));
            cbTimeZones = new ComboBox();
            lvTimeZones = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            lblCurrentTimeZone = new Label();
            SuspendLayout();
            // 
            // cbTimeZones
            // 
            cbTimeZones.AccessibleDescription = resources.GetString("cbTimeZones.AccessibleDescription");
            cbTimeZones.AccessibleName = resources.GetString("cbTimeZones.AccessibleName");
            cbTimeZones.Anchor = (AnchorStyles)(resources.GetObject("cbTimeZones.Anchor"));
            cbTimeZones.BackgroundImage = (Image)(resources.GetObject("cbTimeZones.BackgroundImage"));
            cbTimeZones.Dock = (DockStyle)(resources.GetObject("cbTimeZones.Dock"));
            cbTimeZones.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTimeZones.Enabled = (bool)(resources.GetObject("cbTimeZones.Enabled"));
            cbTimeZones.Font = (Font)(resources.GetObject("cbTimeZones.Font"));
            cbTimeZones.ImeMode = (ImeMode)(resources.GetObject("cbTimeZones.ImeMode"));
            cbTimeZones.IntegralHeight = (bool)(resources.GetObject("cbTimeZones.IntegralHeight"));
            cbTimeZones.ItemHeight = (int)(resources.GetObject("cbTimeZones.ItemHeight"));
            cbTimeZones.Location = (Point)(resources.GetObject("cbTimeZones.Location"));
            cbTimeZones.MaxDropDownItems = (int)(resources.GetObject("cbTimeZones.MaxDropDownItems"));
            cbTimeZones.MaxLength = (int)(resources.GetObject("cbTimeZones.MaxLength"));
            cbTimeZones.Name = "cbTimeZones";
            cbTimeZones.RightToLeft = (RightToLeft)(resources.GetObject("cbTimeZones.RightToLeft"));
            cbTimeZones.Size = (Size)(resources.GetObject("cbTimeZones.Size"));
            cbTimeZones.TabIndex = (int)(resources.GetObject("cbTimeZones.TabIndex"));
            cbTimeZones.Text = resources.GetString("cbTimeZones.Text");
            cbTimeZones.Visible = (bool)(resources.GetObject("cbTimeZones.Visible"));
            cbTimeZones.SelectedIndexChanged += cbTimeZones_SelectedIndexChanged;
            // 
            // lvTimeZones
            // 
            lvTimeZones.AccessibleDescription = resources.GetString("lvTimeZones.AccessibleDescription");
            lvTimeZones.AccessibleName = resources.GetString("lvTimeZones.AccessibleName");
            lvTimeZones.Alignment = (ListViewAlignment)(resources.GetObject("lvTimeZones.Alignment"));
            lvTimeZones.Anchor = (AnchorStyles)(resources.GetObject("lvTimeZones.Anchor"));
            lvTimeZones.BackgroundImage = (Image)(resources.GetObject("lvTimeZones.BackgroundImage"));
            lvTimeZones.BorderStyle = BorderStyle.FixedSingle;
            lvTimeZones.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
            lvTimeZones.Dock = (DockStyle)(resources.GetObject("lvTimeZones.Dock"));
            lvTimeZones.Enabled = (bool)(resources.GetObject("lvTimeZones.Enabled"));
            lvTimeZones.Font = (Font)(resources.GetObject("lvTimeZones.Font"));
            lvTimeZones.FullRowSelect = true;
            lvTimeZones.GridLines = true;
            lvTimeZones.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvTimeZones.ImeMode = (ImeMode)(resources.GetObject("lvTimeZones.ImeMode"));
            lvTimeZones.LabelWrap = (bool)(resources.GetObject("lvTimeZones.LabelWrap"));
            lvTimeZones.Location = (Point)(resources.GetObject("lvTimeZones.Location"));
            lvTimeZones.MultiSelect = false;
            lvTimeZones.Name = "lvTimeZones";
            lvTimeZones.RightToLeft = (RightToLeft)(resources.GetObject("lvTimeZones.RightToLeft"));
            lvTimeZones.Size = (Size)(resources.GetObject("lvTimeZones.Size"));
            lvTimeZones.TabIndex = (int)(resources.GetObject("lvTimeZones.TabIndex"));
            lvTimeZones.Text = resources.GetString("lvTimeZones.Text");
            lvTimeZones.View = View.Details;
            lvTimeZones.Visible = (bool)(resources.GetObject("lvTimeZones.Visible"));
            lvTimeZones.DoubleClick += lvTimeZones_DoubleClick;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = resources.GetString("columnHeader1.Text");
            columnHeader1.TextAlign = (HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign"));
            columnHeader1.Width = (int)(resources.GetObject("columnHeader1.Width"));
            // 
            // columnHeader2
            // 
            columnHeader2.Text = resources.GetString("columnHeader2.Text");
            columnHeader2.TextAlign = (HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign"));
            columnHeader2.Width = (int)(resources.GetObject("columnHeader2.Width"));
            // 
            // columnHeader3
            // 
            columnHeader3.Text = resources.GetString("columnHeader3.Text");
            columnHeader3.TextAlign = (HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign"));
            columnHeader3.Width = (int)(resources.GetObject("columnHeader3.Width"));
            // 
            // columnHeader4
            // 
            columnHeader4.Text = resources.GetString("columnHeader4.Text");
            columnHeader4.TextAlign = (HorizontalAlignment)(resources.GetObject("columnHeader4.TextAlign"));
            columnHeader4.Width = (int)(resources.GetObject("columnHeader4.Width"));
            // 
            // lblCurrentTimeZone
            // 
            lblCurrentTimeZone.AccessibleDescription = resources.GetString("lblCurrentTimeZone.AccessibleDescription");
            lblCurrentTimeZone.AccessibleName = resources.GetString("lblCurrentTimeZone.AccessibleName");
            lblCurrentTimeZone.Anchor = (AnchorStyles)(resources.GetObject("lblCurrentTimeZone.Anchor"));
            lblCurrentTimeZone.AutoSize = (bool)(resources.GetObject("lblCurrentTimeZone.AutoSize"));
            lblCurrentTimeZone.BackColor = Color.Transparent;
            lblCurrentTimeZone.Dock = (DockStyle)(resources.GetObject("lblCurrentTimeZone.Dock"));
            lblCurrentTimeZone.Enabled = (bool)(resources.GetObject("lblCurrentTimeZone.Enabled"));
            lblCurrentTimeZone.Font = (Font)(resources.GetObject("lblCurrentTimeZone.Font"));
            lblCurrentTimeZone.Image = (Image)(resources.GetObject("lblCurrentTimeZone.Image"));
            lblCurrentTimeZone.ImageAlign = (ContentAlignment)(resources.GetObject("lblCurrentTimeZone.ImageAlign"));
            lblCurrentTimeZone.ImageIndex = (int)(resources.GetObject("lblCurrentTimeZone.ImageIndex"));
            lblCurrentTimeZone.ImeMode = (ImeMode)(resources.GetObject("lblCurrentTimeZone.ImeMode"));
            lblCurrentTimeZone.Location = (Point)(resources.GetObject("lblCurrentTimeZone.Location"));
            lblCurrentTimeZone.Name = "lblCurrentTimeZone";
            lblCurrentTimeZone.RightToLeft = (RightToLeft)(resources.GetObject("lblCurrentTimeZone.RightToLeft"));
            lblCurrentTimeZone.Size = (Size)(resources.GetObject("lblCurrentTimeZone.Size"));
            lblCurrentTimeZone.TabIndex = (int)(resources.GetObject("lblCurrentTimeZone.TabIndex"));
            lblCurrentTimeZone.Text = resources.GetString("lblCurrentTimeZone.Text");
            lblCurrentTimeZone.TextAlign = (ContentAlignment)(resources.GetObject("lblCurrentTimeZone.TextAlign"));
            lblCurrentTimeZone.Visible = (bool)(resources.GetObject("lblCurrentTimeZone.Visible"));
            // 
            // aaTimeZonePicker
            // 
            AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            AccessibleName = resources.GetString("$this.AccessibleName");
            AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
            AutoScrollMargin = (Size)(resources.GetObject("$this.AutoScrollMargin"));
            AutoScrollMinSize = (Size)(resources.GetObject("$this.AutoScrollMinSize"));
            BackgroundImage = (Image)(resources.GetObject("$this.BackgroundImage"));
            Controls.Add(cbTimeZones);
            Controls.Add(lvTimeZones);
            Controls.Add(lblCurrentTimeZone);
            Enabled = (bool)(resources.GetObject("$this.Enabled"));
            Font = (Font)(resources.GetObject("$this.Font"));
            ImeMode = (ImeMode)(resources.GetObject("$this.ImeMode"));
            Location = (Point)(resources.GetObject("$this.Location"));
            Name = "aaTimeZonePicker";
            RightToLeft = (RightToLeft)(resources.GetObject("$this.RightToLeft"));
            Size = (Size)(resources.GetObject("$this.Size"));
            ResumeLayout(false);
        }

        #endregion

        #region Public - Server information object datasource (ASSUMES PRECONFIGURING)
        /// <summary>
        /// Property specifying the backing object for information about
        /// Historian server nodes.
        /// </summary>
        /// <remarks>
        /// Since the aaTimeZonePicker object uses this data source to get
        /// information about the list of available time zones, Users of this object
        /// should pay somewhat close attention to the lifetime of this object
        /// and whether it makes sense to swap an object out of this server list
        /// datasource and replace it with another, post-construction.
        /// Such a frequent operation will lead to significant UI flicker and,
        /// as a case of last resort, many Users may prefer to Dispose this object
        /// rather than attempt such swaps repeatedly.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServersInterface Servers
        {
            // On first read, a servers object is created from the factory and assigned through the
            // setter, so the drop-down is filled and the events are hooked before it is returned.
            get
            {
                if (m_servers == null)
                {
                    Logger.LogTrace(s_localizer.GetString("UI_TimeZonePicker_PreMatSerInfo"));
                    Servers = aaServersFactory.Create(false);
                }

                return m_servers;
            }
            // The old source is unhooked before the new one is stored, so a replaced source no
            // longer rebuilds this control. Assigning the same object again unhooks it and then
            // rehooks it, so no handler is attached twice. Assigning null only unhooks and leaves
            // the current items in place.
            set
            {
                // Unhook from outgoing servers
                if (m_servers != null)
                {
                    m_servers.OnServerAdded -= m_serverListChangeDelegate;
                    m_servers.OnServerRemoved -= m_serverListChangeDelegate;
                    m_servers.OnServerUpdated -= m_serverListChangeDelegate;
                    m_servers.OnServerStateChange -= m_serverStateChangeDelegate;
                }

                // Store incoming servers
                m_servers = value;

                // Hook up to incoming servers, update the TZ list.
                if (m_servers != null)
                {
                    // Update picker
                    cbTimeZones.Items.Clear();
                    // Index 0 is always this formatted string and not a time zone. TimeZone reads
                    // any selection at index 0 or below as null.
                    cbTimeZones.Items.Add(s_localizer.Format("aaTimeZonePicker_ClientTimeZone", new aaTimeZoneList().LocalTimeZone.DisplayName));
                    // Every item after index 0 is cast to aaTimeZone by TimeZone,
                    // PopulateTimeZoneEntities and the double-click handler.
                    cbTimeZones.Items.AddRange((object[])m_servers.TimeZones.DisplayList);

                    // Add hook for incoming
                    m_servers.OnServerAdded += m_serverListChangeDelegate;
                    m_servers.OnServerRemoved += m_serverListChangeDelegate;
                    m_servers.OnServerUpdated += m_serverListChangeDelegate;
                    m_servers.OnServerStateChange += m_serverStateChangeDelegate;
                }
            }
        }
        #endregion

        #region Public - Chosen time zone
        /// <summary>
        /// Gets/Sets the current time zone selection in the picker.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public aaTimeZone TimeZone
        {
            // SelectedIndex is -1 when nothing is selected, for example after the setter refills
            // the list, so that case also returns null.
            get
            {
                // First selection indicates unset time zone (server's)
                return (cbTimeZones.SelectedIndex <= 0) ? null : (aaTimeZone)cbTimeZones.SelectedItem;
            }
            // Setting a zone before Servers has been read creates the list first, so there are
            // items to select from.
            set
            {
                // If Servers has never been set or read, the list is created here so that the
                // combo box has items to select.
                if (m_servers == null)
                {
                    Logger.LogTrace(s_localizer.GetString("UI_TimeZonePicker_sersetInfo"));
                    Servers = aaServersFactory.Create(false);
                }

                if (value != null)
                {
                    cbTimeZones.SelectedItem = value;
                }
                else
                {
                    // Null selects the client entry at index 0.
                    cbTimeZones.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region Public - User event support
        /// <summary>
        /// Delegate profile for event raised when time zone selection changes.
        /// </summary>
        public delegate void TimeZoneChangedDelegate();

        /// <summary>
        /// Event raised when the time zone selection in the control changes.
        /// </summary>
        public event TimeZoneChangedDelegate OnTimeZoneChanged;
        #endregion

        #region Private - Server datasource
        void PopulateTimeZoneEntities()
        {
            // The year is read once, so every row shows start and end dates for the same year.
            int currentYear = DateTime.Now.Year;

            lvTimeZones.Items.Clear();
            // The application row shows the selected zone when one is chosen. When index 0 is
            // selected or nothing is selected, it shows the client's local zone.
            lvTimeZones.Items.Add(CreateTimeZoneEntity(s_localizer.GetString("aaTimeZonePicker_Application"), (cbTimeZones.SelectedIndex > 0) ? (aaTimeZone)cbTimeZones.SelectedItem : Servers.TimeZones.LocalTimeZone, currentYear));
            lvTimeZones.Items.Add(CreateTimeZoneEntity(s_localizer.GetString("aaTimeZonePicker_Client"), Servers.TimeZones.LocalTimeZone, currentYear));

            foreach (IServerInterface server in Servers.Items)
            {
                aaTimeZone timeZone = null;

                try
                {
                    // Any failure to resolve a server's registry name is swallowed and leaves
                    // timeZone null. The row for that server then shows the unavailable text
                    // instead of stopping the rebuild.
                    timeZone = Servers.TimeZones.GetTimeZoneByRegistryName(server.TimeZoneRegistryName);
                }
                catch { }

                lvTimeZones.Items.Add(CreateTimeZoneEntity(server.Name, timeZone, currentYear));
            }
        }

        ListViewItem CreateTimeZoneEntity(string name, aaTimeZone zone, int year)
        {
            ListViewItem entity = new ListViewItem(name);
            // The zone, possibly null, is stored in Tag so that a double-click can map the row
            // back to a zone.
            entity.Tag = zone;

            // If error fetching time zone information, then this entry is not available
            if (zone != null)
            {
                entity.SubItems.Add(zone.Name);
                entity.SubItems.Add(zone.StartForYear(year));
                entity.SubItems.Add(zone.EndForYear(year));
            }
            else
            {
                // A row without a zone has only one subitem, so its date columns stay empty.
                entity.SubItems.Add(s_localizer.GetString("aaTimeZonePicker_TimeZoneUnavailable"));
            }

            return entity;
        }

        /// <summary>
        /// The state-change event can be raised on a thread other than the control's. In that case
        /// Invoke runs the rebuild on the UI thread and blocks the raising thread until it
        /// finishes.
        /// </summary>
        void OnServerStateChange(object sender, aaServerStateChangeArgs args)
        {
            // Cross-thread problems common, getting garbage updates otherwise
            if (InvokeRequired)
            {
                Invoke(new System.Action<aaServerStateChangeArgs>(OnServerStateChangeImpl), new object[] { args });
            }
            else
            {
                OnServerStateChangeImpl(args);
            }
        }

        void OnServerStateChangeImpl(aaServerStateChangeArgs args)
        {
            PopulateTimeZoneEntities();
        }

        void OnServerListChange(object sender, aaServerListChangeArgs args)
        { 
            PopulateTimeZoneEntities();
        }

        ServerStateChangeDelegate m_serverStateChangeDelegate;
        ServerListChangeDelegate m_serverListChangeDelegate;
        #endregion

        /// <summary>
        /// The list is rebuilt before the event is raised, so the application row already shows the
        /// new choice when subscribers are notified.
        /// </summary>
        private void cbTimeZones_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateTimeZoneEntities();

            // Raise event to User
            if (OnTimeZoneChanged != null)
            {
                OnTimeZoneChanged();
            }
        }

        // Private, non-persisted backing object for server information
        IServersInterface m_servers;

        private void lvTimeZones_DoubleClick(object sender, EventArgs e)
        {
            // Double clicking a listview item selects the corresponding time zone in the combo box
            if (lvTimeZones.SelectedItems.Count > 0)
            {
                // Tag holds the aaTimeZone, or null, that CreateTimeZoneEntity stored for this
                // row.
                aaTimeZone timeZone = (aaTimeZone)lvTimeZones.SelectedItems[0].Tag;

                if (timeZone != null)
                {
                    // When this changes the selection, the drop-down's SelectedIndexChanged
                    // handler runs, which rebuilds the list and raises OnTimeZoneChanged.
                    cbTimeZones.SelectedItem = timeZone;
                }
            }
        }
    }
}
