/*
 * A WinForms user control that lets the user pick up to three sort levels, each a column plus an
 * ascending or descending direction. Assigning ColumnList fills the three column combos from the
 * visible columns, leaving out AlarmID, and tries to keep whatever was selected before. The first
 * combo holds only real columns, while the second and third start with a "none" entry. Each
 * combo's change handler writes into the held SortColumn and SortOrder objects, enables or
 * disables the later levels, and raises DoSortChangedEvent. ValidateSortOrder highlights repeated
 * columns, and SaveSortOrder copies all six combos into the sort objects at once.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.Grid;
using SortOrder = ElleLix.AlarmGrid.UI.Grid.Properties.SortOrder;
using SortColumn = ElleLix.AlarmGrid.UI.Grid.Properties.SortColumn;

namespace ElleLix.AlarmGrid.UI.CommonControl
{
    internal class SortingControl : UserControl
    {
        /// <summary>
        /// Property names on Column used as DisplayMember and ValueMember, so each column combo's
        /// SelectedValue is the chosen Column's ColumnName string.
        /// </summary>
        private const string DISPLAY_ITEM_NAME = "DisplayName";
        private const string VALUE_ITEM_NAME = "ColumnName";

        /// <summary>
        /// Direction per level, where true means descending (see SaveSortOrder); the handlers
        /// change this object in place.
        /// </summary>
        private SortOrder m_SortOrder;
        /// <summary>
        /// Column name per level, where an empty string means no column; the handlers also change
        /// this object in place, so anyone holding the getter's reference sees the edits.
        /// </summary>
        private SortColumn m_SortColumn;

        private List<Column> m_ColumnList;
        /// <summary>
        /// Holds whatever value was last assigned, even one that matches neither SortingControlType
        /// value.
        /// </summary>
        private int m_ControlType;
        /// <summary>
        /// Raised after every combo selection change, including changes made by code such as
        /// binding or the property setters.
        /// </summary>
        public event DoSortChanged DoSortChangedEvent;

        public delegate void DoSortChanged();

        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.ComboBox cmbThirdOrder;
        protected System.Windows.Forms.ComboBox cmbSecondOrder;
        protected System.Windows.Forms.ComboBox cmbFirstOrder;
        protected System.Windows.Forms.ComboBox cmbFirstColumn;
        protected System.Windows.Forms.ComboBox cmbThirdColumn;
        protected System.Windows.Forms.Label lblFirstColumn;
        protected System.Windows.Forms.ComboBox cmbSecondColumn;
        protected System.Windows.Forms.Label lblSecondColumn;
        protected System.Windows.Forms.Label lblThirdColumn;
        private System.Windows.Forms.Label lblNone;

        public SortOrder SortOrder
        {
            get
            {
                return m_SortOrder;
            }
            set
            {
                // A null value is ignored and the previous directions stay.
                if (value != null)
                {
                    //set the first level sort order
                    if (!value.First)
                    {
                        cmbFirstOrder.SelectedIndex = (int)SortingControlOrderType.Ascending;
                    }
                    else
                    {
                        cmbFirstOrder.SelectedIndex = (int)SortingControlOrderType.Descending;
                    }

                    //set the second level sort order
                    if (!value.Second)
                    {
                        cmbSecondOrder.SelectedIndex = (int)SortingControlOrderType.Ascending;
                    }
                    else
                    {
                        cmbSecondOrder.SelectedIndex = (int)SortingControlOrderType.Descending;
                    }

                    //set the third level sort order
                    if (!value.Third)
                    {
                        cmbThirdOrder.SelectedIndex = (int)SortingControlOrderType.Ascending;
                    }
                    else
                    {
                        cmbThirdOrder.SelectedIndex = (int)SortingControlOrderType.Descending;
                    }

                    // Assigning SelectedIndex above fires the order handlers, which write into the
                    // previous m_SortOrder; that object is then replaced by a clone, so those
                    // writes are dropped and the caller's instance is never edited later.
                    m_SortOrder = value.Clone() as SortOrder;
                }
            }
        }

        public SortColumn SortColumn
        {
            get
            {
                return m_SortColumn;
            }
            set
            {
                if (value != null)
                {
                    //set the first level sort column
                    if (value.First != null)
                    {
                        // Matches a bound item by ColumnName, so this depends on ColumnList having
                        // bound the combos first; a null level leaves its combo as it was.
                        cmbFirstColumn.SelectedValue = value.First;
                    }


                    //set the second level sort column
                    if (value.Second != null)
                    {
                        cmbSecondColumn.SelectedValue = value.Second;
                    }

                    //set the third level sort column
                    if (value.Third != null)
                    {
                        cmbThirdColumn.SelectedValue = value.Third;
                    }

                    // As with SortOrder, the handlers fired by the assignments above wrote into
                    // the old object, which this clone now replaces.
                    m_SortColumn = value.Clone() as SortColumn;
                }
            }
        }

        public List<Column> ColumnList
        {
            get
            {
                return m_ColumnList;
            }
            set
            {
                m_ColumnList = value;

                // Each assignment rebinds all three column combos right away; a null or empty list
                // leaves them unchanged.
                BindColumns();
            }
        }

        /// <summary>
        /// Get or set the control design type, design time or runtime.
        /// 
        /// This control need difference size between design time and runtime.
        /// </summary>
        public int ControlType
        {
            get
            {
                return m_ControlType;
            }

            set
            {
                // ToString("d") gives the enum's number as text, so Int32.Parse turns it into the
                // integer that is compared with value.
                if (value == Int32.Parse(SortingControlType.DesignTime.ToString("d")))
                {
                    ResizeInDesignTime();
                }
                else if (value == Int32.Parse(SortingControlType.RunTime.ToString("d")))
                {
                    ResizeInRunTime();
                }

                m_ControlType = value;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public SortingControl()
        {
            //init
            InitializeComponent();

            // The third level stays disabled until a real second column is chosen;
            // cmbSecondColumn_SelectedIndexChanged enables it.
            this.cmbThirdColumn.Enabled = false;
            this.cmbThirdOrder.Enabled = false;

            // Placeholder holders, so handlers that fire before any caller assigns SortColumn or
            // SortOrder have an object to write into.
            m_SortColumn = new SortColumn(null);
            m_SortOrder = new SortOrder(null);
        }

        /// <summary>
        /// fill data to controls and init default value
        /// </summary>
        private void BindColumns()
        {
            if (ColumnList == null || ColumnList.Count <= 0)
            {
                return;
            }

            List<Column> visibleCoulmnList = new List<Column>();

            // AlarmID is never offered as a sort column; the comparison below ignores case.
            string noSortName = GridColumnName.AlarmID.ToString();

            foreach (Column item in ColumnList)
            {
                if (item.IsVisible
                    && string.Compare(item.ColumnName, noSortName, true) != 0)
                    visibleCoulmnList.Add(item);
            }
            
            // The current selections are read before the data sources are reset, because rebinding
            // changes the selections.
            string firstColumn = string.Empty;

            if (cmbFirstColumn.SelectedValue != null)
            {
                firstColumn = cmbFirstColumn.SelectedValue.ToString();
            }

            string secondColumn = string.Empty;

            if (cmbSecondColumn.SelectedValue != null)
            {
                secondColumn = cmbSecondColumn.SelectedValue.ToString();
            }

            string thirdColumn = string.Empty;

            if (cmbThirdColumn.SelectedValue != null)
            {
                thirdColumn = cmbThirdColumn.SelectedValue.ToString();
            }

            //bind first column/////////
            cmbFirstColumn.DataSource = null;
            // DataSource is cleared first because WinForms does not allow Items to be changed
            // while a DataSource is set.
            cmbFirstColumn.Items.Clear();

            // The member names are set before DataSource so SelectedValue resolves to ColumnName
            // as soon as items appear.
            cmbFirstColumn.DisplayMember = DISPLAY_ITEM_NAME;
            cmbFirstColumn.ValueMember = VALUE_ITEM_NAME;

            // Binding selects the first item and fires cmbFirstColumn_SelectedIndexChanged.
            cmbFirstColumn.DataSource = visibleCoulmnList;

            //bind second/third column//////
            List<Column> columsListSecond = new List<Column>();
            List<Column> columsListThird = new List<Column>();
            //Add none 
            Column none = new Column();
            // The "none" entry takes its text from lblNone, which is loaded from resources, and
            // has an empty ColumnName. Placed at index 0, it is what the handlers and the
            // SelectedIndex > 0 checks treat as "no column".
            none.DisplayName = lblNone.Text;
            none.ColumnName = string.Empty;

            // The same Column instance is shared by both lists, as are the real columns added
            // below.
            columsListSecond.Add(none);
            columsListThird.Add(none);

            foreach (Column item in ColumnList)
            {
                if (item.IsVisible
                    && string.Compare(item.ColumnName, noSortName, true) != 0)
                {
                    columsListSecond.Add(item);
                    columsListThird.Add(item);
                }
            }

            cmbSecondColumn.DisplayMember = DISPLAY_ITEM_NAME;
            cmbSecondColumn.ValueMember = VALUE_ITEM_NAME;

            cmbSecondColumn.DataSource = columsListSecond;

            cmbThirdColumn.DisplayMember = DISPLAY_ITEM_NAME;
            cmbThirdColumn.ValueMember = VALUE_ITEM_NAME;

            cmbThirdColumn.DataSource = columsListThird;

            //second column default value
            if (!string.IsNullOrEmpty(secondColumn))
            {
                // The finally block fixes up the selection even if the assignment throws; any
                // exception still propagates afterwards.
                try
                {
                    cmbSecondColumn.SelectedValue = secondColumn;
                }
                finally
                {
                    // fall back to none if the item doesnt exist
                    if (cmbSecondColumn.SelectedValue == null
                        && cmbSecondColumn.Items.Count > 0)
                    {
                        // Example: the previous second column "Severity" is now hidden, so no item
                        // matches and SelectedValue stays null. The level goes back to none, and
                        // its direction is reset to index 0 and disabled.
                        cmbSecondColumn.SelectedIndex = 0;
                        cmbSecondOrder.Enabled = false;
                        cmbSecondOrder.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                //the second sort column is empty
                cmbSecondColumn.SelectedIndex = 0;
                // With no earlier second level, the third level is reset and disabled too, because
                // it only makes sense after a second column.
                cmbSecondOrder.SelectedIndex = 0;
                cmbThirdColumn.SelectedIndex = 0;
                cmbThirdOrder.SelectedIndex = 0;

                cmbThirdColumn.Enabled = false;
                cmbThirdOrder.Enabled = false;
            }


            //third column default value
            if (!string.IsNullOrEmpty(thirdColumn)
               && cmbSecondColumn.SelectedIndex > 0)
            {
                // The third selection is restored only when the second level is a real column
                // (index above 0).
                try
                {
                    cmbThirdColumn.SelectedValue = thirdColumn;
                }
                finally
                {
                    // fall back to none if the item doesnt exist
                    if (cmbThirdColumn.SelectedValue == null)
                    {
                        cmbThirdColumn.SelectedIndex = 0;
                        cmbThirdOrder.SelectedIndex = 0;
                        cmbThirdOrder.Enabled = false;
                    }
                }
            }
            else
            {
                // Otherwise the third level is set to none.
                cmbThirdColumn.SelectedIndex = 0;
                cmbThirdOrder.SelectedIndex = 0;
            }

            //first column default value
            if (!string.IsNullOrEmpty(firstColumn))
            {
                // The first level is restored last because GetFirstColumnDefault looks at the
                // second and third selections already set above.
                try
                {
                    cmbFirstColumn.SelectedValue = firstColumn;
                }
                finally
                {
                    // fall back to the default selection if the value doesnt exist
                    if (cmbFirstColumn.SelectedValue == null
                        && cmbFirstColumn.Items.Count > 0)
                    {
                        // Example: if the old first column has disappeared, the default column is
                        // picked, or else the first column not used by level two or three.
                        cmbFirstColumn.SelectedValue = GetFirstColumnDefault();
                        cmbFirstOrder.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // Binding has already selected the first list item, so only the direction is
                // reset.
                cmbFirstOrder.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// init control color
        /// </summary>
        public void InitControlColor()
        {
            // Passes false, the opposite of the flag ValidateSortOrder uses to mark a duplicate.
            // Call this before validating, because ValidateSortOrder never clears marks.
            UIUtil.SetControlColor(cmbFirstColumn, false);
            UIUtil.SetControlColor(cmbSecondColumn, false);
            UIUtil.SetControlColor(cmbThirdColumn, false);
        }

        /// <summary>
        /// validate sort column
        /// </summary>
        /// <returns></returns>
        public string ValidateSortOrder()
        {
            //not bind the data source,so return
            if (cmbFirstColumn.SelectedValue == null)
            {
                // No first selection means the combos are not bound yet, and an empty result means
                // no error.
                return string.Empty;
            }

            // The values are lower-cased so that duplicates are found regardless of case.
            string firstItem = cmbFirstColumn.SelectedValue.ToString().ToLower();

            string secondItem = string.Empty;

            // The "none" entry's value is an empty string, so it is treated as an absent level.
            if (cmbSecondColumn.SelectedValue != null &&
                !cmbSecondColumn.SelectedValue.Equals(string.Empty))
            {
                secondItem = cmbSecondColumn.SelectedValue.ToString().ToLower();
            }

            string thirdItem = string.Empty;

            if (cmbThirdColumn.SelectedValue != null &&
                !cmbThirdColumn.SelectedValue.Equals(string.Empty))
            {
                thirdItem = cmbThirdColumn.SelectedValue.ToString().ToLower();
            }

            bool sameerrorflag = false;

            //compare the first with the second, second with third and first with third
            if (string.IsNullOrEmpty(secondItem) && string.IsNullOrEmpty(thirdItem))////no data
            {
                sameerrorflag = false;
            }
            else if (string.IsNullOrEmpty(secondItem))
            {
                if (firstItem.Equals(thirdItem))
                {
                    UIUtil.SetControlColor(cmbThirdColumn, true);

                    sameerrorflag = true;
                }
            }
            else if (string.IsNullOrEmpty(thirdItem))
            {
                if (firstItem.Equals(secondItem))
                {
                    UIUtil.SetControlColor(cmbSecondColumn, true);

                    sameerrorflag = true;
                }
            }
            else
            {
                // Only one combo is marked per call, with the second checked first. Example:
                // first=Time, second=Time, third=Time marks only cmbSecondColumn.
                if (firstItem.Equals(secondItem))
                {
                    UIUtil.SetControlColor(cmbSecondColumn, true);

                    sameerrorflag = true;
                }
                else if (firstItem.Equals(thirdItem) || secondItem.Equals(thirdItem))
                {
                    UIUtil.SetControlColor(cmbThirdColumn, true);

                    sameerrorflag = true;
                }
            }

            if (sameerrorflag)
            {
                // Returns a message when any two levels share a column; an empty string means the
                // choice is valid.
                return StringUtil.GetErrorMessage("Error_SortColumnCannotEqual");
            }

            return string.Empty;
        }

        private void ResizeInDesignTime()
        {}

        private void ResizeInRunTime()
        {}

        /// <summary>
        /// save sort order
        /// </summary>
        public void SaveSortOrder()
        {
            //first column
            if (cmbFirstColumn.SelectedValue == null)
            {
                // SelectedValue is null only when nothing is selected; a chosen "none" entry
                // already yields an empty string.
                SortColumn.First = "";
            }
            else
            {
                SortColumn.First = cmbFirstColumn.SelectedValue.ToString();
            }

            //second column
            if (cmbSecondColumn.SelectedValue == null)
            {
                SortColumn.Second = "";
            }
            else
            {
                SortColumn.Second = cmbSecondColumn.SelectedValue.ToString();
            }

            //third column
            if (cmbThirdColumn.SelectedValue == null)
            {
                SortColumn.Third = "";
            }
            else
            {
                SortColumn.Third = cmbThirdColumn.SelectedValue.ToString();
            }

            //first order
            SortOrder.First = (cmbFirstOrder.SelectedIndex == (int)SortingControlOrderType.Descending);

            //second order
            SortOrder.Second = (cmbSecondOrder.SelectedIndex == (int)SortingControlOrderType.Descending);

            //third order
            SortOrder.Third = (cmbThirdOrder.SelectedIndex == (int)SortingControlOrderType.Descending);
        }

        private void cmbSecondColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler is skipped while the combo has no items, such as during rebinding.
            if (cmbSecondColumn.Items.Count <= 0)
            {
                return;
            }

            // Choosing none cascades: the third level is reset to none, which fires its own
            // handler and clears SortColumn.Third, and then both third-level combos are disabled.
            if (cmbSecondColumn.SelectedIndex == (int)SortingControlColumnType.None)
            {
                //second order
                cmbSecondOrder.Enabled = false;

                if (cmbThirdColumn.Items.Count > 0)
                {
                    cmbThirdColumn.SelectedIndex = 0;
                }
                
                cmbThirdColumn.Enabled = false;

                //third order
                cmbThirdOrder.Enabled = false;

                SortColumn.Second = string.Empty;
            }
            else
            {
                //second order
                cmbSecondOrder.Enabled = true;

                //confirm the third column
                cmbThirdColumn.Enabled = true;

                if (cmbSecondColumn.SelectedValue != null)
                {
                    SortColumn.Second = cmbSecondColumn.SelectedValue.ToString();
                }
            }

            if (DoSortChangedEvent != null)
            {
                // Listeners are notified before the validation colours are applied below.
                DoSortChangedEvent();
            }
            InitControlColor();
            // Called here for its highlighting of duplicate combos.
            ValidateSortOrder();
        }

        private void cmbThirdColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbThirdColumn.Items.Count <= 0)
            {
                return;
            }

            if (cmbThirdColumn.SelectedIndex == (int)SortingControlColumnType.None)
            {
                //third order
                cmbThirdOrder.Enabled = false;

                SortColumn.Third = string.Empty;
            }
            else
            {
                //third order
                cmbThirdOrder.Enabled = true;

                if (cmbThirdColumn.SelectedValue != null)
                {
                    SortColumn.Third = cmbThirdColumn.SelectedValue.ToString();
                }
            }

            if (DoSortChangedEvent != null)
            {
                DoSortChangedEvent();
            }
            InitControlColor();
            ValidateSortOrder();
        }

        private void cmbFirstColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFirstColumn.Items.Count <= 0)
            {
                return;
            }

            // The column is stored and the levels re-validated only when the index passes this
            // check; the change event below is raised either way.
            if (cmbFirstColumn.SelectedIndex >= (int)SortingControlColumnType.None)
            {
                if (cmbFirstColumn.SelectedValue != null)
                {
                    SortColumn.First = cmbFirstColumn.SelectedValue.ToString();
                }

                RebindSecondSort();

                InitControlColor();
                ValidateSortOrder();
            }

            if (DoSortChangedEvent != null)
            {
                DoSortChangedEvent();
            }
        }


        private void RebindSecondSort()
        {
        }

        private void cmbFirstOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFirstOrder.Items.Count <= 0)
            {
                return;
            }

            // The stored direction is true when the second entry (Descending) is selected.
            SortOrder.First = (cmbFirstOrder.SelectedIndex == (int)SortingControlOrderType.Descending);

            if (DoSortChangedEvent != null)
            {
                DoSortChangedEvent();
            }
        }

        private void cmbSecondOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSecondOrder.Items.Count <= 0)
            {
                return;
            }

            // The same mapping as the first level: true means descending.
            SortOrder.Second = (cmbSecondOrder.SelectedIndex == (int)SortingControlOrderType.Descending);

            if (DoSortChangedEvent != null)
            {
                DoSortChangedEvent();
            }
        }

        private void cmbThirdOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbThirdOrder.Items.Count <= 0)
            {
                return;
            }

            // The same mapping as the other levels: true means descending.
            SortOrder.Third = (cmbThirdOrder.SelectedIndex == (int)SortingControlOrderType.Descending);

            if (DoSortChangedEvent != null)
            {
                DoSortChangedEvent();
            }
        }

        /// <summary>
        /// get first column default value
        /// </summary>
        /// <returns></returns>
        private string GetFirstColumnDefault()
        {
            if (cmbFirstColumn.Items.Count <= 0)
            {
                return string.Empty;
            }

            // The preferred default is used only if neither later level already uses it and it is
            // among the first combo's items, matched ignoring case.
            if (!ConstValues.FIRST_SORT_COLUMN_DEFAULT.Equals(cmbSecondColumn.SelectedValue)
                && !ConstValues.FIRST_SORT_COLUMN_DEFAULT.Equals(cmbThirdColumn.SelectedValue))
            {
                foreach (Column item in cmbFirstColumn.Items)
                {
                    if (item.ColumnName.ToLower().Equals(ConstValues.FIRST_SORT_COLUMN_DEFAULT.ToLower()))
                    {
                        return ConstValues.FIRST_SORT_COLUMN_DEFAULT;
                    }
                }
            }

            // Fallback: the first item whose ColumnName differs from both later selections.
            // string.Equals(object) here is case-sensitive.
            foreach (Column item in cmbFirstColumn.Items)
            {
                if (!item.ColumnName.Equals(cmbSecondColumn.SelectedValue)
                     && !item.ColumnName.Equals(cmbThirdColumn.SelectedValue))
                {
                    return item.ColumnName;
                }
            }
            // Reached only when every item clashes with level two or three.
            return string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Frees the designer's component container before the base control cleans up its
                // children.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code that wires the SelectedIndexChanged handlers, so the handlers also
        /// fire during binding and in the property setters. Each order combo gets two resource
        /// strings whose order must match the SortingControlOrderType indices; the column combos
        /// get their items later from BindColumns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortingControl));
            this.label4 = new System.Windows.Forms.Label();
            this.cmbThirdOrder = new System.Windows.Forms.ComboBox();
            this.cmbSecondOrder = new System.Windows.Forms.ComboBox();
            this.cmbFirstOrder = new System.Windows.Forms.ComboBox();
            this.cmbFirstColumn = new System.Windows.Forms.ComboBox();
            this.cmbThirdColumn = new System.Windows.Forms.ComboBox();
            this.lblFirstColumn = new System.Windows.Forms.Label();
            this.cmbSecondColumn = new System.Windows.Forms.ComboBox();
            this.lblSecondColumn = new System.Windows.Forms.Label();
            this.lblThirdColumn = new System.Windows.Forms.Label();
            this.lblNone = new System.Windows.Forms.Label();
            this.SuspendLayout();

            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            this.cmbThirdOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThirdOrder.FormattingEnabled = true;
            this.cmbThirdOrder.Items.AddRange(new object[] {
                resources.GetString("cmbThirdOrder.Items"),
                resources.GetString("cmbThirdOrder.Items1")});
            resources.ApplyResources(this.cmbThirdOrder, "cmbThirdOrder");
            this.cmbThirdOrder.Name = "cmbThirdOrder";
            this.cmbThirdOrder.SelectedIndexChanged += new System.EventHandler(this.cmbThirdOrder_SelectedIndexChanged);

            this.cmbSecondOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondOrder.FormattingEnabled = true;
            this.cmbSecondOrder.Items.AddRange(new object[] {
                resources.GetString("cmbSecondOrder.Items"),
                resources.GetString("cmbSecondOrder.Items1")});
            resources.ApplyResources(this.cmbSecondOrder, "cmbSecondOrder");
            this.cmbSecondOrder.Name = "cmbSecondOrder";
            this.cmbSecondOrder.SelectedIndexChanged += new System.EventHandler(this.cmbSecondOrder_SelectedIndexChanged);

            this.cmbFirstOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstOrder.FormattingEnabled = true;
            this.cmbFirstOrder.Items.AddRange(new object[] {
                resources.GetString("cmbFirstOrder.Items"),
                resources.GetString("cmbFirstOrder.Items1")});
            resources.ApplyResources(this.cmbFirstOrder, "cmbFirstOrder");
            this.cmbFirstOrder.Name = "cmbFirstOrder";
            this.cmbFirstOrder.SelectedIndexChanged += new System.EventHandler(this.cmbFirstOrder_SelectedIndexChanged);

            this.cmbFirstColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstColumn.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFirstColumn, "cmbFirstColumn");
            this.cmbFirstColumn.Name = "cmbFirstColumn";
            this.cmbFirstColumn.SelectedIndexChanged += new System.EventHandler(this.cmbFirstColumn_SelectedIndexChanged);

            this.cmbThirdColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbThirdColumn, "cmbThirdColumn");
            this.cmbThirdColumn.FormattingEnabled = true;
            this.cmbThirdColumn.Name = "cmbThirdColumn";
            this.cmbThirdColumn.SelectedIndexChanged += new System.EventHandler(this.cmbThirdColumn_SelectedIndexChanged);

            resources.ApplyResources(this.lblFirstColumn, "lblFirstColumn");
            this.lblFirstColumn.Name = "lblFirstColumn";

            this.cmbSecondColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondColumn.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSecondColumn, "cmbSecondColumn");
            this.cmbSecondColumn.Name = "cmbSecondColumn";
            this.cmbSecondColumn.SelectedIndexChanged += new System.EventHandler(this.cmbSecondColumn_SelectedIndexChanged);

            resources.ApplyResources(this.lblSecondColumn, "lblSecondColumn");
            this.lblSecondColumn.Name = "lblSecondColumn";

            resources.ApplyResources(this.lblThirdColumn, "lblThirdColumn");
            this.lblThirdColumn.Name = "lblThirdColumn";

            resources.ApplyResources(this.lblNone, "lblNone");
            this.lblNone.Name = "lblNone";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblNone);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbThirdOrder);
            this.Controls.Add(this.cmbSecondOrder);
            this.Controls.Add(this.cmbFirstOrder);
            this.Controls.Add(this.cmbFirstColumn);
            this.Controls.Add(this.cmbThirdColumn);
            this.Controls.Add(this.lblFirstColumn);
            this.Controls.Add(this.cmbSecondColumn);
            this.Controls.Add(this.lblSecondColumn);
            this.Controls.Add(this.lblThirdColumn);
            this.Name = "SortingControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
