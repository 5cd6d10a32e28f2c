/*
 * Edits a grid's alarm query and its default acknowledgement comment, loading values from an
 * AlarmClient and writing them back into an AlarmModeEntity. As the user types in or leaves the
 * query box, SaveTempQuery turns valid query text into a Filter stored in the grid's UIContext
 * under the TempDefaultFilter key. GetTempQuery reads that filter back as text, but only while it
 * still validates against the grid's columns. When the control becomes visible, a stored temporary
 * query replaces the box text, and SaveData prefers it over the grid's own query.
 */
using System;
using System.Windows.Forms;
using ElleLix.AlarmGrid.UI.CommonControl;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.UnredoEntity;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    internal partial class DistributeQuerySettingControl : UserControl
    {
        /// <summary>
        /// Get/Set the AlarmClientGridControl
        /// </summary>
        public AlarmClient GridControl
        {
            get { return m_gridControl; }
            set { m_gridControl = value; }
        }
        /// <summary>
        /// Construction
        /// </summary>
        public DistributeQuerySettingControl()
        {
            InitializeComponent();
        }

        private void chkUserDefaultAckComment_CheckedChanged(object sender, EventArgs e)
        {
            // Only Enabled is toggled here; SaveData reads UseDefault from Enabled, so the two
            // must stay in step.
            txtDefaultAlarmComment.Enabled = chkUserDefaultAckComment.Checked;
        }

        /// <summary>
        /// Save To AlarmModeEntity
        /// </summary>
        /// <param name="control"></param>
        /// <param name="alarmModeEntity"></param>
        public void SaveData(AlarmClient control, ref AlarmModeEntity alarmModeEntity)
        {
            // Starts from the grid's query and replaces it only when a temporary query exists.
            // Without one, edits in the box are not saved here. Example: grid "A", temp "a ", box
            // "B" gives "B", because the temp query matches the grid once trimmed and lowercased,
            // but the box text does not.
            alarmModeEntity.AlarmQuery = GridControl.AlarmQuery_Internal;
            string tempQuery = this.GetTempQuery();
            if (tempQuery != "")
            {
                if (tempQuery.ToLower().Trim() != this.GridControl.AlarmQuery_Internal.ToLower().Trim())
                {
                    alarmModeEntity.AlarmQuery = tempQuery;
                }
                else if (this.txtAlarmQuery.Text.Trim().ToLower() != this.GridControl.AlarmQuery_Internal.ToLower().Trim())
                {
                    alarmModeEntity.AlarmQuery = this.txtAlarmQuery.Text.Trim();
                }
            }
            alarmModeEntity.AckComment.UseDefault = this.txtDefaultAlarmComment.Enabled;
            alarmModeEntity.AckComment.DefaultValue = this.txtDefaultAlarmComment.Text.Trim();
        }
        /// <summary>
        /// Data is validate, or raise error
        /// </summary>
        public void ValidateData()
        {
            string query = this.txtAlarmQuery.Text;
            bool isAckCommentUseDefault = this.chkUserDefaultAckComment.Checked;
            string defaultAlarmComment = this.txtDefaultAlarmComment.Text;

            {
                // Only the query is required, and whitespace-only text counts as empty. The box is
                // coloured as an error before the exception is thrown.
                if (query.Trim().Length == 0)
                {
                    UIUtil.SetControlColor(this.txtAlarmQuery, true);
                    throw new AlarmGrid.Common.Exception.InputException(StringUtil.GetErrorMessage(
                        "Error_EmptyString", new object[] { "Alarm Query", }));
                }
                else
                {
                    UIUtil.SetControlColor(this.txtAlarmQuery, false);
                }
            }
        }


        /// <summary>
        /// Load From AlarmModeEntity
        /// </summary>
        /// <param name="control"></param>
        public void LoadData(AlarmClient control)
        {
            // GridControl is assigned first because setting the query text below raises
            // TextChanged, which calls SaveTempQuery and dereferences GridControl.
            GridControl = control;
            this.txtAlarmQuery.Text = control.AlarmQuery_Internal;

            txtDefaultAlarmComment.Enabled = control.AckComment.UseDefault;
            txtDefaultAlarmComment.Text = control.AckComment.DefaultValue;
            this.chkUserDefaultAckComment.Checked = control.AckComment.UseDefault;
        }

        /// <summary>
        /// Clear this control
        /// </summary>
        public void Clear()
        {
            // Setting the text raises TextChanged, so GridControl must already be set before Clear
            // is called.
            this.txtAlarmQuery.Text = "\\InTouch!$System";
            this.txtDefaultAlarmComment.Enabled = false;
            this.txtDefaultAlarmComment.Text = "";
            this.chkUserDefaultAckComment.Checked = false; ;
        }

        private void txtDefaultAlarmComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (8) is always let through. Any other key is dropped once the comment
            // reaches 131 by StringUtil.GetDoubleByteLength.
            if (e.KeyChar != 8)
            {
                if (StringUtil.GetDoubleByteLength(this.txtDefaultAlarmComment.Text) >= 131)
                {
                    e.Handled = true;
                }
            }
        }

        private void txtDefaultAlarmComment_TextChanged(object sender, EventArgs e)
        {
            // Catches text that bypasses KeyPress, such as a paste, by cutting it to 131. The
            // caret is then moved to the end, because replacing Text moves it.
            if (StringUtil.GetDoubleByteLength(this.txtDefaultAlarmComment.Text) > 131)
            {
                this.txtDefaultAlarmComment.Text = StringUtil.GetDoubleByteStringLeft(this.txtDefaultAlarmComment.Text, 131);
                this.txtDefaultAlarmComment.SelectionStart = this.txtDefaultAlarmComment.Text.Length;
            }
        }

        internal void DistributeQuerySettingControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                string tempQuery = this.GetTempQuery();
                // A stored temporary query overwrites the box. Its TextChanged then reaches
                // SaveTempQuery, which finds the box equal to the stored query and stores nothing
                // new.
                if (tempQuery.Trim() != "")
                {
                    this.txtAlarmQuery.Text = tempQuery;
                    try
                    {
                        // Called only for its error colouring; the exception for an empty query is
                        // deliberately swallowed.
                        this.ValidateData();
                    }
                    catch
                    {
                    }
                }
            }
        }

        internal void txtAlarmQuery_Leave(object sender, EventArgs e)
        {
            this.SaveTempQuery();
        }
        /// <summary>
        /// Save the Temp Query
        /// </summary>
        private void SaveTempQuery()
        {
            QueryFilterConverter converter = new QueryFilterConverter(this.GridControl.ColumnsManager.GetColumnList());
            string query = this.GetTempQuery();
            if (query == "")
            {
                // With no valid temporary filter, the grid's own query is the baseline for
                // deciding whether the box text changed.
                query = GridControl.AlarmQuery_Internal;
            }
            // Stores a filter only when the box differs from that baseline, ignoring case and
            // surrounding spaces, and the converter accepts the text.
            if (this.txtAlarmQuery.Text.Trim().ToLower() != query.ToLower().Trim() && converter.ValidateQueries(this.txtAlarmQuery.Text.Trim()))
            {
                string queryDef;
                if (this.txtAlarmQuery.Text.Trim() == "")
                {
                    // Empty text becomes an empty definition instead of being passed to
                    // ConvertQuery.
                    queryDef = "";
                }
                else
                {
                    queryDef = converter.ConvertQuery(this.txtAlarmQuery.Text.Trim()).GetScriptForSave();
                }
                AlarmGrid.Entity.Configuration.Filter filter = new AlarmGrid.Entity.Configuration.Filter("Default", queryDef,
                    GridControl.ColumnsManager.GetColumnList());
                GridControl.UIContext.AddParameter(ContextKey.TempDefaultFilter.ToString(), filter);
            }
        }
        /// <summary>
        /// Get the Temp Query
        /// </summary>
        /// <returns></returns>
        private string GetTempQuery()
        {
            // Returns "" when no filter is stored or when it no longer passes ValidateFilter
            // against the current column list.
            AlarmGrid.Entity.Configuration.Filter tempFilter =
              (AlarmGrid.Entity.Configuration.Filter)GridControl.UIContext.GetParameter(ContextKey.TempDefaultFilter.ToString());
            if (tempFilter != null)
            {
                QueryFilterConverter converter = new QueryFilterConverter(this.GridControl.ColumnsManager.GetColumnList());
                if (converter.ValidateFilter(tempFilter))
                {
                    string query = converter.ConvertFilter(tempFilter);
                    return query.Trim();
                }
            }
            return "";
        }

        private void txtDefaultAlarmComment_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDefaultAlarmComment_ModifiedChanged(object sender, EventArgs e)
        {
        }

        private void txtAlarmQuery_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so any partial text the converter accepts is stored as the
            // temporary filter.
            this.SaveTempQuery();
        }
    }
}
