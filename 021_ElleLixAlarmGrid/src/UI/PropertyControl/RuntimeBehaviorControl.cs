/*
 * Edits the runtime behaviour settings of an alarm grid held as an AlarmClient. LoadData copies
 * the grid's flags, row selection, auto-resume duration, acknowledge-signature priority range and
 * context-menu switches into check boxes, list views, a combo and text boxes. SaveData builds a
 * RuntimeBehaviorProperty from those controls and assigns it to the grid. Context-menu switches
 * are matched to ContextMenu properties by reflection, using each control's Tag string as the
 * property name. Validate checks the text inputs, records the outcome for HasErrors and colours
 * the failing box. The ShowHeading and ShowGrid handlers also keep a temporary
 * RuntimeBehaviorProperty in the grid's UIContext up to date before anything is committed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;

using ElleLix.Visualization.GraphicLibraryPublic;

using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.CommonControl;
using ElleLix.AlarmGrid.Entity.Configuration;
using ContextMenu = ElleLix.AlarmGrid.UI.Grid.Properties.ContextMenu;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
	internal partial class RuntimeBehaviorControl : UserControl, IBaseControl, ICustomConfigurationControl
	{
        #region constant

        /// <summary>
        /// Indices of cmbRowSelection's three resource-loaded items, in the order they are added.
        /// LoadRowSelection, SaveRowSelection and SaveData map them to the strings "No", "Single"
        /// and "Multiple".
        /// </summary>
        private const int ROW_SELECTION_NO = 0;
        private const int ROW_SELECTION_SINGLE = 1;
        private const int ROW_SELECTION_MULTIPLE = 2;
        #endregion

        #region private attribute
        /// <summary>
        /// Starts true and is returned by ValidationResult. The outcome of Validate is kept
        /// separately in m_haserror.
        /// </summary>
        private bool m_validationResult = true;
        /// <summary>
        /// Reused by every SaveData call: its fields are overwritten and the same instance is
        /// assigned to the grid each time.
        /// </summary>
        private RuntimeBehaviorProperty m_RuntimeBehaviorProperty = new RuntimeBehaviorProperty();
        /// <summary>
        /// Becomes true at the end of the first LoadData and stays true. The ItemChecked handlers
        /// of lstAct and lstHide only force an item back on after this, so an all-unchecked state
        /// produced while values are being loaded is left as it is.
        /// </summary>
        private bool m_isLoadedData = false;
        /// <summary>
        /// The grid being edited. GridControl reads and writes it, and the load, save and handler
        /// code dereferences it, so it must be set before LoadData runs.
        /// </summary>
        private ElleLix.AlarmGrid.UI.Grid.AlarmClient m_gridControl;
        /// <summary>
        /// Result of the last Validate call, exposed through HasErrors. It stays false until
        /// Validate finds a problem.
        /// </summary>
        bool m_haserror;

        #endregion

        #region constructor

        /// <summary>
        /// Leaves the grid null. Loading happens later, when GridControl is assigned a non-null
        /// value.
        /// </summary>
        public RuntimeBehaviorControl()
        {
            InitializeComponent();
            // InitListViewItems reads its texts from lblResources, which InitializeComponent
            // fills, so it must run second.
            InitListViewItems();
        }

        public RuntimeBehaviorControl(ElleLix.AlarmGrid.UI.Grid.AlarmClient alarmControlGrid)
        {
            // The field is assigned directly rather than through GridControl, so LoadData is not
            // triggered by this constructor.
            m_gridControl = alarmControlGrid;
            InitializeComponent();
            InitListViewItems();
        }

        /// <summary>
        /// Builds the 22 list-view items, plus the texts, tags and default states of checkBox1 to
        /// checkBox11, from the 22 strings in lblResources. Strings 0–4 label lstAct's items, 5–15
        /// label checkBox1–11 and listViewItem6–16, and 16–21 label lstHide's items. Each Tag names
        /// a bool property of ContextMenu that LoadData and SaveData read and write by reflection,
        /// so a tag must match a property name exactly. Adding or removing a lblResources string
        /// shifts every later index.
        /// </summary>
        private void InitListViewItems()
        {
            #region lstAct Object

            // Every item uses image index -1, window colours and the same font. Indexing up to
            // Items[21] requires lblResources to hold at least 22 entries.
            this.listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[0].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[1].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[2].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[3].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[4].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[5].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[6].ToString() }, -1, Color.Black, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[7].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[8].ToString() }, -1, Color.Black, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[9].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[10].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[11].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[12].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[13].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[14].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[15].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[16].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[17].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[18].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[19].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[20].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] { this.lblResources.Items[21].ToString() }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));

            this.listViewItem1.Checked = true;
            // checkBox1 to checkBox11 take strings 5 to 15, the same strings used by listViewItem6
            // to listViewItem16.
            this.checkBox1.Text = this.lblResources.Items[5].ToString();
            // checkBox2 and checkBox4 get trailing spaces and a right-aligned arrow image. Their
            // handlers are the ones that enable lstAct and lstHide.
            this.checkBox2.Text = this.lblResources.Items[6].ToString() + "   ";
            this.checkBox2.Image = global::ElleLix.AlarmGrid.Properties.Resources.RightArrow;
            this.checkBox2.ImageAlign = ContentAlignment.MiddleRight;
            this.checkBox3.Text = this.lblResources.Items[7].ToString();
            this.checkBox4.Text = this.lblResources.Items[8].ToString() + "   ";
            this.checkBox4.Image = global::ElleLix.AlarmGrid.Properties.Resources.RightArrow;
            this.checkBox4.ImageAlign = ContentAlignment.MiddleRight;
            this.checkBox5.Text = this.lblResources.Items[9].ToString();
            this.checkBox6.Text = this.lblResources.Items[10].ToString();
            this.checkBox7.Text = this.lblResources.Items[11].ToString();
            this.checkBox8.Text = this.lblResources.Items[12].ToString();
            this.checkBox9.Text = this.lblResources.Items[13].ToString();
            this.checkBox10.Text = this.lblResources.Items[14].ToString();
            this.checkBox11.Text = this.lblResources.Items[15].ToString();

            // All eleven boxes start checked. LoadData then replaces these defaults with the
            // values in the grid's ContextMenu.
            this.checkBox1.Checked = true;
            this.checkBox2.Checked = true;
            this.checkBox3.Checked = true;
            this.checkBox4.Checked = true;
            this.checkBox5.Checked = true;
            this.checkBox6.Checked = true;
            this.checkBox7.Checked = true;
            this.checkBox8.Checked = true;
            this.checkBox9.Checked = true;
            this.checkBox10.Checked = true;
            this.checkBox11.Checked = true;

            // Tags are ContextMenu property names. SetCheckBoxValue and SaveCheckBoxValue look
            // them up with Type.GetProperty, which matches case-sensitively, and throw
            // ContextMenuException when no property has that name.
            this.checkBox1.Tag = "AckSelected";
            this.checkBox2.Tag = "AckOthers";
            this.checkBox3.Tag = "HideSelected";
            this.checkBox4.Tag = "HideOthers";
            this.checkBox5.Tag = "Hidden";
            this.checkBox6.Tag = "Sort";
            this.checkBox7.Tag = "Favorites";
            this.checkBox8.Tag = "Freeze";
            this.checkBox9.Tag = "Statistics";
            this.checkBox10.Tag = "Requery";
            this.checkBox11.Tag = "Reset";


            // The five lstAct items carry the tags AckAll, AckVisible, AckSelectedGroups,
            // AckSelectedTags and AckSelectedPriorities.
            this.listViewItem1.Checked = true;
            this.listViewItem1.StateImageIndex = 1;
            this.listViewItem1.Tag = "AckAll";
            this.listViewItem2.Checked = true;
            this.listViewItem2.StateImageIndex = 1;
            this.listViewItem2.Tag = "AckVisible";
            this.listViewItem3.Checked = true;
            this.listViewItem3.StateImageIndex = 1;
            this.listViewItem3.Tag = "AckSelectedGroups";
            this.listViewItem4.Checked = true;
            this.listViewItem4.StateImageIndex = 1;
            this.listViewItem4.Tag = "AckSelectedTags";
            this.listViewItem5.Checked = true;
            this.listViewItem5.StateImageIndex = 1;
            this.listViewItem5.Tag = "AckSelectedPriorities";
            // Only listViewItem1–5 go into lstAct. The order here is the order in which LoadData
            // and SaveData visit them.
            this.lstAct.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            this.listViewItem1,
        this.listViewItem2,
        this.listViewItem3,
        this.listViewItem4,
        this.listViewItem5});

            #endregion

            #region contextMenuActList
            // listViewItem6 to listViewItem16 carry the same tags as checkBox1 to checkBox11.
            // LoadData and SaveData only visit items that have been added to lstAct or lstHide.
            this.listViewItem6.Checked = true;
            this.listViewItem6.StateImageIndex = 1;
            this.listViewItem6.Tag = "AckSelected";
            this.listViewItem7.Checked = true;
            this.listViewItem7.StateImageIndex = 1;
            this.listViewItem7.Tag = "AckOthers";
            this.listViewItem8.Checked = true;
            this.listViewItem8.StateImageIndex = 1;
            this.listViewItem8.Tag = "HideSelected";
            this.listViewItem9.Checked = true;
            this.listViewItem9.StateImageIndex = 1;
            this.listViewItem9.Tag = "HideOthers";
            this.listViewItem10.Checked = true;
            this.listViewItem10.StateImageIndex = 1;
            this.listViewItem10.Tag = "Hidden";
            this.listViewItem11.Checked = true;
            this.listViewItem11.StateImageIndex = 1;
            this.listViewItem11.Tag = "Sort";
            this.listViewItem12.Checked = true;
            this.listViewItem12.StateImageIndex = 1;
            this.listViewItem12.Tag = "Favorites";
            this.listViewItem13.Checked = true;
            this.listViewItem13.StateImageIndex = 1;
            this.listViewItem13.Tag = "Freeze";
            this.listViewItem14.Checked = true;
            this.listViewItem14.StateImageIndex = 1;
            this.listViewItem14.Tag = "Statistics";
            this.listViewItem15.Checked = true;
            this.listViewItem15.StateImageIndex = 1;
            this.listViewItem15.Tag = "Requery";
            this.listViewItem16.Checked = true;
            this.listViewItem16.StateImageIndex = 1;
            this.listViewItem16.Tag = "Reset";
            #endregion

            #region contextMenuHideList
            // The six lstHide items. As with lstAct, each tag must name a bool ContextMenu
            // property.
            this.listViewItem17.Checked = true;
            this.listViewItem17.StateImageIndex = 1;
            this.listViewItem17.Tag = "HideAll";
            this.listViewItem18.Checked = true;
            this.listViewItem18.StateImageIndex = 1;
            this.listViewItem18.Tag = "HideVisible";
            this.listViewItem19.Checked = true;
            this.listViewItem19.StateImageIndex = 1;
            this.listViewItem19.Tag = "HideSelectedGroups";
            this.listViewItem20.Checked = true;
            this.listViewItem20.StateImageIndex = 1;
            this.listViewItem20.Tag = "HideSelectedTags";
            this.listViewItem21.Checked = true;
            this.listViewItem21.StateImageIndex = 1;
            this.listViewItem21.Tag = "HideSelectedPriorities";
            this.listViewItem22.Checked = true;
            this.listViewItem22.StateImageIndex = 1;
            this.listViewItem22.Tag = "UnhideAll";

            // lstHide gets listViewItem17 to listViewItem22, so it has six entries where lstAct
            // has five.
            this.lstHide.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            this.listViewItem17,
            this.listViewItem18,
            this.listViewItem19,
            this.listViewItem20,
            this.listViewItem21,
            this.listViewItem22
            });
            #endregion


        }

        #endregion

        #region Load/Save Check box Items Value

        #region Load/Save Shared functions
        /// <summary>
        /// Copies the grid's plain flags, no-records message, row selection, auto-resume and
        /// acknowledge-signature settings into the controls. Setting Checked raises CheckedChanged
        /// only when the value actually changes, so handlers such as
        /// chkShowContextMenu_CheckedChanged and chkAutoResumeAfter_CheckedChanged run here only
        /// for settings that differ from the current control state.
        /// </summary>
        private void LoadCheckBoxItemsValue()
        {
            this.chkShowHeading.Checked = GridControl.ShowHeading;
            this.chkShowStatusBar.Checked = GridControl.ShowStatusBar;
            this.chkShowGrid.Checked = GridControl.ShowGrid;
            this.chkShowCustomNoRecordsMessage.Checked = GridControl.NoRecordsMessage.Enabled;
            this.txtNoRecordsMessage.Text = GridControl.NoRecordsMessage.Message;
            this.chkShowContextMenu.Checked = GridControl.ShowContextMenu;
            this.chkQueryOnStartup.Checked = GridControl.QueryStartup;
            this.chkHideErrorsandWarnings.Checked = GridControl.HideErrors;
            this.chkEnableRetainHidden.Checked = GridControl.RetainHidden;
            this.chkAutoScrolltoNewAlarms.Checked = GridControl.AutoScroll;
            // Row selection, auto-resume and signature each need their own mapping or ordering of
            // steps, so they are delegated to helpers.
            this.LoadRowSelection();
            this.chkAllowColumnResizing.Checked = GridControl.AllowColumnResize;
            this.LoadAutoResume();
            this.LoadRequireACKSignature();
        }

        /// <summary>
        /// Writes the plain flags, message, row selection, column resizing and auto-resume straight
        /// back onto the grid's properties. Unlike SaveData, it builds no RuntimeBehaviorProperty
        /// and leaves the context menu and the acknowledge-signature settings untouched.
        /// </summary>
        private void SaveCheckBoxItemsValue()
        {
            GridControl.ShowHeading = this.chkShowHeading.Checked;
            GridControl.ShowStatusBar = this.chkShowStatusBar.Checked;
            GridControl.ShowGrid = this.chkShowGrid.Checked;
            GridControl.NoRecordsMessage.Enabled = this.chkShowCustomNoRecordsMessage.Checked;
            GridControl.NoRecordsMessage.Message = this.txtNoRecordsMessage.Text;
            GridControl.ShowContextMenu = this.chkShowContextMenu.Checked;
            GridControl.QueryStartup = this.chkQueryOnStartup.Checked;
            GridControl.HideErrors = this.chkHideErrorsandWarnings.Checked;
            GridControl.RetainHidden = this.chkEnableRetainHidden.Checked;
            GridControl.AutoScroll = this.chkAutoScrolltoNewAlarms.Checked;
            this.SaveRowSelection();
            GridControl.AllowColumnResize = this.chkAllowColumnResizing.Checked;
            this.SaveAutoResume();
        }

        /// <summary>
        /// Any value other than "No" or "Single" selects Multiple. That includes null and a
        /// different case such as "single", since the comparison is case-sensitive.
        /// </summary>
        private void LoadRowSelection()
        {
            if (GridControl.RowSelection == "No")
            {
                this.cmbRowSelection.SelectedIndex = ROW_SELECTION_NO;
                return;
            }

            if (GridControl.RowSelection == "Single")
            {
                this.cmbRowSelection.SelectedIndex = ROW_SELECTION_SINGLE;
                return;
            }

            this.cmbRowSelection.SelectedIndex = ROW_SELECTION_MULTIPLE;
        }

        /// <summary>
        /// Index 0 gives "No", index 1 gives "Single", and anything else gives "Multiple",
        /// including -1 when nothing is selected. SaveData uses its own mapping, in which the
        /// fallback is "Single" instead.
        /// </summary>
        private void SaveRowSelection()
        {
            if (this.cmbRowSelection.SelectedIndex == ROW_SELECTION_NO)
            {
                GridControl.RowSelection = "No";
                return;
            }

            if (this.cmbRowSelection.SelectedIndex == ROW_SELECTION_SINGLE)
            {
                GridControl.RowSelection = "Single";
                return;
            }

            GridControl.RowSelection = "Multiple"; //Default
        }

        /// <summary>
        /// Rebuilds the check box and seconds box from the stored duration, where 0 means off and
        /// -1 means on with 0 seconds. SaveData writes -1 when the box is checked with 0. For
        /// example, 30 gives checked and "30", and -1 gives checked and "0". A value of 0 gives
        /// unchecked, unless AutoResumeDurationInternal is -1, in which case the box is checked and
        /// shows "0".
        /// </summary>
        private void LoadAutoResume()
        {
            if (GridControl.AutoResumeDuration == 0)
            {
                // If the box was checked, clearing it runs chkAutoResumeAfter_CheckedChanged,
                // which disables txtSeconds and writes "0". The text assigned afterwards then
                // takes effect.
                this.chkAutoResumeAfter.Checked = false;
                if (GridControl.AutoResumeDurationInternal == -1)
                {
                    // Re-checking re-enables txtSeconds through the handler before the text is
                    // set.
                    this.chkAutoResumeAfter.Checked = true;
                    this.txtSeconds.Text = "0";
                }
                else
                {
                    this.txtSeconds.Text = GridControl.AutoResumeDuration.ToString();
                }
            }
            else
            {
                this.chkAutoResumeAfter.Checked = true;
                if (GridControl.AutoResumeDuration == -1)
                {
                    this.txtSeconds.Text = "0";

                }
                else
                {
                    this.txtSeconds.Text = GridControl.AutoResumeDuration.ToString();
                }
            }
        }

        /// <summary>
        /// 设置”需要报警签名”的复选框值
        /// Require Alarm Signature
        /// </summary>
        private void LoadRequireACKSignature()
        {
            // The check box is set before the priorities because its handler resets the texts to
            // "1" and "999" when it becomes unchecked. Loading the priorities afterwards keeps the
            // grid's stored values.
            if (GridControl.AckSignature.Required == true)
            {
                this.chkRequiresACKSignature.Checked = true;
            }
            else
            {
                this.chkRequiresACKSignature.Checked = false;
            }
            // MinPriority and MaxPriority are shown as stored even when no signature is required.
            // Validate and SaveData later parse these texts.
            this.txtFromPriority.Text = GridControl.AckSignature.MinPriority.ToString();
            this.txtToPriority.Text = GridControl.AckSignature.MaxPriority.ToString();
        }

        /// <summary>
        /// Unchecked stores 0. Checked stores the parsed seconds, so "0" stays 0 here, whereas
        /// SaveData turns a checked 0 into -1.
        /// </summary>
        private void SaveAutoResume()
        {
            if (!this.chkAutoResumeAfter.Checked)
            {
                GridControl.AutoResumeDuration = 0;
                return;
            }
            GridControl.AutoResumeDuration = int.Parse(this.txtSeconds.Text);
        }

        #endregion

        #endregion


        /// <summary>
        /// 对于Runtime Behavior中的输入框做数据有效性校验
        /// </summary>
        private bool ValidateAlarmGridItemSettings()
        {
            // Stops at the first failing check and shows a message box for it, so only one error
            // is reported per call. The checks run in order: auto-resume format, upper bound, then
            // custom message.
            if (!AutoResumeSecond(this.txtSeconds.Text, this.chkAutoResumeAfter.Checked))
            {
                string strErr = "Error_Larger";
                MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage(strErr, "The value for Auto Resume", 0));
                return false;
            }
            // Together with the format check, seconds from 0 to 9999 pass. For example, 10000 is
            // rejected here.
            if (int.Parse(this.txtSeconds.Text) > 9999)
            {
                MessageUtil.DisplayErrorMessage("Auto Resume Value must be between 1 and 9999");
                return false;
            }
            // Text made only of whitespace counts as empty when the custom message is shown.
            if (!CustomMessage(this.txtNoRecordsMessage.Text, this.chkShowCustomNoRecordsMessage.Checked))
            {
                string strErr = "Error_EmptyString";
                MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage(strErr, "Custom message"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证Auto Resume输入框数据是否合法
        /// </summary>
        public static bool AutoResumeSecond(string second, bool AutoResumeChecked)
        {
            // When auto-resume is off the text is not examined, so any content passes.
            if (!AutoResumeChecked)
            {
                return true;
            }

            int iResult = 0;
            // Passes only when IsInteger reports an integer and that value is at least 0. For
            // example, "45" passes and "-5" fails.
            if (StringUtil.IsInteger(second, out iResult) && iResult >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates one priority text. It passes unconditionally when no signature is required,
        /// and otherwise only for an integer greater than 0, so "0" fails here although
        /// AutoResumeSecond would accept it. The From-not-above-To rule is checked separately in
        /// Validate.
        /// </summary>
        public static bool CheckRequiresACKSignature(string strPriority, bool bRequiresACKSignature)
        {
            if (!bRequiresACKSignature)
            {
                return true;
            }
            int iResult = 0;
            if (StringUtil.IsInteger(strPriority, out iResult) && iResult > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overload that treats auto-resume as enabled, so the text is always checked.
        /// </summary>
        public static bool AutoResumeSecond(string second)
        {
            return AutoResumeSecond(second, true);
        }

        /// <summary>
        /// Returns false only when the message is shown and is empty once trimmed. A hidden message
        /// may be blank.
        /// </summary>
        public static bool CustomMessage(string message, bool showCustomMessage)
        {
            if (showCustomMessage && message.Trim() == string.Empty)
            {
                return false;
            }
            return true;
        }

        private void lstContextMenu_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // A null sender or an untagged item returns early. Otherwise only the AckOthers and
            // HideOthers tags are acted on; any other tag is ignored.
            if (sender == null || e.Item.Tag == null)
            {
                return;
            }

            string sTag = e.Item.Tag.ToString();
            if (sTag == "AckOthers")
            {
                this.AckOtherCheckedChange(e.Item.Checked);
            }
            if (sTag == "HideOthers")
            {
                this.HideOthersCheckedChanged(e.Item.Checked);
            }

        }

        private void AckOtherCheckedChange(bool checkStatus)
        {
            // The bool is stored in lstAct.Tag before Enabled changes, because
            // lstAct_EnabledChanged reads that tag to decide whether the list may stay enabled.
            this.lstAct.Tag = checkStatus;
            this.lstAct.Enabled = checkStatus;
        }

        private void HideOthersCheckedChanged(bool checkStatus)
        {
            // Same pairing for lstHide, read by lstHide_EnabledChanged.
            this.lstHide.Tag = checkStatus;
            this.lstHide.Enabled = checkStatus;
        }

        private void RuntimeBehaviorControl_Load(object sender, EventArgs e)
        {
        }

        private bool ValidateItems()
        {
            return ValidateAlarmGridItemSettings();
        }

        #region IBaseControl Members
        public void LoadData()
        {
            // Order matters. The plain settings load first, then the eleven check boxes from the
            // grid's ContextMenu, then the list tags and enabled states from checkBox2 and
            // checkBox4, then the list items. m_isLoadedData is set only after all of these, and a
            // fresh temporary RuntimeBehaviorProperty then replaces whatever the handlers stored
            // in UIContext while loading.
            this.LoadCheckBoxItemsValue();

            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox1);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox2);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox3);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox4);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox5);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox6);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox7);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox8);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox9);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox10);
            SetCheckBoxValue(GridControl.ContextMenu, this.checkBox11);

            // CheckedChanged does not fire when a value is unchanged, so these explicit calls make
            // the list tags and enabled states match the loaded check boxes.
            this.AckOtherCheckedChange(this.checkBox2.Checked);
            this.HideOthersCheckedChanged(this.checkBox4.Checked);

            foreach (ListViewItem item in this.lstAct.Items)
            {
                SetListViewItemValue2(GridControl.ContextMenu, item);
            }

            foreach (ListViewItem item in this.lstHide.Items)
            {
                SetListViewItemValue2(GridControl.ContextMenu, item);
            }

            m_isLoadedData = true;

            // Seeds the shared temporary entry under TempRuntimeBehaviorsEntity with the grid's
            // current ShowHeading and ShowGrid. chkShowHeading_CheckedChanged and
            // chkShowGrid_CheckedChanged update it as the user edits.
            RuntimeBehaviorProperty runtimeBehaviorProperty = new RuntimeBehaviorProperty();
            runtimeBehaviorProperty.ShowHeading = m_gridControl.ShowHeading;
            runtimeBehaviorProperty.ShowGrid = m_gridControl.ShowGrid;
            GridControl.UIContext.AddParameter(ContextKey.TempRuntimeBehaviorsEntity.ToString(), runtimeBehaviorProperty);
        }

        public bool ValidationResult
        {
            get { return m_validationResult; }
        }
        #endregion

        #region event handler
        private void txtSeconds_TextChanged(object sender, EventArgs e)
        {

        }
        private void chkAutoResumeAfter_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling auto-resume also writes "0", so Validate and SaveData can parse the box
            // even though SaveData stores 0 for an unchecked box regardless.
            this.txtSeconds.Enabled = this.chkAutoResumeAfter.Checked;
            if (!this.chkAutoResumeAfter.Checked)
            {
                this.txtSeconds.Text = "0";
            }
        }

        private void chkShowCustomNoRecordsMessage_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state changes. The typed message is kept and SaveData still saves
            // it when the box is unchecked.
            this.txtNoRecordsMessage.Enabled = this.chkShowCustomNoRecordsMessage.Checked;
        }

        #endregion

        #region 过渡代码

        /// <summary>
        /// Reads the ContextMenu property named by the box's Tag and copies it to the box. It
        /// throws ContextMenuException when the box or its tag is null, when no public property has
        /// that name, or when the value read is not a bool.
        /// </summary>
        private void SetCheckBoxValue(ContextMenu contextMenu, CheckBox cb)
        {
            if (cb == null || cb.Tag == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_SET_ITEM"));
            }

            Type type = contextMenu.GetType();
            PropertyInfo pinfo = type.GetProperty(cb.Tag.ToString());
            if (pinfo == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_FIND_PROPERTY"));
            }

            object result = pinfo.GetValue(contextMenu, null);
            if (result is bool)
            {
                cb.Checked = (bool)result;
                return;
            }
            throw new ContextMenuException(StringUtil.GetErrorMessage("PROPERTY_BOOLEAN_TYPE_ERROR"));
        }

        /// <summary>
        /// Same lookup as SetCheckBoxValue, applied to a list-view item's Tag and Checked state.
        /// </summary>
        private void SetListViewItemValue2(ContextMenu contextMenu, ListViewItem item)
        {
            if (item == null || item.Tag == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_SET_ITEM"));
            }

            Type type = contextMenu.GetType();
            PropertyInfo pinfo = type.GetProperty(item.Tag.ToString());
            if (pinfo == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_FIND_PROPERTY"));
            }

            object result = pinfo.GetValue(contextMenu, null);
            if (result is bool)
            {
                item.Checked = (bool)result;
                return;
            }

            throw new ContextMenuException(StringUtil.GetErrorMessage("PROPERTY_BOOLEAN_TYPE_ERROR"));
        }

        /// <summary>
        /// Writes the box's Checked value into the ContextMenu property named by its Tag.
        /// PropertyInfo.SetValue throws if that property cannot be set with a bool.
        /// </summary>
        private void SaveCheckBoxValue(ContextMenu contextMenu, CheckBox cb)
        {
            if (cb == null || cb.Tag == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_SET_ITEM"));
            }

            Type type = contextMenu.GetType();
            PropertyInfo pinfo = type.GetProperty(cb.Tag.ToString());
            if (pinfo == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_FIND_PROPERTY"));
            }
            pinfo.SetValue(contextMenu, cb.Checked, null);
        }

        /// <summary>
        /// List-view counterpart of SaveCheckBoxValue, writing the item's Checked value.
        /// </summary>
        private void SaveListViewItemValue2(ContextMenu contextMenu, ListViewItem item)
        {
            if (item == null || item.Tag == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_SET_ITEM"));
            }

            Type type = contextMenu.GetType();
            PropertyInfo pinfo = type.GetProperty(item.Tag.ToString());
            if (pinfo == null)
            {
                throw new ContextMenuException(StringUtil.GetErrorMessage("CANT_FIND_PROPERTY"));
            }

            pinfo.SetValue(contextMenu, item.Checked, null);
        }

        #endregion

        #region ICustomConfigurationControl Members

        /// <summary>
        /// Builds a whole RuntimeBehaviorProperty from the controls and assigns it to the grid in
        /// one step. int.Parse on the seconds and priority boxes throws FormatException if their
        /// text is not numeric; Validate checks those texts.
        /// </summary>
        public void SaveData()
        {
            // A new ContextMenu is filled from scratch. Only properties named by the eleven check
            // boxes and the eleven list items are set from the controls; any other property keeps
            // the value a new ContextMenu starts with.
            ContextMenu contextMenu = new ContextMenu();

            SaveCheckBoxValue(contextMenu, this.checkBox1);
            SaveCheckBoxValue(contextMenu, this.checkBox2);
            SaveCheckBoxValue(contextMenu, this.checkBox3);
            SaveCheckBoxValue(contextMenu, this.checkBox4);
            SaveCheckBoxValue(contextMenu, this.checkBox5);
            SaveCheckBoxValue(contextMenu, this.checkBox6);
            SaveCheckBoxValue(contextMenu, this.checkBox7);
            SaveCheckBoxValue(contextMenu, this.checkBox8);
            SaveCheckBoxValue(contextMenu, this.checkBox9);
            SaveCheckBoxValue(contextMenu, this.checkBox10);
            SaveCheckBoxValue(contextMenu, this.checkBox11);


            foreach (ListViewItem item in this.lstAct.Items)
            {
                SaveListViewItemValue2(contextMenu, item);
            }

            foreach (ListViewItem item in this.lstHide.Items)
            {
                SaveListViewItemValue2(contextMenu, item);
            }

            m_RuntimeBehaviorProperty.ContextMenu = contextMenu;

            m_RuntimeBehaviorProperty.ShowHeading = chkShowHeading.Checked;
            m_RuntimeBehaviorProperty.ShowStatusBar = chkShowStatusBar.Checked;
            m_RuntimeBehaviorProperty.ShowGrid = chkShowGrid.Checked;

            m_RuntimeBehaviorProperty.ShowMessage = chkShowCustomNoRecordsMessage.Checked;
            // The message text is saved even when the custom message is turned off.
            m_RuntimeBehaviorProperty.CustomMessage.CustomMessage = txtNoRecordsMessage.Text;

            m_RuntimeBehaviorProperty.ShowContextMenu = chkShowContextMenu.Checked;
            m_RuntimeBehaviorProperty.QueryStartup = chkQueryOnStartup.Checked;
            m_RuntimeBehaviorProperty.HideErrors = chkHideErrorsandWarnings.Checked;
            m_RuntimeBehaviorProperty.RetainHidden = chkEnableRetainHidden.Checked;
            m_RuntimeBehaviorProperty.AutoScroll = chkAutoScrolltoNewAlarms.Checked;
            // ShowRowHeader is set to false on every save, whatever its value was before.
            m_RuntimeBehaviorProperty.ShowRowHeader = false;
            // Index 0 gives "No" and index 2 gives "Multiple". Index 1, or -1 when nothing is
            // selected, gives "Single".
            if (this.cmbRowSelection.SelectedIndex == ROW_SELECTION_NO)
            {
                m_RuntimeBehaviorProperty.RowSelection = "No";
            }
            else if (this.cmbRowSelection.SelectedIndex == ROW_SELECTION_MULTIPLE)
            {
                m_RuntimeBehaviorProperty.RowSelection = "Multiple";
            }
            else
            {
                m_RuntimeBehaviorProperty.RowSelection = "Single";
            }

            m_RuntimeBehaviorProperty.AllowColumnResize = chkAllowColumnResizing.Checked;

            // Duration encoding: unchecked saves 0, checked with 0 seconds saves -1, and checked
            // with, for example, 120 saves 120. LoadAutoResume reads -1 back as checked with "0".
            if (!this.chkAutoResumeAfter.Checked)
            {
                m_RuntimeBehaviorProperty.AutoResumeDuration = 0;
            }
            else
            {
                m_RuntimeBehaviorProperty.AutoResumeDuration = int.Parse(this.txtSeconds.Text);
                if (m_RuntimeBehaviorProperty.AutoResumeDuration == 0) //如果为0，则设置为“”不停止“”这一定义
                {
                    m_RuntimeBehaviorProperty.AutoResumeDuration = -1;
                }
            }

            // Priorities are saved whether or not a signature is required. When the box is
            // unchecked, its handler has reset them to 1 and 999.
            m_RuntimeBehaviorProperty.RequiresACKSignature = this.chkRequiresACKSignature.Checked;
            m_RuntimeBehaviorProperty.FromPriority = int.Parse(this.txtFromPriority.Text);
            m_RuntimeBehaviorProperty.ToPriority = int.Parse(this.txtToPriority.Text);
            // An inverted range is replaced by the full range. For example, From 500 and To 100 is
            // saved as 1 to 999, while Validate flags the same input as an error.
            if (m_RuntimeBehaviorProperty.FromPriority > m_RuntimeBehaviorProperty.ToPriority)
            {
                m_RuntimeBehaviorProperty.FromPriority = 1;
                m_RuntimeBehaviorProperty.ToPriority = 999;
            }

            GridControl.RuntimeBehaviorProperty = m_RuntimeBehaviorProperty;
        }

        #endregion

        private void chkAllowRowSelection_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkShowContextMenu_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the panel and both lists together. Setting the lists' Enabled raises their
            // EnabledChanged handlers, which can switch a list back off when its AckOthers or
            // HideOthers box is unchecked.
            this.pnlContextMenu.Enabled = this.chkShowContextMenu.Checked;
            this.lstAct.Enabled = this.chkShowContextMenu.Checked;
            this.lstHide.Enabled = this.chkShowContextMenu.Checked;

        }

        private void lstAct_EnabledChanged(object sender, EventArgs e)
        {
            // A null Tag, as before LoadData has run, leaves the list as it was set. Otherwise the
            // list stays enabled only when its tag reads true and pnlContextMenu is enabled. For
            // example, showing the context menu sets Enabled to true; this handler sees a False
            // tag and sets it back to false. That raises the event once more, and it then stops
            // because the value no longer changes.
            if (this.lstAct.Tag == null)
            {
                return;
            }
            // bool.ToString gives "True" or "False", hence the lower-casing before the comparison.
            if (this.lstAct.Tag.ToString().ToLower() == "true" && this.pnlContextMenu.Enabled == true)
            {
                this.lstAct.Enabled = true;
            }
            else
            {
                this.lstAct.Enabled = false;
            }
        }

        private void lstHide_EnabledChanged(object sender, EventArgs e)
        {
            // Same rule for lstHide, driven by the tag that HideOthersCheckedChanged stores.
            if (this.lstHide.Tag == null)
            {
                return;
            }
            if (this.lstHide.Tag.ToString().ToLower() == "true" && this.pnlContextMenu.Enabled == true)
            {
                this.lstHide.Enabled = true;
            }
            else
            {
                this.lstHide.Enabled = false;
            }
        }

        private void lstAct_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            //Acknowledge All Items ListView的用户体验优化
            int iCheckedItemCount = 0;
            // Counts the checked items after each change. Once data is loaded, if the change left
            // none checked, the item just changed is checked again, so the user cannot clear the
            // last item. Setting e.Item.Checked raises ItemChecked again, which then finds one
            // checked item and does nothing.
            foreach (ListViewItem item in this.lstAct.Items)
            {
                if (item != null && item.Checked == true)
                {
                    ++iCheckedItemCount;
                }
            }
            // After InitializeComponent, pnlContextMenu holds the eleven check boxes and
            // lblResources, so the first condition holds once the control is built.
            if (this.pnlContextMenu.Controls.Count > 0 && iCheckedItemCount == 0 && m_isLoadedData == true)
            {
                e.Item.Checked = true;
            }
        }

        private void lstHide_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            //Hide All Items ListView的用户体验优化
            int iCheckedItemCount = 0;
            // Same at-least-one-checked rule for lstHide.
            foreach (ListViewItem item in this.lstHide.Items)
            {
                if (item != null && item.Checked == true)
                {
                    ++iCheckedItemCount;
                }
            }
            if (this.pnlContextMenu.Controls.Count > 0 && iCheckedItemCount == 0 && m_isLoadedData == true)
            {
                e.Item.Checked = true;
            }
        }

        public AlarmClient GridControl
        {
            get
            {
                // Assigning a non-null grid immediately reloads every control from it. Assigning
                // null only clears the field.
                return m_gridControl;
            }
            set
            {
                m_gridControl = value;
                if (value != null)
                {
                    this.LoadData();
                }
            }
        }

        public void Cancel()
        {
        }

        public void Clear()
        {
            // Discards unsaved edits by reloading every control from the grid.
            LoadData();
        }

        public void Commit()
        {
            // Committing means building and assigning a new RuntimeBehaviorProperty through
            // SaveData.
            SaveData();
        }

        public bool HasErrors
        {
            get { return m_haserror; }
        }

        public void Initialize(ICustomConfigurationSite editorSite)
        {
            // Loads the controls from the grid that GridControl already holds, so the grid must be
            // set before this call.
            this.LoadData();
        }

        public void UpdateThemeColors()
        {
        }

        public void Validate()
        {
            // Runs the checks in a fixed order and stops at the first failure, setting m_haserror
            // and colouring that box. The order is seconds format, seconds above 9999, blank
            // custom message, To priority, From priority, then From greater than To. For example,
            // with a signature required, From "20" and To "5" pass both positivity checks, then
            // fail the last one, which marks txtFromPriority.
            UIUtil.SetControlColor((Control)this.txtSeconds, false);
            UIUtil.SetControlColor((Control)this.txtNoRecordsMessage, false);
            if (!AutoResumeSecond(this.txtSeconds.Text, this.chkAutoResumeAfter.Checked))
            {
                m_haserror = true;
                UIUtil.SetControlColor((Control)this.txtSeconds, true);
                return;
            }
            // Same 0–9999 range as ValidateAlarmGridItemSettings, but reported by colour instead
            // of a message box.
            if (int.Parse(this.txtSeconds.Text) > 9999)
            {
                m_haserror = true;
                UIUtil.SetControlColor((Control)this.txtSeconds, true);
                return;
            }
            if (!CustomMessage(this.txtNoRecordsMessage.Text, this.chkShowCustomNoRecordsMessage.Checked))
            {
                m_haserror = true;
                UIUtil.SetControlColor((Control)this.txtNoRecordsMessage, true);
                return;
            }
            if (!CheckRequiresACKSignature(this.txtToPriority.Text, this.chkRequiresACKSignature.Checked))
            {
                m_haserror = true;
                UIUtil.SetControlColor((Control)this.txtToPriority, true);
                return;
            }
            if (!CheckRequiresACKSignature(this.txtFromPriority.Text, this.chkRequiresACKSignature.Checked))
            {
                m_haserror = true;
                UIUtil.SetControlColor((Control)this.txtFromPriority, true);
                return;
            }
            // This comparison runs even when no signature is required, so the range must be in
            // order in that case too; for example, 1 and 999 passes.
            if (int.Parse(this.txtFromPriority.Text) > int.Parse(this.txtToPriority.Text))
            {
                m_haserror = true;
                UIUtil.SetControlColor((Control)this.txtFromPriority, true);
                return;
            }
            // Cleared only when every check passes.
            m_haserror = false;
        }

        /// <summary>
        /// 获取临时RuntimeBehaviorProperty配置参数
        /// </summary>
        private RuntimeBehaviorProperty GetTempRuntimeBehaviorProperty()
        {
            // Returns the temporary entry stored under TempRuntimeBehaviorsEntity, or a new
            // default one when nothing is stored yet. This lets the handlers change one field and
            // write the object back.
            RuntimeBehaviorProperty runtimeBehaviorProperty = null;
            object objectRuntimeBehaviorProperty = m_gridControl.UIContext.GetParameter(ContextKey.TempRuntimeBehaviorsEntity.ToString());
            if (objectRuntimeBehaviorProperty == null)
            {
                runtimeBehaviorProperty = new RuntimeBehaviorProperty();
            }
            else
            {
                runtimeBehaviorProperty = objectRuntimeBehaviorProperty as RuntimeBehaviorProperty;
            }
            return runtimeBehaviorProperty;
        }

        private void chkShowHeading_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the heading flag into the temporary UIContext entry as soon as it changes,
            // before any commit. It also runs during LoadData when the loaded value differs from
            // the box.
            RuntimeBehaviorProperty runtimeBehaviorProperty = GetTempRuntimeBehaviorProperty();
            runtimeBehaviorProperty.ShowHeading = chkShowHeading.Checked;
            GridControl.UIContext.AddParameter(ContextKey.TempRuntimeBehaviorsEntity.ToString(), runtimeBehaviorProperty);
        }

        private void chkShowGrid_CheckedChanged(object sender, EventArgs e)
        {
            // Same as chkShowHeading_CheckedChanged, for ShowGrid.
            RuntimeBehaviorProperty runtimeBehaviorProperty = GetTempRuntimeBehaviorProperty();
            runtimeBehaviorProperty.ShowGrid = chkShowGrid.Checked;
            GridControl.UIContext.AddParameter(ContextKey.TempRuntimeBehaviorsEntity.ToString(), runtimeBehaviorProperty);
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // checkBox2 carries the AckOthers tag, so its state decides whether lstAct may be
            // enabled.
            this.AckOtherCheckedChange(this.checkBox2.Checked);
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            // checkBox4 carries the HideOthers tag and governs lstHide the same way.
            this.HideOthersCheckedChanged(this.checkBox4.Checked);
        }

        private void lstHide_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void chkRequiresACKSignature_CheckedChanged(object sender, EventArgs e)
        {
            // When no signature is required, the range boxes are disabled and reset to 1 and 999.
            // This is the same full range SaveData substitutes for an inverted range.
            this.txtFromPriority.Enabled = this.chkRequiresACKSignature.Checked;
            this.txtToPriority.Enabled = this.chkRequiresACKSignature.Checked;
            if (!this.chkRequiresACKSignature.Checked)
            {
                this.txtFromPriority.Text = "1";
                this.txtToPriority.Text = "999";
            }
        }
    }
}
