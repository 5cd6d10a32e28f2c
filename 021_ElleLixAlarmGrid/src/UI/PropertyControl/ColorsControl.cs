/*
 * Edits the alarm grid's colour settings: single colours for the grid lines, heading, window,
 * returned alarms and events, plus a table of priority bands in blocks of four rows for
 * acknowledged, unacknowledged and flashing alarms. LoadData reads the AlarmClient's values into
 * the ColorBox buttons and the DataGridView. Each row's text and background colours are shown by
 * two colour boxes laid over the grid and kept in two parallel lists indexed by row. An edit to an
 * acknowledged row's From priority is checked against m_Range, then copied to the matching
 * unacknowledged and flash rows and to the To of the row above. SaveData validates every row,
 * gathers colours, bands and the flash flag into a ColorsProperty and assigns it to the grid
 * control, while SetControlState enables controls from context parameters after loading and
 * whenever the control is shown.
 */
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.CommonControl;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.UnredoEntity;
using ElleLix.Visualization.GraphicLibraryPublic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.AlarmGrid.UI.Grid.Properties;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
	internal partial class ColorsControl : UserControl, IBaseControl, ICustomConfigurationControl
	{
        /// <summary>
        /// Colour boxes laid over the Text column, one per grid row in row order, so
        /// m_ForTextBoxList[n] belongs to row n; SaveData reads text colours from these boxes
        /// rather than from the cells. They are created on the first load and reused by later
        /// loads, since clearing the rows leaves the lists intact.
        /// </summary>
        private List<TrueTableColorBox> m_ForTextBoxList = new List<TrueTableColorBox>(); 
        /// <summary>
        /// Parallel list for the Background column, with the same indexing and lifetime as
        /// m_ForTextBoxList; AddRow always adds to both lists together.
        /// </summary>
        private List<TrueTableColorBox> m_BackTextBoxList = new List<TrueTableColorBox>();         

        /// <summary>
        /// Start priorities of the bands: slots 1 to 3 hold the From values of Ack rows 1 to 3 and
        /// are the bounds ValidateValues checks against, and a rejected edit reverts the cell to
        /// its slot here; slot 0 is never read.
        /// </summary>
        private int[] m_Range = new int[4];
        /// <summary>
        /// One instance, filled by each SaveData and handed to the grid control every time.
        /// </summary>
        private ColorsProperty m_ColorsProperty = new ColorsProperty();
	    /// <summary>
	    /// Result of the last ValidateItems run, exposed through ValidationResult; it stays true
	    /// until a save attempt fails.
	    /// </summary>
	    private bool m_ValidationResult = true;
	    /// <summary>
	    /// Message SaveData shows when validation fails; ParseString sets it.
	    /// </summary>
	    private string m_errormsg = "";
        private AlarmClient m_gridControl;
        private bool m_haserror;
	    /// <summary>
	    /// Column indexes in the order the designer adds the five columns: State, From, To, Text,
	    /// Background.
	    /// </summary>
	    private const int ColumnState = 0;
		private const int ColumnFrom = 1;
		private const int ColumnTo = 2;
        private const int ColumnText = 3;
        private const int ColumnBack = 4;

	    /// <summary>
	    /// Row indexes of the four flash rows, which follow four Ack rows (0-3) and four Unack rows
	    /// (4-7).
	    /// </summary>
	    private const int RowFlash8 = 8;
        private const int RowFlash9 = 9;	
        private const int RowFlash10 = 10;
        private const int RowFlash11 = 11;
        /// <summary>
        /// Pixel height given to every row; the overlay boxes are positioned on the assumption that
        /// each row has exactly this height.
        /// </summary>
        private const int ROW_HEIGHT = 24;

        /// <summary>
        /// Leaves m_gridControl null; GridControl must be set before LoadData, which throws
        /// otherwise.
        /// </summary>
        public ColorsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Intializes a new instance of the ColorsControl
        /// </summary>
        /// <param name="alarmControlGrid">The alarm client instance.</param>
        public ColorsControl(AlarmClient alarmControlGrid)
        {
            m_gridControl = alarmControlGrid;
            InitializeComponent();
        }

        private void ColorsControl_Load(object sender, EventArgs e)
        {
            // Stored in the designer file's m_VisualStyleState field.
            m_VisualStyleState = Application.VisualStyleState;
            // Lays out the columns and any overlay boxes once for the initial size.
            ColorsControl_Resize(sender, e);
        }

        /// <summary>
        /// Loads data from the grid control.
        /// </summary>
        public void LoadData()
        {
            WTSUtil.WriteLog("Color control LoadData");
            if (m_gridControl == null)
            {
                throw new AlarmColorException(
                    StringUtil.GetErrorMessage("ALARM_CONTRILGRID_NULL", new object[0]));
            }

            if (m_gridControl.AlarmColor == null)
            {
                throw new AlarmColorException("The AlarmColor property of AlarmControlGrid control is null.");
            }
           
            // Slot 0 is not copied, because only the three band starts that can be edited are
            // checked by ValidateValues.
            for (int i = 1; i <= 3; i++)
            {
                m_Range[i] = m_gridControl.AlarmColor.Range[i];
            }
            // Load colors
            LoadColorButton();

            // Load alarm color
            LoadAlarmColorListView();

            // Runs last because ChangeChkFlash indexes flash rows 8-11 and their overlay boxes,
            // which exist only after LoadAlarmColorListView; it also overrides the button Enabled
            // states LoadColorButton set from the grid control.
            SetControlState();
        }

        /// <summary>
        /// Loads color buttons.
        /// </summary>
        private void LoadColorButton()
        {        
            //Set button backcolor
            btnAlarmControlGridColor.BackColor = m_gridControl.GridColor;

            //Set the Alarm Control Grid Heading Background More button enabled property
            btnAlarmControlGridHeadingBackground.BackColor = m_gridControl.HeadingColor.BackGround;   

            //Set the Alarm Control Grid Heading ForeColor More button enabled property
            btnAlarmControlGridHeadingForeColor.BackColor = m_gridControl.HeadingColor.ForeGround;

            //Set the Alarm Control Grid Window Color More button enabled property
            btnAlarmControlGridWindowColor.BackColor = m_gridControl.WindowColor;

            //Set the Alarm Return Background More button enabled property
            btnAlarmReturnBackgound.BackColor = m_gridControl.AlarmColor.RTN.BackGround;

            //Set the Alarm Return ForeColor More button enabled property
            btnAlarmReturnForeColor.BackColor = m_gridControl.AlarmColor.RTN.ForeGround;

            //Set the Event Background More button enabled property
            btnEventBackground.BackColor = m_gridControl.EventColor.BackGround;

            //Set the Event ForeColor More button enabled property
            btnEventForeColor.BackColor = m_gridControl.EventColor.ForeGround;

            //Set chkFlash checking property
            chkFlash.Checked = m_gridControl.FlashUnAckAlarms;

            //Set button enable
            btnAlarmControlGridColor.Enabled = m_gridControl.ShowGrid;
            //Set the Alarm Control Grid Heading Background More button enabled property
            btnAlarmControlGridHeadingBackground.Enabled = m_gridControl.ShowHeading;

            //Set the Alarm Control Grid Heading ForeColor More button enabled property
            btnAlarmControlGridHeadingForeColor.Enabled = m_gridControl.ShowHeading;
        }
       
  
        /// <summary>
        /// Appends one row per band of property, skipping slot 0 of its arrays because the loop
        /// starts at 1, so a State array of length 5 yields four rows. isEdit is true only for Ack;
        /// Unack and Flash rows share Ack's bands and get read-only From cells. For each row it
        /// either recolours an existing pair of overlay boxes at that row index or creates and
        /// positions a new pair.
        /// </summary>
        private void AddRow(AlarmColorProperty property, bool isEdit)
        {
            // A null property or a null State array adds no rows.
            if (property == null || property.State == null)
                return;

            for (int i = 1; i < property.State.Length; i++)
            {
                DataGridViewRow row = lstAlarmProperties.Rows[lstAlarmProperties.Rows.Add()];
                // Reference comparisons with the grid control's three colour objects choose the
                // State label; any other property leaves the State cell empty.
                if (property == m_gridControl.AlarmColor.Ack)
                {
                    row.Cells[ColumnState].Value = lblAck.Text;
                }
                else if (property == m_gridControl.AlarmColor.Unack)
                {
                    row.Cells[ColumnState].Value = lblUnack.Text;
                }
                else if (property == m_gridControl.AlarmColor.Flash)
                {
                    row.Cells[ColumnState].Value = lblFlash.Text;
                    // Flash rows are hidden while flashing is off.
                    row.Visible = chkFlash.Checked;
                }

                row.Cells[ColumnState].Selected = false;
                row.Cells[ColumnFrom].Value = property.FromPri[i];
                // The band starting at priority 1 always begins at the lowest value, so its From
                // is fixed, and From is also fixed on every non-Ack row.
                if (property.FromPri[i] == 1 || (isEdit == false))
                {
                    row.Cells[ColumnFrom].ReadOnly = true;
                    row.Cells[ColumnFrom].Selected = false;
                    row.Cells[ColumnFrom].Style.ForeColor = Color.Gray;
                }
                // Typed as int so the grid parses what is typed; non-numeric text raises DataError
                // with a FormatException.
                row.Cells[ColumnFrom].ValueType = typeof(int);
                row.Cells[ColumnTo].Value = property.ToPri[i];
                // To is never edited directly; CellValueChanged derives it as the next row's From
                // minus 1.
                row.Cells[ColumnTo].ReadOnly = true;
                row.Cells[ColumnTo].Selected = false;
                row.Cells[ColumnTo].Style.ForeColor = Color.Gray;

                row.Height = ROW_HEIGHT;
                int rowHeigth = ROW_HEIGHT;
                // A box pair for this row index already exists from an earlier load, so it is
                // recoloured and its visibility refreshed instead of creating another pair.
                if (m_ForTextBoxList.Count >= (row.Index + 1) && (m_ForTextBoxList[row.Index] != null))
                {
                    m_ForTextBoxList[row.Index].BackColor = property.ForeGround[i];

                    m_BackTextBoxList[row.Index].BackColor = property.BackGround[i];
                    if (property == m_gridControl.AlarmColor.Flash)
                    {
                        m_ForTextBoxList[row.Index].Visible = chkFlash.Checked;
                        m_BackTextBoxList[row.Index].Visible = chkFlash.Checked;
                    }
                    else
                    {
                        m_ForTextBoxList[row.Index].Visible = true;
                        m_BackTextBoxList[row.Index].Visible = true;
                    }
                }
                else
                {
                    // Starts hidden and is shown only once its position and colour are set.
                    TrueTableColorBox foreBox = new TrueTableColorBox();                 
                    foreBox.Visible = false;
                    // Centres the box vertically in its row below the header; for example, with a
                    // header height of 24 and a box height of 18, row 2 gives 24 + 48 + 3 + 1 =
                    // 76.
                    foreBox.Top = lstAlarmProperties.ColumnHeadersHeight + row.Index * ROW_HEIGHT + (rowHeigth - foreBox.Height) / 2+1;
                    // Horizontally the box sits 3 pixels past the end of the To column, inside the
                    // Text column; ColorsControl_Resize repeats this calculation when the column
                    // widths change.
                    foreBox.Left = row.Cells[0].Size.Width + row.Cells[1].Size.Width + row.Cells[2].Size.Width +3;
                    foreBox.BackColor = property.ForeGround[i];                    
                    foreBox.Parent = lstAlarmProperties;
                    lstAlarmProperties.Controls.Add(foreBox);
                    if (property == m_gridControl.AlarmColor.Flash)
                    {
                        foreBox.Visible = chkFlash.Checked;
                    }
                    else
                    {
                        foreBox.Visible = true;
                    }
                    m_ForTextBoxList.Add(foreBox);

                    TrueTableColorBox backBox = new TrueTableColorBox();
                    backBox.Visible = false;
                    Rectangle backRect = lstAlarmProperties.GetCellDisplayRectangle(4, row.Index, false);
                    backBox.Top = foreBox.Top;
                    // The background box sits past all four preceding columns, one pixel further
                    // in than the text box's offset.
                    backBox.Left = row.Cells[0].Size.Width + row.Cells[1].Size.Width + row.Cells[2].Size.Width + row.Cells[3].Size.Width + 4;
                    backBox.BackColor = property.BackGround[i];                    
                    backBox.Parent = lstAlarmProperties;
                    lstAlarmProperties.Controls.Add(backBox);
                    if (property == m_gridControl.AlarmColor.Flash)
                    {
                        backBox.Visible = chkFlash.Checked;
                    }
                    else
                    {
                        backBox.Visible = true;
                    }
                    m_BackTextBoxList.Add(backBox);
                    
                }
            }
        }
       
        /// <summary>
        /// Loads alarm color list view.
        /// </summary>
        private void LoadAlarmColorListView()
        {
            // Rows are removed but the overlay boxes stay in their lists for AddRow to reuse at
            // the same row indexes. Ack is added first so it fills rows 0-3, then Unack rows 4-7
            // and Flash rows 8-11; SaveData, CellValueChanged and ChangeChkFlash rely on this
            // order.
            if (lstAlarmProperties.Rows.Count > 0)
            {
                lstAlarmProperties.Rows.Clear();
            }
            //Set Flash fromPri,toPri same with Ack
            for (int i = 0; i < m_gridControl.AlarmColor.Ack.FromPri.Length; i++)
            {
                // Writes into the grid control's own model: Unack and Flash take Ack's band starts
                // and ends, so all three states share one set of bands.
                m_gridControl.AlarmColor.Unack.FromPri[i] = m_gridControl.AlarmColor.Ack.FromPri[i];
                m_gridControl.AlarmColor.Flash.FromPri[i] = m_gridControl.AlarmColor.Ack.FromPri[i];
                m_gridControl.AlarmColor.Unack.ToPri[i] = m_gridControl.AlarmColor.Ack.ToPri[i];
                m_gridControl.AlarmColor.Flash.ToPri[i] = m_gridControl.AlarmColor.Ack.ToPri[i];
            }
            // Add Ack rows
            AddRow(m_gridControl.AlarmColor.Ack, true);

            // Add Unack rows
            AddRow(m_gridControl.AlarmColor.Unack, false);

            // Add Flash rows
            AddRow(m_gridControl.AlarmColor.Flash, false);       
        }

        /// <summary>
        /// Saves data to the grid control.
        /// </summary>
        public void SaveData()
        {
            // Nothing is saved if any row fails; the user sees the message ParseString left in
            // m_errormsg.
            if (!ValidateItems())
            {
                MessageUtil.DisplayErrorMessage(m_errormsg);
                return;
            }

            // Save Colors properties
            m_ColorsProperty.GridColor = btnAlarmControlGridColor.BackColor;
            // Heading and event colours are copied only when those objects exist on
            // m_ColorsProperty.
            if (m_ColorsProperty.HeadingColor != null)
            {
                m_ColorsProperty.HeadingColor.BackGround = btnAlarmControlGridHeadingBackground.BackColor;
                m_ColorsProperty.HeadingColor.ForeGround = btnAlarmControlGridHeadingForeColor.BackColor;
            }
            m_ColorsProperty.WindowColor = btnAlarmControlGridWindowColor.BackColor;
            m_ColorsProperty.AlarmColor.RTN.BackGround = btnAlarmReturnBackgound.BackColor;
            m_ColorsProperty.AlarmColor.RTN.ForeGround = btnAlarmReturnForeColor.BackColor;
            if (m_ColorsProperty.EventColor != null)
            {
                m_ColorsProperty.EventColor.BackGround = btnEventBackground.BackColor;
                m_ColorsProperty.EventColor.ForeGround = btnEventForeColor.BackColor;
            }

            // Save Alarm Color List to model
            try
            {
                // Rows are read in fixed blocks: 0-3 into Ack, 4-7 into Unack and 8-11 into Flash,
                // with row i going to array slot i + 1 so slot 0 stays untouched. Colours come
                // from the overlay boxes at the same index, and only Ack stores From and To
                // because the other states mirror Ack's bands.
                for (int i = 0; i < 4; i++)
                {
                    m_ColorsProperty.AlarmColor.Ack.BackGround[i + 1] = this.m_BackTextBoxList[i].BackColor; 
                    m_ColorsProperty.AlarmColor.Ack.ForeGround[i + 1] = this.m_ForTextBoxList[i].BackColor;   
                    // ValidateItems has already checked this text with StringUtil.IsInteger, and
                    // CellValueChanged keeps it within the m_Range bounds.
                    m_ColorsProperty.AlarmColor.Ack.FromPri[i + 1] = int.Parse(lstAlarmProperties.Rows[i].Cells[ColumnFrom].Value.ToString());
                    m_ColorsProperty.AlarmColor.Ack.ToPri[i + 1] = int.Parse(lstAlarmProperties.Rows[i].Cells[ColumnTo].Value.ToString());
                    m_ColorsProperty.AlarmColor.Ack.State[i + 1] = lstAlarmProperties.Rows[i].Cells[ColumnState].Value.ToString();
                }
                for (int i = 0; i < 4; i++)
                {
                    m_ColorsProperty.AlarmColor.Unack.BackGround[i + 1] = this.m_BackTextBoxList[i + 4].BackColor;
                    m_ColorsProperty.AlarmColor.Unack.ForeGround[i + 1] = this.m_ForTextBoxList[i + 4].BackColor;
                    m_ColorsProperty.AlarmColor.Unack.State[i + 1] = lstAlarmProperties.Rows[i + 4].Cells[ColumnState].Value.ToString();
                }
                for (int i = 0; i < 4; i++)
                {
                    m_ColorsProperty.AlarmColor.Flash.BackGround[i + 1] = this.m_BackTextBoxList[i+8].BackColor;
                    m_ColorsProperty.AlarmColor.Flash.ForeGround[i + 1] = this.m_ForTextBoxList[i+8].BackColor;
                    m_ColorsProperty.AlarmColor.Flash.State[i + 1] = lstAlarmProperties.Rows[i + 8].Cells[ColumnState].Value.ToString();
                }

                // The flash flag is saved last inside the try, so if copying a row throws, the
                // flag keeps its earlier value on m_ColorsProperty.
                m_ColorsProperty.FlashUnAckAlarms = chkFlash.Checked;
            }
            catch
            {
            }

            // Assigned even when the copy above stopped early, since the catch discards the
            // exception.
            m_gridControl.ColorsProperty = m_ColorsProperty;
        }

        /// <summary>
        /// Get background color from color box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorButton_Click(object sender, EventArgs e)
        {
            // sender is cast to Button, so this handler only works on Button-derived controls.
            if (sender == null)
                return;

            // The dialog starts with the current colour; if the user cancels, Color keeps that
            // colour, so assigning it back leaves the button as it was.
            colorDialogCommon.Color = ((Button)sender).BackColor;
            colorDialogCommon.ShowDialog();
            ((Button)sender).BackColor = colorDialogCommon.Color;
        }

        private void lstAlarmProperties_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the colour dialog for a button cell and paints the cell in the chosen colour.
        /// </summary>
        private void lstAlarmProperties_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            // Header cells have index -1 and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Flash rows (row 8 onward) ignore clicks while flashing is off.
                if (!chkFlash.Checked && e.RowIndex >= RowFlash8)
                {
                    return;
                }
                if (lstAlarmProperties.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell)
                {
                    DataGridViewButtonCell btn = lstAlarmProperties.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewButtonCell;
                    colorDialogCommon.Color = btn.Style.BackColor;
                    colorDialogCommon.ShowDialog();
                    // All four style colours take the chosen colour so the cell shows as a solid
                    // swatch whether it is selected or not.
                    btn.Style.BackColor = colorDialogCommon.Color;
                    btn.Style.ForeColor = colorDialogCommon.Color;
                    btn.Style.SelectionBackColor = colorDialogCommon.Color;
                    btn.Style.SelectionForeColor = colorDialogCommon.Color;   
                }
            }
        }

        /// <summary>
        /// Keeps band boundaries consistent when an Ack From cell changes. Only rows 1-3 are
        /// handled: row 0 starts at 1 and is read-only, and rows 4 onward are written by this
        /// handler, so its own writes to them return here at once.
        /// </summary>
        private void lstAlarmProperties_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            if (e.RowIndex < 1 || e.RowIndex > 3)
                return;

            // Writes to the To column also raise this event, but they fail this check and do
            // nothing.
            if (e.ColumnIndex == ColumnFrom)
            {
                int v; 
                // Text that is not an integer is left to the grid's own parsing, which raises
                // DataError.
                if (!StringUtil.IsInteger(lstAlarmProperties.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out v))
                    return;
                if (ValidateValues(e.RowIndex, v))
                {
                    // The previous band ends just below the new start: entering 50 in row 2 sets
                    // row 1's To to 49 and stores 50 in m_Range[2].
                    lstAlarmProperties.Rows[e.RowIndex - 1].Cells[e.ColumnIndex + 1].Value = v - 1;
                    m_Range[e.RowIndex] = v;
                }
                else
                {
                    // An invalid value is reverted to the last accepted start; this write
                    // re-enters the handler with that old value.
                    lstAlarmProperties.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = m_Range[e.RowIndex];
                    return;
                }
                // Mirrors the new start into the Unack row four rows down and the end into the
                // Unack row above it, so row 2 gives row 6 a From of 50 and row 5 a To of 49. The
                // count check skips this while AddRow is still filling the Ack rows and no Unack
                // rows exist yet.
                if (e.RowIndex + 4 <= lstAlarmProperties.Rows.Count)
                {
                    lstAlarmProperties.Rows[e.RowIndex + 4].Cells[e.ColumnIndex].Value = v.ToString();
                    lstAlarmProperties.Rows[e.RowIndex + 3].Cells[e.ColumnIndex+1].Value = v - 1;
                }
                // Does the same for the Flash block eight rows down; in the example, row 10 gets
                // From 50 and row 9 gets To 49.
                if (e.RowIndex + 8 <= lstAlarmProperties.Rows.Count)
                {
                    lstAlarmProperties.Rows[e.RowIndex + 8].Cells[e.ColumnIndex].Value = v.ToString();
                    lstAlarmProperties.Rows[e.RowIndex + 7].Cells[e.ColumnIndex + 1].Value = v - 1;
                }
            }
        }

        private void lstAlarmProperties_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Checks a new start priority for Ack row index against its neighbours in m_Range, with
        /// every bound exclusive except the ceiling of 999. With slots 1 to 3 holding 100, 300 and
        /// 600, row 1 accepts 2-299, row 2 accepts 101-599 and row 3 accepts 301-999. Any other
        /// index returns false.
        /// </summary>
        private bool ValidateValues(int index, int result)
        {
            if (index == 1)
            {
                if (result > 1 && result < m_Range[2])
                {
                    return true;
                }
            }
            else if (index == 3)
            {
                if (result > m_Range[2] && result <= 999)
                {
                    return true;
                }
            }

            if (index > 1 && index < 3)
            {
                if (result > m_Range[1] && result < m_Range[3])
                {
                    return true;
                } 
            }
            return false;
        }

        /// <summary>
        /// Validates if input values are in a valid range.
        /// </summary>
        /// <returns>False means input values are invalid.</returns>
        private bool ValidateItems()
        {
            // Every row must pass, hidden flash rows included, and the first failure ends the
            // check.
            foreach (DataGridViewRow item in lstAlarmProperties.Rows)
            {
                if (!ParseString(item.Cells[ColumnFrom].Value.ToString(),
                    item.Cells[ColumnTo].Value.ToString()))
                {
                    m_ValidationResult = false;
                    return false;
                }
            }

            m_ValidationResult = true;
            return true;
        }
        /// <summary>
        /// Outcome of the most recent ValidateItems call.
        /// </summary>
        public bool ValidationResult
        {
            get
            {
                return m_ValidationResult;
            }
        }
	    /// <summary>
	    /// True when both strings are non-negative integers and From is not greater than To.
	    /// m_errormsg is set to the integer message first so every early return carries it; only
	    /// the From &gt; To case replaces it with the ordering message.
	    /// </summary>
	    private bool ParseString(string v1, string v2)
		{
            m_errormsg = StringUtil.GetErrorMessage("Error_Integer", 
                lstAlarmProperties.Columns[ColumnFrom].HeaderText);
			
			int tmpfrom;
			int tmpto;

			if (!StringUtil.IsInteger(v1, out tmpfrom))
			{
                return false;
			}

			if (!StringUtil.IsInteger(v2, out tmpto))
			{
			   return false;	
			}
			
            if (tmpfrom < 0 || tmpto < 0)
            {
                return false;
            }

			if (tmpfrom > tmpto)
			{
                m_errormsg = StringUtil.GetErrorMessage("Error_Less", 
                    lstAlarmProperties.Columns[ColumnFrom].HeaderText, lstAlarmProperties.Columns[ColumnTo].HeaderText);
                return false;
			}
            
			return true;
		}

        private void SaveColorButtonData()
        {
            //Save the Alarm Control Grid Color value to model
            m_gridControl.GridColor = btnAlarmControlGridColor.BackColor;

            if (m_gridControl.HeadingColor != null)
            {
                //Save the Alarm Control Grid Heading Background value to model
                m_gridControl.HeadingColor.BackGround = btnAlarmControlGridHeadingBackground.BackColor;

                //Save the Alarm Control Grid Heading ForeColor value to model
                m_gridControl.HeadingColor.ForeGround = btnAlarmControlGridHeadingForeColor.BackColor;
            }

            //Save the Alarm Control Grid Window Color value to model
            m_gridControl.WindowColor = btnAlarmControlGridWindowColor.BackColor;

            //Save the Alarm Return Background value to model
            m_gridControl.AlarmColor.RTN.BackGround = btnAlarmReturnBackgound.BackColor;

            //Save the Alarm Return ForeColor value to model
            m_gridControl.AlarmColor.RTN.ForeGround = btnAlarmReturnForeColor.BackColor;

            if (m_gridControl.EventColor != null)
            {
                //Save the Event Background value to model
                m_gridControl.EventColor.BackGround = btnEventBackground.BackColor;

                //Save the Event ForeColor value to model
                m_gridControl.EventColor.ForeGround = btnEventForeColor.BackColor;
            }
        }

        /// <summary>
        /// Saves all alarm color options into the alarm color config model.
        /// </summary>
        private void SaveListItemView()
        {
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    m_gridControl.AlarmColor.Ack.BackGround[i + 1] = lstAlarmProperties.Rows[i].Cells[ColumnBack].Style.BackColor;
                    m_gridControl.AlarmColor.Ack.ForeGround[i + 1] = lstAlarmProperties.Rows[i].Cells[ColumnText].Style.BackColor;
                    m_gridControl.AlarmColor.Ack.FromPri[i + 1] = int.Parse(lstAlarmProperties.Rows[i].Cells[ColumnFrom].Value.ToString());
                    m_gridControl.AlarmColor.Ack.ToPri[i + 1] = int.Parse(lstAlarmProperties.Rows[i].Cells[ColumnTo].Value.ToString());
                    m_gridControl.AlarmColor.Ack.State[i + 1] = lstAlarmProperties.Rows[i].Cells[ColumnState].Value.ToString();
                }

                for (int i = 0; i < 4; i++)
                {
                    m_gridControl.AlarmColor.Unack.BackGround[i + 1] = lstAlarmProperties.Rows[i + 4].Cells[ColumnBack].Style.BackColor;
                    m_gridControl.AlarmColor.Unack.ForeGround[i + 1] = lstAlarmProperties.Rows[i + 4].Cells[ColumnText].Style.BackColor;
                    m_gridControl.AlarmColor.Unack.State[i + 1] = lstAlarmProperties.Rows[i + 4].Cells[ColumnState].Value.ToString();
                }
                for (int i = 0; i < 4; i++)
                {
                    m_gridControl.AlarmColor.Flash.BackGround[i + 1] = lstAlarmProperties.Rows[i + 8].Cells[ColumnBack].Style.BackColor;
                    m_gridControl.AlarmColor.Flash.ForeGround[i + 1] = lstAlarmProperties.Rows[i + 8].Cells[ColumnText].Style.BackColor;
                    m_gridControl.AlarmColor.Flash.State[i + 1] = lstAlarmProperties.Rows[i + 8].Cells[ColumnState].Value.ToString();
                }

                m_gridControl.FlashUnAckAlarms = chkFlash.Checked;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Syncs the flash rows with chkFlash: the rows, their overlay boxes and the colour of
        /// their State text (black when checked, gray when not) all follow the check box. Rows 8-11
        /// and boxes at those indexes must already exist.
        /// </summary>
        private void ChangeChkFlash()
        {
            // With the block below, the Text and Background cells of the flash rows end up
            // read-only whether or not the box is checked.
            lstAlarmProperties.Rows[RowFlash8].Cells[ColumnText].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash8].Cells[ColumnBack].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash9].Cells[ColumnText].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash9].Cells[ColumnBack].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash10].Cells[ColumnText].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash10].Cells[ColumnBack].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash11].Cells[ColumnText].ReadOnly = !chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash11].Cells[ColumnBack].ReadOnly = !chkFlash.Checked;
            Color foreColor = Color.Gray;
            lstAlarmProperties.Rows[RowFlash8].Visible = chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash9].Visible = chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash10].Visible = chkFlash.Checked;
            lstAlarmProperties.Rows[RowFlash11].Visible = chkFlash.Checked;
            if (chkFlash.Checked)
            {
                lstAlarmProperties.Rows[RowFlash8].Cells[ColumnText].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash8].Cells[ColumnBack].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash9].Cells[ColumnText].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash9].Cells[ColumnBack].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash10].Cells[ColumnText].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash10].Cells[ColumnBack].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash11].Cells[ColumnText].ReadOnly = true;
                lstAlarmProperties.Rows[RowFlash11].Cells[ColumnBack].ReadOnly = true;
            }
            m_BackTextBoxList[RowFlash8].Visible = chkFlash.Checked;
            m_BackTextBoxList[RowFlash9].Visible = chkFlash.Checked;
            m_BackTextBoxList[RowFlash10].Visible = chkFlash.Checked;
            m_BackTextBoxList[RowFlash11].Visible = chkFlash.Checked;
            m_ForTextBoxList[RowFlash8].Visible = chkFlash.Checked;
            m_ForTextBoxList[RowFlash9].Visible = chkFlash.Checked;
            m_ForTextBoxList[RowFlash10].Visible = chkFlash.Checked;
            m_ForTextBoxList[RowFlash11].Visible = chkFlash.Checked;
            if (chkFlash.Checked)
            {
                foreColor = Color.Black;
            }
            lstAlarmProperties.Rows[RowFlash8].Cells[ColumnState].Style.ForeColor = foreColor;
            lstAlarmProperties.Rows[RowFlash9].Cells[ColumnState].Style.ForeColor = foreColor;
            lstAlarmProperties.Rows[RowFlash10].Cells[ColumnState].Style.ForeColor = foreColor;
            lstAlarmProperties.Rows[RowFlash11].Cells[ColumnState].Style.ForeColor = foreColor;
        }

        /// <summary>
        /// On the first load LoadColorButton sets Checked before any rows exist, so the update is
        /// skipped here and SetControlState applies it after the rows are added.
        /// </summary>
        private void chkFlash_CheckedChanged(object sender, EventArgs e)
        {
            if (lstAlarmProperties.Rows.Count < 8)
                return;
            ChangeChkFlash();
        }

        private void lstAlarmProperties_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            
        }

        /// <summary>
        /// Disabling the box also unchecks it, which hides the flash rows through CheckedChanged.
        /// </summary>
        private void chkFlash_EnabledChanged(object sender, EventArgs e)
        {
            if (!chkFlash.Enabled)
            {
                chkFlash.Checked = false;
            }
        }

        /// <summary>
        /// When user change the value, doesn't apply the changes, only display a message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstAlarmProperties_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only format errors are reported, using the column's header text; other error types
            // get no message here.
            if (e.Exception is FormatException)
            {
                string error = StringUtil.GetErrorMessage("Error_PositiveInteger", 
                    lstAlarmProperties.Columns[e.ColumnIndex].HeaderText);
                MessageUtil.DisplayErrorMessage(error);
                e.Cancel = true;
            }
        }

        private void lstAlarmProperties_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Hooked each time an editor is shown so key filtering reaches the editing control;
            // WidthColumn_KeyPress itself limits the filtering to the From column.
            Control txt = e.Control;
            txt.KeyPress += WidthColumn_KeyPress;
        }

        private void WidthColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In the From column only digits and backspace (char 8) are accepted, so together with
            // the column's MaxInputLength of 3 the typed text stays a non-negative integer of at
            // most three characters.
            if (lstAlarmProperties.CurrentRow.Index >= 0
                && lstAlarmProperties.CurrentCell.ColumnIndex == ColumnFrom
                && !Char.IsNumber(e.KeyChar)
                && e.KeyChar != (char)8)//8 for backspace
                e.Handled = true;
        }

        #region ICustomConfigurationControl Members

        /// <summary>
        /// Gets or Sets a reference to an instance of the alarm control grid.
        /// </summary>
        public AlarmClient GridControl
        {
            get { return m_gridControl; }
            set { m_gridControl = value; }
        }

        public void Cancel()
        {
            
        }

        /// <summary>
        /// Clear and Initialize both reload everything from the grid control and discard unsaved
        /// edits.
        /// </summary>
        public void Clear()
        {
            LoadData();
        }

        /// <summary>
        /// Commit goes through SaveData, so an invalid table shows an error and saves nothing.
        /// </summary>
        public void Commit()
        {
            SaveData();
        }

        public bool HasErrors
        {
            get { return m_haserror; }
        }

        public void Initialize(ICustomConfigurationSite editorSite)
        {
            LoadData();
        }

        public void UpdateThemeColors()
        {
           
        }

        public void Validate()
        {
            
        }

        #endregion
        /// <summary>
        /// Added to make the editablity of the
        /// color values match the editablity of those used by show grid 
        /// settings
        /// </summary>
        private void SetControlState()
        {
            // A mode stored in the UI context under the client-mode key takes precedence; only
            // Distributed and Relative allow flashing.
            object o = GridControl.UIContext.GetParameter(ContextKey.TempClientModeEntity.ToString());
            if (o != null)
            {
                AlarmModeEntity aE = o as AlarmModeEntity;
                switch (aE.ClientMode)
                {
                    case DataModeType.Distributed:
                    case DataModeType.Relative:
                        chkFlash.Enabled = true;
                        break;
                    default:
                        chkFlash.Enabled = false;
                        break;
                }
            }
            else
            {
                //no temp entity found yet, use original distribute flag
                if (!m_gridControl.IsDistributeAlarm())
                {
                    // Without a stored mode, a grid that is not distributed disables flashing;
                    // otherwise Enabled is left as it was.
                    chkFlash.Enabled = false;                    
                }
            }
            // Runs after Enabled is set so the flash rows reflect a check box that the
            // EnabledChanged handler may just have cleared.
            ChangeChkFlash();
            //handle show grid, show heading, etc
            o = GridControl.UIContext.GetParameter(ContextKey.TempRuntimeBehaviorsEntity.ToString());
            // Grid and heading buttons follow the stored runtime-behaviour settings when present,
            // and otherwise the grid control's ShowGrid and ShowHeading.
            if (o != null)
            {
                RuntimeBehaviorProperty rt = o as RuntimeBehaviorProperty;
                btnAlarmControlGridColor.Enabled = rt.ShowGrid;
                btnAlarmControlGridHeadingBackground.Enabled = rt.ShowHeading;
                btnAlarmControlGridHeadingForeColor.Enabled = rt.ShowHeading;
            }
            else
            {
                btnAlarmControlGridColor.Enabled = m_gridControl.ShowGrid;
                btnAlarmControlGridHeadingBackground.Enabled = m_gridControl.ShowHeading;
                btnAlarmControlGridHeadingForeColor.Enabled = m_gridControl.ShowHeading;
            }
        }

        /// <summary>
        /// Reading the context again each time the control is shown lets it follow values stored
        /// under those keys since the last load.
        /// </summary>
        private void ColorsControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                SetControlState();
            }
        }

        private void lstAlarmProperties_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void lstAlarmProperties_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            
        }

        /// <summary>
        /// Stretches the grid to the control's size minus a 4-pixel margin, spreads any extra width
        /// over the columns and then moves every overlay box to match.
        /// </summary>
        private void ColorsControl_Resize(object sender, EventArgs e)
        {
            int offsetX = lstAlarmProperties.Left;
            lstAlarmProperties.Width = this.Width - offsetX - 4;
            lstAlarmProperties.Height = this.Height - lstAlarmProperties.Top - 4;
            // At 368 pixels or less, the columns and boxes keep their previous layout.
            if (lstAlarmProperties.Width > 368)
            {
                // Each of the five columns gets a fifth of the surplus, and their base widths sum
                // to 364, so the columns fill the grid minus 4 pixels: a width of 468 gives a gap
                // of 20 and columns of 120, 85, 85, 85 and 89.
                int gap = (lstAlarmProperties.Width - 368) * 2/10 ;
                lstAlarmProperties.Columns[0].Width = 100 + gap;
                lstAlarmProperties.Columns[1].Width = 65 + gap;
                lstAlarmProperties.Columns[2].Width = 65 + gap;
                lstAlarmProperties.Columns[3].Width = 65 + gap;
                lstAlarmProperties.Columns[4].Width = 69 + gap;

                int count = this.m_ForTextBoxList.Count;
                for (int i = 0; i < count; ++i)
                {
                    TrueTableColorBox fBox = m_ForTextBoxList[i];
                    // Uses the same placement as AddRow, by row index at ROW_HEIGHT per row rather
                    // than by the row's displayed position.
                    fBox.Top = lstAlarmProperties.ColumnHeadersHeight + i * ROW_HEIGHT + (ROW_HEIGHT - fBox.Height) / 2 + 1;

                    DataGridViewRow row = lstAlarmProperties.Rows[i];
                    fBox.Left = row.Cells[0].Size.Width + row.Cells[1].Size.Width + row.Cells[2].Size.Width + 3;
                    Rectangle backRect = lstAlarmProperties.GetCellDisplayRectangle(4, i, false);
                    TrueTableColorBox bBox = m_BackTextBoxList[i];
                    bBox.Top = fBox.Top;
                    bBox.Left = row.Cells[0].Size.Width + row.Cells[1].Size.Width + row.Cells[2].Size.Width + row.Cells[3].Size.Width + 4;
                }
            }
        }
    }
}
