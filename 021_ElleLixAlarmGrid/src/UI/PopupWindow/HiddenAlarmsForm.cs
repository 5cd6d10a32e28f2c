/*
 * Lists the hide rules kept in the grid control's UI context and lets the user remove selected
 * ones so their alarms show again. On load BindHiddenAlarms turns each rule into a row whose Tag
 * holds the rule's Item and whose sub-items hold its other fields in a fixed column order. Unhide
 * rebuilds a rule from each selected row, removes the first matching stored rule for each, writes
 * the list back under the same context key, asks the grid to rebind with RebindForHide, and
 * refreshes the list. BindHiddenAlarms and DeleteSelectedHideRules must agree on that sub-item
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    /// <summary>
    /// HiddenAlarmsForm
    /// </summary>
    public partial class HiddenAlarmsForm : BaseForm
    {
        #region Constructors
        private HiddenAlarmsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor of HiddenAlarmsForm
        /// </summary>
        /// <param name="controlGrid"></param>
        public HiddenAlarmsForm(Grid.AlarmClient controlGrid)
        {
            InitializeComponent();
            // GridControl is set after InitializeComponent; the Load handler reads its UI context,
            // so it has to be set before the form is shown.
            this.GridControl = controlGrid;
        }
        #endregion

        #region Event handles
        /// <summary>
        /// Hidden Alarms Form Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HiddenAlarmsForm_Load(object sender, EventArgs e)
        {
            BindHiddenAlarms();
        }

        /// <summary>
        /// Close Hidden Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Show the selected alarms
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnhide_Click(object sender, EventArgs e)
        {
            if (!BeginHidingProcess())
            {
                return;
            }
            // The stored list is updated before RebindForHide so the grid works from the reduced
            // rule set, and the list view is then rebuilt from the same data.
            DeleteSelectedHideRules();

            GridControl.RebindForHide();
            this.BindHiddenAlarms();
        }

        private void DeleteSelectedHideRules()
        {
            List<HideRule> selecedHideRuleList = new List<HideRule>();
            foreach (ListViewItem item in lvHiden.SelectedItems)
            {
                HideRule hideRule = new HideRule();
                // Item comes from the Tag, not the row text, because the row text shows a
                // localized label chosen by GetHideType.
                hideRule.Item = item.Tag.ToString();
                hideRule.Node = item.SubItems[1].Text;
                hideRule.Provider = item.SubItems[2].Text;
                hideRule.Group = item.SubItems[3].Text;
                // An empty priority cell, as written for Group rules, is read back as 0; any other
                // text is parsed as an integer, so "3" gives 3.
                hideRule.FromPriority = item.SubItems[4].Text.Equals("") ? 0 : int.Parse(item.SubItems[4].Text);
                hideRule.ToPriority = item.SubItems[5].Text.Equals("") ? 0 : int.Parse(item.SubItems[5].Text);
                hideRule.Name = item.SubItems[6].Text;
                hideRule.Class = item.SubItems[7].Text;
                hideRule.Type = item.SubItems[8].Text;
                hideRule.AlarmID = item.SubItems[9].Text;
                selecedHideRuleList.Add(hideRule);
            }
            List<HideRule> hideRuleList = GridControl.UIContext.GetParameter(ContextKey.HideRule.ToString())
                as List<HideRule>;
            // With no stored list an empty one is used, so nothing is removed and an empty list is
            // written to the context.
            if (hideRuleList == null)
            {
                hideRuleList = new List<HideRule>();
            }

            ExcludeSelectedHideRules(selecedHideRuleList, hideRuleList);

            GridControl.UIContext.AddParameter(ContextKey.HideRule.ToString(), hideRuleList);
        }

        /// <summary>
        /// Enalbe or disable unhide button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvHiden_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (lvHiden.SelectedItems.Count == 0)
            {
                btnUnhide.Enabled = false;
            }
            else
            {
                btnUnhide.Enabled = true;
            }
        }
        #endregion

        #region Private Methods

        private void BindHiddenAlarms()
        {
            this.lvHiden.Items.Clear();

            List<HideRule> hideRules = this.GridControl.UIContext.GetParameter(ContextKey.HideRule.ToString())
                as List<HideRule>;
            if (hideRules == null)
            {
                return;
            }

            foreach (HideRule hr in hideRules)
            {
                // Image index 0 is the single image in imageList1; the text passed here is
                // replaced two lines later by the label from GetHideType.
                ListViewItem li = new ListViewItem(hr.Item, 0);
                li.Tag = hr.Item;
                li.Text = GetHideType(hr.Item);
                li.SubItems.Add(hr.Node);
                li.SubItems.Add(hr.Provider);
                li.SubItems.Add(hr.Group);
                // Group rules get blank priority cells, which DeleteSelectedHideRules reads back
                // as 0; two cells are still added so the later columns keep their positions.
                if (!hr.Item.Equals(HideRuleType.Group.ToString()))
                {
                    li.SubItems.Add(hr.FromPriority.ToString());
                    li.SubItems.Add(hr.ToPriority.ToString());
                }
                else
                {
                    li.SubItems.Add("");
                    li.SubItems.Add("");
                }

                li.SubItems.Add(hr.Name);
                li.SubItems.Add(hr.Class);
                li.SubItems.Add(hr.Type);
                li.SubItems.Add(hr.AlarmID);
                this.lvHiden.Items.Add(li);


            }
            // Selecting the first row raises ItemSelectionChanged, which keeps Unhide enabled; an
            // empty list leaves it disabled.
            if (this.lvHiden.Items.Count == 0)
            {
                this.btnUnhide.Enabled = false;
            }
            else
            {
                this.btnUnhide.Enabled = true;
                this.lvHiden.Select();
                lvHiden.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Compares the rule's Item with the HideRuleType names ignoring case and returns the text
        /// of the matching label, so the labels supply the shown wording; an unknown type gives an
        /// empty string.
        /// </summary>
        private string GetHideType(string type)
        {
            string retVal = "";
            type = type.ToLower();
            if (type == HideRuleType.Group.ToString().ToLower())
            {
                retVal = lblGroup.Text;
            }
            else if (type == HideRuleType.Priority.ToString().ToLower())
            {
                retVal = lblPriority.Text;
            }
            else if (type == HideRuleType.Record.ToString().ToLower())
            {
                retVal = lblRecord.Text;
            }
            else if (type == HideRuleType.Tag.ToString().ToLower())
            {
                retVal = lblTag.Text;
            }
            return retVal;
        }

        private bool BeginHidingProcess()
        {
            if (this.lvHiden.SelectedItems.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// remove selected hidden items
        /// </summary>
        /// <param name="selectedHideRuleList"></param>
        /// <param name="hideRuleList"></param>
        private void ExcludeSelectedHideRules(List<HideRule> selectedHideRuleList,
            List<HideRule> hideRuleList)
        {
            // Matches are collected first and removed afterwards, because removing from
            // hideRuleList inside its own foreach would end the enumeration with an exception.
            List<HideRule> removedHideruleList = new List<HideRule>();
            foreach (HideRule selectedHideRule in selectedHideRuleList)
            {
                foreach (HideRule hideRule in hideRuleList)
                {
                    // String fields match ignoring case and both priorities must be equal; for
                    // each selected rule only the first matching stored rule is taken, so any
                    // further identical stored rules stay in the list.
                    if (hideRule.Item.ToLower().Equals(selectedHideRule.Item.ToLower()) &&
                        hideRule.Provider.ToLower().Equals(selectedHideRule.Provider.ToLower()) &&
                        hideRule.Group.ToLower().Equals(selectedHideRule.Group.ToLower()) &&
                        hideRule.FromPriority == selectedHideRule.FromPriority &&
                        hideRule.ToPriority == selectedHideRule.ToPriority &&
                        hideRule.Name.ToLower().Equals(selectedHideRule.Name.ToLower()) &&
                        hideRule.Class.ToLower().Equals(selectedHideRule.Class.ToLower()) &&
                        hideRule.Type.ToLower().Equals(selectedHideRule.Type.ToLower()) &&
                        hideRule.AlarmID.ToLower().Equals(selectedHideRule.AlarmID.ToLower()) &&
                        hideRule.Node.ToLower().Equals(selectedHideRule.Node.ToLower()))
                    {
                        removedHideruleList.Add(hideRule);
                        break;
                    }
                }
            }
            foreach (HideRule hiderule in removedHideruleList)
            {
                hideRuleList.Remove(hiderule);
            }
        }
        #endregion

    }
}
