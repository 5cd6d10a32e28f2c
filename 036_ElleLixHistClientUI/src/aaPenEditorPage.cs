/*
 * Edits the pens of a TrendClient in a grid with a style and details panel beneath it, and pushes
 * the result onto the client's chart. The constructor takes the clone of the control's pen data as
 * its working set. Initialize, which must follow, loads those pens into a BindingList bound to the
 * grid, wires the grid's add, delete, move, mouse and focus events, and builds the grid columns.
 * m_editingRow names the pen shown in the lower panel: before it changes, UpdatePenStyleData and
 * UpdatePenDetailsData write the panel back into that pen, and afterwards UpdatePenStyleUI and
 * UpdatePenDetails load the newly chosen pen into the panel. Commit gathers the list by PenID into
 * the working data, hands it to the control and calls the static UpdateChartControl, which builds
 * a real-time trend item for each pen and adds them to the chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Configuration page for trend pens; its state lives in m_lstItems, m_editingRow and the
    /// static fields shared by every instance.
    /// </summary>
    internal class aaPenEditorPage : UserControl, ICustomConfigurationControl, IDataGridItem
    {
        #region protected member variables
        /// <summary>
        /// Grid column styles; CreateGridColumns creates them and records their positions in the
        /// matching index fields below.
        /// </summary>
        aaDataGridCheckBoxColumn m_colPenVisible;
        aaCheckTextEditGridColumn m_colPenName;
        aaTextButtonEditGridColumn m_colTagName;

        /// <summary>
        /// Position of each column in m_gridColumnStyleCollection, taken from ArrayList.Add; the
        /// order of creation gives 0, 1 and 2.
        /// </summary>
        int m_colPenVisibleIndex;        
        int m_colPenNameIndex;        
        /// <summary>
        /// DataGrid_MouseUp compares the clicked column with this index to decide whether to start
        /// editing the expression cell.
        /// </summary>
        int m_colTagNameIndex;
        #endregion

        /// <summary>
        /// Working list of pens bound to the grid; Initialize leaves AllowNew and AllowRemove off,
        /// so rows are added and removed only by the handlers below, which switch these flags on
        /// for a moment.
        /// </summary>
        public BindingList<aaPenItem> m_lstItems = new BindingList<aaPenItem>();
        /// <summary>
        /// Column styles in display order; Initialize turns this into the array passed to
        /// InitializeDataGrid.
        /// </summary>
        protected ArrayList m_gridColumnStyleCollection = new ArrayList();
        /// <summary>
        /// Index into m_lstItems of the pen shown in the lower panel, or -1 when none is chosen;
        /// every handler that reads the panel or writes it back checks this first.
        /// </summary>
        public int m_editingRow = -1;
        /// <summary>
        /// Makes the focus bounce in DataGrid_CurrentCellChanged run on the first cell change only.
        /// </summary>
        private bool m_bcallOnce = true;
        #region Private member variables
        /// <summary>
        /// Set only by Validate, as the OR of every pen's HasErrors.
        /// </summary>
        bool m_hasErrors;
        aaPenEditorData m_data;
        ICustomConfigurationSite m_editorSite;
        /// <summary>
        /// Static, so it holds the servers of the most recently constructed page; Commit passes it
        /// to UpdateChartControl.
        /// </summary>
        private static RTTServers _servers;
        private IExpressionCreator m_expCreator;  
        public TrendClient m_control = null;
        /// <summary>
        /// Static flags shared by all pages: whether pen editing is under way and the row last
        /// chosen, where a negative value means none.
        /// </summary>
        public static bool iseditingPenPane = false;
        public static int selrow;
        #endregion _servers

        #region Designer variables
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private aaDataGridTableControl m_aaDataGridTableControl;
        private System.Windows.Forms.Panel PanPen;
        private System.Windows.Forms.Label lblTrendType;
        private System.Windows.Forms.Label lblRetrievalMode;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboRetrievalMode;
        private System.Windows.Forms.ComboBox cboFormat;
        private System.Windows.Forms.ComboBox cboDecimal;
        private aaPenEditor penDetail;
        private System.Windows.Forms.Label lblPenDetails;
        private aaStaticTextButtonControl aaStaticTxtBtnMax;
        private aaStaticTextButtonControl aaStaticTxtBtnMin;
        private aaStaticTextButtonControl aaStaticTxtBtnUnits;
        private aaStaticTextButtonControl aaStaticTxtBtnSrc;
        private aaStaticTextButtonControl aaStaticTxtBtnTag;
        private aaStaticTextButtonControl aaStaticTxtBtnDesc;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblHistSource;
        private System.Windows.Forms.Label lblHistTag;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label lblDecimal;
        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the control, takes the clone of its pen data as the working set and builds the
        /// designer controls; the grid's focus and current-cell events are hooked here, the rest of
        /// the wiring waits for Initialize.
        /// </summary>
        public aaPenEditorPage(TrendClient control, RTTServers servers)
        {
            m_control = control;
            m_data = m_control.PenData.Clone();
            _servers = servers;
            InitializeComponent();

            m_aaDataGridTableControl.DataGrid.CurrentCellChanged += DataGrid_CurrentCellChanged;
            m_aaDataGridTableControl.DataGrid.GotFocus += DataGrid_GotFocus;
            m_aaDataGridTableControl.DataGrid.LostFocus += DataGrid_LostFocus;
        }

        #endregion

        #region EventHandler
        /// <summary>
        /// When the grid loses focus with a row chosen, records that row in the static state,
        /// redraws the grid and, if pens exist, sets the history source and tag buttons from the
        /// chosen pen's expression.
        /// </summary>
        void DataGrid_LostFocus(object sender, EventArgs e)
        {
            if (m_editingRow >= 0)
            {
                iseditingPenPane = true;
                selrow = m_editingRow;
                m_aaDataGridTableControl.DataGrid.Refresh();
                if (selrow < 0)
                {
                    PanPen.Enabled = false;
                }
                else
                {
                    if (m_lstItems.Count > 0)
                    {
                    EnableOrDisableHistoricalControls();
                }
            }
        }
        }

        /// <summary>
        /// On regaining focus editing is no longer flagged, and with no row recorded the detail
        /// panel stays disabled.
        /// </summary>
        void DataGrid_GotFocus(object sender, EventArgs e)
        {
            iseditingPenPane = false;
            if (selrow < 0)
            {
                PanPen.Enabled = false;
            }
        }

        /// <summary>
        /// Follows the grid's current cell: that row becomes the editing row and its style and
        /// details are loaded into the panel, and the hit row and column are moved there as well.
        /// Unlike DataGrid_MouseDown, the panel is not first written back into the previous pen.
        /// </summary>
        void DataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            m_editingRow = m_aaDataGridTableControl.DataGrid.CurrentCell.RowNumber;
            selrow = m_editingRow;
            iseditingPenPane = true;
            UpdatePenStyleUI();
            UpdatePenDetails();
            m_aaDataGridTableControl.DataGrid.HitRow = m_aaDataGridTableControl.DataGrid.CurrentCell.RowNumber;
            m_aaDataGridTableControl.DataGrid.HitCol = m_aaDataGridTableControl.DataGrid.CurrentCell.ColumnNumber;
            // Only on the first cell change, focus moves to cboDecimal and then back to the grid
            // control.
            if (m_bcallOnce)
            {
                this.cboDecimal.Focus();
                this.m_aaDataGridTableControl.Focus();
                m_bcallOnce = false;
            }
            Refresh();
        }

        /// <summary>
        /// Turns the pen data into real-time trend items on the chart. At run time only pens whose
        /// PenID is not yet on the chart are built, so arrays are sized by GetNewPenCount; at
        /// design time every pen is built and the chart is emptied first. Any exception is logged
        /// and swallowed, leaving the chart as far as it got.
        /// </summary>
        public static void UpdateChartControl(aaChartControl chartControl, aaPenEditorData penData, TrendClient parentControl, RTTServers Servers)
        {
            try
            {
                // The client is marked changed before any other work, so even the early return for
                // no new pens leaves it dirty.
                parentControl.m_isDirty = true;
            int counter = 0;
            int newPenCount = 0;
            aaTag[] RTTags = null;
            aaRTTrendItem[] RTTrendItems = null;

            if (penData != null && penData.PenList != null)
            {
                    if (!TrendClient.IsDesignMode)
                    {
                // Example: three pens, two of them already on the chart, give a count of 1, so
                // both arrays have one slot and only the new pen fills index 0.
                newPenCount = GetNewPenCount(penData, parentControl);
                        if (newPenCount == 0)
                        {
                    // Nothing new to add: this return skips the chart refresh at the end of the
                    // method.
                    return;
                }

                        RTTags = new aaTag[newPenCount];
                        RTTrendItems = new aaRTTrendItem[newPenCount];
                    }
                    else
                    {
                        RTTags = new aaTag[penData.PenList.Count];
                        RTTrendItems = new aaRTTrendItem[penData.PenList.Count];
                    }

                    foreach (aaPenItem item in penData.PenList.Values)
                    {
                        // counter advances once for each pen that passes this test, so it matches
                        // the array size worked out above.
                        if (TrendClient.IsDesignMode || !DoesItemAlreadyExist(item.PenID, parentControl))
                        {
                            // A history tag is built only when a source and tag are given and the
                            // source names a known server; otherwise the slot in RTTags stays null
                            // and the trend item is built without a tag.
                            if (item.HistSourceStr != null && item.HistTagStr != String.Empty)
                            {
                                RTTServer server = Servers.GetServer(item.HistSourceStr);

                                if (server != null && item.HistSourceStr.Trim().Length > 0 && item.HistTagStr.Trim().Length > 0)
                                {
                                    aaServerType serverType = server.ServerType;
                                    // EH servers take their tag from CreateTagForRTT at run time;
                                    // at design time a bare DAS tag is enough.
                                    if (serverType.Equals(aaServerType.EH))
                                    {
                                        if (TrendClient.IsDesignMode)
                                        {
                                            RTTags[counter] = new aaTag();
                                            RTTags[counter].TypeAsTagType = aaTagType.DAS;
                                        }
                                        else
                                        {
                                        RTTags[counter] = parentControl.CreateTagForRTT(item.HistSourceStr, item.HistTagStr);
                                    }
                                    }
                                    else if (serverType.Equals(aaServerType.AH))
                                    {
                                        item.HistServerType = aaServerType.AH;
                                        item.UNCPath = server.UNCPath;

                                        if (TrendClient.IsDesignMode)
                                {
                                            RTTags[counter] = new aaTag();
                                        }
                                        else
                                        {
                                            RTTags[counter] = parentControl.CreateTagForRTT(item.HistSourceStr, item.HistTagStr);
                                        }
                                       
                                        if (RTTags[counter] != null)
                                        {
                                            RTTags[counter].Name = item.HistTagStr;
                                            RTTags[counter].Description = item.TagDescriptionStr;
                                            RTTags[counter].MaxEU = 100d;
                                            RTTags[counter].MinEU = 0d;
                                            RTTags[counter].TypeAsTagType = aaTagType.DAS;
                                        }
                                    }

                                    if (RTTags[counter] != null)
                                    {
                                        RTTags[counter].ServerType = serverType;
                                    }
                                }
                            }

                            // A pen set to AppSetting takes the retrieval mode from the client's
                            // trend options; other pens keep their own.
                            int retrievalMode = 0;
                            if (item.PenStyle.RetrievalMode == (int)penRetrievalMode.AppSetting)
                            {
                                retrievalMode = parentControl.TrendOptionData.RetrivalMode;
                            }
                            else
                            {
                                retrievalMode = item.PenStyle.RetrievalMode;
                            }

                            // The stored integers are cast back: Style to a DashStyle and Format
                            // through GetTrendValueFormat, so unknown formats fall back to
                            // Decimal.
                            PenStyle style = new PenStyle(item.PenStyle.Width, (System.Drawing.Drawing2D.DashStyle)item.PenStyle.Style,
                                                          item.PenStyle.Decimal, GetTrendValueFormat(item.PenStyle.Format),
                                                          item.PenStyle.Type, retrievalMode);

                            RTPenData penData1 = new RTPenData(item.Show, item.PenName, item.Expression, item.TagDescriptionStr,
                                                               item.HistTagStr, item.PenColor,
                                                               item.HistSourceStr, item.TagUnitsStr,
                                                               style, item.PenID);
                            // The axis range comes from the pen's limit strings, 0 and 100 when
                            // they do not parse.
                            RTTrendItems[counter] = new aaRTTrendItem(chartControl, penData1, RTTags[counter],
                                                GetMinValue(penData, item.PenID, parentControl), GetMaxValue(penData, item.PenID, parentControl));

                            // Each new pen gets an empty row list in the client's pens table;
                            // existing entries are left as they are.
                            if(!parentControl.pens.Contains(item.PenID))
                            {
                                parentControl.pens.Add(item.PenID, new List<RTDataRow>());
                            }
                            counter++;
                        }
                    }                   
                                        
                    if (TrendClient.IsDesignMode)
                    {
                        foreach (ITrendItemImpl item in chartControl.Items)
                        {
                            chartControl.Remove(item);
                        }
                    }
                    // In replay mode the button that jumps to the current time is disabled,
                    // otherwise it is enabled.
                    if (!parentControl.TrendOptionData.InReplayMode)
                    {
                        chartControl.UpdateToCurrentTimeButtonState = (int)aaTimeButtonState.Enabled;
                    }
                    else
                    {
                        chartControl.UpdateToCurrentTimeButtonState = (int)aaTimeButtonState.Disabled;
                    }

                    chartControl.AddTagsForRTT(RTTrendItems);

                    // At run time, when the client has flagged references of the "me." family, the
                    // matching chart items are told their owning object changed, and the flag is
                    // then cleared.
                    if (!TrendClient.IsDesignMode && TrendClient.m_hasMeReferences)
                    {
                        UpdateOwningObjectName(RTTrendItems, chartControl);
                        TrendClient.m_hasMeReferences = false;
                    }
                }
                else
                {
                    // No pen data at all: every item is taken off the chart.
                    foreach (ITrendItemImpl item in chartControl.Items)
                    {
                        chartControl.Remove(item);
                    }
                }

                // During the client's first run-time chart update the redraw is left to the
                // caller; at design time it always happens.
                if (!parentControl.m_inInitialRuntimeChartUpdate || TrendClient.IsDesignMode)
                {
                    chartControl.Refresh();
                    parentControl.Refresh();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(string.Format("UpdateChartControl Method Exception : {0}", ex.Message));
            }
        }

        /// <summary>
        /// Chooses static text or reference mode for the description, units, minimum and maximum
        /// buttons of the editing pen. A dotted expression such as "Tank1.Level" puts all four in
        /// reference mode; otherwise each one is static unless its own text contains a dot, so with
        /// expression "42" and description "Pump.Desc" only the description is a reference.
        /// </summary>
        public void UpdateDescUnitMinMax()
        {
            if (m_editingRow >= 0)
            {
                if (!string.IsNullOrEmpty(m_lstItems[m_editingRow].Expression))
                {
                    if (m_lstItems[m_editingRow].Expression.Contains("."))
                    {
                        aaStaticTxtBtnDesc.ExpressionString = m_lstItems[m_editingRow].TagDescriptionStr;
                        aaStaticTxtBtnDesc.IsStaticText = false;

                        aaStaticTxtBtnUnits.ExpressionString = m_lstItems[m_editingRow].TagUnitsStr;
                        aaStaticTxtBtnUnits.IsStaticText = false;

                        aaStaticTxtBtnMin.ExpressionString = m_lstItems[m_editingRow].MinimumLimitStr;
                        aaStaticTxtBtnMin.IsStaticText = false;

                        aaStaticTxtBtnMax.ExpressionString = m_lstItems[m_editingRow].MaximumLimitStr;
                        aaStaticTxtBtnMax.IsStaticText = false;
                    }
                    else
                    {
                        aaStaticTxtBtnDesc.ExpressionString = m_lstItems[m_editingRow].TagDescriptionStr;
                        if (!m_lstItems[m_editingRow].TagDescriptionStr.Contains("."))
                        {
                            aaStaticTxtBtnDesc.IsStaticText = true;
                        }
                        else
                        {
                            aaStaticTxtBtnDesc.IsStaticText = false;
                        }

                        aaStaticTxtBtnUnits.ExpressionString = m_lstItems[m_editingRow].TagUnitsStr;
                        if (!m_lstItems[m_editingRow].TagUnitsStr.Contains("."))
                        {
                            aaStaticTxtBtnUnits.IsStaticText = true;
                        }
                        else
                        {
                            aaStaticTxtBtnUnits.IsStaticText = false;
                        }

                        aaStaticTxtBtnMin.ExpressionString = m_lstItems[m_editingRow].MinimumLimitStr;
                        if (!m_lstItems[m_editingRow].MinimumLimitStr.Contains("."))
                        {
                            aaStaticTxtBtnMin.IsStaticText = true;
                        }
                        else
                        {
                            aaStaticTxtBtnMin.IsStaticText = false;
                        }

                        aaStaticTxtBtnMax.ExpressionString = m_lstItems[m_editingRow].MaximumLimitStr;
                        if (!m_lstItems[m_editingRow].MaximumLimitStr.Contains("."))
                        {
                            aaStaticTxtBtnMax.IsStaticText = true;
                        }
                        else
                        {
                            aaStaticTxtBtnMax.IsStaticText = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the pen's history source text into its button, but only while that button is in
        /// static text mode and the text is not empty.
        /// </summary>
        public void UpdateHistSource()
        {
            if (m_editingRow >= 0)
            {
                if (!string.IsNullOrEmpty(m_lstItems[m_editingRow].HistSourceStr))
                {
                    if (aaStaticTxtBtnSrc.IsStaticText)
                    {
                        aaStaticTxtBtnSrc.ExpressionString = m_lstItems[m_editingRow].HistSourceStr;
                    }
                }
            }
        }

        public void RefreshGridControl()
        {
            m_aaDataGridTableControl.DataGrid.Refresh();
        }

        /// <summary>
        /// The pen list is cleared only when designer components exist; the pens themselves are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                m_lstItems.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Swaps the pen at e.Row with the one below it. The row is unselected and focus moved to
        /// cboDecimal before the swap.
        /// </summary>
        private void m_aaDataGridTableControl_ItemMovedDown(object sender, aaListChangedEventArgs e)
        {
            if (m_lstItems != null && e.Row < m_lstItems.Count)
            {
                m_aaDataGridTableControl.UnSelectRow();
                this.cboDecimal.Focus();
                aaPenItem item = m_lstItems[e.Row];
                m_lstItems[e.Row] = m_lstItems[e.Row + 1];
                m_lstItems[e.Row + 1] = item;
            }
        }

        /// <summary>
        /// Swaps the pen at e.Row with the one above it, with the same unselect and focus move as a
        /// move down.
        /// </summary>
        private void m_aaDataGridTableControl_ItemMovedUp(object sender, aaListChangedEventArgs e)
        {
            if (m_lstItems != null && e.Row < m_lstItems.Count)
            {
                m_aaDataGridTableControl.UnSelectRow();
                this.cboDecimal.Focus();
                aaPenItem item = m_lstItems[e.Row];
                m_lstItems[e.Row] = m_lstItems[e.Row - 1];
                m_lstItems[e.Row - 1] = item;
            }
        }

        /// <summary>
        /// Removes the pen at e.Row, lifting AllowRemove just for the removal, disposes it and
        /// counts it in TrendClient.delPenCount. A pen that had errors makes the site re-check its
        /// error state.
        /// </summary>
        private void m_aaDataGridTableControl_ItemDeleted(object sender, aaListChangedEventArgs e)
        {
            if (m_lstItems != null && e.Row < m_lstItems.Count)
            {
                aaPenItem item = m_lstItems[e.Row];
                m_lstItems.AllowRemove = true;
                m_lstItems.RemoveAt(e.Row);
                m_lstItems.AllowRemove = false;

                if (item != null)
                {
                    if (item.HasErrors)
                    {
                        m_editorSite.ErrorStateChanged();
                    }

                    item.Dispose();
                    TrendClient.delPenCount++;
                }

                // Picks the next editing row: deleting row 0 keeps row 0 if pens remain, else -1.
                // Deleting the last row selects the new last one, e.g. five pens, delete row 4,
                // four remain, row 3. Otherwise the row above is taken, e.g. delete row 2, row 1.
                if (e.Row == 0)
                {
                    if (m_lstItems.Count != 0)
                    {
                        m_editingRow = 0;
                    }
                    else
                    {
                        m_editingRow = -1;
                    }
                }
                else if (m_lstItems.Count == e.Row)
                {
                    m_editingRow = m_lstItems.Count - 1;
                }
                else
                {
                    m_editingRow = e.Row - 1;
                }
                
                UpdatePenStyleUI();
                UpdatePenDetails();

                // With no pens left the panel is reset to defaults and its controls disabled.
                if (m_editingRow == -1)
                {
                    InitializeWithDefaults();
                }
            }
        }

        /// <summary>
        /// Adds a new pen at the end. The panel is first written back into the pen being edited so
        /// its changes are kept, then the new pen is created, given default style values, made the
        /// editing row and loaded into the panel.
        /// </summary>
        private void m_aaDataGridTableControl_ItemAdded(object sender, aaListChangedEventArgs e)
        {
            if (m_editingRow >= 0)
            {
                UpdatePenStyleData(m_lstItems[m_editingRow].PenStyle);
                UpdatePenDetailsData();
            }

            if (m_lstItems != null)
            {
                // The third argument is the list count plus one, so with three pens it is 4.
                aaPenItem item = new aaPenItem(this.m_expCreator, null, this.m_lstItems.Count + 1);
                if (m_control.TrendOptionData.PenPrecision > 0)
                {
                    item.PenStyle.Decimal = m_control.TrendOptionData.PenPrecision;
                }
                m_lstItems.Add(item);

                // Always true after the Add above. The panel still shows the previous pen here,
                // and the style it writes into the new pen is then overwritten by the defaults set
                // below.
                if (m_lstItems.Count >= 1)
                {
                    UpdatePenStyleUI();
                    UpdatePenDetails();

                    UpdatePenStyleData(m_lstItems[m_lstItems.Count - 1].PenStyle);
                    UpdatePenDetailsData();

                    // The panel's controls may have been disabled by InitializeWithDefaults when
                    // the list was empty, so they are switched back on.
                    cboRetrievalMode.Enabled = true;
                    cboFormat.Enabled = true;
                    cboDecimal.Enabled = true;
                    cboType.Enabled = true;
                    penDetail.Enabled = true;
                    aaStaticTxtBtnDesc.Enabled = true;
                    aaStaticTxtBtnUnits.Enabled = true;
                    aaStaticTxtBtnMin.Enabled = true;
                    aaStaticTxtBtnMax.Enabled = true;
                    aaStaticTxtBtnSrc.Enabled = true;
                    aaStaticTxtBtnTag.Enabled = true;

                    // New pen defaults: width 1, Auto type, solid line, AppSetting retrieval,
                    // Decimal format, and the option precision when above zero, else 0 decimals.
                    m_lstItems[m_lstItems.Count - 1].PenStyle.Width = 1;
                    m_lstItems[m_lstItems.Count - 1].PenStyle.Type = (int)penType.Auto;
                    m_lstItems[m_lstItems.Count - 1].PenStyle.Style = (int)penPenStyle.Solid;
                    m_lstItems[m_lstItems.Count - 1].PenStyle.RetrievalMode = Convert.ToInt32(penRetrievalMode.AppSetting, m_control.Provider);
                    m_lstItems[m_lstItems.Count - 1].PenStyle.Format = (int)penFormat.Decimal;
                    if (m_control.TrendOptionData.PenPrecision > 0)
                    {
                        item.PenStyle.Decimal = m_control.TrendOptionData.PenPrecision;
                    }
                    else
                    {
                        item.PenStyle.Decimal = 0;
                    }
                }

                // The editor site is attached after the defaults; if the new pen already reports
                // errors the site is told at once.
                item.EditorSite = m_editorSite;

                if (item.HasErrors)
                {
                    m_editorSite.ErrorStateChanged();
                }
                m_editingRow = m_lstItems.Count - 1;
                UpdatePenStyleUI();
                UpdatePenDetails();
            }
        }

        /// <summary>
        /// Records the hit cell, writes the panel back into the current pen, then, if a row was
        /// hit, makes it the editing row and loads it; a click outside any row keeps the current
        /// pen.
        /// </summary>
        private void DataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hitTestInfo = m_aaDataGridTableControl.DataGrid.HitTest(e.X, e.Y);
            m_aaDataGridTableControl.DataGrid.HitCol = hitTestInfo.Column;
            m_aaDataGridTableControl.DataGrid.HitRow = hitTestInfo.Row;

            if (m_editingRow >= 0 && m_editingRow < m_lstItems.Count && m_lstItems[m_editingRow] != null)
            {
                UpdatePenStyleData(m_lstItems[m_editingRow].PenStyle);
                UpdatePenDetailsData();
            }
            if (hitTestInfo.Row != -1)
            {
                m_editingRow = hitTestInfo.Row;
                //To identify whether a Row has been Deselected or not
                selrow = m_editingRow;
            }
            if (m_editingRow >= 0)
            {
                UpdatePenStyleUI();
                UpdatePenDetails();
            }
        }
        
        /// <summary>
        /// A click on a cell in the expression column, with a row being edited, starts editing that
        /// cell for the editing row. Any exception from the hit test handling is swallowed.
        /// </summary>
        private void DataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_aaDataGridTableControl != null && m_aaDataGridTableControl.DataGrid != null)
            {
                DataGrid.HitTestInfo hitTestInfo = m_aaDataGridTableControl.DataGrid.HitTest(e.X, e.Y);
                try
                {
                    m_aaDataGridTableControl.DataGrid.HitCol = hitTestInfo.Column;
                    m_aaDataGridTableControl.DataGrid.HitRow = hitTestInfo.Row;

                    if (hitTestInfo.Type == DataGrid.HitTestType.Cell)
                    {
                        if (m_editingRow != -1)
                        {
                            if (hitTestInfo.Column == m_colTagNameIndex)
                            {
                                m_aaDataGridTableControl.DataGrid.BeginEdit(m_colTagName, m_editingRow);
                            }
                        }
                    }
                }
                catch
                { }
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Builds the Show check box, pen name and expression columns with widths 40, 100 and 150.
        /// Must run after m_editorSite is set, since the expression column is given the site, and
        /// before InitializeDataGrid, which takes the collection as the grid's columns.
        /// </summary>
        protected virtual void CreateGridColumns()
        {
            if (m_gridColumnStyleCollection != null)
            {
                m_colPenVisible = new aaDataGridCheckBoxColumn(this, "Show", m_aaDataGridTableControl.DataGrid);
                m_colPenVisible.MappingName = "Show";
                m_colPenVisible.HeaderText = Resources.PenEditor_Menu_Show;
                m_colPenVisible.Width = 40;
                m_colPenVisible.Alignment = HorizontalAlignment.Center;
                m_colPenVisibleIndex = m_gridColumnStyleCollection.Add(m_colPenVisible);
                m_aaDataGridTableControl.DataGrid.AddResizableColumnIndex(m_colPenVisibleIndex);

                m_colPenName = new aaCheckTextEditGridColumn(this, "PenName", false);
                m_colPenName.MappingName = "PenName";
                m_colPenName.HeaderText = Resources.PenEditor_Menu_PenName;
                m_colPenName.Width = 100;
                m_colPenName.Alignment = HorizontalAlignment.Left;
                m_colPenNameIndex = m_gridColumnStyleCollection.Add(m_colPenName);
                m_aaDataGridTableControl.DataGrid.AddResizableColumnIndex(m_colPenNameIndex);

                m_colTagName = new aaTextButtonEditGridColumn(this, "Expression", aaBrowserType.GalaxyBrowser, m_editorSite);
                m_colTagName.MappingName = "Expression";
                m_colTagName.HeaderText = Resources.PenEditor_Menu_ExpOrRef;
                m_colTagName.Width = 150;
                m_colTagName.Alignment = HorizontalAlignment.Left;
                m_colTagNameIndex = m_gridColumnStyleCollection.Add(m_colTagName);
                m_aaDataGridTableControl.DataGrid.AddResizableColumnIndex(m_colTagNameIndex);
            }
        }
        
        /// <summary>
        /// Disposes every pen in the working list without removing them from it or touching the
        /// control's pen data.
        /// </summary>
        public void Cancel()
        {
            if (m_lstItems.Count > 0)
            {
                for (int i = 0; i < m_lstItems.Count; i++ )
                {
                    m_lstItems[i].Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes and removes every pen, clears the editing row, resets the panel to defaults and
        /// asks the site to re-check errors.
        /// </summary>
        public void Clear()
        {
            m_lstItems.AllowRemove = true;
            foreach (aaPenItem temp in m_lstItems)
            {
                temp.Dispose();
            }
            m_lstItems.Clear();
            m_lstItems.AllowRemove = false;
            m_editingRow = -1;
            InitializeWithDefaults();
            if (null != m_editorSite)
            {
                m_editorSite.ErrorStateChanged();
            }
        }

        /// <summary>
        /// Writes the edits back to the control. Pens are keyed by PenID, so Dictionary.Add throws
        /// on a duplicate ID before anything is handed over. The panel is saved into the editing
        /// pen, then the working data with the new pen table becomes the control's PenData and the
        /// chart is rebuilt.
        /// </summary>
        public void Commit()
        {
            Dictionary<string, aaPenItem> tempdic = new Dictionary<string, aaPenItem>();

            for (int i = 0; i < m_lstItems.Count; ++i)
            {
                tempdic.Add(m_lstItems[i].PenID, m_lstItems[i]);
            }

            if ((tempdic.Count != 0) && (m_editingRow != -1) && (m_editingRow < m_lstItems.Count))
            {
                UpdatePenStyleData(m_lstItems[m_editingRow].PenStyle);
                UpdatePenDetailsData();
            }
            
            // The running pen data is kept so its expressions can be unsubscribed after the
            // control switches to the new data.
            aaPenEditorData running = m_control.PenData;
            m_control.PenData = m_data;
            m_data.PenList = tempdic;
            
            if (0 == tempdic.Count)
            {
                m_control.PenData = m_data;
            }

            // At run time the committed pens take the place of the running ones: those end their
            // expressions and leave the chart, the committed ones are subscribed and drawn again
            // from all their rows.
            if (!TrendClient.IsDesignMode)
            {
                foreach (aaPenItem item in running.PenList.Values)
                {
                    m_control.UnSubscribeExpressionsAll(item);
                    if (!tempdic.ContainsKey(item.PenID))
                    {
                        m_control.pens.Remove(item.PenID);
                    }
                }
                foreach (ITrendItemImpl item in m_control.ChartControl.Items)
                {
                    m_control.ChartControl.Remove(item);
                }
                m_control.ChartControl.ResetData();
                foreach (aaPenItem item in tempdic.Values)
                {
                    m_control.SubscribeExpressionsAll(item);
                    m_control.ActivateExpressionsAll(item);
                }
            }

            // At run time the chart was emptied above, so GetNewPenCount counts every committed
            // pen as new and all are rebuilt.
            UpdateChartControl(m_control.ChartControl, m_data, m_control, _servers);
        }

        /// <summary>
        /// Reflects the last Validate; it is not updated by edits made afterwards.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return m_hasErrors;
            }
        }

        /// <summary>
        /// Second stage of construction. Takes the site and the expression creator from the graphic
        /// site, loads the working pens into the list with AllowNew on only during the loading,
        /// wires the grid events, builds the columns and binds them to the list, and sets the
        /// panel's starting values.
        /// </summary>
        public void Initialize(ICustomConfigurationSite animationEditor)
        {
            m_editorSite = animationEditor;
            m_expCreator = m_data.ParentControl.GraphicSite.GetService(typeof(IExpressionCreator)) as IExpressionCreator;

            m_lstItems.AllowNew = true;
            if (m_data.PenList != null)
            {
                foreach (aaPenItem item in m_data.PenList.Values)
                {
                    item.EditorSite = m_editorSite;
                    m_lstItems.Add(item);
                }
            }
            m_lstItems.AllowNew = false;

            if (m_lstItems != null)
            {
                m_lstItems.AllowRemove = false;
                m_lstItems.AllowEdit = true;
                m_lstItems.AllowNew = false;
            }

            if (m_aaDataGridTableControl != null)
            {
                m_aaDataGridTableControl.ItemAdded +=new ListChangedEventHandler(m_aaDataGridTableControl_ItemAdded);
                m_aaDataGridTableControl.ItemDeleted += new ListChangedEventHandler(m_aaDataGridTableControl_ItemDeleted);
                m_aaDataGridTableControl.ItemMovedUp += new ListChangedEventHandler(m_aaDataGridTableControl_ItemMovedUp);
                m_aaDataGridTableControl.ItemMovedDown += new ListChangedEventHandler(m_aaDataGridTableControl_ItemMovedDown);

                m_aaDataGridTableControl.DataGrid.MouseDown += new MouseEventHandler(DataGrid_MouseDown);
                m_aaDataGridTableControl.DataGrid.MouseUp += new MouseEventHandler(DataGrid_MouseUp);
                // Resize and Scroll both run DataGrid_Resize.
                m_aaDataGridTableControl.DataGrid.Resize += new EventHandler(DataGrid_Resize);
                m_aaDataGridTableControl.DataGrid.Scroll += new EventHandler(DataGrid_Resize);
                m_aaDataGridTableControl.AutoScroll = false;
                m_aaDataGridTableControl.HorizontalScroll.Enabled = false;
            }

            CreateGridColumns();

            this.m_aaDataGridTableControl.DataGrid.Refresh();
            this.m_aaDataGridTableControl.DataGrid.Select();
            
            #region populate the UI controls
            {
                if (m_gridColumnStyleCollection != null && m_aaDataGridTableControl != null)
                {
                    DataGridColumnStyle[] gridColumns = (DataGridColumnStyle[])m_gridColumnStyleCollection.ToArray(typeof(DataGridColumnStyle));
                    m_aaDataGridTableControl.InitializeDataGrid(m_lstItems, gridColumns);
                    m_aaDataGridTableControl.RowHeight = 30;
                    m_aaDataGridTableControl.DefaultColumn = -1;
                }

                // With pens, row 0 is selected in the grid but m_editingRow stays -1, so the two
                // calls below only disable the panel until a row is chosen.
                if (m_lstItems.Count > 0)
                {
                    m_editingRow = -1;
                    iseditingPenPane = false;
                    m_aaDataGridTableControl.DataGrid.Select(0);
                    UpdatePenStyleUI();
                    UpdatePenDetails();
                }
                else
                {
                    PanPen.Enabled = false;
                }
                
                // These combo and pen defaults are applied whether or not pens exist; the indices
                // match those of InitializeWithDefaults.
                this.cboRetrievalMode.SelectedIndex = 2;
                this.cboFormat.SelectedIndex = 0;
                this.cboDecimal.SelectedIndex = 0;
                this.cboType.SelectedIndex = 3;
                this.penDetail.PenWidth = 1;
                this.penDetail.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                
                if (null != m_editorSite)
                {
                    // A read-only site disables the whole page.
                    if (m_editorSite.IsReadOnly)
                    {
                        this.Enabled = false;
                    }
                }

                aaStaticTxtBtnDesc.BrowserType = aaBrowserType.GalaxyBrowser;
                aaStaticTxtBtnSrc.BrowserType = aaBrowserType.GalaxyBrowser;
                // The history tag button uses the tag picker; the other five use the galaxy
                // browser.
                aaStaticTxtBtnTag.BrowserType = aaBrowserType.TagPicker;
                aaStaticTxtBtnUnits.BrowserType = aaBrowserType.GalaxyBrowser;
                aaStaticTxtBtnMin.BrowserType = aaBrowserType.GalaxyBrowser;
                aaStaticTxtBtnMax.BrowserType = aaBrowserType.GalaxyBrowser;

                // The static text buttons are bound to the first pen's expressions when there is
                // one, otherwise they start unbound.
                if (m_lstItems.Count > 0)
                {
                    aaStaticTxtBtnDesc.Initialize(this, m_editorSite, m_lstItems[0].TagDescriptionEx);
                    aaStaticTxtBtnSrc.Initialize(this, m_editorSite, m_lstItems[0].HistSourceExp);
                    aaStaticTxtBtnTag.Initialize(this, m_editorSite, m_lstItems[0].HistTagExp);
                    aaStaticTxtBtnUnits.Initialize(this, m_editorSite, m_lstItems[0].TagUnitsEx);
                    aaStaticTxtBtnMin.Initialize(this, m_editorSite, m_lstItems[0].MinLimitExpression);
                    aaStaticTxtBtnMax.Initialize(this, m_editorSite, m_lstItems[0].MaxLimitExpression);
                }
                else
                {
                    aaStaticTxtBtnDesc.Initialize(this, m_editorSite);
                    aaStaticTxtBtnSrc.Initialize(this, m_editorSite);
                    aaStaticTxtBtnTag.Initialize(this, m_editorSite);
                    aaStaticTxtBtnUnits.Initialize(this, m_editorSite);
                    aaStaticTxtBtnMin.Initialize(this, m_editorSite);
                    aaStaticTxtBtnMax.Initialize(this, m_editorSite);
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the panel to its empty state: default combo indices and pen, the six buttons
        /// emptied to static text with no expression, and every editing control disabled until a
        /// pen is added.
        /// </summary>
        private void InitializeWithDefaults()
        {
            this.cboRetrievalMode.SelectedIndex = 2;
            this.cboFormat.SelectedIndex = 0;
            this.cboDecimal.SelectedIndex = 0;
            this.cboType.SelectedIndex = 3;
            this.penDetail.PenWidth = 1;
            this.penDetail.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            aaStaticTxtBtnDesc.BrowserType = aaBrowserType.GalaxyBrowser;
            aaStaticTxtBtnSrc.BrowserType = aaBrowserType.GalaxyBrowser;
            aaStaticTxtBtnTag.BrowserType = aaBrowserType.TagPicker;
            aaStaticTxtBtnUnits.BrowserType = aaBrowserType.GalaxyBrowser;
            aaStaticTxtBtnMin.BrowserType = aaBrowserType.GalaxyBrowser;
            aaStaticTxtBtnMax.BrowserType = aaBrowserType.GalaxyBrowser;

            aaStaticTxtBtnDesc.Expression = null;
            aaStaticTxtBtnDesc.ExpressionString = "";
            aaStaticTxtBtnDesc.IsStaticText = true;

            aaStaticTxtBtnUnits.Expression = null;
            aaStaticTxtBtnUnits.ExpressionString = "";
            aaStaticTxtBtnUnits.IsStaticText = true;

            aaStaticTxtBtnMin.Expression = null;
            aaStaticTxtBtnMin.ExpressionString = "";
            aaStaticTxtBtnMin.IsStaticText = true;

            aaStaticTxtBtnMax.Expression = null;
            aaStaticTxtBtnMax.ExpressionString = "";
            aaStaticTxtBtnMax.IsStaticText = true;

            aaStaticTxtBtnSrc.Expression = null;
            aaStaticTxtBtnSrc.ExpressionString = "";
            aaStaticTxtBtnSrc.IsStaticText = true;

            aaStaticTxtBtnTag.Expression = null;
            aaStaticTxtBtnTag.ExpressionString = "";
            aaStaticTxtBtnTag.IsStaticText = true;

            cboRetrievalMode.Enabled = false;
            cboFormat.Enabled = false;
            cboDecimal.Enabled = false;
            cboType.Enabled = false;
            penDetail.Enabled = false;
            aaStaticTxtBtnDesc.Enabled = false;
            aaStaticTxtBtnUnits.Enabled = false;
            aaStaticTxtBtnMin.Enabled = false;
            aaStaticTxtBtnMax.Enabled = false;
            aaStaticTxtBtnSrc.Enabled = false;
            aaStaticTxtBtnTag.Enabled = false;
        }

        /// <summary>
        /// Moves focus to cboDecimal and back to the grid around a redraw; if the grid held focus
        /// this fires its LostFocus and GotFocus handlers above.
        /// </summary>
        private void DataGrid_Resize(object sender, EventArgs e)
        {
            this.cboDecimal.Focus();
            this.m_aaDataGridTableControl.DataGrid.Refresh();
            this.m_aaDataGridTableControl.DataGrid.Focus();
        }

        /// <summary>
        /// Part of the configuration control contract; this page has no theme colors to change.
        /// </summary>
        public void UpdateThemeColors()
        {
        }

        /// <summary>
        /// Bounces focus through cboDecimal and back to the grid, then validates each pen and ORs
        /// their errors into m_hasErrors, which is false for an empty list, and redraws the grid.
        /// </summary>
        public void Validate()
        {
            this.cboDecimal.Focus();
            this.m_aaDataGridTableControl.DataGrid.Focus();
            m_hasErrors = false;
            foreach (aaPenItem item in m_lstItems)
            {
                item.Validate(null);
                m_hasErrors |= item.HasErrors;
            }
            m_aaDataGridTableControl.Refresh();
        }
        /// <summary>
        /// Returns null when the index is past the end of the list.
        /// </summary>
        public aaPenItem GetItem(int index)
        {
            if (m_lstItems != null && index < m_lstItems.Count)
            {
                return m_lstItems[index];
            }
            return null;
        }

        /// <summary>
        /// Counts rows through the grid control, not m_lstItems; 0 when there is no grid control.
        /// </summary>
        public int GetNumberOfRows()
        {
            if (m_aaDataGridTableControl != null)
            {
                return m_aaDataGridTableControl.GetItemCount();
            }
            return 0;
        }
        #endregion

        #region Public Static methods
        /// <summary>
        /// For each new trend item whose tag name starts, ignoring case, with "me.",
        /// "mycontainer.", "myarea.", "myplatform." or "myengine.", finds the chart items with the
        /// same PenID and calls OwningObjectChanged on them. Example: "Me.Level" lowercases to
        /// "me.level" and matches.
        /// </summary>
        public static void UpdateOwningObjectName(aaRTTrendItem[] RTTags, aaChartControl chartControl)
        {
                for (int i = 0; i < RTTags.Length; i++)
                {
                    if (RTTags[i].PenData.RTTagName.ToLower().StartsWith("me.") || RTTags[i].PenData.RTTagName.ToLower().StartsWith("mycontainer.") || RTTags[i].PenData.RTTagName.ToLower().StartsWith("myarea.")
                        || RTTags[i].PenData.RTTagName.ToLower().StartsWith("myplatform.") || RTTags[i].PenData.RTTagName.ToLower().StartsWith("myengine."))
                    {
                        foreach (ITrendItemImpl trendItem in chartControl.Items)
                        {
                            aaTrendItem trendItem1 = (aaTrendItem)trendItem;

                            if (RTTags[i].PenData.PenID.Equals(trendItem1.PenData.PenID))
                            {
                                chartControl.OwningObjectChanged(trendItem1);
                            }
                        }
                    }
                }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Loads the editing pen's style into the panel. Retrieval mode is mapped to combo index 0,
        /// 1 or 2 for Full, Cyclic and AppSetting, and any other value leaves the combo as it was.
        /// Type and Format are used directly as combo indices, so their values must follow the
        /// order of the combo items.
        /// </summary>
        private void UpdatePenStyleUI()
        {
            if (m_editingRow < 0)
            {
                PanPen.Enabled = false;
                return;
            }
            PanPen.Enabled = true;
            int penStyleRetMode = m_lstItems[m_editingRow].PenStyle.RetrievalMode;

            switch (penStyleRetMode)
            {
                case (int)penRetrievalMode.Full:
                    cboRetrievalMode.SelectedIndex = 0;
                    break;

                case (int)penRetrievalMode.Cyclic:
                    cboRetrievalMode.SelectedIndex = 1;
                    break;

                case (int)penRetrievalMode.AppSetting:
                    cboRetrievalMode.SelectedIndex = 2;
                    break;
            }

            this.cboType.SelectedIndex = m_lstItems[m_editingRow].PenStyle.Type;
            this.cboFormat.SelectedIndex = m_lstItems[m_editingRow].PenStyle.Format;

            // The decimal combo is set through its text, so a value that is not one of its items
            // does not select anything.
            this.cboDecimal.Text = Convert.ToString(m_lstItems[m_editingRow].PenStyle.Decimal);
            this.penDetail.PenStyle = (System.Drawing.Drawing2D.DashStyle)m_lstItems[m_editingRow].PenStyle.Style;
            this.penDetail.PenWidth = m_lstItems[m_editingRow].PenStyle.Width;
            this.penDetail.PenColor = m_lstItems[m_editingRow].PenColor;
        }

        /// <summary>
        /// When the pen's tag name is an expression, the history source and tag buttons are
        /// disabled; when it is not, they are enabled. With no editing row or no tag name
        /// expression the buttons stay as they are.
        /// </summary>
        private void EnableOrDisableHistoricalControls()
        {
            if (m_editingRow >= 0 && m_lstItems.Count > 0 && null != m_lstItems[m_editingRow].TagNameExpression)
            {
                if (m_lstItems[m_editingRow].TagNameExpression.IsExpression)
                {
                    aaStaticTxtBtnSrc.Enabled = false;
                    aaStaticTxtBtnTag.Enabled = false;
                }
                else
                {
                    aaStaticTxtBtnSrc.Enabled = true;
                    aaStaticTxtBtnTag.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Loads the editing pen's six detail expressions into their buttons. An expression
        /// expected to be AlphaNumeric or Numeric is shown as a reference, any other type as static
        /// text; UpdatePenDetailsData reverses this, so a Numeric expression returns as
        /// AlphaNumeric after a save.
        /// </summary>
        private void UpdatePenDetails()
        {
            if (m_editingRow < 0)
            {
                PanPen.Enabled = false;
                return;
            }
            PanPen.Enabled = true;


            IExpression expr = m_lstItems[m_editingRow].TagDescriptionEx;
            aaStaticTxtBtnDesc.Expression = expr;
            if (expr.ExpectedExpressionType == aaExpressionType.AlphaNumeric || expr.ExpectedExpressionType == aaExpressionType.Numeric)
            {
                aaStaticTxtBtnDesc.IsStaticText = false;
            }
            else
            {
                aaStaticTxtBtnDesc.IsStaticText = true;
            }
            aaStaticTxtBtnDesc.ExpressionString = expr.ExpressionString;

            expr = m_lstItems[m_editingRow].TagUnitsEx;
            aaStaticTxtBtnUnits.Expression = expr;
            if (expr.ExpectedExpressionType == aaExpressionType.AlphaNumeric || expr.ExpectedExpressionType == aaExpressionType.Numeric)
            {
                aaStaticTxtBtnUnits.IsStaticText = false;
            }
            else
            {
                aaStaticTxtBtnUnits.IsStaticText = true;
            }
            aaStaticTxtBtnUnits.ExpressionString = expr.ExpressionString;

            expr = m_lstItems[m_editingRow].MinLimitExpression;
            aaStaticTxtBtnMin.Expression = expr;
            if (expr.ExpectedExpressionType == aaExpressionType.AlphaNumeric || expr.ExpectedExpressionType == aaExpressionType.Numeric)
            {
                aaStaticTxtBtnMin.IsStaticText = false;
            }
            else
            {
                aaStaticTxtBtnMin.IsStaticText = true;
            }
            aaStaticTxtBtnMin.ExpressionString = expr.ExpressionString;

            expr = m_lstItems[m_editingRow].MaxLimitExpression;
            aaStaticTxtBtnMax.Expression = expr;
            if (expr.ExpectedExpressionType == aaExpressionType.AlphaNumeric || expr.ExpectedExpressionType == aaExpressionType.Numeric)
            {
                aaStaticTxtBtnMax.IsStaticText = false;
            }
            else
            {
                aaStaticTxtBtnMax.IsStaticText = true;
            }
            aaStaticTxtBtnMax.ExpressionString = expr.ExpressionString;
            // The history buttons are enabled or disabled before they are filled, from the pen's
            // tag name expression.
            EnableOrDisableHistoricalControls();
            expr = m_lstItems[m_editingRow].HistSourceExp;
            aaStaticTxtBtnSrc.Expression = expr;
            if (expr.ExpectedExpressionType == aaExpressionType.AlphaNumeric || expr.ExpectedExpressionType == aaExpressionType.Numeric)
            {
                aaStaticTxtBtnSrc.IsStaticText = false;
            }
            else
            {
                aaStaticTxtBtnSrc.IsStaticText = true;
            }
            aaStaticTxtBtnSrc.ExpressionString = expr.ExpressionString;

            expr = m_lstItems[m_editingRow].HistTagExp;
            aaStaticTxtBtnTag.Expression = expr;
            if (expr.ExpectedExpressionType == aaExpressionType.AlphaNumeric || expr.ExpectedExpressionType == aaExpressionType.Numeric)
            {
                aaStaticTxtBtnTag.IsStaticText = false;
            }
            else
            {
                aaStaticTxtBtnTag.IsStaticText = true;
            }
            aaStaticTxtBtnTag.ExpressionString = expr.ExpressionString;
        }

        /// <summary>
        /// Writes the panel's style controls into penStyle. Format, type and retrieval mode are
        /// found by comparing the combo text with the localized resource strings, and text that
        /// matches none of them gives 0. Empty decimal text also gives 0.
        /// </summary>
        private void UpdatePenStyleData(aaPenStyle penStyle)
        {
            if (null == penStyle)
            {
                penStyle = new aaPenStyle(1, (int)penPenStyle.Solid, 0, (int)penFormat.Decimal,
                                                            (int)penType.Line, (int)penRetrievalMode.Cyclic);
            }

            int newDecimal = 0;
            if (this.cboDecimal.Text != "")
            {
                newDecimal = Convert.ToInt32(this.cboDecimal.Text, m_control.Provider);
            }

            int newFormat = 0;
            if (cboFormat.Text == Resources.Format_Decimal)
            {
                newFormat = Convert.ToInt32(penFormat.Decimal, m_control.Provider);
            }
            else if (cboFormat.Text == Resources.Format_Scientific)
            {
                newFormat = Convert.ToInt32(penFormat.Scientific, m_control.Provider);
            }

            int newType = 0;
            if (cboType.Text == Resources.Type_Point)
            {
                newType = Convert.ToInt32(penType.Point, m_control.Provider);
            }
            else if (cboType.Text == Resources.Type_Line)
            {
                newType = Convert.ToInt32(penType.Line, m_control.Provider);
            }
            else if (cboType.Text == Resources.Type_StepLine)
            {
                newType = Convert.ToInt32(penType.Stepline, m_control.Provider);
            }
            else if (cboType.Text == Resources.Type_Auto)
            {
                newType = Convert.ToInt32(penType.Auto, m_control.Provider);
            }

            int newRetrievalMode = 0;
            if (cboRetrievalMode.Text == Resources.RetrievalMode_Full)
            {
                newRetrievalMode = Convert.ToInt32(penRetrievalMode.Full, m_control.Provider);
            }
            else if (cboRetrievalMode.Text == Resources.RetrievalMode_Cyclic)
            {
                newRetrievalMode = Convert.ToInt32(penRetrievalMode.Cyclic, m_control.Provider);
            }
            else if (cboRetrievalMode.Text == Resources.RetrievalMode_AppSetting)
            {
                newRetrievalMode = Convert.ToInt32(penRetrievalMode.AppSetting, m_control.Provider);
            }

            penStyle.Width = this.penDetail.PenWidth;
            penStyle.Style = (int)this.penDetail.PenStyle;
            // The color goes to the editing pen itself rather than to penStyle, and only when a
            // row is being edited.
            if (m_editingRow >= 0)
            {
                m_lstItems[m_editingRow].PenColor = this.penDetail.PenColor;    
            }
                        
            penStyle.Decimal = newDecimal;
            penStyle.Format = newFormat;
            penStyle.Type = newType;
            penStyle.RetrievalMode = newRetrievalMode;
        }

        /// <summary>
        /// Writes the six detail buttons back into the editing pen: static text becomes
        /// FreeStringAliasDotDot and reference mode becomes AlphaNumeric, and the button text
        /// becomes the expression string.
        /// </summary>
        private void UpdatePenDetailsData()
        {
            if (m_editingRow < 0)
            {
                return;
            }

            IExpression expr = m_lstItems[m_editingRow].TagDescriptionEx;
            if (aaStaticTxtBtnDesc.IsStaticText)
            {
                expr.ExpectedExpressionType = aaExpressionType.FreeStringAliasDotDot;
            }
            else
            {
                expr.ExpectedExpressionType = aaExpressionType.AlphaNumeric;
            }
            expr.ExpressionString = aaStaticTxtBtnDesc.ExpressionString;

            expr = m_lstItems[m_editingRow].TagUnitsEx;
            if (aaStaticTxtBtnUnits.IsStaticText)
            {
                expr.ExpectedExpressionType = aaExpressionType.FreeStringAliasDotDot;
            }
            else
            {
                expr.ExpectedExpressionType = aaExpressionType.AlphaNumeric;
            }
            expr.ExpressionString = aaStaticTxtBtnUnits.ExpressionString;

            expr = m_lstItems[m_editingRow].MinLimitExpression;
            if (aaStaticTxtBtnMin.IsStaticText)
            {
                expr.ExpectedExpressionType = aaExpressionType.FreeStringAliasDotDot;
            }
            else
            {
                expr.ExpectedExpressionType = aaExpressionType.AlphaNumeric;
            }
            expr.ExpressionString = aaStaticTxtBtnMin.ExpressionString;

            expr = m_lstItems[m_editingRow].MaxLimitExpression;
            if (aaStaticTxtBtnMax.IsStaticText)
            {
                expr.ExpectedExpressionType = aaExpressionType.FreeStringAliasDotDot;
            }
            else
            {
                expr.ExpectedExpressionType = aaExpressionType.AlphaNumeric;
            }
            expr.ExpressionString = aaStaticTxtBtnMax.ExpressionString;

            expr = m_lstItems[m_editingRow].HistSourceExp;
            if (aaStaticTxtBtnSrc.IsStaticText)
            {
                expr.ExpectedExpressionType = aaExpressionType.FreeStringAliasDotDot;
            }
            else
            {
                expr.ExpectedExpressionType = aaExpressionType.AlphaNumeric;
            }
            expr.ExpressionString = aaStaticTxtBtnSrc.ExpressionString;

            expr = m_lstItems[m_editingRow].HistTagExp;
            if (aaStaticTxtBtnTag.IsStaticText)
            {
                expr.ExpectedExpressionType = aaExpressionType.FreeStringAliasDotDot;
            }
            else
            {
                expr.ExpectedExpressionType = aaExpressionType.AlphaNumeric;
            }
            expr.ExpressionString = aaStaticTxtBtnTag.ExpressionString;
        }

        /// <summary>
        /// Counts the pens whose PenID is not yet on the chart; UpdateChartControl sizes its arrays
        /// with this count.
        /// </summary>
        public static int GetNewPenCount(aaPenEditorData penData, TrendClient rtControl)
        {
            int count = 0;

            foreach (aaPenItem item in penData.PenList.Values)
            {
                if (!DoesItemAlreadyExist(item.PenID, rtControl))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Scans every chart item, without stopping at the first match, and compares PenIDs with
        /// case-sensitive string equality.
        /// </summary>
        public static bool DoesItemAlreadyExist(string penID, TrendClient rtControl)
        {
            bool blnExists = false;

            foreach (ITrendItemImpl trendItem in rtControl.ChartControl.Items)
            {
                if ((trendItem as aaTrendItem).PenID.Equals(penID))
                {
                    blnExists = true;
                }
            }

            return blnExists;
        }

        /// <summary>
        /// 1 maps to Scientific; 0 and every other value map to Decimal.
        /// </summary>
        static aaTrendValueFormat GetTrendValueFormat(int i)
        {
            int traceType = i;
            switch (traceType)
            {
                case 0: // Decimal
                    return aaTrendValueFormat.Decimal;
                case 1: // Scientific
                    return aaTrendValueFormat.Scientific;
                default:
                    return aaTrendValueFormat.Decimal;
            }
        }

        /// <summary>
        /// Parses the pen's minimum limit with the control's format provider. A text that does not
        /// parse, such as empty text, or a key missing from PenList, gives 0.
        /// </summary>
        public static double GetMinValue(aaPenEditorData pData, string key, TrendClient rtControl)
        {
            double min = 0d;
            try
            {
                min = Convert.ToDouble(pData.PenList[key].MinimumLimitStr, rtControl.Provider);
            }
            catch
            {
                min = 0d;
            }
            return min;
        }

        /// <summary>
        /// Same as GetMinValue for the maximum limit, falling back to 100.
        /// </summary>
        public static double GetMaxValue(aaPenEditorData pData, string key, TrendClient rtControl)
        {
            double max = 100d;
            try
            {
                max = Convert.ToDouble(pData.PenList[key].MaximumLimitStr, rtControl.Provider);
            }
            catch
            {
                max = 100d;
            }
            return max;
        }

        private void m_aaDataGridTableControl_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When focus leaves the page, the panel is saved into the editing pen so edits made there
        /// are not lost.
        /// </summary>
        private void aaPenEditorPage_Leave(object sender, EventArgs e)
        {
            if (m_editingRow >= 0)
            {
                UpdatePenStyleData(m_lstItems[m_editingRow].PenStyle);
                UpdatePenDetailsData();
            }
        }

        /// <summary>
        /// Leaving the grid and entering the description button both re-evaluate the history source
        /// and tag buttons for the editing pen.
        /// </summary>
        private void m_aaDataGridTableControl_Leave(object sender, EventArgs e)
        {
            EnableOrDisableHistoricalControls();
        }

        private void aaStaticTxtBtnDesc_Enter(object sender, EventArgs e)
        {
            EnableOrDisableHistoricalControls();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out the page: the grid fills the upper row and the pen panel takes a fixed 190
        /// pixel row below it, in three groups for details, pen style and history source. The grid
        /// allows at most 1000 rows and never zero rows; the combos are drop-down lists whose items
        /// come from resources, 16 for the decimal places. The page's Leave and the grid's Leave
        /// and VisibleChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaPenEditorPage));
            aaPenProperties aaPenProperties1 = new aaPenProperties();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_aaDataGridTableControl = new aaDataGridTableControl();
            this.PanPen = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPenDetails = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblUnits = new System.Windows.Forms.Label();
            this.aaStaticTxtBtnMax = new aaStaticTextButtonControl();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.aaStaticTxtBtnUnits = new aaStaticTextButtonControl();
            this.aaStaticTxtBtnMin = new aaStaticTextButtonControl();
            this.aaStaticTxtBtnDesc = new aaStaticTextButtonControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.aaStaticTxtBtnTag = new aaStaticTextButtonControl();
            this.lblHistTag = new System.Windows.Forms.Label();
            this.lblHistSource = new System.Windows.Forms.Label();
            this.aaStaticTxtBtnSrc = new aaStaticTextButtonControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.penDetail = new aaPenEditor();
            this.lblTrendType = new System.Windows.Forms.Label();
            this.cboRetrievalMode = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblRetrievalMode = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.cboFormat = new System.Windows.Forms.ComboBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.cboDecimal = new System.Windows.Forms.ComboBox();
            this.lblDecimal = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.PanPen.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.Controls.Add(this.m_aaDataGridTableControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.PanPen, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_aaDataGridTableControl
            // 
            this.m_aaDataGridTableControl.AllowZeroRows = false;
            resources.ApplyResources(this.m_aaDataGridTableControl, "m_aaDataGridTableControl");
            this.m_aaDataGridTableControl.DefaultColumn = -1;
            this.m_aaDataGridTableControl.HideMoveDown = true;
            this.m_aaDataGridTableControl.HideMoveUp = true;
            this.m_aaDataGridTableControl.MaximumRowCount = 1000;
            this.m_aaDataGridTableControl.Name = "m_aaDataGridTableControl";
            this.m_aaDataGridTableControl.VisibleChanged += new System.EventHandler(this.m_aaDataGridTableControl_VisibleChanged);
            this.m_aaDataGridTableControl.Leave += new System.EventHandler(this.m_aaDataGridTableControl_Leave);
            // 
            // PanPen
            // 
            this.PanPen.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.PanPen, "PanPen");
            this.PanPen.Name = "PanPen";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Controls.Add(this.lblPenDetails, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblPenDetails
            // 
            resources.ApplyResources(this.lblPenDetails, "lblPenDetails");
            this.lblPenDetails.Name = "lblPenDetails";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel3.Controls.Add(this.lblUnits, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.aaStaticTxtBtnMax, 4, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblMin, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblMax, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblDesc, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.aaStaticTxtBtnUnits, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.aaStaticTxtBtnMin, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.aaStaticTxtBtnDesc, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.Name = "lblUnits";
            // 
            // aaStaticTxtBtnMax
            // 
            resources.ApplyResources(this.aaStaticTxtBtnMax, "aaStaticTxtBtnMax");
            this.aaStaticTxtBtnMax.BackColor = System.Drawing.SystemColors.Control;
            this.aaStaticTxtBtnMax.BrowserType = aaBrowserType.GalaxyBrowser;
            this.aaStaticTxtBtnMax.Expression = null;
            this.aaStaticTxtBtnMax.ExpressionString = "";
            this.aaStaticTxtBtnMax.IsStaticText = true;
            this.aaStaticTxtBtnMax.Name = "aaStaticTxtBtnMax";
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.Name = "lblMin";
            // 
            // lblMax
            // 
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.Name = "lblMax";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // aaStaticTxtBtnUnits
            // 
            resources.ApplyResources(this.aaStaticTxtBtnUnits, "aaStaticTxtBtnUnits");
            this.aaStaticTxtBtnUnits.BackColor = System.Drawing.SystemColors.Control;
            this.aaStaticTxtBtnUnits.BrowserType = aaBrowserType.GalaxyBrowser;
            this.aaStaticTxtBtnUnits.Expression = null;
            this.aaStaticTxtBtnUnits.ExpressionString = "";
            this.aaStaticTxtBtnUnits.IsStaticText = true;
            this.aaStaticTxtBtnUnits.Name = "aaStaticTxtBtnUnits";
            // 
            // aaStaticTxtBtnMin
            // 
            resources.ApplyResources(this.aaStaticTxtBtnMin, "aaStaticTxtBtnMin");
            this.aaStaticTxtBtnMin.BackColor = System.Drawing.SystemColors.Control;
            this.aaStaticTxtBtnMin.BrowserType = aaBrowserType.GalaxyBrowser;
            this.aaStaticTxtBtnMin.Expression = null;
            this.aaStaticTxtBtnMin.ExpressionString = "";
            this.aaStaticTxtBtnMin.IsStaticText = true;
            this.aaStaticTxtBtnMin.Name = "aaStaticTxtBtnMin";
            // 
            // aaStaticTxtBtnDesc
            // 
            resources.ApplyResources(this.aaStaticTxtBtnDesc, "aaStaticTxtBtnDesc");
            this.aaStaticTxtBtnDesc.BackColor = System.Drawing.SystemColors.Control;
            this.aaStaticTxtBtnDesc.BrowserType = aaBrowserType.GalaxyBrowser;
            this.aaStaticTxtBtnDesc.Expression = null;
            this.aaStaticTxtBtnDesc.ExpressionString = "";
            this.aaStaticTxtBtnDesc.IsStaticText = true;
            this.aaStaticTxtBtnDesc.Name = "aaStaticTxtBtnDesc";
            this.aaStaticTxtBtnDesc.Enter += new System.EventHandler(this.aaStaticTxtBtnDesc_Enter);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.ColumnCount = 5;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.Controls.Add(this.aaStaticTxtBtnTag, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblHistTag, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblHistSource, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.aaStaticTxtBtnSrc, 2, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // aaStaticTxtBtnTag
            // 
            resources.ApplyResources(this.aaStaticTxtBtnTag, "aaStaticTxtBtnTag");
            this.aaStaticTxtBtnTag.BackColor = System.Drawing.SystemColors.Control;
            this.aaStaticTxtBtnTag.BrowserType = aaBrowserType.GalaxyBrowser;
            this.aaStaticTxtBtnTag.Expression = null;
            this.aaStaticTxtBtnTag.ExpressionString = "";
            this.aaStaticTxtBtnTag.IsStaticText = true;
            this.aaStaticTxtBtnTag.Name = "aaStaticTxtBtnTag";
            // 
            // lblHistTag
            // 
            resources.ApplyResources(this.lblHistTag, "lblHistTag");
            this.lblHistTag.Name = "lblHistTag";
            // 
            // lblHistSource
            // 
            resources.ApplyResources(this.lblHistSource, "lblHistSource");
            this.lblHistSource.Name = "lblHistSource";
            // 
            // aaStaticTxtBtnSrc
            // 
            resources.ApplyResources(this.aaStaticTxtBtnSrc, "aaStaticTxtBtnSrc");
            this.aaStaticTxtBtnSrc.BackColor = System.Drawing.SystemColors.Control;
            this.aaStaticTxtBtnSrc.BrowserType = aaBrowserType.GalaxyBrowser;
            this.aaStaticTxtBtnSrc.Expression = null;
            this.aaStaticTxtBtnSrc.ExpressionString = "";
            this.aaStaticTxtBtnSrc.IsStaticText = true;
            this.aaStaticTxtBtnSrc.Name = "aaStaticTxtBtnSrc";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.ColumnCount = 5;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.Controls.Add(this.penDetail, 1, 0);
            this.tableLayoutPanel5.SetColumnSpan(this.penDetail, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblTrendType, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.cboRetrievalMode, 4, 1);
            this.tableLayoutPanel5.Controls.Add(this.cboType, 4, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblRetrievalMode, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 1);
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // penDetail
            // 
            resources.ApplyResources(this.penDetail, "penDetail");
            this.penDetail.Name = "penDetail";
            this.penDetail.PenColor = System.Drawing.SystemColors.Control;
            aaPenProperties1.Color = System.Drawing.SystemColors.Control;
            aaPenProperties1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            aaPenProperties1.Style = ElleLix.HistClient.Util.aaDashStyle.Solid;
            aaPenProperties1.Width = 1;
            this.penDetail.PenProperties = aaPenProperties1;
            this.penDetail.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.penDetail.PenWidth = 1;
            // 
            // lblTrendType
            // 
            resources.ApplyResources(this.lblTrendType, "lblTrendType");
            this.lblTrendType.Name = "lblTrendType";
            // 
            // cboRetrievalMode
            // 
            resources.ApplyResources(this.cboRetrievalMode, "cboRetrievalMode");
            this.cboRetrievalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRetrievalMode.FormattingEnabled = true;
            this.cboRetrievalMode.Items.AddRange(new object[] {
            resources.GetString("cboRetrievalMode.Items"),
            resources.GetString("cboRetrievalMode.Items1"),
            resources.GetString("cboRetrievalMode.Items2")});
            this.cboRetrievalMode.Name = "cboRetrievalMode";
            // 
            // cboType
            // 
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            resources.GetString("cboType.Items"),
            resources.GetString("cboType.Items1"),
            resources.GetString("cboType.Items2"),
            resources.GetString("cboType.Items3")});
            this.cboType.Name = "cboType";
            // 
            // lblRetrievalMode
            // 
            resources.ApplyResources(this.lblRetrievalMode, "lblRetrievalMode");
            this.lblRetrievalMode.Name = "lblRetrievalMode";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.ColumnCount = 5;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.cboFormat, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblFormat, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.cboDecimal, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblDecimal, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // cboFormat
            // 
            resources.ApplyResources(this.cboFormat, "cboFormat");
            this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormat.FormattingEnabled = true;
            this.cboFormat.Items.AddRange(new object[] {
            resources.GetString("cboFormat.Items"),
            resources.GetString("cboFormat.Items1")});
            this.cboFormat.Name = "cboFormat";
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // cboDecimal
            // 
            resources.ApplyResources(this.cboDecimal, "cboDecimal");
            this.cboDecimal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDecimal.Items.AddRange(new object[] {
            resources.GetString("cboDecimal.Items"),
            resources.GetString("cboDecimal.Items1"),
            resources.GetString("cboDecimal.Items2"),
            resources.GetString("cboDecimal.Items3"),
            resources.GetString("cboDecimal.Items4"),
            resources.GetString("cboDecimal.Items5"),
            resources.GetString("cboDecimal.Items6"),
            resources.GetString("cboDecimal.Items7"),
            resources.GetString("cboDecimal.Items8"),
            resources.GetString("cboDecimal.Items9"),
            resources.GetString("cboDecimal.Items10"),
            resources.GetString("cboDecimal.Items11"),
            resources.GetString("cboDecimal.Items12"),
            resources.GetString("cboDecimal.Items13"),
            resources.GetString("cboDecimal.Items14"),
            resources.GetString("cboDecimal.Items15")});
            this.cboDecimal.Name = "cboDecimal";
            // 
            // lblDecimal
            // 
            resources.ApplyResources(this.lblDecimal, "lblDecimal");
            this.lblDecimal.Name = "lblDecimal";
            // 
            // aaPenEditorPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "aaPenEditorPage";
            this.Leave += new System.EventHandler(this.aaPenEditorPage_Leave);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.PanPen.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
