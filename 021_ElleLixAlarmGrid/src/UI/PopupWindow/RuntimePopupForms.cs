/*
 * Dialogs the alarm grid opens at run time. RuntimeDialog places a content control above a
 * right-aligned OK/Cancel strip and sizes the form around it; the about, sorting and statistics
 * dialogs derive from it, while the query favorites dialog builds a matching strip itself once its
 * grid is assigned. Changes reach the grid only from OnFormClosing when the result is OK: the
 * favorites page is committed and the query rerun, and the sort copies are validated and then
 * applied. The statistics dialog counts the visible-alarm list that the grid keeps in its
 * UIContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.UI.CommonControl;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.PropertyControl;

namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    /// <summary>A dialog with OK and Cancel buttons under a content control.</summary>
    internal class RuntimeDialog : Form
    {
        protected readonly Button m_ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button m_cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        protected RuntimeDialog(string title, Control content)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            content.Location = new Point(8, 8);
            // Right-to-left flow puts the first control added at the right edge, so Cancel sits
            // rightmost with OK to its left.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(m_cancel);
            buttons.Controls.Add(m_ok);
            Controls.Add(content);
            Controls.Add(buttons);
            // The content gets an 8-pixel margin on each side, the width never drops below 300,
            // and the 36-pixel button strip is added to the height: a 360×260 list gives a 376×312
            // client area.
            ClientSize = new Size(Math.Max(content.Width + 16, 300), content.Height + 16 + buttons.Height);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
        }
    }

    /// <summary>The name and version of the alarm grid.</summary>
    internal class AboutForm : RuntimeDialog
    {
        public AboutForm()
            : base("About", new Label
            {
                AutoSize = false,
                Size = new Size(300, 48),
                Text = AlarmGrid.Properties.Resources.FENTEVEX_Name + Environment.NewLine
                    + CymeTix.ComponentVersioning.ComponentName + " " + CymeTix.ComponentVersioning.ComponentVersion,
            })
        {
            m_cancel.Visible = false;
        }
    }

    /// <summary>Run-time choice and editing of the query favorites: the query filters page in a dialog.</summary>
    internal class QueryFiltersForm : Form
    {
        private QueryFiltersControl m_page;

        public QueryFiltersForm()
        {
            Text = "Query Favorites";
            StartPosition = FormStartPosition.CenterParent;
        }

        public AlarmClient GridControl
        {
            get { return m_page?.GridControl; }
            set
            {
                // The page and buttons are built only when the grid is assigned, so GridControl
                // must be set before the form closes, because OnFormClosing uses m_page.
                m_page = new QueryFiltersControl { GridControl = value, Dock = DockStyle.Fill };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, Height = 36 };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                Controls.Add(m_page);
                Controls.Add(buttons);
                ClientSize = new Size(Math.Max(m_page.Width, 520), m_page.Height + buttons.Height);
                AcceptButton = ok;
                CancelButton = cancel;
                m_page.Initialize(null);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // OK commits the page and reruns the grid's query; any other result, including closing
            // with the window's close box, cancels the page's edits.
            if (DialogResult == DialogResult.OK)
            {
                m_page.Commit();
                m_page.GridControl.StartRequery();
            }
            else
            {
                m_page.Cancel();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Run-time sorting: up to three sort columns and their orders.</summary>
    internal class RuntimeSortingForm : RuntimeDialog
    {
        private readonly AlarmClient m_grid;
        private readonly SortingControl m_sorting;

        public RuntimeSortingForm(AlarmClient grid)
            : this(grid, new SortingControl())
        {
        }

        /// <summary>
        /// Chaining lets one SortingControl instance be both the base dialog's content and the
        /// field that is read on close.
        /// </summary>
        private RuntimeSortingForm(AlarmClient grid, SortingControl sorting)
            : base("Sort", sorting)
        {
            m_grid = grid;
            m_sorting = sorting;
            m_sorting.ControlType = (int)SortingControlType.RunTime;
            m_sorting.ColumnList = grid.ColumnsManager.GetColumnList();
            // The dialog edits clones, so the grid's sort settings stay unchanged until OK passes
            // validation.
            m_sorting.SortColumn = (Grid.Properties.SortColumn)grid.SortColumn_Internal.Clone();
            m_sorting.SortOrder = (Grid.Properties.SortOrder)grid.SortOrder.Clone();
            ClientSize = new Size(Math.Max(m_sorting.Width + 16, 300), m_sorting.Height + 60);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // A non-empty validation message is shown and the close is cancelled, which keeps
                // the dialog open.
                string error = m_sorting.ValidateSortOrder();
                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(this, error, Text);
                    e.Cancel = true;
                    return;
                }
                // The edited copies replace the grid's settings and the rows are re-sorted at
                // once.
                m_sorting.SaveSortOrder();
                m_grid.SortColumn_Internal = m_sorting.SortColumn;
                m_grid.SortOrder = m_sorting.SortOrder;
                m_grid.SortingManager.SortColumns();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Statistics of the current alarms: how many are listed, unacknowledged, hidden,
    /// and how many per priority range and per state.</summary>
    internal class AlarmStatisticsFrom : RuntimeDialog
    {
        public AlarmStatisticsFrom(AlarmClient grid)
            : base("Statistics", BuildList(grid))
        {
            m_cancel.Visible = false;
        }

        private static ListView BuildList(AlarmClient grid)
        {
            var list = new ListView { View = View.Details, Size = new Size(360, 260), FullRowSelect = true };
            list.Columns.Add("Item", 220);
            list.Columns.Add("Count", 100);
            // This is the list the grid stores after each merge of alarm changes; if none is
            // stored yet, the alarm, state and priority counts come from an empty list.
            var alarms = grid.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) as List<Alarm> ?? new List<Alarm>();
            list.Items.Add(new ListViewItem(new[] { "Alarms", alarms.Count.ToString() }));
            // Counts grid rows, which can differ from the alarm count, for example while the
            // display is frozen and the merged table is not rebound.
            list.Items.Add(new ListViewItem(new[] { "Shown", grid.GetGridFENTEVEX().Rows.Count.ToString() }));
            list.Items.Add(new ListViewItem(new[] { "Hidden", grid.HideRuleManager.GetHideRuleCount().ToString() }));
            foreach (var state in alarms.GroupBy(a => a.State).OrderBy(g => g.Key))
            {
                list.Items.Add(new ListViewItem(new[] { "State " + state.Key, state.Count().ToString() }));
            }
            // Priorities fall into blocks of 100 by integer division: 250 gives 249/100 = 2,
            // listed as "Priority 201-300", and 100 gives 0, listed as "Priority 1-100". Only
            // blocks that hold alarms get a row.
            foreach (var range in alarms.GroupBy(a => (a.Priority - 1) / 100).OrderBy(g => g.Key))
            {
                list.Items.Add(new ListViewItem(new[] { string.Format("Priority {0}-{1}", range.Key * 100 + 1, range.Key * 100 + 100), range.Count().ToString() }));
            }
            list.Items.Add(new ListViewItem(new[] { "Query progress %", new QueryStatisticsManager(grid).GetQueryPerc().ToString() }));
            return list;
        }
    }
}
