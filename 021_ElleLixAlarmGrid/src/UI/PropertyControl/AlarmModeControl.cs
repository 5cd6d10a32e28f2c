/*
 * Lets the user choose the client mode of an AlarmClient grid and switches between two
 * query-setting child controls. The first two combo entries (current alarms, recent alarms and
 * events) use the distributed control; the three historical entries use the database control.
 * Pending choices are held in the grid's UIContext under TempClientModeEntity until Commit or
 * Cancel removes them, and TempDefaultFilter is read or removed as the mode changes. Setting
 * GridControl runs LoadData, the combo handler checks the default filter before leaving a
 * historical mode, and SaveData builds a new AlarmModeEntity from both child controls and assigns
 * it to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.UnredoEntity;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    /// <summary>
    /// Alarm mode control.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This invlove multiple controls")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This is like a prent container")]
    internal class AlarmModeControl : UserControl, IBaseControl, ICustomConfigurationControl
    {
        /// <summary>
        /// Mode last accepted by the combo handler or loaded from the grid. The handler compares
        /// new choices against it, and SaveData writes it as the client mode.
        /// </summary>
        AlarmControlType m_AlarmControlType;
        AlarmClient m_gridControl;
        /// <summary>
        /// Set only by Validate and reported by HasErrors. It is false until Validate first runs.
        /// </summary>
        private bool m_haserror;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbClientMode;
        private DistributeQuerySettingControl ctlDistributeQuerySettingControl;
        private DBQuerySettingControl ctlDBQuerySettingControl;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label lblClientMode;
        
        /// <summary>
        /// Builds the child controls only. GridControl stays null and no data is loaded.
        /// </summary>
        private AlarmModeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates alarm mode control.
        /// </summary>
        /// <param name="alarmControlGrid">Grid control.</param>
        public AlarmModeControl(AlarmClient alarmControlGrid)
        {
            InitializeComponent();
            // This must follow InitializeComponent, because the setter calls LoadData, which uses
            // the child controls and the combo.
            GridControl = alarmControlGrid;
        }

        /// <summary>
        /// Handles the client mode changed event.
        /// Update the AlarmQuery and Client mode based on the selection of client mode.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        /// <exception cref="QueryFilterConverterException"><c>QueryFilterConverterException</c>Invalid script.</exception>
        private void cmbClientMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            AlarmControlType alarmControlType;
            // Maps combo index to mode: 0 current alarms, 1 recent alarms and events, 2 historical
            // alarms, 3 historical events, 4 historical alarms and events. Any other index,
            // including -1 with nothing selected, falls back to current alarms.
            switch (cmbClientMode.SelectedIndex)
            {
                case 0:
                    alarmControlType = AlarmControlType.CurrentAlarms;
                    break;
                case 1:
                    alarmControlType = AlarmControlType.RecentAlarmsAndEvents;
                    break;
                case 2:
                    alarmControlType = AlarmControlType.HistoricalAlarms;
                    break;
                case 3:
                    alarmControlType = AlarmControlType.HistoricalEvents;
                    break;
                case 4:
                    alarmControlType = AlarmControlType.HistoricalAlarmsAndEvents;
                    break;
                default:
                    alarmControlType = AlarmControlType.CurrentAlarms;
                    break;
            }

            Filter defaultFilter;
            // A default filter held in UIContext under TempDefaultFilter takes precedence over the
            // grid's saved default filter.
            if (GridControl.UIContext.GetParameter(ContextKey.TempDefaultFilter.ToString()) == null)
            {
                defaultFilter = GridControl.QueryFilters.DefaultFilter;
            }
            else
            {
                defaultFilter = (Filter)GridControl.UIContext.GetParameter(ContextKey.TempDefaultFilter.ToString());
            }
            

            // When moving from a historical mode to current or recent, the default filter must
            // validate against the grid's column list. An invalid, non-blank filter blocks the
            // switch.
            if (alarmControlType == AlarmControlType.CurrentAlarms || alarmControlType == AlarmControlType.RecentAlarmsAndEvents)
            {
                if (m_AlarmControlType == AlarmControlType.HistoricalAlarms || m_AlarmControlType == AlarmControlType.HistoricalEvents || m_AlarmControlType == AlarmControlType.HistoricalAlarmsAndEvents)
                {
                    QueryFilterConverter queryFilterConverter = new QueryFilterConverter(GridControl.ColumnsManager.GetColumnList());

                    if (!queryFilterConverter.ValidateFilter(defaultFilter))
                    {
                        // Criteria made only of whitespace count as empty, so an invalid but blank
                        // filter does not block the switch.
                        if (defaultFilter.FilterCriteria.Trim() != string.Empty)
                        {
                            MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_UnableToSwitchAlarmMode", alarmControlType.ToString()));
                            // Puts the combo back on the previous mode. The arithmetic relies on
                            // each mode's numeric value being its combo index plus one, so for
                            // example a mode valued 3 gives index 2. Setting the index reruns this
                            // handler with the old mode, which passes without checks and stages
                            // the old mode again.
                            cmbClientMode.SelectedIndex = (int)this.m_AlarmControlType - 1;
                            return;
                        }
                    }
                }
            }
            else
            {
                // When moving from current or recent to a historical mode, the held temp filter is
                // dropped. Later checks then fall back to the grid's own default filter.
                if (m_AlarmControlType == AlarmControlType.CurrentAlarms || m_AlarmControlType == AlarmControlType.RecentAlarmsAndEvents)
                {
                    if (alarmControlType == AlarmControlType.HistoricalAlarms || alarmControlType == AlarmControlType.HistoricalEvents || alarmControlType == AlarmControlType.HistoricalAlarmsAndEvents)
                    {
                        GridControl.UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());
                    }
                }
            }
            // Accepts the mode, swaps which child control is visible, and holds an entity carrying
            // the combo index in UIContext until Commit, Cancel or Clear removes it.
            this.m_AlarmControlType = alarmControlType;
            ChangeMode(alarmControlType);
            AlarmModeEntity alarmModeEntity = new AlarmModeEntity(GridControl);
            alarmModeEntity.ClientMode = cmbClientMode.SelectedIndex;
            GridControl.UIContext.AddParameter(ContextKey.TempClientModeEntity.ToString(), alarmModeEntity);
        }

        /// <summary>
        /// Change the mode from current to historical or vice versa.
        /// </summary>
        /// <param name="type">AlarmControlType.</param>
        private void ChangeMode(AlarmControlType type)
        {

            // Indexes 0 and 1 show the distributed control and 2 to 4 show the database control.
            // Exactly one of the two is visible for any index.
            ctlDistributeQuerySettingControl.Visible = cmbClientMode.SelectedIndex < 2;
            ctlDBQuerySettingControl.Visible = cmbClientMode.SelectedIndex > 1;
        }

        /// <summary>
        /// Loads data.
        /// </summary>
        public void LoadData()
        {
            // The grid's integer ClientMode is cast straight to the enum. A value matching none of
            // the five modes leaves the combo selection unchanged.
            m_AlarmControlType = (AlarmControlType)GridControl.ClientMode;
            ctlDistributeQuerySettingControl.LoadData(GridControl);
            ctlDBQuerySettingControl.LoadData(GridControl);
            // Changing SelectedIndex runs the combo's change handler, which applies the filter
            // checks and sets child visibility.
            if (m_AlarmControlType == AlarmControlType.CurrentAlarms)
                cmbClientMode.SelectedIndex = 0;
            if (m_AlarmControlType == AlarmControlType.RecentAlarmsAndEvents)
                cmbClientMode.SelectedIndex = 1;
            if (m_AlarmControlType == AlarmControlType.HistoricalAlarms)
                cmbClientMode.SelectedIndex = 2;
            if (m_AlarmControlType == AlarmControlType.HistoricalEvents)
                cmbClientMode.SelectedIndex = 3;
            if (m_AlarmControlType == AlarmControlType.HistoricalAlarmsAndEvents)
                cmbClientMode.SelectedIndex = 4;

            // The entity is held here as well, because the change handler does not run when the
            // index is unchanged.
            AlarmModeEntity alarmModeEntity = new AlarmModeEntity(GridControl);
            alarmModeEntity.ClientMode = cmbClientMode.SelectedIndex;
            GridControl.UIContext.AddParameter(ContextKey.TempClientModeEntity.ToString(), alarmModeEntity);
        }

        /// <summary>
        /// Save the properties of alarm mode control in AlarmModeEntity.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The error is already displayed as a messagebox.")]
        public void SaveData()
        {
            AlarmModeEntity newAlarmModeEntity = new AlarmModeEntity(GridControl);

            // The client mode comes from the accepted field, not from the combo.
            newAlarmModeEntity.ClientMode = (int)this.m_AlarmControlType;

            try
            {
                // The distributed child fills the entity by ref. If its AlarmQuery differs from
                // the grid's current one and validates, the query is converted to a filter tree,
                // and that tree's script replaces the default filter criteria so the filter
                // follows the query.
                ctlDistributeQuerySettingControl.SaveData(GridControl, ref newAlarmModeEntity);

                if (newAlarmModeEntity.AlarmQuery != GridControl.AlarmModeEntity.AlarmQuery)
                {
                    QueryFilterConverter queryFilterConverter = new QueryFilterConverter(GridControl.ColumnsManager.GetColumnList());

                    if (queryFilterConverter.ValidateQueries(newAlarmModeEntity.AlarmQuery))
                    {
                        FilterRootNode filterRootNode = queryFilterConverter.ConvertQuery(newAlarmModeEntity.AlarmQuery);
                        GridControl.QueryFilters.DefaultFilter.FilterCriteria = filterRootNode.GetScriptForSave();
                    }
                }
            }
            catch
            {
            }            
            // Each child save runs in its own try, so an exception from the distributed save does
            // not skip the database save. Exceptions from both saves are discarded.
            try
            {
                ctlDBQuerySettingControl.SaveData(GridControl, ref newAlarmModeEntity);
            }
            catch
            {
            }
            
            // The grid receives the new entity even when a save step threw, carrying whatever
            // fields were filled before that.
            GridControl.AlarmModeEntity = newAlarmModeEntity;

            GridControl.UIContext.DeleteParameter(ContextKey.TempClientModeEntity.ToString());
        }

        /// <summary>
        /// Gets or sets alarm grid.
        /// The LoadData will be called when the Alarm grid property is set.
        /// </summary>
        public AlarmClient GridControl
        {
            get
            {
                return m_gridControl;
            }
            set
            {
                // Every assignment reloads the combo and both child controls from the new grid.
                m_gridControl = value;
                LoadData();
            }
        }

        /// <summary>
        /// Handles the Cancel event of control.
        /// </summary>
        public void Cancel()
        {
            // Discards the held mode and temp default filter. The grid's AlarmModeEntity is left
            // as it was.
            GridControl.UIContext.DeleteParameter(ContextKey.TempClientModeEntity.ToString());
            GridControl.UIContext.DeleteParameter(ContextKey.TempDefaultFilter.ToString());
        }

        /// <summary>
        /// Handles the Clear event of control
        /// </summary>
        public void Clear()
        {
            // Drops the held mode and reloads from the grid. In current or recent modes it then
            // replays the distributed control's query-box leave handler with null arguments.
            GridControl.UIContext.DeleteParameter(ContextKey.TempClientModeEntity.ToString());
            LoadData();
            if (m_AlarmControlType == AlarmControlType.CurrentAlarms || m_AlarmControlType == AlarmControlType.RecentAlarmsAndEvents)
            {
                ctlDistributeQuerySettingControl.txtAlarmQuery_Leave(null, null);
            }
        }

        /// <summary>
        /// Handles OK event on control.
        /// </summary>
        public void Commit()
        {
            // SaveData assigns the entity to the grid. TempDefaultFilter is not removed here,
            // unlike in Cancel.
            SaveData();
            GridControl.UIContext.DeleteParameter(ContextKey.TempClientModeEntity.ToString());            
        }

        /// <summary>
        /// Gets a value indicating whether the last validation found errors.
        /// </summary>
        public bool HasErrors
        {
            get { return m_haserror; }
        }
               
        /// <summary>
        /// Initializes the Control.
        /// </summary>
        /// <param name="editorSite">Editor site</param>
        public void Initialize(ICustomConfigurationSite editorSite)
        {
            // The editor site is not used. Reloads from the grid, then replays the visibility
            // handler so the distributed control gets its visible-changed call.
            LoadData();
            AlarmModeControl_VisibleChanged(null, null);
        }

        /// <summary>
        /// Updates the UI colors on a theme change
        /// </summary>
        public void UpdateThemeColors()
        {
        }

        /// <summary>
        /// Handles when user try to change the tab, check for errors and accordingly allow 
        /// or disallow to change the main editor tabs.
        /// </summary>
        public void Validate()
        {
            try
            {
                // Only the child control for the accepted mode is validated. Any exception from it
                // sets the error flag, and a clean pass clears it.
                if (m_AlarmControlType == AlarmControlType.CurrentAlarms || m_AlarmControlType == AlarmControlType.RecentAlarmsAndEvents)
                {
                    ctlDistributeQuerySettingControl.ValidateData();
                }
                else
                {
                    ctlDBQuerySettingControl.ValidateData();
                }
                m_haserror = false;
            }
            catch (Exception)
            {
                m_haserror = true;
            }
        }

        /// <summary>
        /// Visible changed event for AlarmModeControl.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">The event.</param>
        private void AlarmModeControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Forwards the event only while the control is visible and in current or recent
                // mode. The database control receives no call here.
                if (m_AlarmControlType == AlarmControlType.CurrentAlarms || m_AlarmControlType == AlarmControlType.RecentAlarmsAndEvents)
                {
                    ctlDistributeQuerySettingControl.DistributeQuerySettingControl_VisibleChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmModeControl));
            this.lblClientMode = new System.Windows.Forms.Label();
            this.cmbClientMode = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctlDistributeQuerySettingControl = new DistributeQuerySettingControl();
            this.ctlDBQuerySettingControl = new DBQuerySettingControl();
            this.SuspendLayout();
            // 
            // lblClientMode
            // 
            resources.ApplyResources(this.lblClientMode, "lblClientMode");
            this.lblClientMode.Name = "lblClientMode";
            // 
            // cmbClientMode
            // 
            this.cmbClientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClientMode.FormattingEnabled = true;
            this.cmbClientMode.Items.AddRange(new object[] {
            resources.GetString("cmbClientMode.Items"),
            resources.GetString("cmbClientMode.Items1"),
            resources.GetString("cmbClientMode.Items2"),
            resources.GetString("cmbClientMode.Items3"),
            resources.GetString("cmbClientMode.Items4")});
            resources.ApplyResources(this.cmbClientMode, "cmbClientMode");
            this.cmbClientMode.Name = "cmbClientMode";
            this.cmbClientMode.SelectedIndexChanged += new System.EventHandler(this.cmbClientMode_SelectedIndexChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ctlDistributeQuerySettingControl
            // 
            resources.ApplyResources(this.ctlDistributeQuerySettingControl, "ctlDistributeQuerySettingControl");
            this.ctlDistributeQuerySettingControl.Name = "ctlDistributeQuerySettingControl";
            // 
            // ctlDBQuerySettingControl
            // 
            resources.ApplyResources(this.ctlDBQuerySettingControl, "ctlDBQuerySettingControl");
            this.ctlDBQuerySettingControl.Name = "ctlDBQuerySettingControl";
            // 
            // AlarmModeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbClientMode);
            this.Controls.Add(this.lblClientMode);
            this.Controls.Add(this.ctlDBQuerySettingControl);
            this.Controls.Add(this.ctlDistributeQuerySettingControl);
            this.Controls.Add(this.panel1);
            this.Name = "AlarmModeControl";
            this.VisibleChanged += new System.EventHandler(this.AlarmModeControl_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
