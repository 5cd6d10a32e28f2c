/*
 * Helps the grid user control with layout and logging. It keeps the control handed to its
 * constructor and finds that control's child panels by name to show or hide them and resize the
 * grid. LogDiagnostics writes the configured connection settings to the log, then asks the DCM
 * connection and its manager for diagnostic datasets and hands each to LogDataSet.
 * ResetDiagnostics clears the diagnostics kept by the DCM connection manager.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ElleLix.Database.ConnectionManager;
using ElleLix.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace ElleLix.Database.Grid
{
    internal class GridHelper
    {
        /// <summary>
        /// Every layout lookup in panelHide starts from this control.
        /// </summary>
        SQLDataGridUserCtrl m_SQLDataGridCtrl = null;

        public GridHelper(SQLDataGridUserCtrl SQLDataGridCtrl)
        {
            m_SQLDataGridCtrl = SQLDataGridCtrl;
        }

        /// <summary>
        /// Handled in SetupComboBoxesButtons().
        /// </summary>
        /// <param name="comboBoxPanelHide">Whether the combo box panel is hidden.</param>
        /// <param name="buttonPanelHide">Whether the button panel is hidden.</param>
        public void panelHide(bool comboBoxPanelHide, bool buttonPanelHide)
        {
            try
            {
                // The grid and both panels are looked up as children of panel1, not of the user
                // control. If panel1 is missing, the lookups below throw and the catch leaves the
                // layout unchanged.
                Control SQLDataGridCtrl = m_SQLDataGridCtrl.Controls["panel1"];
                Control grid = SQLDataGridCtrl.Controls["splitContainer1"];
                Control buttonPanel = SQLDataGridCtrl.Controls["buttonPanel"];
                Control comboBoxPanel = SQLDataGridCtrl.Controls["comboBoxPanel"];
                if (SQLDataGridCtrl != null && grid != null && buttonPanel != null && comboBoxPanel != null)
                {
                    // Grid height is the panel1 height less twice the grid's Y offset, as a top
                    // and bottom margin, less each visible panel. Example: height 300, Y 5, both
                    // panels 30 high and shown gives 300 - 10 - 30 - 30 = 230.
                    if (comboBoxPanelHide != false && buttonPanelHide != false)
                    {
                        comboBoxPanel.Visible = false;
                        buttonPanel.Visible = false;
                        grid.Height = SQLDataGridCtrl.Height - grid.Location.Y * 2;
                    }
                    else if (comboBoxPanelHide != false)
                    {

                        comboBoxPanel.Visible = false;
                        buttonPanel.Visible = true;
                        grid.Height = SQLDataGridCtrl.Height - grid.Location.Y * 2 - buttonPanel.Height;
                    }
                    else if (buttonPanelHide != false)
                    {
                        buttonPanel.Visible = false;
                        comboBoxPanel.Visible = true;
                        grid.Height = SQLDataGridCtrl.Height - grid.Location.Y * 2 - comboBoxPanel.Height;
                        // The combo box panel sits at the bottom of panel1 when the button panel
                        // is hidden.
                        comboBoxPanel.Top = SQLDataGridCtrl.Height - comboBoxPanel.Height;
                    }
                    else
                    {
                        buttonPanel.Visible = true;
                        comboBoxPanel.Visible = true;
                        grid.Height = SQLDataGridCtrl.Height - grid.Location.Y * 2 - comboBoxPanel.Height - buttonPanel.Height;
                        // With both panels shown, the combo box panel sits just above the button
                        // panel; with the numbers above its top is 300 - 30 - 30 = 240.
                        comboBoxPanel.Top = SQLDataGridCtrl.Height - comboBoxPanel.Height - buttonPanel.Height;
                    }
                }
            }
            catch
            {
                // Do nothing
            }
        }

        public void LogDiagnostics(IDataConnection dbconnect, string ConfiguredServer, string ConfiguredDatabase, string Authentication, string SQLQuery, string SQLStatus, int RowCount)
        {
            try
            {
                Logger.LogInfo(Resource1.Server + " " + ConfiguredServer);
                Logger.LogInfo(Resource1.Database + " " + ConfiguredDatabase);
                Logger.LogInfo(Resource1.Security + " " + Authentication);
                Logger.LogInfo(Resource1.SQLQuery + " " + SQLQuery);
                Logger.LogInfo(Resource1.LastQueryStatus + " " + SQLStatus);
                Logger.LogInfo(Resource1.LinesReturned + " " + RowCount.ToString());

                if (dbconnect != null)
                {
                    // Diagnostics come only from a DCMDataConnection. Any other IDataConnection
                    // fails this cast, and the catch below logs that no diagnostics were
                    // available.
                    DCMDataConnection dataConnection = (DCMDataConnection)dbconnect;
                    System.Data.DataSet generalDataset;
                    System.Data.DataSet connDataset;
                    // The general dataset is logged whenever the manager loaded. The connection
                    // dataset stays null until a query or test has created the DCM connection.
                    if (dataConnection.getDCMDiagnostics(out generalDataset, out connDataset))
                    {
                        LogDataSet(generalDataset);
                        if (connDataset != null)
                        {
                            LogDataSet(connDataset);
                        }
                    }
                }
            }
            catch
            {
                // Do not want to recheck connection status, so just log and ignore.
                Logger.LogInfo("SQLDataGridUserCtrl: No diagnostic information could be provided.");
            }

        }

        /// <summary>
        /// Gets the manager singleton on each call, so its diagnostics reset no matter which
        /// connection produced them.
        /// </summary>
        public void ResetDiagnostics()
        {
            DCMConnectionMgr conManager = DCMConnectionMgr.Instance();
            conManager.ResetAllDiagnostics();
        }

        /// <summary>
        /// Writes each table of the dataset to the log, one line for the columns and one line per row.
        /// </summary>
        /// <param name="set">The dataset to log.</param>
        public void LogDataSet(System.Data.DataSet set)
        {
            System.Data.DataTable table;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (System.Data.DataTable table_loopVariable in set.Tables)
            {
                table = table_loopVariable;
                // Each table starts with a fresh builder, so nothing carries over from the
                // previous table.
                sb = new System.Text.StringBuilder();
                foreach (System.Data.DataColumn curCol in table.Columns)
                {
                    sb.Append(curCol.ColumnName);
                    sb.Append(",");
                }
                Logger.LogInfo(sb.ToString());
                // Clearing the builder after each line means every log line holds only the header
                // or a single row.
                sb.Length = 0;
                foreach (System.Data.DataRow row in table.Rows)
                {
                    foreach (Object obj in row.ItemArray)
                    {
                        // Every value is followed by a comma, so columns Id and Name log as
                        // "Id,Name,". A DBNull value prints as an empty field.
                        sb.Append(obj.ToString());
                        sb.Append(",");
                    }
                    Logger.LogInfo(sb.ToString());
                    sb.Length = 0;
                }
            }
        }
    }
}
