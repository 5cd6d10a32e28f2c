using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ElleLix.Visualization.GraphicLibraryPublic;

using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.CommonControl;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.UI.PopupWindow;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.Common.Exception;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    /// <summary>
    /// Property Dialog for manage Query filter
    /// </summary>
    internal partial class QueryFiltersControl : UserControl, IBaseControl, ICustomConfigurationControl
    {
        /// <summary>
        /// Delegate for the selection change notification
        /// </summary>
        public delegate void DoSelectedChanged(bool hasSelected);

        // Saved full filter list
        private FilterList m_Filters;
        
        // Edited filter property
        private FilterProperty m_QueryFiltersProperty;
        
        // representing the new unsaved filter
        private Filter m_newfilter;

        // The GridControl to connect to
        private AlarmClient m_gridControl;

        // Represent whether this controlled has invalid input
        private bool m_haserror = false;

        // Indicate the current filter
        private string m_currentfilter = "";

        /// <summary>
        /// Initialize a instance of QueryFiltersControl
        /// </summary>
        public QueryFiltersControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method: Bind data to view
        /// </summary>
        private void BindData()
        {
            filterListBindingSource.DataSource = m_Filters;
            dgQueryFilters.Refresh();

            if (m_Filters != null)
            {
                WTSUtil.WriteLog(DateUtil.GetLocalCurrentTime() + " Bind Query Filter Count=" + m_Filters.Count.ToString());
            }

            // if there is any filter selected, show the detail of the filter

            if (dgQueryFilters.SelectedCells.Count > 0)
            {
                DataGridViewCell cell = dgQueryFilters.SelectedCells[0];
            }

            // This is called after binding so that the delete button and DoSelectedChangedEvent
            // reflect the rebound current row.
            enableDelete();
        }

        /// <summary>
        /// Method: Enable delete button
        /// </summary>
        private void enableDelete()
        {
            // The Default row also enables Delete, and btnDelete_Click rejects it with a message
            // instead. DoSelectedChangedEvent is raised only at runtime with a grid attached.
            if (dgQueryFilters.CurrentRow == null)
            {
                btnDelete.Enabled = false;
                if (null != GridControl && (!GridControl.DesignTimeMode) && DoSelectedChangedEvent != null)
                {
                    DoSelectedChangedEvent(false);
                }
            }
            else
            {
                btnDelete.Enabled = true;
                if (null != GridControl && (!GridControl.DesignTimeMode) && DoSelectedChangedEvent != null)
                {
                    DoSelectedChangedEvent(true);
                }
               
            }
        }       

        /// <summary>
        /// Add a new filter
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // create a new temporary filter to be added

            Filter filter = new Filter(String.Empty, String.Empty
                , GridControl.ColumnsManager.GetColumnList());

            // The new filter starts with an empty name and criteria and joins the list only if the
            // editor returns OK.
            if (AddUpdateFilter(m_Filters, filter))
            {
                m_newfilter = filter;
                // m_newfilter must be set before AddNew, because AddNew raises AddingNew and that
                // handler hands this filter to the binding source. The row is added only after the
                // editor returned OK.
                filterListBindingSource.AddNew();
            }

        }

        /// <summary>
        /// Delete a filter
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgQueryFilters.CurrentCell != null)
            {
                Filter filter;

                DataGridViewRow currentRow = dgQueryFilters.Rows[dgQueryFilters.CurrentCell.RowIndex];
                filter = (Filter)currentRow.DataBoundItem;

                // do not allow Default to be deleted

                if (filter.FilterName.ToLower() == "Default".ToLower())
                {
                    // The Default check ignores case, so "DEFAULT" is protected too.
                    GridControl.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DefaultFilterCantDelete"));
                    return;
                }

                string msg = StringUtil.GetErrorMessage("Message_ConfirmDeleteFilter", filter.FilterName);
                DialogResult result = MessageUtil.DisplayYesNoMessage(msg, StringUtil.GetErrorMessage("Message_ConfirmDeleteFilterCaption"));

                if (result == DialogResult.Yes)
                {
                    // Removing through the binding source keeps the grid and m_Filters, its data
                    // source, in step.
                    filterListBindingSource.Remove(filter);
                }

                // This rebinds even after No, so the delete button state matches the current row.
                BindData();
            }
        }

        /// <summary>
        /// Imports a collection of filters from an XML based file on the disk into the DataGridView.
        /// </summary>        
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {

                // allow user to choose the import file

                CustomOpenFileDialog dialog = new CustomOpenFileDialog();
                dialog.OpenDialog.DefaultExt = "Xml";
                dialog.OpenDialog.Filter = StringUtil.GetLocalizationString("QueryFilter_SaveType");
                dialog.OpenDialog.InitialDirectory = "C:\\";

                DialogResult dialog_result;
                dialog_result = dialog.ShowDialog(this);
                // The import option and file name are read here, before Dispose, because the
                // dialog is not used after that point.
                FilterImportType importType = dialog.ImportOption;
                string filename = "";

                if (dialog_result == DialogResult.OK)
                {
                    filename = dialog.OpenDialog.FileName;
                }

                dialog.Dispose();

                if (dialog_result == DialogResult.OK)
                {
                    // The imported list is kept apart from m_Filters so that Append can merge it
                    // name by name and Overwrite can replace the list whole.
                    FilterList tempFilters = m_Filters.Import(filename);

                    if (importType == FilterImportType.Append)
                    {
                        // since we only need to import favorite filters, we need to remove the Default filter explictly if it is in the xml file.
                        if (tempFilters.GetDefaultFilter() != null)
                        {
                            tempFilters.Remove(tempFilters.GetDefaultFilter());
                        }

                        foreach (Filter filterToBeImported in tempFilters)
                        {
                            // A second guard, by name and by localized display name, skips any
                            // Default entry that GetDefaultFilter did not find.
                            if (filterToBeImported.FilterName.ToLower() != "Default".ToLower()
                                && filterToBeImported.DisplayName.ToLower() != (StringUtil.GetLocalizationString("DefaultFilter_DisplayName")))
                            {
                                Filter existingFilter = m_Filters.GetFilterByName(filterToBeImported.FilterName);
                                if (existingFilter == null)
                                {
                                    m_Filters.AddFilter(filterToBeImported);
                                }
                                else
                                {
                                    // Yes replaces the existing filter of that name, No keeps it
                                    // and moves on, and Cancel leaves at once. Filters merged
                                    // earlier in this loop stay in m_Filters, but the grid is not
                                    // rebound and no success message appears.
                                    dialog_result = MessageUtil.DisplayYesNoCancelMessage(this, StringUtil.GetErrorMessage("Message_ImportFilterYesNo", filterToBeImported.FilterName), "");
                                    if (dialog_result == DialogResult.Yes)
                                    {
                                        m_Filters.Remove(existingFilter);
                                        m_Filters.AddFilter(filterToBeImported);
                                    }
                                    else if (dialog_result == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                }
                            }
                        }

                        // The binding source ignores a DataSource set to the object it already
                        // holds. After an Append merge, m_Filters is still that same list, so
                        // clearing DataSource first makes BindData re-read the merged rows.
                        filterListBindingSource.DataSource = null;
                        BindData();
                        MessageBox.Show(this, StringUtil.GetErrorMessage("Message_SuccessImport"));
                    }
                    else if (importType == FilterImportType.Overwrite)
                    {
                        if (tempFilters.GetDefaultFilter() != null)
                        {
                            tempFilters.Remove(tempFilters.GetDefaultFilter());
                        }

                        // The Default filter already held here is always kept and placed first.
                        // Any Default in the file was dropped above, so Overwrite replaces only
                        // the favorites.
                        tempFilters.Insert(0, m_Filters.GetDefaultFilter());

                        // A new list object is bound here, so BindData rebinds without DataSource
                        // being cleared first.
                        m_Filters = tempFilters;
                        BindData();
                        MessageBox.Show(this, StringUtil.GetErrorMessage("Message_SuccessImport"));
                    }
                }
            }
            catch (Exception ex)
            {
                GridControl.RuntimeBehaviorManager.DisplayErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Exports the collection of query filters, defined in the Query Filters tab, 
        /// to a user selected XML file on the computer's disk.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // set dialog
            SaveFileDialog import_dlg = new SaveFileDialog();
            import_dlg.DefaultExt = "xml";
            import_dlg.Filter = StringUtil.GetLocalizationString("QueryFilter_SaveType");
            import_dlg.InitialDirectory = "c:\\";
            import_dlg.AutoUpgradeEnabled = false;

            // Default is left out so exported files hold only favorites. Import drops a Default
            // entry anyway.
            FilterList filtersToStore = new FilterList(GridControl.ColumnsManager.GetColumnList());

            foreach (Filter filterToStore in m_Filters)
            {
                if (filterToStore.FilterName.ToLower() != "Default".ToLower())
                {
                    filtersToStore.Add(filterToStore);
                }
            }

            try
            {
                if (import_dlg.ShowDialog() == DialogResult.OK)
                {
                    // A false result from Export shows the failure message, while an exception
                    // reports the chosen file name instead.
                    if (filtersToStore.Export(import_dlg.FileName) == true)
                    {
                        MessageBox.Show(StringUtil.GetErrorMessage("Message_SuccessExport"));
                    }
                    else
                    {
                        MessageBox.Show(StringUtil.GetErrorMessage("Message_FailExport"));
                    }
                }
            }
            catch (Exception)
            {
                GridControl.RuntimeBehaviorManager.DisplayErrorMessage(
                      StringUtil.GetErrorMessage("Error_ExportToFile", import_dlg.FileName));

            }
        }

        /// <summary>
        /// Drid selection change
        /// </summary>
        private void dgQueryFilters_SelectionChanged(object sender, EventArgs e)
        {
            enableDelete();
        }

        /// <summary>
        /// When user clicks on the Edit button, display a configured version
        /// of the WindowPlatform in the form of a pop-up window. Transfer the 
        /// filter and filter columns from this client's Grid UIContext to pop-up
        /// window's UIContext. Once the Edit window closes, save the filter text
        /// to a temporary memory storage
        /// </summary>
        private void dgQueryFilters_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // enable the delete button when each row clicking
            enableDelete();

            // if click on Edit Button
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell cell = dgQueryFilters.Rows[e.RowIndex].Cells[e.ColumnIndex];

                if (cell.GetType() == typeof(DataGridViewDisableButtonCell))
                {
                    // CellClick still fires for a disabled button cell, so the flag has to be
                    // checked here.
                    if (!((DataGridViewDisableButtonCell)cell).Enabled)
                    {
                        return;
                    }

                    Filter temp = (Filter)dgQueryFilters.Rows[e.RowIndex].DataBoundItem ;

                    // do not allow to edit Default Filter
                    if (!GridControl.DesignTimeMode && temp.FilterName.ToLower() == "Default".ToLower())
                    {    
                        // Default can be edited only at design time. RowPostPaint disables its
                        // button under the same condition.
                        return;
                    }

                    // AddUpdateFilter edits the bound filter in place, and the grid is refreshed
                    // only on OK.
                    if (AddUpdateFilter(m_Filters, temp))
                    {
                        BindData();
                    }
                }
            } 
        }

        /// <summary>
        /// Method: To add new filter to the list of filters or update the filter
        /// </summary>
        /// <param name="filters"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private bool AddUpdateFilter(FilterList filters, Filter filter)
        {
            if (filter != null)
            {
                //retrieve custom filter from property page
                FilterRootNode root = filter.GetFilterTree(GridControl.ColumnsManager.GetColumnList());

                EditFilterForm editFilterForm = new EditFilterForm();
                editFilterForm.GridControl = m_gridControl;

                editFilterForm.Filter = filter;
                editFilterForm.Filters = filters;
                editFilterForm.Root = root;
                editFilterForm.StartPosition = FormStartPosition.CenterParent;

                DialogResult result = editFilterForm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    try
                    {
                        // only update the filter tree if user clicks 'OK'
                        filter.FilterCriteria = editFilterForm.Root.GetScriptForSave();
                    }
                    catch (Exception ex)
                    {
                        GridControl.RuntimeBehaviorManager.DisplayErrorMessage(ex.Message);
                        return false;
                    }
                    // The name comes from the tree's root node, so a rename made in the editor
                    // takes effect only on OK.
                    filter.FilterName = editFilterForm.Root.NodeName;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Event: RowPostPaint event
        /// </summary>
        private void dgQueryFilters_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // perform readonly operation
            DataGridViewCell cellName = dgQueryFilters.Rows[e.RowIndex].Cells[0];
            // Index 0 is the display name column and index 2 the edit button column, following the
            // order in which the designer adds the columns. Reordering the columns means updating
            // both indices.
            DataGridViewCell cellEdit = dgQueryFilters.Rows[e.RowIndex].Cells[2];

            Filter current = (Filter)dgQueryFilters.Rows[e.RowIndex].DataBoundItem;

            // disable Default filter's edit button
            if (GridControl != null && !GridControl.DesignTimeMode && current.FilterName.ToLower().Trim() == "Default".ToLower() && cellEdit.GetType() == typeof(DataGridViewDisableButtonCell))
            {
                // This happens only at runtime, matching the check in CellClick. At design time
                // the Default filter stays editable.
                DataGridViewDisableButtonCell buttonCell = (DataGridViewDisableButtonCell)cellEdit;
                buttonCell.Enabled = false;
            }

            foreach (DataGridViewCell cell in dgQueryFilters.Rows[e.RowIndex].Cells)
            {
                DataGridViewCell tempCell = (DataGridViewCell)cell;

                if (cellName.GetType() == typeof(DataGridViewTextBoxCell))
                {
                    cellName.ReadOnly = true;
                }
            }

            // if the row is from favotites list, auto select the Favorites filter
            if (GridControl != null && !GridControl.DesignTimeMode && m_currentfilter != "")
            {
                // This runs on every row paint. m_currentfilter is cleared after the first match,
                // so the favorites row is selected once per LoadData and later paints leave the
                // user's selection alone.
                DataGridViewRow row = dgQueryFilters.Rows[e.RowIndex];
                if (row.DataBoundItem.GetType() == typeof(Filter))
                {
                    Filter filter = (Filter)row.DataBoundItem;
                    // The match against FavoritesName ignores case.
                    if (filter.FilterName.ToLower() == GridControl.FavoritesName.ToLower())
                    {
                        // Setting CurrentCell raises SelectionChanged, which updates the delete
                        // button.
                        dgQueryFilters.CurrentCell = row.Cells[0];
                        m_currentfilter = "";
                    }
                }
            }
        }

        /// <summary>
        /// Event: new added filter, make it as new object
        /// </summary>
        private void filterListBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            if (m_newfilter != null)
            {
                // When m_newfilter is null, the event is left alone and the binding source creates
                // the new item itself.
                e.NewObject = m_newfilter;
            }
        }

        /// <summary>
        /// Load saved data from QueryFilter property
        /// </summary>
        public void LoadData()
        {
            //If the filter grid is null, exception will be thrown.
            if (m_gridControl == null)
            {
                // Throws UserException when no grid is attached, since both the filters and the
                // favorites name come from it.
                throw new ElleLix.AlarmGrid.Common.Exception.UserException(StringUtil.GetErrorMessage("Error_NullGrid"));
            }

            // The property setter rebinds the grid. The favorites name is set afterwards, so the
            // next row paint selects that row.
            QueryFiltersProperty = m_gridControl.QueryFilters;
            if (m_gridControl != null)
                m_currentfilter = m_gridControl.FavoritesName;
        }

        /// <summary>
        /// Save edited data into QueryFiltersProperty
        /// </summary>
        public void SaveData()
        {
            //If the filter grid is null, exception will be thrown.
            if (m_gridControl == null)
            {
                throw new ElleLix.AlarmGrid.Common.Exception.UserException(StringUtil.GetErrorMessage("Error_NullGrid"));
            }

            // Nothing is written back when any filter fails validation, and the grid keeps its
            // previous filters.
            if (m_Filters.Validate())
            {
                string s = GridControl.QueryFilters.DefaultFilter.FilterCriteria;

                FilterProperty queryFilterProperty = new FilterProperty(m_gridControl.ColumnsManager.GetColumnList());

                // this is the filter that will be saved into the QueryFilterProperty
                Filter defaultFilter = GetTempFilter();
                // At design time, a temporary Default whose criteria differ from the list's
                // Default takes precedence. Otherwise the list's own Default is stored.
                if (defaultFilter != null)
                {
                    queryFilterProperty.DefaultFilter = defaultFilter;
                }
                else
                {
                    queryFilterProperty.DefaultFilter = m_Filters.GetDefaultFilter();

                }
                
                // only save non-Default filter into QueryFilterProperty
                queryFilterProperty.FavoriteFilters = m_Filters.GetFiltersWithoutDefault();
                
                // A fresh FilterProperty is assigned as a whole rather than the existing one being
                // changed.
                m_gridControl.QueryFiltersEntity = queryFilterProperty;
            }
        }

        /// <summary>
        /// Get current selected filter
        /// </summary>
        /// <returns></returns>
        public Filter GetSelectedFilter()
        {
            // MultiSelect is off and selection is by full row, so at most one row is selected.
            // Returns null when none is.
            if (dgQueryFilters.SelectedRows.Count > 0)
            {
                return (Filter)dgQueryFilters.SelectedRows[0].DataBoundItem;
            }

            return null;
        }

        /// <summary>
        /// Set/Get the GridControl associated with this dialog window.
        /// </summary>
        public AlarmClient GridControl
        {
            get
            {
                return m_gridControl;
            }

            //When GridControl is set, need to refresh the display filter list.
            set
            {
                m_gridControl = value;
                // A non-null grid loads its filters at once, while setting null leaves the current
                // list bound.
                if (value != null)
                {
                    LoadData();
                }
            }
        }

        #region ICustomConfigurationControl Members

        /// <summary>
        /// Default filter selection change event
        /// </summary>
        public event DoSelectedChanged DoSelectedChangedEvent;
        /// <summary>
        /// Filter property to be displayed and edited
        /// </summary>
        public FilterProperty QueryFiltersProperty
        {
            set
            {
                //Bind Data object to the UI control
                m_QueryFiltersProperty = value;
                //If the value is null, this maybe the first time apply the client mode and the data hasn't been initialized yet.
                //So we need to load the default value from the client (both design-time and run-time)
                if ( value == null )
                {
                    DateTime dtPreDispalyTime = DateUtil.GetLocalCurrentTime();
                    WTSUtil.WriteLog(dtPreDispalyTime.ToString() + " QueryFiltersControl.Set_QueryFiltersProperty Set null value");

                    if (GridControl != null)
                    {
                        DateTime dtPreDispalyTime2 = DateUtil.GetLocalCurrentTime();
                        WTSUtil.WriteLog(dtPreDispalyTime2.ToString() + " QueryFiltersControl.Set_QueryFiltersProperty GridControl is not null");
                        m_QueryFiltersProperty = GridControl.QueryFilters;
                        m_Filters = m_QueryFiltersProperty.GetAllFilters();

                        DateTime dtPreDispalyTime3 = DateUtil.GetLocalCurrentTime();

                        WTSUtil.WriteLog(dtPreDispalyTime3.ToString() + " Total Filter count:" + m_Filters.Count.ToString());

                        BindData();
                    }
                    else
                    {
                        // Without a grid, m_QueryFiltersProperty stays null and m_Filters keeps
                        // its previous list.
                        DateTime dtPreDispalyTime2 = DateUtil.GetLocalCurrentTime();
                        WTSUtil.WriteLog(dtPreDispalyTime2.ToString() + " QueryFiltersControl.Set_QueryFiltersProperty GridControl is null");

                    }
                    
                    return;
                }
                m_Filters = m_QueryFiltersProperty.GetAllFilters();

                DateTime dtPreDispalyTime4 = DateUtil.GetLocalCurrentTime();

                WTSUtil.WriteLog(dtPreDispalyTime4.ToString() + " Total Filter count:" + m_Filters.Count.ToString());

                BindData();
            }
            get
            {
                return m_QueryFiltersProperty;
            }
        }

        /// <summary>
        /// Cancel edit for Query Filter
        /// </summary>
        public void Cancel()
        {
            // Only the temporary default is discarded. Edits in m_Filters never reach the grid
            // because SaveData is not called, and the next LoadData rebuilds the list from the
            // grid.
            GridControl.UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());
        }

        /// <summary>
        /// Clear the Query Filter
        /// </summary>        
        public void Clear()
        {
            // The old temp is dropped first, then the list is reloaded, then the temp is reset to
            // the system Default. Its criteria then equal the list's, so GetTempFilter returns
            // null until they change.
            GridControl.UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());

            // Reload the original data 
            LoadData();

            // reset the TempdefaultFilter in the UIContext with the system default filter
            Filter defaultFilter = m_Filters.GetDefaultFilter();

            GridControl.UIContext.AddParameter(ContextKey.TempDefaultFilter.ToString(), defaultFilter);
        }
         
        /// <summary>
        /// Commit the Query Filter
        /// </summary>
        public void Commit()
        {
            SaveData();

            // SaveData must run before the temporary default is deleted, because GetTempFilter
            // inside SaveData reads that parameter to decide which Default filter is stored.
            GridControl.UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());
        }

        /// <summary>
        /// Property for HasErrors
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return m_haserror;
            }
        }

        /// <summary>
        /// Reconciles the edited temporary filter with the value of the Default filter
        /// </summary>
        /// <param name="editorSite"></param>
        public void Initialize(ICustomConfigurationSite editorSite)
        {
            // This for filter.
            Object filterParam = GridControl.UIContext.GetParameter(ContextKey.TempClientModeEntity.ToString());
            // Without an editing value, a TempDefaultFilter left from an earlier edit would
            // otherwise be applied to the Default row.
            if (filterParam == null)
            {
                // no editing value, delete any exsiting parameter

                GridControl.UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());
            }

            LoadData();

            // This is called directly because VisibleChanged does not fire when the control is
            // already visible. It applies the temporary default criteria to the list.
            QueryFiltersControl_VisibleChanged(null, null);
        }

        /// <summary>
        /// Update the theme colors
        /// </summary>
        public void UpdateThemeColors()
        {
        }

        /// <summary>
        /// Validate the QueryFilter
        /// </summary>
        public void Validate()
        {
            // HasErrors reports the result of the last Validate call and is false until Validate
            // runs.
            m_haserror = !m_Filters.Validate();
        }

        #endregion

        private void QueryFiltersControl_VisibleChanged(object sender, EventArgs e)
        {
            // This runs only at design time and only while the control is visible.
            if (this.Visible && GridControl.DesignTimeMode)
            {
                Filter filter = GetTempFilter();
                if (filter != null)
                {
                    // The list's Default is changed in place, so both the grid row and a later
                    // SaveData see the temporary criteria.
                    m_Filters.GetDefaultFilter().FilterCriteria = filter.FilterCriteria;
                    BindData();
                }
            }
        }

        /// <summary>
        /// Get the current TempClient value,
        /// If not the same with the system Default filter, then return it
        /// Otherwise return null.
        /// </summary>
        /// <returns></returns>
        private Filter GetTempFilter()
        {
            // At runtime this always returns null.
            if (GridControl.DesignTimeMode)
            {
                // this is for the value.
                Object temp = GridControl.UIContext.GetParameter(ContextKey.TempDefaultFilter.ToString());

                if (temp != null)
                {
                    Filter tempFilter = (Filter)GridControl.UIContext.GetParameter(ContextKey.TempDefaultFilter.ToString());
                    Filter defaultFilter = m_Filters.GetDefaultFilter();

                    // TempDefaultFilter stores the temp client value
                    // For filter, we only need to compare whether the filter criteria are the same 
                    // If there is a different between them, return the TempDefaultFilter value

                    if (defaultFilter.FilterCriteria != tempFilter.FilterCriteria)
                    {
                        return tempFilter;
                    }

                }
            }

            return null;
        }

    }
}
