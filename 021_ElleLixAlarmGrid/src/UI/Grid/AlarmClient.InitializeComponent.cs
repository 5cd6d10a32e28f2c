/*
 * Builds the child controls: a grid filling the control with adding, deleting and editing turned
 * off, a status bar docked at the bottom, and a hidden no-items label; grid events are wired to
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ASB = ArchestrA.Security;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Log;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.UI.Shared.Context;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient : UserControl,
                                           IWellKnownClientControl,
                                           IRuntimeEvents,
                                           IExpressionDataChangeCallback,
                                           IUndoRedo
    {
        #region Initialize

        /// <summary>
        /// BeginInit and SuspendLayout hold off processing until all settings are made; EndInit and
        /// ResumeLayout(false) then apply them together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.grdFENTEVEX = new ElleLix.AlarmGrid.UI.Grid.FENTEVEXGrid();
            this.lblNoRecordMessage = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.staAlarmStatusBar = new ElleLix.AlarmGrid.UI.Grid.AlarmStatusBar();
            ((System.ComponentModel.ISupportInitialize)(this.grdFENTEVEX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // grdFENTEVEX
            // 
            appearance.BackColor = System.Drawing.SystemColors.Window;
            appearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.grdFENTEVEX.DisplayLayout.Appearance = appearance;
            this.grdFENTEVEX.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.grdFENTEVEX.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.grdFENTEVEX.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdFENTEVEX.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.grdFENTEVEX.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.grdFENTEVEX.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.grdFENTEVEX.DisplayLayout.MaxColScrollRegions = 1;
            this.grdFENTEVEX.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdFENTEVEX.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdFENTEVEX.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.grdFENTEVEX.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.grdFENTEVEX.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdFENTEVEX.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.grdFENTEVEX.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.grdFENTEVEX.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.grdFENTEVEX.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.grdFENTEVEX.DisplayLayout.Override.CellAppearance = appearance8;
            this.grdFENTEVEX.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.grdFENTEVEX.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance18.TextHAlignAsString = "Left";
            this.grdFENTEVEX.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.grdFENTEVEX.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.grdFENTEVEX.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.grdFENTEVEX.DisplayLayout.Override.RowAppearance = appearance19;
            this.grdFENTEVEX.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.grdFENTEVEX.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this.grdFENTEVEX.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
            this.grdFENTEVEX.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.grdFENTEVEX.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.grdFENTEVEX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFENTEVEX.Location = new System.Drawing.Point(0, 0);
            this.grdFENTEVEX.Name = "grdFENTEVEX";
            this.grdFENTEVEX.Size = new System.Drawing.Size(377, 233);
            this.grdFENTEVEX.TabIndex = 1;
            this.grdFENTEVEX.Text = "ultraGrid1";
            this.grdFENTEVEX.MouseEnter += new System.EventHandler(this.grdFENTEVEX_MouseEnter);
            this.grdFENTEVEX.MouseLeave += new System.EventHandler(this.grdFENTEVEX_MouseLeave);
            this.grdFENTEVEX.BeforeRowRegionScroll += new Infragistics.Win.UltraWinGrid.BeforeRowRegionScrollEventHandler(this.grdFENTEVEX_BeforeRowRegionScroll);
            this.grdFENTEVEX.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdFENTEVEX_MouseDoubleClick);
            this.grdFENTEVEX.Click += new System.EventHandler(this.grdFENTEVEX_Click);
            this.grdFENTEVEX.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdFENTEVEX_AfterSelectChange);
            this.grdFENTEVEX.AfterColPosChanged += new Infragistics.Win.UltraWinGrid.AfterColPosChangedEventHandler(this.grdFENTEVEX_AfterColPosChanged);
            this.grdFENTEVEX.Enter += new System.EventHandler(this.grdFENTEVEX_Enter);
            this.grdFENTEVEX.AfterRowActivate += new System.EventHandler(this.grdFENTEVEX_AfterRowActivate);
            this.grdFENTEVEX.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdFENTEVEX_MouseClick);
            this.grdFENTEVEX.DoubleClick += new System.EventHandler(this.grdFENTEVEX_DoubleClick);
            this.grdFENTEVEX.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.grdFENTEVEX_AfterRowRegionScroll);
            this.grdFENTEVEX.FontChanged += new System.EventHandler(this.grdFENTEVEX_FontChanged);
            this.grdFENTEVEX.Leave += new System.EventHandler(this.grdFENTEVEX_Leave);
            this.grdFENTEVEX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdFENTEVEX_KeyDown);
            this.grdFENTEVEX.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.grdFENTEVEX_AfterSortChange);
            this.grdFENTEVEX.LostFocus += new System.EventHandler(this.grdFENTEVEX_LostFocus);
            this.grdFENTEVEX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdFENTEVEX_KeyUp);

            // 
            // lblNoRecordMessage
            // 
            this.lblNoRecordMessage.BackColor = System.Drawing.Color.White;
            this.lblNoRecordMessage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNoRecordMessage.Location = new System.Drawing.Point(231, 84);
            this.lblNoRecordMessage.Name = "lblNoRecordMessage";
            this.lblNoRecordMessage.Size = new System.Drawing.Size(199, 47);
            this.lblNoRecordMessage.TabIndex = 3;
            this.lblNoRecordMessage.Text = "There are no items to show in this view.";
            this.lblNoRecordMessage.Visible = false;
            // 
            // staAlarmStatusBar
            // 
            this.staAlarmStatusBar.DBName = "";
            this.staAlarmStatusBar.DisplayItemAll = 0;
            this.staAlarmStatusBar.DisplayItemFrom = 0;
            this.staAlarmStatusBar.DisplayItemTo = 0;
            this.staAlarmStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.staAlarmStatusBar.Frozen = false;
            this.staAlarmStatusBar.Location = new System.Drawing.Point(0, 233);
            this.staAlarmStatusBar.Name = "staAlarmStatusBar";
            this.staAlarmStatusBar.QueryName = "";
            this.staAlarmStatusBar.QueryProgress = 0;
            this.staAlarmStatusBar.ServerConnectionStatus = "";
            this.staAlarmStatusBar.ServerName = "";
            this.staAlarmStatusBar.Size = new System.Drawing.Size(377, 26);
            this.staAlarmStatusBar.SuppressedAlarms = 0;
            this.staAlarmStatusBar.TabIndex = 2;
            this.staAlarmStatusBar.TimeZone = null;
            this.staAlarmStatusBar.UnackedAlarms = 0;

            // 
            // AlarmClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdFENTEVEX);
            this.Controls.Add(this.staAlarmStatusBar);
            this.Controls.Add(this.lblNoRecordMessage);
            this.Name = "AlarmClient";
            this.Size = new System.Drawing.Size(377, 259);
            this.Resize += new System.EventHandler(this.AlarmControlGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdFENTEVEX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
