/*
 * Builds the right-click menu for an AlarmClient grid and runs the grid action that matches the
 * clicked item. SetItem decides which items are visible from the grid's ContextMenu settings. The
 * Opening handler then decides which visible items are enabled, from the current rows, selection,
 * client mode, frozen state, hidden-alarm count and any query handed in through SetAsyncResult. It
 * also caps hide rules: a hide item is disabled when the rules it would add, plus the rules that
 * already exist, would pass 300. Every leaf item shares one Click handler, which wraps the grid in
 * a new RuntimeAction and calls the matching method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.Common;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.Logic.RuleManager;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.UI.Action;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    /// <summary>
    /// Holds eleven top-level items; AckOthers and HideOthers have no Click handler and only open
    /// submenus of five and six items.
    /// </summary>
    class FENTEVEXContextMenu : System.Windows.Forms.ContextMenuStrip
    {
        /// <summary>
        /// Grid the menu reads its settings and state from and passes to RuntimeAction; while null,
        /// SetItem hides the menu and Opening cancels it.
        /// </summary>
        private AlarmClient m_ControlGrid = null;

        /// <summary>
        /// Setting this does not refresh the items; call ResetItems, or let the next Opening call
        /// SetItem.
        /// </summary>
        public AlarmClient ControlGrid
        {
            get
            {
                return m_ControlGrid;
            }
            set
            {
                m_ControlGrid = value;
            }
        }

        /// <summary>
        /// Builds the items only; with no grid assigned, the menu stays hidden until a grid is set
        /// and SetItem runs.
        /// </summary>
        public FENTEVEXContextMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the items exist before SetItem sets their
        /// visibility.
        /// </summary>
        public FENTEVEXContextMenu(AlarmClient grid)
            : this()
        {
            m_ControlGrid = grid;
            SetItem();
        }

        public void ResetItems()
        {
            SetItem();
        }

        /// <summary>
        /// Opening disables Refresh, ResetWidths and QueryFilters while this result reports
        /// IsCompleted false; a null or completed result leaves them enabled.
        /// </summary>
        public void SetAsyncResult(IAsyncResult ar)
        {
            QueryExecutingNow = ar;

        }

        /// <summary>
        /// Sets visibility only; enabled state is decided each time the menu opens.
        /// </summary>
        public void SetItem()
        {
            // Needs a grid, its ContextMenu settings and ShowContextMenu true; otherwise the whole
            // strip is hidden and no item is touched.
            if (ControlGrid == null || ControlGrid.ContextMenu == null || ControlGrid.ShowContextMenu == false)
            {
                Visible = false;
                return;
            }
            // Ack, hide, show-hidden, freeze and statistics items appear only when
            // IsDistributeAlarm returns true; the submenu children are left as they are, since
            // their hidden parents make them unreachable.
            if (m_ControlGrid.IsDistributeAlarm() == false)
            {
                AckSelected.Visible = false;
                AckOthers.Visible = false;
                HideSelected.Visible = false;
                HideOthers.Visible = false;
                ShowHidden.Visible = false;
                Freeze.Visible = false;
                Statistics.Visible = false;
            }
            else
            {
                AckSelected.Visible = ControlGrid.ContextMenu.AckSelected;

                // A submenu parent is shown only when at least one of its children is switched on,
                // so an enabled AckOthers never opens an empty list.
                if (ControlGrid.ContextMenu.AckOthers)
                {
                    AckOthers.Visible = ControlGrid.ContextMenu.AckAll || ControlGrid.ContextMenu.AckVisible || ControlGrid.ContextMenu.AckSelectedGroups || ControlGrid.ContextMenu.AckSelectedTags || ControlGrid.ContextMenu.AckSelectedPriorities;
                    AckAll.Visible = ControlGrid.ContextMenu.AckAll;
                    AckVisible.Visible = ControlGrid.ContextMenu.AckVisible;
                    AckSelectedGroups.Visible = ControlGrid.ContextMenu.AckSelectedGroups;
                    AckSelectedTags.Visible = ControlGrid.ContextMenu.AckSelectedTags;
                    AckSelectedPriorities.Visible = ControlGrid.ContextMenu.AckSelectedPriorities;
                }
                else
                {
                    AckOthers.Visible = false;
                }

                HideSelected.Visible = ControlGrid.ContextMenu.HideSelected;

                // Same rule as the ack submenu, with UnhideAll also counting as a child that keeps
                // HideOthers visible.
                if (ControlGrid.ContextMenu.HideOthers)
                {
                    HideOthers.Visible = ControlGrid.ContextMenu.HideAll || ControlGrid.ContextMenu.HideVisible || ControlGrid.ContextMenu.HideSelectedGroups || ControlGrid.ContextMenu.HideSelectedTags || ControlGrid.ContextMenu.HideSelectedPriorities || ControlGrid.ContextMenu.UnhideAll;
                    HideAll.Visible = ControlGrid.ContextMenu.HideAll;
                    HideVisible.Visible = ControlGrid.ContextMenu.HideVisible;
                    HideSelectedGroups.Visible = ControlGrid.ContextMenu.HideSelectedGroups;
                    HideSelectedTags.Visible = ControlGrid.ContextMenu.HideSelectedTags;
                    HideSelectedPriorities.Visible = ControlGrid.ContextMenu.HideSelectedPriorities;
                    UnhideAll.Visible = ControlGrid.ContextMenu.UnhideAll;
                }
                else
                {
                    HideOthers.Visible = false;
                }
                ShowHidden.Visible = ControlGrid.ContextMenu.Hidden;

                Freeze.Visible = ControlGrid.ContextMenu.Freeze;
                Statistics.Visible = ControlGrid.ContextMenu.Statistics;
            }
            // These four items are governed by settings alone, whatever IsDistributeAlarm returns.
            Sort.Visible = ControlGrid.ContextMenu.Sort;
            QueryFilters.Visible = ControlGrid.ContextMenu.Favorites;
            Refresh.Visible = ControlGrid.ContextMenu.Requery;
            ResetWidths.Visible = ControlGrid.ContextMenu.Reset;

        }

        /// <summary>
        /// Shared Click handler for every leaf item; a sender that is not one of them, or not a
        /// ToolStripMenuItem, does nothing.
        /// </summary>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            // A new RuntimeAction is built on each click, so no action state carries over between
            // clicks.
            RuntimeAction action = new RuntimeAction(ControlGrid);
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == AckAll)
            {
                action.AckAll();
                return;
            }
            if (item == AckSelected)
            {
                action.AckSelected();
                return;
            }
            if (item == AckSelectedGroups)
            {
                action.AckSelectedGroups();
                return;
            }
            if (item == AckSelectedPriorities)
            {
                action.AckSelectedPriorities();
                return;
            }
            if (item == AckSelectedTags)
            {
                action.AckSelectedTags();
                return;
            }
            if (item == AckVisible)
            {
                action.AckVisible();
                return;
            }
            // The check mark flips before the action runs; the next Opening resets it from
            // AlarmStatusManager.IsFrozen, so the shown state follows the grid.
            if (item == Freeze)
            {
                Freeze.Checked = !Freeze.Checked;
                action.Freeze();
                return;
            }
            if (item == HideAll)
            {
                action.HideAll();
                return;
            }
            if (item == HideSelected)
            {
                action.HideSelected();
                return;
            }
            if (item == HideSelectedGroups)
            {
                action.HideSelectedGroups();
                return;
            }
            if (item == HideSelectedPriorities)
            {
                action.HideSelectedPriorities();
                return;
            }
            if (item == HideSelectedTags)
            {
                action.HideSelectedTags();
                return;
            }
            if (item == HideVisible)
            {
                action.HideVisible();
                return;
            }
            if (item == QueryFilters)
            {
                action.QueryFilters();
                return;
            }
            // The Refresh item calls Requery.
            if (item == Refresh)
            {
                action.Requery();
                return;
            }
            if (item == ResetWidths)
            {
                action.ResetWidths();
                return;
            }
            if (item == ShowHidden)
            {
                action.ShowHidden();
                return;
            }
            if (item == Sort)
            {
                action.Sort();
                return;
            }
            if (item == Statistics)
            {
                action.Statistics();
                return;
            }
            if (item == UnhideAll)
            {
                action.UnhideAll();
                return;
            }
        }

        /// <summary>
        /// Runs before each display: it refreshes visibility, then restores every item to enabled
        /// and disables whatever the current state rules out.
        /// </summary>
        private void FENTEVEXContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // SetItem runs first so changes to the grid's settings since the last open are applied
            // before the checks below.
            SetItem();
            // Cancelling here stops the strip from showing at all when there is no grid, no
            // settings or ShowContextMenu is false.
            if (ControlGrid == null || ControlGrid.ContextMenu == null || ControlGrid.ShowContextMenu == false)
            {
                e.Cancel = true;
                return;
            }
            bool HasRow = false;
            bool SelectedRow = false;
            // HasRow comes from TotalRowCount, while the HideAll cap further down uses RowCount.
            int totalRowCount = ControlGrid.TotalRowCount;
            if (totalRowCount > 0)
            {
                HasRow = true;
            }
            if (ControlGrid.SelectedCount > 0)
            {
                SelectedRow = true;
            }
            // Enabled persists between openings, so each item and submenu child is reset to true
            // before the checks below disable some again.
            foreach(ToolStripMenuItem item in Items)
            {
                item.Enabled = true;
                if (item.HasDropDownItems)
                {
                    foreach (ToolStripMenuItem subitem in item.DropDownItems)
                        subitem.Enabled = true;
                }
            }
            if (QueryExecutingNow != null)
            {
                if (QueryExecutingNow.IsCompleted == false)
                {
                    Refresh.Enabled = false;
                    ResetWidths.Enabled = false;
                    QueryFilters.Enabled = false;
                }
            }
            // Every ack item is disabled when ClientMode is anything other than 1.
            if (ControlGrid.ClientMode != 1)
            {
                AckSelected.Enabled = false;
                AckOthers.Enabled = false;
                AckAll.Enabled = false;
                AckVisible.Enabled = false;
                AckSelectedGroups.Enabled = false;
                AckSelectedTags.Enabled = false;
                AckSelectedPriorities.Enabled = false;
            }
            // Items that act on the selection are disabled when nothing is selected; HideSelected
            // is also re-checked against the rule cap below.
            if (SelectedRow == false)
            {
                HideSelected.Enabled = false;
                AckSelected.Enabled = false;
                AckSelectedGroups.Enabled = false;
                AckSelectedPriorities.Enabled = false;
                AckSelectedTags.Enabled = false;
                HideSelectedGroups.Enabled = false;
                HideSelectedTags.Enabled = false;
                HideSelectedPriorities.Enabled = false;
            }
            // With no rows, whole-grid actions are off, including the AckOthers submenu, but
            // HideOthers stays enabled so UnhideAll is still reachable.
            if (HasRow == false)
            {
                AckAll.Enabled = false;
                HideAll.Enabled = false;
                HideVisible.Enabled = false;
                AckVisible.Enabled = false;
                Sort.Enabled = false;
                Freeze.Enabled = false;
                AckOthers.Enabled = false;
            }
            // Re-syncs the check mark each time, so a toggle made in the Freeze click handler
            // never drifts from the grid's real state.
            Freeze.Checked = this.ControlGrid.AlarmStatusManager.IsFrozen();
            if (this.ControlGrid.AlarmStatusManager.IsFrozen())
            {
                ShowHidden.Enabled = false;
            }
            // Zero or negative hidden alarms leave nothing to show or unhide.
            if (this.ControlGrid.HiddenAlarms <= 0)
            {
                ShowHidden.Enabled = false;
                UnhideAll.Enabled = false;
            }
            {
                // The rule cap below is 300; a hide item stays enabled only if existing rules plus
                // the rules it would add come to 300 or fewer.
                int ExistingHideRule = m_ControlGrid.HideRuleManager.GetHideRuleCount();
                // With more than 300 rules already, every hide item except UnhideAll is disabled
                // and the per-item counts are skipped.
                if (ExistingHideRule > 300)
                {
                    HideAll.Enabled = false;
                    HideSelected.Enabled = false;
                    HideSelectedGroups.Enabled = false;
                    HideSelectedPriorities.Enabled = false;
                    HideSelectedTags.Enabled = false;
                    HideVisible.Enabled = false;
                }
                else
                {
                    // Each check runs only on an item still enabled, so an item turned off by an
                    // earlier check skips its count.
                    if (HideAll.Enabled == true)
                    {
                        // Worked example: 280 existing rules and 21 rows give 301, which passes
                        // 300 and disables HideAll; 20 rows give exactly 300 and leave it on.
                        if (m_ControlGrid.RowCount + ExistingHideRule > 300)
                            HideAll.Enabled = false;
                    }
                    if (HideSelected.Enabled == true)
                    {
                        if (m_ControlGrid.SelectedCount + ExistingHideRule > 300)
                            HideSelected.Enabled = false;
                    }
                    if (HideVisible.Enabled == true)
                    {
                        // Counts only the rows in view in the grid's active row scroll region.
                        if (m_ControlGrid.GetGridFENTEVEX().ActiveRowScrollRegion.VisibleRows.Count + ExistingHideRule > 300)
                            HideVisible.Enabled = false;
                    }
                    // Shared scratch list of rules built from the selected rows; the priority and
                    // tag passes clear it before reuse.
                    List<ElleLix.AlarmGrid.Entity.Configuration.HideRule> NewlyHide = new List<ElleLix.AlarmGrid.Entity.Configuration.HideRule>();
                    {
                        {
                            SelectedRowsCollection RowSelected = m_ControlGrid.GetGridFENTEVEX().Selected.Rows;

                            {

                                #region "Group"

                                List<ElleLix.AlarmGrid.Entity.Configuration.HideRule> ProcessedHideRule = new List<ElleLix.AlarmGrid.Entity.Configuration.HideRule>();

                                {
                                    // Used only for its duplicate check, so each pass counts
                                    // distinct rules rather than selected rows.
                                    IRuleManager ruleManager = new RuleManager();
                                    {
                                        // Each selected row yields one group rule; rows that share
                                        // a group yield equal rules, which the next loop
                                        // collapses.
                                        if (HideSelectedGroups.Enabled == true)
                                        {
                                            foreach (UltraGridRow row in RowSelected)
                                            {
                                                ElleLix.AlarmGrid.Entity.Configuration.HideRule hideRule = m_ControlGrid.HideRuleManager.GetHideRuleFromRow(row, ElleLix.AlarmGrid.Common.Constants.HideRuleType.Group);

                                                NewlyHide.Add(hideRule);
                                            }

                                            // Keeps the first of each set of rules that
                                            // HideRuleInHideRuleList finds already present in
                                            // ProcessedHideRule.
                                            foreach (ElleLix.AlarmGrid.Entity.Configuration.HideRule newrule in NewlyHide)
                                            {
                                                bool Found = ruleManager.HideRuleInHideRuleList(newrule, ProcessedHideRule);

                                                if (Found == false)
                                                {
                                                    ProcessedHideRule.Add(newrule);
                                                }
                                            }

                                            // Worked example: 12 selected rows in 3 groups with
                                            // 298 existing rules give 3 + 298 = 301, so the item
                                            // is disabled; 297 existing rules would leave it on.
                                            if (ProcessedHideRule.Count + ExistingHideRule > 300)
                                                HideSelectedGroups.Enabled = false;


                                        }
                                        if (HideSelectedPriorities.Enabled == true)
                                        {

                                            // Both lists are cleared so the group rules are not
                                            // counted again in the priority total; the tag pass
                                            // below repeats the same steps with tag rules.
                                            NewlyHide.Clear();
                                            ProcessedHideRule.Clear();
                                            foreach (UltraGridRow row in RowSelected)
                                            {
                                                ElleLix.AlarmGrid.Entity.Configuration.HideRule hideRule = m_ControlGrid.HideRuleManager.GetHideRuleFromRow(row, ElleLix.AlarmGrid.Common.Constants.HideRuleType.Priority);

                                                NewlyHide.Add(hideRule);
                                            }

                                            foreach (ElleLix.AlarmGrid.Entity.Configuration.HideRule newrule in NewlyHide)
                                            {
                                                bool Found = ruleManager.HideRuleInHideRuleList(newrule, ProcessedHideRule);

                                                if (Found == false)
                                                {
                                                    ProcessedHideRule.Add(newrule);
                                                }
                                            }

                                            if (ProcessedHideRule.Count + ExistingHideRule > 300)
                                                HideSelectedPriorities.Enabled = false;


                                        }
                                        if (HideSelectedTags.Enabled == true)
                                        {

                                            NewlyHide.Clear();
                                            ProcessedHideRule.Clear();
                                            foreach (UltraGridRow row in RowSelected)
                                            {
                                                ElleLix.AlarmGrid.Entity.Configuration.HideRule hideRule = m_ControlGrid.HideRuleManager.GetHideRuleFromRow(row, ElleLix.AlarmGrid.Common.Constants.HideRuleType.Tag);

                                                NewlyHide.Add(hideRule);
                                            }

                                            foreach (ElleLix.AlarmGrid.Entity.Configuration.HideRule newrule in NewlyHide)
                                            {
                                                bool Found = ruleManager.HideRuleInHideRuleList(newrule, ProcessedHideRule);

                                                if (Found == false)
                                                {
                                                    ProcessedHideRule.Add(newrule);
                                                }
                                            }

                                            if (ProcessedHideRule.Count + ExistingHideRule > 300)
                                                HideSelectedTags.Enabled = false;

                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set only through SetAsyncResult; read at each Opening to tell whether a query is still
        /// running.
        /// </summary>
        private IAsyncResult QueryExecutingNow = null;
        #region Control
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, and the base
            // ToolStrip cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FENTEVEXContextMenu));
            this.HideSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.AckOthers = new System.Windows.Forms.ToolStripMenuItem();
            this.AckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.AckVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.AckSelectedGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.AckSelectedTags = new System.Windows.Forms.ToolStripMenuItem();
            this.AckSelectedPriorities = new System.Windows.Forms.ToolStripMenuItem();
            this.HideOthers = new System.Windows.Forms.ToolStripMenuItem();
            this.HideAll = new System.Windows.Forms.ToolStripMenuItem();
            this.HideVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.HideSelectedGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.HideSelectedTags = new System.Windows.Forms.ToolStripMenuItem();
            this.HideSelectedPriorities = new System.Windows.Forms.ToolStripMenuItem();
            this.UnhideAll = new System.Windows.Forms.ToolStripMenuItem();
            this.AckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.Sort = new System.Windows.Forms.ToolStripMenuItem();
            this.QueryFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.Freeze = new System.Windows.Forms.ToolStripMenuItem();
            this.Statistics = new System.Windows.Forms.ToolStripMenuItem();
            this.Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.ResetWidths = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // HideSelected
            // 
            this.HideSelected.Name = "HideSelected";
            resources.ApplyResources(this.HideSelected, "HideSelected");
            this.HideSelected.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // AckOthers
            // 
            this.AckOthers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AckAll,
            this.AckVisible,
            this.AckSelectedGroups,
            this.AckSelectedTags,
            this.AckSelectedPriorities});
            this.AckOthers.Name = "AckOthers";
            resources.ApplyResources(this.AckOthers, "AckOthers");
            // 
            // AckAll
            // 
            this.AckAll.Name = "AckAll";
            resources.ApplyResources(this.AckAll, "AckAll");
            this.AckAll.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // AckVisible
            // 
            this.AckVisible.Name = "AckVisible";
            resources.ApplyResources(this.AckVisible, "AckVisible");
            this.AckVisible.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // AckSelectedGroups
            // 
            this.AckSelectedGroups.Name = "AckSelectedGroups";
            resources.ApplyResources(this.AckSelectedGroups, "AckSelectedGroups");
            this.AckSelectedGroups.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // AckSelectedTags
            // 
            this.AckSelectedTags.Name = "AckSelectedTags";
            resources.ApplyResources(this.AckSelectedTags, "AckSelectedTags");
            this.AckSelectedTags.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // AckSelectedPriorities
            // 
            this.AckSelectedPriorities.Name = "AckSelectedPriorities";
            resources.ApplyResources(this.AckSelectedPriorities, "AckSelectedPriorities");
            this.AckSelectedPriorities.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // HideOthers
            // 
            this.HideOthers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HideAll,
            this.HideVisible,
            this.HideSelectedGroups,
            this.HideSelectedTags,
            this.HideSelectedPriorities,
            this.UnhideAll});
            this.HideOthers.Name = "HideOthers";
            resources.ApplyResources(this.HideOthers, "HideOthers");
            // 
            // HideAll
            // 
            this.HideAll.Name = "HideAll";
            resources.ApplyResources(this.HideAll, "HideAll");
            this.HideAll.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // HideVisible
            // 
            this.HideVisible.Name = "HideVisible";
            resources.ApplyResources(this.HideVisible, "HideVisible");
            this.HideVisible.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // HideSelectedGroups
            // 
            this.HideSelectedGroups.Name = "HideSelectedGroups";
            resources.ApplyResources(this.HideSelectedGroups, "HideSelectedGroups");
            this.HideSelectedGroups.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // HideSelectedTags
            // 
            this.HideSelectedTags.Name = "HideSelectedTags";
            resources.ApplyResources(this.HideSelectedTags, "HideSelectedTags");
            this.HideSelectedTags.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // HideSelectedPriorities
            // 
            this.HideSelectedPriorities.Name = "HideSelectedPriorities";
            resources.ApplyResources(this.HideSelectedPriorities, "HideSelectedPriorities");
            this.HideSelectedPriorities.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // UnhideAll
            // 
            this.UnhideAll.Name = "UnhideAll";
            resources.ApplyResources(this.UnhideAll, "UnhideAll");
            this.UnhideAll.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // AckSelected
            // 
            this.AckSelected.Name = "AckSelected";
            resources.ApplyResources(this.AckSelected, "AckSelected");
            this.AckSelected.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // ShowHidden
            // 
            this.ShowHidden.Name = "ShowHidden";
            resources.ApplyResources(this.ShowHidden, "ShowHidden");
            this.ShowHidden.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // Sort
            // 
            this.Sort.Name = "Sort";
            resources.ApplyResources(this.Sort, "Sort");
            this.Sort.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // QueryFilters
            // 
            this.QueryFilters.Name = "QueryFilters";
            resources.ApplyResources(this.QueryFilters, "QueryFilters");
            this.QueryFilters.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // Freeze
            // 
            this.Freeze.Name = "Freeze";
            resources.ApplyResources(this.Freeze, "Freeze");
            this.Freeze.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // Statistics
            // 
            this.Statistics.Name = "Statistics";
            resources.ApplyResources(this.Statistics, "Statistics");
            this.Statistics.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // Refresh
            // 
            this.Refresh.Name = "Refresh";
            resources.ApplyResources(this.Refresh, "Refresh");
            this.Refresh.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // ResetWidths
            // 
            this.ResetWidths.Name = "ResetWidths";
            resources.ApplyResources(this.ResetWidths, "ResetWidths");
            this.ResetWidths.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // FENTEVEXContextMenu
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AckSelected,
            this.AckOthers,
            this.HideSelected,
            this.HideOthers,
            this.ShowHidden,
            this.Sort,
            this.QueryFilters,
            this.Freeze,
            this.Statistics,
            this.Refresh,
            this.ResetWidths});
            resources.ApplyResources(this, "$this");
            this.Opening += new System.ComponentModel.CancelEventHandler(this.FENTEVEXContextMenu_Opening);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Menu items are created and wired in InitializeComponent; every leaf item routes its
        /// Click to MenuItem_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem HideSelected;
        private System.Windows.Forms.ToolStripMenuItem AckOthers;
        private System.Windows.Forms.ToolStripMenuItem HideOthers;
        private System.Windows.Forms.ToolStripMenuItem AckSelected;
        private System.Windows.Forms.ToolStripMenuItem AckAll;
        private System.Windows.Forms.ToolStripMenuItem AckVisible;
        private System.Windows.Forms.ToolStripMenuItem AckSelectedGroups;
        private System.Windows.Forms.ToolStripMenuItem AckSelectedTags;
        private System.Windows.Forms.ToolStripMenuItem AckSelectedPriorities;
        private System.Windows.Forms.ToolStripMenuItem HideAll;
        private System.Windows.Forms.ToolStripMenuItem HideVisible;
        private System.Windows.Forms.ToolStripMenuItem ShowHidden;
        private System.Windows.Forms.ToolStripMenuItem HideSelectedGroups;
        private System.Windows.Forms.ToolStripMenuItem HideSelectedTags;
        private System.Windows.Forms.ToolStripMenuItem HideSelectedPriorities;
        private System.Windows.Forms.ToolStripMenuItem UnhideAll;
        private System.Windows.Forms.ToolStripMenuItem Sort;
        private System.Windows.Forms.ToolStripMenuItem QueryFilters;
        private System.Windows.Forms.ToolStripMenuItem Freeze;
        private System.Windows.Forms.ToolStripMenuItem Statistics;
        private System.Windows.Forms.ToolStripMenuItem Refresh;
        private System.Windows.Forms.ToolStripMenuItem ResetWidths;
        #endregion

    }
}
