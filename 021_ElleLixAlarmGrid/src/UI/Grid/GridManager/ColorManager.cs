/*
 * Applies the configured colours of an AlarmClient control to its UltraGrid: the window
 * background, cell and row borders, column headers, and each data row according to its event
 * class, alarm state and priority. SetGridControlColor applies one colour category, or every
 * category when it gets the enum value 0, and walks group-by rows recursively down to the data
 * rows. SetNormalColor4Unack and SetFlash4Unack recolour unacknowledged rows near the visible
 * page. They differ only in the colour table and the FlashUnAckAlarms guard, so a caller can
 * switch such rows between the normal and the flash palette.
 */
using System;
using ElleLix.AlarmGrid.UI.Shared.Util;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.Common.Constants;
using Infragistics.Win;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    public class ColorManager : BaseManager
    {
        /// <summary>
        /// Grid fetched once from the AlarmClient in the constructor; every method in this class
        /// reads and writes this one instance.
        /// </summary>
        private UltraGrid m_GridFENTEVEX;

        /// <summary>
        /// schema construct method 
        /// </summary>
        private ColorManager() { ; }

        public ColorManager(AlarmClient controlGrid)
        {
            // GridControl must be set first, because every colour comes from it.
            GridControl = controlGrid;
            m_GridFENTEVEX = controlGrid.GetGridFENTEVEX();
        }

        public void SetGridControlColor(ColorProperties colorProp)
        {
            #region SetWindowColor
            // A colorProp whose integer value is 0 stands for all categories, so each region below
            // runs for either its own value or 0.
            if (colorProp == ColorProperties.WindowColor || (int)colorProp == 0)
            {
                m_GridFENTEVEX.DisplayLayout.Appearance.BackColor = GridControl.WindowColor;
            }
            #endregion

            #region SetGridColor
            if (colorProp == ColorProperties.GridColor || (int)colorProp == 0)
            {
                Appearance ap;
                // The cast to Appearance lets the code set properties on the shared override
                // objects, so the new colours reach every cell and row without a loop.
                ap = (Appearance)m_GridFENTEVEX.DisplayLayout.Override.CellAppearance;
                ap.BorderColor = GridControl.GridColor;
                ap = (Appearance)m_GridFENTEVEX.DisplayLayout.Override.RowAppearance;
                ap.BorderColor = GridControl.GridColor;
                // Rows start with the window colour as background until state colouring sets theirs.
                ap.BackColor = GridControl.WindowColor;
            }
            #endregion

            #region SetHeaderColor
            // With no columns in band 0 the method returns here, so neither the headers nor any
            // row gets recoloured.
            int i, colCount = m_GridFENTEVEX.DisplayLayout.Bands[0].Columns.Count;
            if (colCount <= 0)
            {
                return;
            }
            System.Drawing.Color selForceColor = GridControl.HeadingColor.ForeGround;
            System.Drawing.Color selBackColor = GridControl.HeadingColor.BackGround;
            // Only band 0 is coloured. Child bands keep their own header appearance.
            UltraGridBand ultraBand = m_GridFENTEVEX.DisplayLayout.Bands[0];
            if (ultraBand != null)
            {
                if (colorProp == ColorProperties.HeadingColor || (int)colorProp == 0)
                {
                    for (i = 0; i < colCount; i++)
                    {
                        ultraBand.Columns[i].Header.Appearance.ForeColor = selForceColor;
                        ultraBand.Columns[i].Header.Appearance.BackColor = selBackColor;
                    }
                }
            }

            #endregion

            #region set row coler
            // Rows.Count is the top-level count. In group-by mode it counts group rows, and
            // SetGroupColor descends into them.
            int rowCount = m_GridFENTEVEX.Rows.Count;

            if (rowCount <= 0)
            {
                return;
            }
            // rowCount is passed down each recursive call unchanged. SetGroupColor itself does not
            // read it.
            SetGroupColor(m_GridFENTEVEX.Rows, colorProp, rowCount);
            #endregion
        }

        /// <summary>
        /// Recurses through nested group-by rows, so data rows at any grouping depth get coloured.
        /// Rows that are neither group-by rows nor data rows are skipped.
        /// </summary>
        private void SetGroupColor(RowsCollection gridrowlist, ColorProperties colorProp, int rowCount)
        {
            AlarmClient ctrl = GridControl;
            AlarmColor alarmColor = ctrl.AlarmColor;
            EventColor eventColor = ctrl.EventColor;
            foreach (UltraGridRow gridrow in gridrowlist)
            {
                // Checks the exact runtime type, so a subclass of UltraGridGroupByRow would not be
                // recursed into.
                if (gridrow.GetType() == typeof(UltraGridGroupByRow))
                {
                    SetGroupColor(((UltraGridGroupByRow)gridrow).Rows, colorProp, rowCount);
                }
                else if (gridrow.IsDataRow)//the gridrow in the end of the Grid
                {
                    SetGroupRowColor(gridrow, colorProp, eventColor, alarmColor);
                }
            }
        }

        /// <summary>
        /// Colours one data row from the DataRowView behind it. An event row takes the event
        /// colours and stops there. Any other row is coloured by StateBak, and for active alarms
        /// also by Priority.
        /// </summary>
        private void SetGroupRowColor(UltraGridRow gridrow, ColorProperties colorProp, EventColor eventColor, AlarmColor alarmColor)
        {
            System.Data.DataRowView drv = (System.Data.DataRowView)gridrow.ListObject;
            if (drv == null)
            {
                return;
            }
            if (colorProp == ColorProperties.EventColor || (int)colorProp == 0)
            {
                // The class test ignores case and surrounding spaces. When only AlarmColor is
                // requested this block is skipped, so event rows are then coloured by StateBak
                // like any other row.
                if (drv["ClassBak"] != null && string.Compare(drv["ClassBak"].ToString().Trim(), AlarmClass.Event.ToString(), true) == 0)
                {
                    gridrow.Appearance.BackColor = eventColor.BackGround;
                    gridrow.Appearance.ForeColor = eventColor.ForeGround;
                    return;
                }
            }

            if (colorProp == ColorProperties.AlarmColor || (int)colorProp == 0)
            {
                if (drv["StateBak"] != null)
                {
                    string sState = drv["StateBak"].ToString().Trim();
                    // Starting from the row's current colours means an unknown state, or a
                    // priority outside every range, leaves the row unchanged after the assignments
                    // at the end.
                    System.Drawing.Color backColor = gridrow.Appearance.BackColor;
                    System.Drawing.Color foreColor = gridrow.Appearance.ForeColor;
                    int i;
                    switch (sState)
                    {
                        case "ACK_RTN":
                            backColor = alarmColor.Ack.RTN.BackGround;
                            foreColor = alarmColor.Ack.RTN.ForeGround;
                            break;
                        case "UNACK_RTN":
                            backColor = alarmColor.Unack.RTN.BackGround;
                            foreColor = alarmColor.Unack.RTN.ForeGround;
                            break;
                        case "ACK":
                        case "ACK_ALM":
                            int iPriority = Convert.ToInt32(drv["Priority"]);
                            // Slot 0 of the priority tables is never consulted. The first slot
                            // whose inclusive FromPri..ToPri range holds the priority wins. For
                            // example, with FromPri[1]=1, ToPri[1]=3 and priority 2, slot 1's
                            // colours are used.
                            for (i = 1; i < alarmColor.Ack.FromPri.Length; i++)
                            {
                                if (iPriority >= alarmColor.Ack.FromPri[i] && iPriority <= alarmColor.Ack.ToPri[i])
                                {
                                    backColor = alarmColor.Ack.BackGround[i];
                                    foreColor = alarmColor.Ack.ForeGround[i];
                                    break;
                                }
                            }
                            break;
                        case "UNACK_ALM":
                        case "UNACK":
                            int iPriority2 = Convert.ToInt32(drv["Priority"]);
                            // Unacknowledged alarms are matched against the Ack priority ranges
                            // but take their colours from the Unack arrays at the same slot.
                            for (i = 1; i < alarmColor.Ack.FromPri.Length; i++)
                            {
                                if (iPriority2 >= alarmColor.Ack.FromPri[i] && iPriority2 <= alarmColor.Ack.ToPri[i])
                                {
                                    backColor = alarmColor.Unack.BackGround[i];
                                    foreColor = alarmColor.Unack.ForeGround[i];
                                    break;
                                }
                            }
                            break;
                    }
                    gridrow.Appearance.BackColor = backColor;
                    gridrow.Appearance.ForeColor = foreColor;
                }
            }
        }

        /// <summary>
        /// Restores the normal Unack colours on unacknowledged rows within a window around the page
        /// shown in the status bar. Any exception, for example from a non-numeric priority text, is
        /// logged and swallowed.
        /// </summary>
        public void SetNormalColor4Unack()
        {
            try
            {
                int iStateColIndex = 0;
                int priorityColIndex = 0;
                // Quits quietly when the layout has no usable first band, instead of throwing
                // inside the column scan.
                if (m_GridFENTEVEX.DisplayLayout == null || m_GridFENTEVEX.DisplayLayout.Bands == null ||
                   m_GridFENTEVEX.DisplayLayout.Bands.Count <= 0 || m_GridFENTEVEX.DisplayLayout.Bands[0].Columns == null)
                {
                    return;
                }

                int iRowCount = m_GridFENTEVEX.Rows.Count;
                int iColCount = m_GridFENTEVEX.DisplayLayout.Bands[0].Columns.Count;
                string stateKey = "StateBak".ToLower();
                string priorityKey = "Priority".ToLower();
                // Finds the StateBak and Priority columns by key, ignoring case. If either key is
                // missing its index stays 0, and the first column is read in its place.
                for (int i = 0; i < iColCount; i++)
                {
                    string colKey = m_GridFENTEVEX.DisplayLayout.Bands[0].Columns[i].Key.ToLower();
                    if (colKey.Equals(stateKey))
                    {
                        iStateColIndex = i;
                    }
                    if (colKey.Equals(priorityKey))
                    {
                        priorityColIndex = i;
                    }
                }

                try
                {
                    string unack = AlarmState.UNACK_ALM.ToString();
                    // Rows match when their state cell text equals the name of UNACK_ALM or of
                    // UNACK.
                    string unackRTN = AlarmState.UNACK.ToString();
                    Acknowledge ack = GridControl.AlarmColor.Ack;
                    Unacknowledge unAck = GridControl.AlarmColor.Unack;

                    //Only change the row in the current page. 
                    int startIndex = 0;

                    AlarmStatusBar statusBar = GridControl.GetStatusBar();
                    int endIndex = 50;
                    // Without a status bar, or when DisplayItemFrom equals DisplayItemTo, the
                    // window stays at rows 0 to 50 inclusive.
                    if (statusBar != null && statusBar.DisplayItemFrom != statusBar.DisplayItemTo)
                    {
                        int pageCount = statusBar.DisplayItemTo - statusBar.DisplayItemFrom;

                        // Widens the window by one page-span on each side. From=101 and To=150
                        // give pageCount=49, startIndex=52 and endIndex=199, so rows 52 through
                        // 199 are processed. startIndex can go negative, and then no rows are
                        // skipped.
                        startIndex = statusBar.DisplayItemFrom - pageCount;
                        endIndex = statusBar.DisplayItemTo + pageCount;
                    }

                    // BeginUpdate suspends painting during the loop. The finally block calls
                    // EndUpdate so painting resumes even when a row throws.
                    m_GridFENTEVEX.BeginUpdate();
                    for (int i = 0; i < iRowCount; i++)
                    {
                        if (i < startIndex)
                        {
                            continue;
                        }

                        // endIndex is inclusive, so row endIndex itself is still processed before
                        // the loop stops.
                        if (i > endIndex)
                        {
                            break;
                        }
                        UltraGridRow row = m_GridFENTEVEX.Rows[i];
                        string state = row.Cells[iStateColIndex].Text;
                        if (state.Equals(unack) || state.Equals(unackRTN))
                        {
                            // The priority is parsed from the displayed cell text. Text that is
                            // not an integer throws, which ends the whole pass and lands in the
                            // outer catch.
                            int priority = int.Parse(row.Cells[priorityColIndex].Text);
                            for (int j = 1; j < ack.FromPri.Length; j++)
                            {
                                if (priority >= ack.FromPri[j] && priority <= ack.ToPri[j])
                                {
                                    row.Appearance.BackColor = unAck.BackGround[j];
                                    row.Appearance.ForeColor = unAck.ForeGround[j];
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    m_GridFENTEVEX.EndUpdate();
                }
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("Set SetNormalColor4Unack error, the reason is: "
                    + e.Message);
            }

        }


        /// <summary>
        /// Gives unacknowledged rows in the same window the Flash palette. It does nothing unless
        /// FlashUnAckAlarms is set. Apart from that guard and the colour table, it follows
        /// SetNormalColor4Unack step for step.
        /// </summary>
        public void SetFlash4Unack()
        {
            try
            {
                if (!GridControl.FlashUnAckAlarms)
                {
                    return;
                }
                int iStateColIndex = 0;
                int priorityColIndex = 0;
                if (m_GridFENTEVEX.DisplayLayout == null || m_GridFENTEVEX.DisplayLayout.Bands == null ||
                   m_GridFENTEVEX.DisplayLayout.Bands.Count <= 0 || m_GridFENTEVEX.DisplayLayout.Bands[0].Columns == null)
                {
                    return;
                }

                int iColCount = m_GridFENTEVEX.DisplayLayout.Bands[0].Columns.Count;

                int iRowCount = m_GridFENTEVEX.Rows.Count;

                string stateKey = "StateBak".ToLower();
                string priorityKey = "Priority".ToLower();
                for (int i = 0; i < iColCount; i++)
                {
                    string colKey = m_GridFENTEVEX.DisplayLayout.Bands[0].Columns[i].Key.ToLower();
                    if (colKey.Equals(stateKey))
                    {
                        iStateColIndex = i;
                    }
                    if (colKey.Equals(priorityKey))
                    {
                        priorityColIndex = i;
                    }
                }

                try
                {
                    string unack = AlarmState.UNACK_ALM.ToString();
                    string unackRTN = AlarmState.UNACK.ToString();
                    Acknowledge ack = GridControl.AlarmColor.Ack;
                    Flash flash = GridControl.AlarmColor.Flash;

                    //Only change the row in the current page. 
                    int startIndex = 0;

                    AlarmStatusBar statusBar = GridControl.GetStatusBar();
                    int endIndex = 50;
                    // Uses the same window rule as SetNormalColor4Unack, so both methods touch the
                    // same rows for a given status bar position.
                    if (statusBar != null && statusBar.DisplayItemFrom != statusBar.DisplayItemTo)
                    {
                        int pageCount = statusBar.DisplayItemTo - statusBar.DisplayItemFrom;

                        startIndex = statusBar.DisplayItemFrom - pageCount;
                        endIndex = statusBar.DisplayItemTo + pageCount;
                    }

                    m_GridFENTEVEX.BeginUpdate();
                    for (int i = 0; i < iRowCount; i++)
                    {
                        if (i < startIndex)
                        {
                            continue;
                        }

                        if (i > endIndex)
                        {
                            break;
                        }
                        UltraGridRow row = m_GridFENTEVEX.Rows[i];
                        string state = row.Cells[iStateColIndex].Text;
                        if (state.Equals(unack) || state.Equals(unackRTN))
                        {
                            int priority = int.Parse(row.Cells[priorityColIndex].Text);
                            for (int j = 1; j < ack.FromPri.Length; j++)
                            {
                                // Priority ranges still come from the Ack table, while the colours
                                // come from Flash at the matching slot, starting at slot 1.
                                if (priority >= ack.FromPri[j] && priority <= ack.ToPri[j])
                                {
                                    row.Appearance.BackColor = flash.BackGround[j];
                                    row.Appearance.ForeColor = flash.ForeGround[j];
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when a row throws, so the grid never stays in update mode. The
                    // exception then reaches the outer catch and is only logged.
                    m_GridFENTEVEX.EndUpdate();
                }

            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("Set SetFlash4Unack error, the reason is: "
                    + e.Message);
            }
        }
    }
}
