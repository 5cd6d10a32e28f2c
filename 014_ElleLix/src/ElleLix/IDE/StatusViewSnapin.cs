using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ArchestrA.Configuration;
using ArchestrA.Core;
using ElleLix.IDE.Extensibility;
using ArchestrA.UI.CommonControls;
using melretro.GalaxyToolbox.IDEExtensions;
using melretro.GalaxyToolbox.IDEExtensions.Localization;
using melretro.GalaxyToolbox.IDEExtensions.Models;
using melretro.Licensing;

namespace ElleLix.IDE {
    [aaPlugin("209af1e5-98d7-4148-b0b6-f4ba75a95efe")]
    public partial class StatusViewSnapin : UserControl, IaaIDEView2 {
        #region Members
        /// <summary>
        /// False until Initialize has passed the service provider to the tree view.
        /// </summary>
        private bool m_initialized;
        private Version m_version;
        #endregion

        #region Constructor
        public StatusViewSnapin() {
            try {

                // The handlers are attached before setText so that binding and preselecting the
                // combos in setText already runs them. That applies the context row filter and
                // sets the status icon.
                InitializeComponent();

                tscmbContext.ComboBox.SelectedValueChanged += new EventHandler(Context_SelectedValueChanged);
                tscmbStatus.ComboBox.SelectedValueChanged += new EventHandler(StatusFilter_SelectedValueChanged);

                statusTreeView1.LicenseManager.LicenseInfoChanged += new EventHandler(LicenseManager_LicenseInfoChanged);
                // Must be read before setText, which shows the version and decides whether the
                // warning label is visible.
                m_version = Assembly.GetExecutingAssembly().GetName().Version;

                setText();

            }
            catch (Exception exception) {


                // A failure during construction is shown in a message box instead of being thrown,
                // so the control is still created.
                System.Windows.Forms.MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        #endregion

        private void LicenseManager_LicenseInfoChanged(object sender, EventArgs e) {

            Licensing.LicenseInfoPP info = statusTreeView1.LicenseManager.LicenseInfo;
            string licenseInfo = "";

            if (info.IsAvaiable == true) {

                if (info.IsLimited == true) {
                    licenseInfo = string.Format("{0}, {1}", melretro.Licensing.Localization.Resources.lblLimitedEdition, string.Format(melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblMaxDisplayed, info.LimitationObjectCount));
                }
                else {
                    licenseInfo = (info.IsTrial == true) ? melretro.Licensing.Localization.Resources.lblTrialEdition : melretro.Licensing.Localization.Resources.lblRegistredEdition;
                }
            }
            else {
                licenseInfo = string.Format("{0}, {1}", melretro.Licensing.Localization.Resources.lblUnRegistredEdition, melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblComponentDisabled);
            }


            // Versions below 1.0 always get a red background. Otherwise the background is yellow
            // for a limited licence and transparent for any other. For example, version 0.9 with a
            // limited licence gets red with white text and the beta warning appended.
            tslblWarning.BackColor = m_version.Major < 1 ? Color.Red : !info.IsLimited ? Color.Transparent : Color.Yellow;
            tslblWarning.Font = !info.IsLimited ? new Font(tslblWarning.Font, FontStyle.Regular) : new Font(tslblWarning.Font, FontStyle.Bold);
            tslblWarning.DisplayStyle = info.IsLimited ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
            // When the licence is limited, the cursor is left to MouseEnter and MouseLeave, which
            // switch it only while the label shows its image.
            if (!info.IsLimited) { statusStrip1.Cursor = Cursors.Default; }
            tslblWarning.ToolTipText = info.IsLimited ? melretro.Licensing.Localization.Resources.lblClickToRegister : "";
            // Derived from the background colour, so this must stay after the BackColor
            // assignment.
            tslblWarning.ForeColor = tslblWarning.BackColor == Color.Red ? Color.White : Color.Black;
            tslblWarning.Text = m_version.Major < 1 ? string.Format("{0}. {1}", licenseInfo, melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblwarningBeta) : licenseInfo;
            tslblWarning.Visible = true;
        }
        
        #region Events

        private void StatusFilter_SelectedValueChanged(object sender, EventArgs e) {

            if (tscmbStatus.SelectedItem is DataRowView) {
                object value = (tscmbStatus.SelectedItem as DataRowView)[tscmbStatus.ComboBox.ValueMember];

                // If the selected row's value is not a StatusType, UnDeployed is used.
                StatusType stateType = value is StatusType ? (StatusType)value : StatusType.UnDeployed;

                updateStatusImage();
                
                // Changes are pushed to the tree only after Initialize. Before that, for example
                // while setText binds the combos in the constructor, only the status icon is
                // updated.
                if (m_initialized) {
                    statusTreeView1.StatusType = stateType;
                }
                
            }
        }

        private void Context_SelectedValueChanged(object sender, EventArgs e) {

            // If the selection is not a GalaxyContext, for example before the combo is bound,
            // Automation is used.
            GalaxyContext galaxyContext = tscmbContext.ComboBox.SelectedValue is GalaxyContext ? (GalaxyContext)tscmbContext.ComboBox.SelectedValue : GalaxyContext.Automation;

            DataTable table = tscmbStatus.ComboBox.DataSource as DataTable;

            if (table != null) {
                // Mono's combo drops its selection when the row filter changes; it keeps the
                // position (within the new rows) as the Windows binding does.
                int statusIndex = tscmbStatus.ComboBox.SelectedIndex;
                
                if (galaxyContext == GalaxyContext.GraphicToolbox) {
                    // The bound combo lists the rows of DefaultView, so this narrows the status
                    // choices to rows whose Value column is 0 or 1. An empty filter restores every
                    // row.
                    table.DefaultView.RowFilter = "Value IN (0,1)";
                }
                else {                    
                    table.DefaultView.RowFilter = "";                    
                }

                if (tscmbStatus.ComboBox.SelectedIndex < 0 && statusIndex >= 0 && table.DefaultView.Count > 0) {
                    tscmbStatus.ComboBox.SelectedIndex = Math.Min(statusIndex, table.DefaultView.Count - 1);
                }
            }

            // Refreshed after the row filter, because narrowing the list can change which status
            // is selected.
            updateStatusImage();

            // Same gate as the status filter: before Initialize the context choice only drives the
            // row filter and the icon.
            if (m_initialized) {
                statusTreeView1.GalaxyContext = galaxyContext;
            }
        }
        
        #endregion

        #region Private Methods
        private void setText() {

            tslblContext.Text = string.Format("{0}:", melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblContext);
            tslblStatus.Text = string.Format("{0}:", melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblStatusFilter);

            //DataTable View
            
            DataTable dataview = EnumUtils.ToLocalizedDataTable(typeof(StatusType));

            tscmbStatus.ComboBox.DisplayMember = "Display";
            tscmbStatus.ComboBox.ValueMember = "Value";
            tscmbStatus.ComboBox.DataSource = dataview;

            //DataTable Context

            DataTable datacontext = EnumUtils.ToLocalizedDataTable(typeof(GalaxyContext));

            tscmbContext.ComboBox.DisplayMember = "Display";
            tscmbContext.ComboBox.ValueMember = "Value";
            tscmbContext.ComboBox.DataSource = datacontext;
            // Setting the context first raises Context_SelectedValueChanged, which applies the
            // status row filter before the status value below is chosen.
            tscmbContext.ComboBox.SelectedValue = statusTreeView1.GalaxyContext;

            //SelectedValue of Status must be executed at the end because of the filtering of Galaxy Context
            tscmbStatus.ComboBox.SelectedValue = statusTreeView1.StatusType;

            tslblVersion.Text = string.Format("{0}:", melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblVersion);
            tslblVersionNumber.Text = string.Format("{0}.{1}", m_version.Major, m_version.Minor);
            tslblWarning.Text = melretro.GalaxyToolbox.IDEExtensions.Localization.Resources.lblwarningBeta;
            // At startup the warning shows only for versions below 1.0. After a licence change the
            // handler always makes it visible.
            tslblWarning.Visible = m_version.Major < 1;
        }

        private void updateStatusImage() {
            GalaxyContext galaxyContext = tscmbContext.ComboBox.SelectedValue is GalaxyContext ? (GalaxyContext)tscmbContext.ComboBox.SelectedValue : GalaxyContext.Automation;
            StatusType stateType = tscmbStatus.ComboBox.SelectedValue is StatusType ? (StatusType)tscmbStatus.ComboBox.SelectedValue : StatusType.UnDeployed;

            // The image comes from the context and status pair. For example, Automation with
            // Warning gives index 3, and GraphicToolbox with Warning gives 6.
            tslblIconStatus.Image = ilStatusIcons.Images[getImageIndex(stateType, galaxyContext)];
        }


        /// <summary>
        /// The returned indexes must follow the ImageList order set in the designer: 0-4 are the
        /// Object_ images, 5-7 the Symbol_ images.
        /// </summary>
        private int getImageIndex(StatusType statusType, GalaxyContext context) {
            switch (context) {
                case GalaxyContext.Automation:
                    switch (statusType) {
                        case StatusType.CheckedOut:
                            return 2;
                        case StatusType.Error:
                            return 4;
                        case StatusType.PendingChanges:
                            return 1;
                        case StatusType.UnDeployed:
                            return 0;
                        case StatusType.Warning:
                            return 3;
                        default:
                            return -1;
                    }

                case GalaxyContext.GraphicToolbox:
                    switch (statusType) {
                        case StatusType.CheckedOut:
                            return 5;
                        case StatusType.Warning:
                            return 6;
                        case StatusType.Error:
                            return 7;
                        default:
                            return -1;
                    }
                default:
                    return -1;
            }
        }
        #endregion

        #region IaaIDEView Members

        public void Initialize(IaaServiceProvider site) {
            statusTreeView1.Initialize(site);
            // Set only after the tree view has its site, so the filter handlers never forward to
            // an uninitialized tree.
            m_initialized = true;
        }

        public void Uninitialize() {
        }

        public void OnActivated() {
        }

        public void OnDeActivated() {
        }

        #endregion

        #region IaaSelectionSource Members

        public IaaObject[] SelectedObjects {
            get {
                return statusTreeView1.SelectedObjects;
            }
        }

        /// <summary>
        /// The handler is stored on the tree view, so selection events are raised by the tree view
        /// itself.
        /// </summary>
        public event SelectionEventHandler SelectionAdd {
            add {
                statusTreeView1.SelectionAdd += value;
            }
            remove {
                statusTreeView1.SelectionAdd -= value;
            }
        }

        public event SelectionEventHandler SelectionRemove {
            add {
                statusTreeView1.SelectionRemove += value;
            }
            remove {
                statusTreeView1.SelectionRemove -= value;
            }
        }

        public event SelectionEventHandler SelectionReset {
            add {
                statusTreeView1.SelectionReset += value;
            }
            remove {
                statusTreeView1.SelectionReset -= value;
            }
        }

        #endregion

        #region IaaIDEWindow Members

        /// <summary>
        /// This method provides for the ability to do a programmatic rename of an object in place in the explorer view.</summary>
        /// <param name="obj"> Object to rename.</param>
        /// <param name="nametext"> proposed new name.  On return the actual new name will be returned in this field.</param>
        /// <returns> True if the object was selectable and thus renamable, false if not.</returns>
        /// <remarks> <para>This method will start the process of renaming an object in place in the view.  It is up to the client code to call one of the EndInPlaceRename methods to stop the editing. 
        /// Note that CanInPlaceRename should be used to check for the ability to succesfully rename an object before attempting to start the rename and to allow for proper UI
        /// support.</para></remarks>
        public bool BeginInPlaceRename(IaaObject obj, string nametext) {
            if (SelectObject(obj))
            {
                // The flag is set before editing starts so that EndInPlaceRename can tell a rename
                // is in progress.
                statusTreeView1.m_bInPlaceEditing = true;
                statusTreeView1.EditNode(nametext);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method checks to see if an object can be successfully renamed using In Place Editing.</summary>
        /// <param name="obj"> Input object to check.</param>
        /// <returns> True if object can be selected, false if not.
        /// </returns>
        /// <remarks> While this method is useful for providing UI information about whether a rename can be successfully made this method should generally be used in conjunction with the ValidateUniqueName and some method of providing proper names for objects.</remarks>
        public bool CanInPlaceRename(IaaObject obj) {
            IaaGalaxyObject retObject = obj as IaaGalaxyObject;
            if (retObject == null) {
                return false;
            }
            IGObjectInfo objectFromId = statusTreeView1.PMGetProxyFromID(retObject.Id);
            // Only objects with a proxy that is visible under the current context and status
            // filter can be renamed.
            return objectFromId != null && statusTreeView1.IsObjectVisible(objectFromId);
        }

        /// <summary>
        /// If BeginInPlaceRename was called before this method will end the BeginInPlaceRename if there was a valid BeginInPlaceRename action in progress.</summary>
        /// <returns> True if renaming action was occurring false if there was no rename action occurring.</returns>
        public bool EndInPlaceRename() {
            bool retVal = false;
            // Reports true whenever the editing flag is set, whether or not the edit changes
            // anything.
            if (statusTreeView1.m_bInPlaceEditing)
            {
                retVal = true;
                statusTreeView1.ValidateNodeEditState();
            }
            return retVal;
        }

        /// <summary>
        /// This method notifies or forces a refresh of all the objects displayed in a view by instructing teh IDE to perform a search and return all the objects of appropraite types.</summary>
        /// <remarks> This method is useful for having control cause the IDE to refresh all the views in an IDE typically if data in the background has changed.
        /// </remarks>
        public void RefreshObjects() {
            statusTreeView1.RefreshProxies();
        }

        /// <summary>
        /// Raised immediately after a rename occurs within an IDE view.
        /// </summary>
        public event ObjectRenameHandler RenameInPlaceEnd {
            add {
                statusTreeView1.RenameInPlaceEnd += value;
            }
            remove {
                statusTreeView1.RenameInPlaceEnd -= value;
            }
        }

        /// <summary>
        /// Select a single object in a view.</summary>
        /// <param name="obj"> Object to select.</param>
        /// <returns> True if the object is selectable.</returns>
        /// <remarks> UI validation will occur if an object can't be selected such as it is in the wrong product for a view but that does not preclude the outer test of calling a select on a known object.</remarks>
        public bool SelectObject(IaaObject obj) {
            bool retVal = false;

            IaaGalaxyObject selObj = obj as IaaGalaxyObject;
            if (selObj != null) {
                
                //RetVal = false ==> IDEView only displays visible Nodes and exposes the visible Nodes

                retVal = statusTreeView1.DisplayNodeInView(selObj.Id);

                // A node that could be displayed in the view is selected directly and reported as
                // found.
                if (retVal) {
                    statusTreeView1.SelectNodes(new int[] { selObj.Id });
                    Diagnostics.Logger.LogTrace(string.Format("ProxyNode {0} found in view {1}",selObj.Id ,this.ToString()));
                    return retVal;
                }


                //If a given Id is NOT visible =>
                //1. get from it's namespace
                //2. if runtime
                //   - get the failover id
                //  - select the NODE of the "failover id"

                IGObjectInfo proxy = statusTreeView1.PMGetProxyFromID(selObj.Id);


                if (proxy == null)
                {
                    return retVal;
                }

                // A HistorianRuntime object that is not in view is represented by its failover
                // partner. The partner's node is selected, but the method still returns false
                // because the requested node itself was not displayed.
                if (proxy.Namespace == Namespace.HistorianRuntime) {

                    int failOverId = (statusTreeView1.ServiceProvider.Services[typeof(IGalaxyConfiguration)] as IGalaxyConfiguration).GetFailOverPartnerID(selObj.Id);

                    statusTreeView1.SelectNodes(new int[] { failOverId });
                    Diagnostics.Logger.LogTrace(string.Format("ProxyNode {0} NOT found in view {1}", selObj.Id, this.ToString()));
                    return retVal;
                }
                else {
                    Diagnostics.Logger.LogTrace(string.Format("ProxyNode {0} NOT found in view {1}", selObj.Id, this.ToString()));
                }

            }

            return retVal;
        }

        /// <summary>
        /// Select a list of objects in a view.</summary>
        /// <param name="objects"> List of objects to select.</param>
        /// <remarks> UI validation will occur if an object can't be selected such as it is in the wrong product for a view but that does not preclude the outer test of calling a select on a known object.</remarks>
        public void SelectObjects(IaaObject[] objects) {

            ArrayList ids = new ArrayList();
            foreach (IaaObject selObj in objects) {

                IaaGalaxyObject galaxyObject = selObj as IaaGalaxyObject;

                if (galaxyObject != null) {
                    ids.Add(galaxyObject.Id);
                }
            }

            //Check first visible Id
            if (ids.Count > 0 && statusTreeView1.DisplayNodeInView((int)ids[0])) {
                // Visibility is checked only for the first id. If that one cannot be displayed,
                // nothing is selected, even when later ids could be. Objects that are not
                // IaaGalaxyObject are dropped, and an empty array selects nothing.
                statusTreeView1.SelectNodes(ids.ToArray(typeof(int)) as int[]);
            }
        }

        #endregion


        private void tslblWarning_MouseEnter(object sender, EventArgs e) {
            if (tslblWarning.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText) {
                statusStrip1.Cursor = Cursors.Hand;
            }
        }

        private void tslblWarning_MouseLeave(object sender, EventArgs e) {
            if (tslblWarning.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText) {
                statusStrip1.Cursor = Cursors.Default;
            }
        }

        private void tslblWarning_Click(object sender, EventArgs e) {
            // The hand cursor is set only while the pointer is over the label in ImageAndText
            // style, which means a limited licence. So registration opens only in that state.
            if (statusStrip1.Cursor == Cursors.Hand) {
                statusTreeView1.LicenseManager.StartLicenseManagerSTB(Licensing.LicenseManagerPP.GetLicenseFileProductName("sti299100.dat"));
            }
        }

    }
}
