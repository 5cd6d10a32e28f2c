/*
 * Edits the alarm grid's column settings. A DataGridView lists each column with a visibility
 * checkbox, an editable display name and width, and a read-only original name. An UltraGrid
 * preview bound to an empty table mirrors that list, and a sorting control holds up to three sort
 * keys. Edits flow both ways: changing a cell or moving a row rebuilds the preview from
 * GetColumnList, while dragging or sorting preview columns rebuilds the list or updates the
 * sorting control, and several bool flags stop these handlers from retriggering each other.
 * LoadData reads from GridControl.ColumnsManager, Validate sets HasErrors, and SaveData writes a
 * ColumnsDetailEntity back, so GridControl must be set before Load or Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.UnredoEntity;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Exception;
using Infragistics.Win.UltraWinGrid;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.CommonControl;
using SortOrder = ElleLix.AlarmGrid.UI.Grid.Properties.SortOrder;
using SortColumn = ElleLix.AlarmGrid.UI.Grid.Properties.SortColumn;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    internal partial class ColumnsDetailControl : UserControl, IBaseControl, ICustomConfigurationControl
    {
        /// <summary>
        /// Grid whose columns are edited; every load, reset, type lookup and save goes through it.
        /// </summary>
        private AlarmClient m_gridControl;
        /// <summary>
        /// Cell positions in dgColumns. Index 0 is the unbound checkbox column added by the
        /// designer, and the four DataTable columns from BindColumnsList follow it at 1 to 4, so
        /// these indices depend on that table's column order.
        /// </summary>
        private const int CHECKBOX_CELL_INDEX = 0;
        private const int DISPLAY_NAME_CELL_INDEX = 1;
        private const int WIDTH_CELL_INDEX = 2;
        private const int ORIGINAL_NAME_CELL_INDEX = 3;
        private const int COLUMN_NAME_CELL_INDEX = 4;
        /// <summary>
        /// Names of the DataTable columns that BindColumnsList creates; GetColumnList also reads
        /// the original name cell by COLUMN_ORIGINAL_NAME.
        /// </summary>
        private const string COLUMN_DISPLAY_NAME = "DisplayName";
        private const string COLUMN_WIDTH = "Width";
        private const string COLUMN_ORIGINAL_NAME = "OriginalName";
        private const string COLUMN_NAME = "ColumnName";
        /// <summary>
        /// Cap on the sort keys copied from the preview grid, matching the First, Second and Third
        /// slots of SortColumn and SortOrder.
        /// </summary>
        private const int SORT_COLUMNS_COUNT = 3;

        /// <summary>
        /// The checkbox column stores these strings rather than bools, matching the TrueValue and
        /// FalseValue set in the designer, so checks compare strings.
        /// </summary>
        private const string TRUE_VALUE = "true";
        private const string FALSE_VALUE = "false";
        /// <summary>
        /// True while LoadData or a reset rebuilds everything, so cell validation, cell change
        /// handling and preview events are ignored.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Set during ExchangeDataRow so that each swapped cell doesn't rebuild the preview; the
        /// caller rebinds it once afterwards.
        /// </summary>
        private bool isMoving = false;
        /// <summary>
        /// Set while the list is rebuilt from a preview column drag, so that CellValueChanged does
        /// not rebind the preview being dragged.
        /// </summary>
        private bool isPreviewedGridIsChanged = false;
        /// <summary>
        /// Set while code rebinds or re-sorts the preview, so that the preview's own position and
        /// sort events are ignored.
        /// </summary>
        private bool isPreviewDataBinding = false;
        /// <summary>
        /// Result of the last Validate call, exposed as HasErrors.
        /// </summary>
        private bool m_haserror = false;
        /// <summary>
        /// Turned off when the mouse enters the Reset button or leaves the control, and back on
        /// over the list, move buttons or sorting control; CellValidating does nothing while it is
        /// off.
        /// </summary>
        private bool isNeedValidate = true;

        #region cotr
        public ColumnsDetailControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, once ctlSorting exists, so changes made in the
            // sorting control are pushed to the preview grid.
            this.ctlSorting.DoSortChangedEvent += new CommonControl.SortingControl.DoSortChanged(ctlSorting_DoSortChangedEvent);
        }

        /// <summary>
        /// sorting control changes
        /// </summary>
        public void  ctlSorting_DoSortChangedEvent()
        {
            // Replaces the preview's sorted columns with the sorting control's non-empty keys in
            // order; for example, First "A" ascending and Third "C" with Second empty gives two
            // sort columns, A then C. isPreviewDataBinding keeps grdPreview_AfterSortChange from
            // copying the result back. Exceptions are swallowed.
            try
            {
                this.isPreviewDataBinding = true;
                this.grdPreview.DisplayLayout.Bands[0].SortedColumns.Clear();
                if (!string.IsNullOrEmpty(this.ctlSorting.SortColumn.First))
                {
                    this.grdPreview.DisplayLayout.Bands[0].SortedColumns.Add(this.ctlSorting.SortColumn.First,
                        this.ctlSorting.SortOrder.First);
                }

                if (!string.IsNullOrEmpty(this.ctlSorting.SortColumn.Second))
                {
                    this.grdPreview.DisplayLayout.Bands[0].SortedColumns.Add(this.ctlSorting.SortColumn.Second,
                        this.ctlSorting.SortOrder.Second);
                }

                if (!string.IsNullOrEmpty(this.ctlSorting.SortColumn.Third))
                {
                    this.grdPreview.DisplayLayout.Bands[0].SortedColumns.Add(this.ctlSorting.SortColumn.Third,
                        this.ctlSorting.SortOrder.Third);
                }

                this.isPreviewDataBinding = false;
            }
            catch
            {
            }
        }
        #endregion

        #region UI control event
        /// <summary>
        /// reset columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Rebuilds everything from GridControl's default column list, in the same order as
            // LoadData, with isLoading suppressing the change and validation handlers; the saved
            // sort keys are then applied to the preview again.
            this.isLoading = true;
            List<Column> list = GridControl.BuildDefaultColumnList();
            BindColumnsList(list);
            this.ctlSorting.ColumnList = RemoveColumns4His(list);
            BindPreviewColumns();
            ctlSorting_DoSortChangedEvent();
            this.isLoading = false;
        }

        /// <summary>
        /// Returns clones of every column except AlarmID for the sorting control's choices; both
        /// branches build the same list.
        /// </summary>
        private List<Column> RemoveColumns4His(List<Column> columnList)
        {
            List<Column> list = new List<Column>();

            if (!GridControl.IsDistributeAlarm())
            {
                foreach (Column column in columnList)
                {
                    if (!column.ColumnName.Equals("AlarmID"))
                    {
                        list.Add(column.Clone() as Column);
                    }
                }
            }
            else
            {
                foreach (Column column in columnList)
                {
                    if (!column.ColumnName.Equals("AlarmID"))
                    {
                        list.Add(column.Clone() as Column);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// move up the selected row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Row 0 cannot move up. After the swap the current cell and selection follow the moved
            // row to its new index.
            int currentRow = this.dgColumns.CurrentRow.Index;
            if (currentRow <= 0) return;

            this.ExchangeDataRow(currentRow, currentRow - 1);
            this.BindPreviewColumns();

            dgColumns.CurrentCell = dgColumns[0, currentRow - 1];
            dgColumns.Rows[currentRow].Selected = false;
            dgColumns.Rows[currentRow - 1].Selected = true;
        }

        /// <summary>
        /// move down the selected row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // The last visible row cannot move down. The hidden AlarmID row isn't counted: with 10
            // rows and AlarmID hidden, the count is 9, so the row at index 8 stays put.
            int currentRow = dgColumns.CurrentRow.Index;
            if (currentRow < 0) return;

             if (currentRow == this.GetVisibleRowCount() - 1) return;

            this.ExchangeDataRow(currentRow, currentRow + 1);
            this.BindPreviewColumns();
            this.dgColumns.CurrentCell = dgColumns[0, currentRow + 1];
            this.dgColumns.Rows[currentRow].Selected = false;
            this.dgColumns.Rows[currentRow + 1].Selected = true;
        }

        /// <summary>
        /// get the visible rows count
        /// </summary>
        /// <returns></returns>
        private int GetVisibleRowCount()
        {
            // Counts only rows whose Visible is true, which excludes the AlarmID row that
            // BindColumnsList hides.
            int VisibleRowCount = 0;
            foreach (DataGridViewRow row in this.dgColumns.Rows)
            {
                if (row.Visible)
                {
                    VisibleRowCount++;
                }
            }
            return VisibleRowCount;
        }

        /// <summary>
        /// cell value changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgColumns_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A user edit rebuilds the preview, refreshes the sorting control's column choices
            // with the new names and visibility, and revalidates. Changes made by loading, by a
            // preview drag or by a row swap are skipped here.
            if (!this.isLoading && !this.isPreviewedGridIsChanged && !this.isMoving)
            {
                this.BindPreviewColumns();
                this.ctlSorting.ColumnList = this.RemoveColumns4His(this.GetColumnList());
                Validate();
            }
        }

        /// <summary>
        /// cell validating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgColumns_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Rejecting an edit here keeps the user in the cell; it is skipped while
            // isNeedValidate is off so that heading for Reset or leaving the control isn't
            // blocked.
            if (!isNeedValidate)
            {
                return;
            }
            
            if (isLoading)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                // Width must parse as an integer from 1 to 1000: "0" or "abc" fails the first
                // check and "250" passes.
                case WIDTH_CELL_INDEX:
                    int intValue = 0;
                    if (!int.TryParse(e.FormattedValue.ToString(), out intValue) || intValue <= 0)
                    {
                        e.Cancel = true;

                        MessageUtil.DisplayErrorMessage(
                            StringUtil.GetErrorMessage("Error_PositiveInteger",
                                this.dgColumns.Columns[2].HeaderText));
                        return;
                    }

                    if (int.Parse(e.FormattedValue.ToString()) > 1000)
                    {
                        e.Cancel = true;

                        MessageUtil.DisplayErrorMessage(
                        StringUtil.GetErrorMessage("Error_Less",
                            this.dgColumns.Columns[WIDTH_CELL_INDEX].HeaderText,
                            1000));
                        return;
                    }

                    break;
                // A display name must be non-blank and, ignoring case, differ from every other
                // column's name; the row's own hidden column name excludes it from the duplicate
                // search.
                case DISPLAY_NAME_CELL_INDEX:
                    {
                        if (string.IsNullOrEmpty(e.FormattedValue.ToString().Trim()))
                        {
                            e.Cancel = true;
                            MessageUtil.DisplayErrorMessage(
                                StringUtil.GetErrorMessage("Error_EmptyString",
                                    this.dgColumns.Columns[1].HeaderText));
                        }
                        else if (IsDisplayNameExists(this.dgColumns.Rows[e.RowIndex].Cells[COLUMN_NAME_CELL_INDEX].Value.ToString(),
                            e.FormattedValue.ToString()))
                        {
                            e.Cancel = true;
                            MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_ColumnNameExists"));
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        private void dgColumns_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Moving focus out to the preview and back takes the grid out of the checkbox cell's
            // edit state, letting the checked value reach CellValueChanged and Validate.
            if (e.ColumnIndex == CHECKBOX_CELL_INDEX)
            {
                this.grdPreview.Focus();
                this.dgColumns.Focus();
                this.Validate();
            }
        }

        /// <summary>
        /// Reads the list from dgColumns, then takes each column's position from the preview
        /// header's VisiblePosition (matching keys ignoring case) before sorting with Column's own
        /// comparison. Width is copied from the preview only for visible columns, so hidden ones
        /// keep the width typed in the list.
        /// </summary>
        private List<Column> GetPreviewColumns()
        {
            List<Column> list = this.GetColumnList();
            foreach (Column column in list)
            {
                foreach (UltraGridColumn gridColumn in grdPreview.DisplayLayout.Bands[0].Columns)
                {
                    if (gridColumn.Key.ToLower().Equals(column.ColumnName.ToLower()))
                    {
                        if (column.IsVisible)
                        {
                            column.Width = gridColumn.Width;
                        }

                        column.Order = gridColumn.Header.VisiblePosition;
                        break;
                    }
                }
            }

            // sort columns
            list.Sort();
            return list;
        }

        private void grdPreview_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            // After a user drags a preview column, the list is rebuilt in the preview's order;
            // isPreviewedGridIsChanged stops the checkbox writes in BindColumnsList from rebinding
            // the preview mid-drag.
            if (this.isLoading == false && !this.isPreviewDataBinding)
            {
                this.isPreviewedGridIsChanged = true;
                this.BindColumnsList(this.GetPreviewColumns());
                this.isPreviewedGridIsChanged = false;
            }
        }

        /// <summary>
        /// Finds the column's type in the grid's current column list by name, ignoring case, and
        /// falls back to String when the list is null or the name isn't in it.
        /// </summary>
        private ColumnType GetColumnType(string columnName)
        {
            List<Column> columnList = GridControl.ColumnsManager.GetColumnList();
            if (columnList == null)
            {
                return ColumnType.String;
            }

            foreach (Column column in columnList)
            {
                if (column.ColumnName.ToLower().Equals(columnName.ToLower()))
                {
                    return column.Type;
                }
            }
            return ColumnType.String;
        }

        private void grdPreview_AfterSortChange(object sender, BandEventArgs e)
        {
            // Only user sorts in the preview are copied back; sorts applied by code are skipped.
            if (this.isLoading || this.isPreviewDataBinding)
            {
                return;
            }

            // Copies the first three sorted preview columns into the sorting control; any beyond
            // three are dropped. For example, A ascending then B descending gives First = A, true
            // and Second = B, false.
            int Count = e.Band.SortedColumns.Count;
            SortColumn sortColumn = new SortColumn(GridControl);
            SortOrder sortOrder = new SortOrder();
            for (int i = 0; i < Count; i++)
            {
                // Only support 3 sort columns.
                if ( i >= SORT_COLUMNS_COUNT )
                {
                    break;
                }

                UltraGridColumn item = e.Band.SortedColumns[i];
                if (item != null)
                {
                    switch (i)
                    {
                        case 0:
                            sortColumn.First = item.Key;
                            sortOrder.First = item.SortIndicator.Equals(Infragistics.Win.UltraWinGrid.SortIndicator.Ascending);
                            break;
                        case 1:
                            sortColumn.Second = item.Key;
                            sortOrder.Second = item.SortIndicator.Equals(Infragistics.Win.UltraWinGrid.SortIndicator.Ascending);
                            break;
                        case 2:
                            sortColumn.Third = item.Key;
                            sortOrder.Third = item.SortIndicator.Equals(Infragistics.Win.UltraWinGrid.SortIndicator.Ascending);
                            break;
                        default:
                            break;
                    }
                }
            }

            // set the sort column and sort order
            this.ctlSorting.SortColumn = sortColumn;
            this.ctlSorting.SortOrder = sortOrder;
        }

        /// <summary>
        /// Validate columns status. If the column list is empty, return false; else true.
        /// </summary>
        /// <returns></returns>
        private bool IsAtLeastOneColumnChecked()
        {
            // Only visible rows count, so the hidden AlarmID row can't satisfy the check.
            foreach (DataGridViewRow row in this.dgColumns.Rows)
            {
                if (row.Visible && row.Cells[CHECKBOX_CELL_INDEX].Value.ToString().Equals(TRUE_VALUE))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the display name is exists.
        /// </summary>
        /// <param name="currentColumnName"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        private bool IsDisplayNameExists(string currentColumnName, string displayName)
        {
            // Compares display names ignoring case, against every row's committed value, including
            // the hidden AlarmID row; a row is skipped only by an exact match on its internal
            // column name. For example, "Time" clashes with "time" in another row.
            List<Column> list = this.GetColumnList();
            foreach (Column column in list)
            {
                if (!column.ColumnName.Equals(currentColumnName) && column.DisplayName.ToLower().Equals(displayName.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        private void dgColumns_EditingControlShowing(Object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // Hooks the key filter onto whichever editing control opens; the handler itself limits
            // filtering to the width column.
            Control control = e.Control;
            control.KeyPress += new KeyPressEventHandler(WidthColumn_KeyPress);
        }

        private void WidthColumn_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // In the width cell, only characters that Char.IsNumber accepts and backspace (code 8)
            // get through.
            if (dgColumns.CurrentRow.Index >= 0
                && dgColumns.CurrentCell.ColumnIndex == WIDTH_CELL_INDEX && !Char.IsNumber(e.KeyChar)
                    && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region IBaseControl Members
        /// <summary>
        /// The IBaseControl members below delegate to LoadData, SaveData and the last Validate
        /// result; Cancel does nothing.
        /// </summary>
        public AlarmClient GridControl
        {
            get { return m_gridControl; }
            set { m_gridControl = value; }
        }

        public void Cancel()
        {
        }

        public void Clear()
        {
            // Clearing discards edits by reloading from the grid's current columns.
            this.LoadData();
        }

        public void Commit()
        {
            this.SaveData();
        }

        public bool HasErrors
        {
            get { return m_haserror; }
        }
        #endregion

        #region ICustomConfigurationControl Members

        public void Initialize(ICustomConfigurationSite editorSite)
        {
            // The editor site is not used; the control just loads its data.
            this.LoadData();
        }

        public void UpdateThemeColors()
        {
        }
        #endregion

        #region custom functions
        /// <summary>
        /// load data
        /// </summary>
        public void LoadData()
        {
            // Order matters: the list must be bound before the preview reads it through
            // GetColumnList, and the preview columns must exist before the saved sort keys are
            // applied to them.
            isLoading = true;
            List<Column> columnList = GridControl.ColumnsManager.GetColumnList();
            this.BindColumnsList(columnList);
            this.ctlSorting.ColumnList = RemoveColumns4His(columnList);
            this.ctlSorting.SortColumn = this.GridControl.SortColumn_Internal;
            this.ctlSorting.SortOrder = this.GridControl.SortOrder;
            this.BindPreviewColumns();
            ctlSorting_DoSortChangedEvent();
            isLoading = false;
        }

        /// <summary>
        /// bind columns data.
        /// </summary>
        /// <param name="columnList"></param>
        private void BindColumnsList(List<Column> columnList)
        {
            // Each call builds a new DataTable, which drops the previous rows. The grid places its
            // generated columns after the designer's checkbox column, which is why the cell index
            // constants start the data at 1.
            DataTable table = new DataTable("tab");
            DataColumn dcDisplayName = new DataColumn(COLUMN_DISPLAY_NAME);
            DataColumn dcWidth = new DataColumn(COLUMN_WIDTH);
            DataColumn dcOriginalName = new DataColumn(COLUMN_ORIGINAL_NAME);
            DataColumn dcName = new DataColumn(COLUMN_NAME);

            table.Columns.Add(dcDisplayName);
            table.Columns.Add(dcWidth);
            table.Columns.Add(dcOriginalName);
            table.Columns.Add(dcName);

            DataRow row;
            foreach (Column column in columnList)
            {
                row = table.NewRow();
                row[COLUMN_DISPLAY_NAME] = column.DisplayName;
                row[COLUMN_WIDTH] = column.Width;
                row[COLUMN_ORIGINAL_NAME] = column.OriginalDisplayName;
                row[COLUMN_NAME] = column.ColumnName;
                table.Rows.Add(row);
            }
            // Widths, headers, read-only state and input limits are reapplied after every rebind;
            // the display name is limited to 32 characters and the width to 3 digits. The column
            // holding the internal name stays hidden.
            this.dgColumns.DataSource = table;
            this.dgColumns.Columns[0].Width = 30;
            this.dgColumns.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgColumns.Columns[1].Width = 100;
            this.dgColumns.Columns[DISPLAY_NAME_CELL_INDEX].HeaderText = this.DisplayName.Text;
            this.dgColumns.Columns[DISPLAY_NAME_CELL_INDEX].SortMode = DataGridViewColumnSortMode.NotSortable;
            (this.dgColumns.Columns[DISPLAY_NAME_CELL_INDEX] as DataGridViewTextBoxColumn).MaxInputLength = 32;
            this.dgColumns.Columns[WIDTH_CELL_INDEX].Width = 40;
            this.dgColumns.Columns[WIDTH_CELL_INDEX].HeaderText = this.WidthName.Text;
            this.dgColumns.Columns[WIDTH_CELL_INDEX].ValueType = typeof(int);
            this.dgColumns.Columns[WIDTH_CELL_INDEX].SortMode = DataGridViewColumnSortMode.NotSortable;
            (this.dgColumns.Columns[WIDTH_CELL_INDEX] as DataGridViewTextBoxColumn).MaxInputLength = 3;
            this.dgColumns.Columns[ORIGINAL_NAME_CELL_INDEX].Width = 100;
            this.dgColumns.Columns[ORIGINAL_NAME_CELL_INDEX].HeaderText = this.OriginalDisplayName.Text;
            this.dgColumns.Columns[ORIGINAL_NAME_CELL_INDEX].ReadOnly = true;
            this.dgColumns.Columns[ORIGINAL_NAME_CELL_INDEX].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgColumns.Columns[COLUMN_NAME_CELL_INDEX].Visible = false;

            // The checkbox column isn't bound, so each row's value is set from the matching list
            // entry after binding. The AlarmID row is hidden in the list.
            for (int i = 0, j = this.dgColumns.Rows.Count; i <= j - 1; i++)
            {
                if (i < columnList.Count)
                {
                    WTSUtil.WriteLog(columnList[i].ColumnName + ":" + columnList[i].IsVisible);
                    if (columnList[i].IsVisible)
                    {
                        this.dgColumns.Rows[i].Cells[CHECKBOX_CELL_INDEX].Value = TRUE_VALUE;
                    }
                    else
                    {
                        this.dgColumns.Rows[i].Cells[CHECKBOX_CELL_INDEX].Value = FALSE_VALUE;
                    }

                    // hide the "AlarmId" column
                    if (this.dgColumns.Rows[i].Cells[COLUMN_NAME_CELL_INDEX].Value.Equals("AlarmID"))
                        this.dgColumns.Rows[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// save data, bind column list
        /// </summary>
        /// <returns></returns>
        public void SaveData()
        {
            try
            {
                // If the sorting control rejects its sort order, the message is shown and the
                // exception rethrown, so Commit fails before the columns or sort keys reach the
                // grid.
                this.ctlSorting.SaveSortOrder();
            }
            catch (UserException e)
            {
                MessageUtil.DisplayErrorMessage(e.Message);
                throw e;
            }

            // Hands the edited columns and sort keys to the grid and then has ColumnsManager
            // rebind its columns.
            List<Column> list = GetColumnList();
            ColumnsDetailEntity entity = new ColumnsDetailEntity();
            entity.ColumnList = list;

            entity.SortColumn = this.ctlSorting.SortColumn;
            entity.SortOrder = this.ctlSorting.SortOrder;

            GridControl.ColumnsDetailEntity = entity;
            GridControl.ColumnsManager.BindColumns();
        }
        /// <summary>
        /// Builds new Column objects from every row, the hidden AlarmID row included. An empty
        /// checkbox counts as unchecked, a width that isn't a positive integer leaves Column's
        /// default width, and AlarmID is always made invisible.
        /// </summary>
        private List<Column> GetColumnList()
        {
            List<Column> list = new List<Column>();
            foreach (DataGridViewRow row in this.dgColumns.Rows)
            {
                Column column = new Column();

                if (row.Cells[CHECKBOX_CELL_INDEX].Value == null)
                {
                    column.IsVisible = false;
                }
                else 
                {
                    column.IsVisible = row.Cells[CHECKBOX_CELL_INDEX].Value.ToString().Equals(TRUE_VALUE);
                }

                column.DisplayName = row.Cells[DISPLAY_NAME_CELL_INDEX].Value.ToString();
                if (StringUtil.IsPositiveInteger(row.Cells[WIDTH_CELL_INDEX].Value.ToString()))
                {
                    column.Width = int.Parse(row.Cells[WIDTH_CELL_INDEX].Value.ToString());
                }
                column.ColumnName = row.Cells[COLUMN_NAME_CELL_INDEX].Value.ToString();
                column.Type = GetColumnType(column.ColumnName);
                column.OriginalDisplayName = row.Cells[COLUMN_ORIGINAL_NAME].Value.ToString();

                // hide the alarm id column
                if ((column.ColumnName.Equals("AlarmID")))
                    column.IsVisible = false;
               
                list.Add(column);
            }
            return list;
        }

        /// <summary>
        /// bind columns to perview grid.
        /// </summary>
        private void BindPreviewColumns()
        {
            // The preview table has one string column per list entry and no rows; setting
            // DataSource to null first forces the grid to rebuild its columns from the new table.
            isPreviewDataBinding = true;

            List<Column> columnList = GetColumnList();
            DataTable table = new DataTable("Table");
            
            foreach (Column column in columnList)
            {
                DataColumn dc = new DataColumn(column.ColumnName, typeof(System.String));
                table.Columns.Add(dc);
            }

            this.grdPreview.DisplayLayout.Bands[0].Columns.ClearUnbound();

            this.grdPreview.DataSource = null;
            this.grdPreview.DataSource = table;

            // The band's columns are matched to the list by index, relying on the table columns
            // having been added in list order.
            for (int i = 0, j = this.grdPreview.DisplayLayout.Bands[0].Columns.Count; i <= j - 1; i++)
            {
                if (!columnList[i].IsVisible)
                {
                    this.grdPreview.DisplayLayout.Bands[0].Columns[i].Hidden = true;
                }
                grdPreview.DisplayLayout.Bands[0].Columns[i].Width = columnList[i].Width;
                grdPreview.DisplayLayout.Bands[0].Columns[i].Header.Caption = columnList[i].DisplayName;
            }

            // AlarmID is hidden again by key, whatever its checkbox says.
            foreach (UltraGridColumn column in grdPreview.DisplayLayout.Bands[0].Columns)
            {
                if (column.Key.ToLower().Equals("alarmid"))
                {
                    column.Hidden = true;
                }
            }
            isPreviewDataBinding = false;
        }

        /// <summary>
        /// exchange two rows.
        /// </summary>
        /// <param name="fisrtRowIndex"></param>
        /// <param name="secondRowIndex"></param>
        private void ExchangeDataRow(int fisrtRowIndex, int secondRowIndex)
        {
            // Swaps every cell of the two rows, including the checkbox and the hidden column name,
            // so the whole column definition moves. The values pass through strings, which the
            // grid's text and string checkbox columns accept.
            isMoving = true;
            string[] strValue = new string[this.dgColumns.ColumnCount];
            for (int i = 0; i < this.dgColumns.ColumnCount; i++)
            {
                strValue[i] = this.dgColumns[i, fisrtRowIndex].Value.ToString();
                this.dgColumns[i, fisrtRowIndex].Value = this.dgColumns[i, secondRowIndex].Value;
                this.dgColumns[i, secondRowIndex].Value = strValue[i];
            }
            this.isMoving = false;
        }

        #endregion

        /// <summary>
        /// Hides the inherited ContainerControl.Validate, so calls made inside this class reach
        /// this version. It resets cell colors, then checks in order that at least one column is
        /// checked, that the sort order is valid, and that the column details are valid, stopping
        /// at the first failure. Failing cells are marked red.
        /// </summary>
        public void Validate()
        {
            this.ctlSorting.InitControlColor();

            // init desplayname and width cell's color
            foreach (DataGridViewRow row in this.dgColumns.Rows)
            {
                row.Cells[DISPLAY_NAME_CELL_INDEX].Style.SelectionBackColor = Color.Blue;
                row.Cells[DISPLAY_NAME_CELL_INDEX].Style.BackColor = Color.White;
                row.Cells[WIDTH_CELL_INDEX].Style.SelectionBackColor = Color.Blue;
                row.Cells[WIDTH_CELL_INDEX].Style.BackColor = Color.White;
            }

            // if none of the columns has been checked, the sort order
            // and the column details are not validated.
            this.m_haserror = !this.IsAtLeastOneColumnChecked();

            // A red grid line color marks the case where no column is checked.
            this.dgColumns.GridColor = this.m_haserror ? Color.Red : Color.FromArgb(192, 192, 192); 

            if (!this.m_haserror)
            {
                // ValidateSortOrder reports a problem by returning a non-empty string.
                if (string.IsNullOrEmpty(this.ctlSorting.ValidateSortOrder()))
                {
                    this.m_haserror = false;
                }
                else
                {
                    this.m_haserror = true;
                }
            }

            if (!this.m_haserror)
            {
                this.m_haserror = !this.ValidateColumnDetails();
            }
        }

        private void ColumnsDetailControl_Load(object sender, EventArgs e)
        {
            // Load also calls LoadData, and then runs the resize layout once the list columns
            // exist.
            this.LoadData();
            this.ColumnsDetailControl_Resize(sender, e);
        }
        private void btnReset_MouseEnter(object sender, EventArgs e)
        {
            this.isNeedValidate = false;
        }

        /// <summary>
        /// mouse leave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnsDetailControl_MouseLeave(object sender, EventArgs e)
        {
            this.isNeedValidate = false;
        }

        private void dgColumns_MouseEnter(object sender, EventArgs e)
        {
            this.isNeedValidate = true;
        }

        /// <summary>
        /// Checks rows in order and stops at the first bad one. A blank name, or a name already
        /// used by another row ignoring case, is marked red; for a duplicate, the first other row
        /// with that name is also marked. A width that is blank or not a positive integer is marked
        /// red too.
        /// </summary>
        private bool ValidateColumnDetails()
        {
            string displayName = "";
            foreach (DataGridViewRow row in this.dgColumns.Rows)
            {
                displayName = row.Cells[DISPLAY_NAME_CELL_INDEX].Value.ToString();
                if (string.IsNullOrEmpty(displayName.Trim()))
                {
                    row.Cells[DISPLAY_NAME_CELL_INDEX].Style.SelectionBackColor = Color.Red;
                    row.Cells[DISPLAY_NAME_CELL_INDEX].Style.BackColor = Color.Red;
                    return false;
                }
                else if (IsDisplayNameExists(row.Cells[COLUMN_NAME_CELL_INDEX].Value.ToString(),
                     displayName))
                {
                    row.Cells[DISPLAY_NAME_CELL_INDEX].Style.SelectionBackColor = Color.Red;
                    row.Cells[DISPLAY_NAME_CELL_INDEX].Style.BackColor = Color.Red;
                    
                    foreach (DataGridViewRow r in this.dgColumns.Rows)
                    {
                        if (r.Cells[COLUMN_NAME_CELL_INDEX].Value.ToString().ToLower() != row.Cells[COLUMN_NAME_CELL_INDEX].Value.ToString().ToLower()
                            && r.Cells[DISPLAY_NAME_CELL_INDEX].Value.ToString().ToLower() == displayName.ToLower())
                        {
                            r.Cells[DISPLAY_NAME_CELL_INDEX].Style.SelectionBackColor = Color.Red;
                            r.Cells[DISPLAY_NAME_CELL_INDEX].Style.BackColor = Color.Red;
                            break;
                        }
                    }
                    return false;
                }
                
                string width = row.Cells[WIDTH_CELL_INDEX].Value.ToString();
                if (string.IsNullOrEmpty(width.Trim()) || !StringUtil.IsPositiveInteger(width))
                {
                    row.Cells[WIDTH_CELL_INDEX].Style.SelectionBackColor = Color.Red;
                    row.Cells[WIDTH_CELL_INDEX].Style.BackColor = Color.Red;
                    return false;
                }
            }
            return true;
        }

        private void ColumnsDetailControl_Resize(object sender, EventArgs e)
        {
            // Skips layout until BindColumnsList has added the data columns; before that only the
            // designer's checkbox column exists.
            if (dgColumns.Columns.Count > ORIGINAL_NAME_CELL_INDEX)
            {
                // init value
                const int GRIDWIDTH = 238;
                const int CHECKBOXWIDTH = 30;
                const int DISPLAYNAMEWIDTH = 100;
                const int WIDTHWIDTH = 40;
                const int ORIGNALWIDTH = 100;

                // The preview fills the width with a 6-pixel margin, the sorting control sits at
                // its right edge, the buttons sit 66 pixels to the left of it, and the list runs
                // up to the buttons. Vertically the preview is kept 4 pixels above the bottom, and
                // the list ends 4 pixels above the preview.
                this.grdPreview.Width = this.Width - 6;
                this.ctlSorting.Left = this.grdPreview.Width - this.ctlSorting.Width;
                this.btnReset.Left = this.ctlSorting.Left - 66;
                this.btnMoveDown.Left = this.btnReset.Left;
                this.btnMoveUp.Left = this.btnMoveDown.Left;


                this.dgColumns.Width = this.btnReset.Left - 6;

                this.grdPreview.Top = this.Height - this.grdPreview.Height - 4;

                this.dgColumns.Height = this.grdPreview.Top - this.dgColumns.Top - 4;

                // Width beyond 238 is split 1/10, 3/10, 2/10 and 4/10 among the checkbox, display
                // name, width and original name columns using integer division; for example, a
                // 338-pixel list gains 100 pixels, giving 40, 130, 60 and 140.
                if (this.dgColumns.Width > GRIDWIDTH)
                {
                    this.dgColumns.Columns[CHECKBOX_CELL_INDEX].Width = CHECKBOXWIDTH + (dgColumns.Width - GRIDWIDTH) / 10;
                    this.dgColumns.Columns[DISPLAY_NAME_CELL_INDEX].Width = DISPLAYNAMEWIDTH + (dgColumns.Width - GRIDWIDTH) * 3 / 10;
                    this.dgColumns.Columns[WIDTH_CELL_INDEX].Width = WIDTHWIDTH + (dgColumns.Width - GRIDWIDTH) * 2 / 10;
                    this.dgColumns.Columns[ORIGINAL_NAME_CELL_INDEX].Width = ORIGNALWIDTH + (dgColumns.Width - GRIDWIDTH) * 4 / 10;

                }
            }
        }

    };
}
