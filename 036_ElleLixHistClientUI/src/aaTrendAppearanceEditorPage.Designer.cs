using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    partial class aaTrendAppearanceEditorPage
    {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaTrendAppearanceEditorPage));
         this.chkSingleMode = new System.Windows.Forms.CheckBox();
         this.penTimeAxisCursor2 = new aaPenEditor();
         this.lblGradientColor = new System.Windows.Forms.Label();
         this.btnGradientColor = new ElleLix.HistClient.Util.aaColorButton();
         this.lblGradientType = new System.Windows.Forms.Label();
         this.cboGradientType = new System.Windows.Forms.ComboBox();
         this.btnBGColor = new ElleLix.HistClient.Util.aaColorButton();
         this.lblBgColor = new System.Windows.Forms.Label();
         this.btnBorderColor = new ElleLix.HistClient.Util.aaColorButton();
         this.lblBorderColor = new System.Windows.Forms.Label();
         this.lblNumXValue = new System.Windows.Forms.Label();
         this.lblGridLinesX = new System.Windows.Forms.Label();
         this.chkShowCursor = new System.Windows.Forms.CheckBox();
         this.lblColor1 = new System.Windows.Forms.Label();
         this.lblColor2 = new System.Windows.Forms.Label();
         this.cboValueLabel = new System.Windows.Forms.ComboBox();
         this.lblGridLinesY = new System.Windows.Forms.Label();
         this.lblNumY = new System.Windows.Forms.Label();
         this.lblValueLabel = new System.Windows.Forms.Label();
         this.chkHighlightPen = new System.Windows.Forms.CheckBox();
         this.btnHighlightColor = new ElleLix.HistClient.Util.aaColorButton();
         this.cboHilightWidth = new System.Windows.Forms.ComboBox();
         this.lblHighlightWidth = new System.Windows.Forms.Label();
         this.lblHighlightColor = new System.Windows.Forms.Label();
         this.chkShowHGrid = new System.Windows.Forms.CheckBox();
         this.chkShowVGrid = new System.Windows.Forms.CheckBox();
         this.numericNumYValue = new System.Windows.Forms.NumericUpDown();
         this.numericGridLinesX = new System.Windows.Forms.NumericUpDown();
         this.numericGridLinesY = new System.Windows.Forms.NumericUpDown();
         this.numericNumXValue = new System.Windows.Forms.NumericUpDown();
         this.lblTimeAxislblColor = new System.Windows.Forms.Label();
         this.btnTimeAxislblColor = new ElleLix.HistClient.Util.aaColorButton();
         this.penTimeAxisCursor1 = new aaPenEditor();
         this.gridPen = new aaPenEditor();
         this.lblYValueAxis = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.lblPlotArea = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.lblXTimeAxis = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.numericNumYValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericGridLinesX)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericGridLinesY)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericNumXValue)).BeginInit();
         this.SuspendLayout();
         // 
         // penTimeAxisCursor2
         // 
         resources.ApplyResources(this.penTimeAxisCursor2, "penTimeAxisCursor2");
         this.penTimeAxisCursor2.Name = "penTimeAxisCursor2";
         this.penTimeAxisCursor2.PenColor = System.Drawing.SystemColors.Control;
         aaPenProperties aaPenProperties1 = new aaPenProperties();
         aaPenProperties1.Color = System.Drawing.SystemColors.Control;
         aaPenProperties1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
         aaPenProperties1.Style = aaDashStyle.DashStyleSolid;
         aaPenProperties1.Width = 1;
         this.penTimeAxisCursor2.PenProperties = aaPenProperties1;
         this.penTimeAxisCursor2.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;
         this.penTimeAxisCursor2.PenWidth = 1;
         // 
         // penTimeAxisCursor1
         // 
         resources.ApplyResources(this.penTimeAxisCursor1, "penTimeAxisCursor1");
         this.penTimeAxisCursor1.Name = "penTimeAxisCursor1";
         this.penTimeAxisCursor1.PenColor = System.Drawing.SystemColors.Control;
         aaPenProperties aaPenProperties2 = new aaPenProperties();
         aaPenProperties2.Color = System.Drawing.SystemColors.Control;
         aaPenProperties2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
         aaPenProperties2.Style = aaDashStyle.DashStyleSolid;
         aaPenProperties2.Width = 1;
         this.penTimeAxisCursor1.PenProperties = aaPenProperties2;
         this.penTimeAxisCursor1.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;
         this.penTimeAxisCursor1.PenWidth = 1;
         // 
         // btnTimeAxislblColor
         // 
         this.btnTimeAxislblColor.BackColor = System.Drawing.Color.Black;
         this.btnTimeAxislblColor.FlatAppearance.BorderSize = 0;
         resources.ApplyResources(this.btnTimeAxislblColor, "btnTimeAxislblColor");
         this.btnTimeAxislblColor.Name = "btnTimeAxislblColor";
         this.btnTimeAxislblColor.UseVisualStyleBackColor = false;
         // 
         // lblTimeAxislblColor
         // 
         resources.ApplyResources(this.lblTimeAxislblColor, "lblTimeAxislblColor");
         this.lblTimeAxislblColor.Name = "lblTimeAxislblColor";
         // 
         // numericNumXValue
         // 
         resources.ApplyResources(this.numericNumXValue, "numericNumXValue");
         this.numericNumXValue.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
         this.numericNumXValue.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
         this.numericNumXValue.Name = "numericNumXValue";
         this.numericNumXValue.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
         // 
         // numericGridLinesX
         // 
         resources.ApplyResources(this.numericGridLinesX, "numericGridLinesX");
         this.numericGridLinesX.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
         this.numericGridLinesX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numericGridLinesX.Name = "numericGridLinesX";
         this.numericGridLinesX.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
         // 
         // lblColor2
         // 
         resources.ApplyResources(this.lblColor2, "lblColor2");
         this.lblColor2.Name = "lblColor2";
         // 
         // lblColor1
         // 
         resources.ApplyResources(this.lblColor1, "lblColor1");
         this.lblColor1.Name = "lblColor1";
         // 
         // chkShowCursor
         // 
         resources.ApplyResources(this.chkShowCursor, "chkShowCursor");
         this.chkShowCursor.Checked = true;
         this.chkShowCursor.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkShowCursor.Name = "chkShowCursor";
         this.chkShowCursor.UseVisualStyleBackColor = true;
         this.chkShowCursor.CheckedChanged += new System.EventHandler(this.chkShowCursor_CheckedChanged);
         // 
         // lblGridLinesX
         // 
         resources.ApplyResources(this.lblGridLinesX, "lblGridLinesX");
         this.lblGridLinesX.Name = "lblGridLinesX";
         // 
         // lblNumXValue
         // 
         resources.ApplyResources(this.lblNumXValue, "lblNumXValue");
         this.lblNumXValue.Name = "lblNumXValue";
         // 
         // numericGridLinesY
         // 
         resources.ApplyResources(this.numericGridLinesY, "numericGridLinesY");
         this.numericGridLinesY.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
         this.numericGridLinesY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numericGridLinesY.Name = "numericGridLinesY";
         this.numericGridLinesY.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
         // 
         // numericNumYValue
         // 
         resources.ApplyResources(this.numericNumYValue, "numericNumYValue");
         this.numericNumYValue.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
         this.numericNumYValue.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
         this.numericNumYValue.Name = "numericNumYValue";
         this.numericNumYValue.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
         // 
         // lblValueLabel
         // 
         resources.ApplyResources(this.lblValueLabel, "lblValueLabel");
         this.lblValueLabel.Name = "lblValueLabel";
         // 
         // cboValueLabel
         // 
         this.cboValueLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboValueLabel.FormattingEnabled = true;
         this.cboValueLabel.Items.AddRange(new object[] {
            resources.GetString("cboValueLabel.Items"),
            resources.GetString("cboValueLabel.Items1"),
            resources.GetString("cboValueLabel.Items2")});
         resources.ApplyResources(this.cboValueLabel, "cboValueLabel");
         this.cboValueLabel.Name = "cboValueLabel";
         this.cboValueLabel.SelectedIndexChanged += new System.EventHandler(this.cboValueLabel_SelectedIndexChanged);
         // 
         // lblGridLinesY
         // 
         resources.ApplyResources(this.lblGridLinesY, "lblGridLinesY");
         this.lblGridLinesY.Name = "lblGridLinesY";
         // 
         // lblNumY
         // 
         resources.ApplyResources(this.lblNumY, "lblNumY");
         this.lblNumY.Name = "lblNumY";
         // 
         // chkSingleMode
         // 
         resources.ApplyResources(this.chkSingleMode, "chkSingleMode");
         this.chkSingleMode.Name = "chkSingleMode";
         this.chkSingleMode.UseVisualStyleBackColor = true;
         // 
         // lblGradientColor
         // 
         resources.ApplyResources(this.lblGradientColor, "lblGradientColor");
         this.lblGradientColor.Name = "lblGradientColor";
         // 
         // btnGradientColor
         // 
         this.btnGradientColor.BackColor = System.Drawing.SystemColors.Control;
         this.btnGradientColor.FlatAppearance.BorderSize = 0;
         resources.ApplyResources(this.btnGradientColor, "btnGradientColor");
         this.btnGradientColor.Name = "btnGradientColor";
         this.btnGradientColor.UseVisualStyleBackColor = false;
         // 
         // lblGradientType
         // 
         resources.ApplyResources(this.lblGradientType, "lblGradientType");
         this.lblGradientType.Name = "lblGradientType";
         // 
         // cboGradientType
         // 
         this.cboGradientType.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("cboGradientType.AutoCompleteCustomSource"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource1"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource2"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource3"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource4"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource5"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource6"),
            resources.GetString("cboGradientType.AutoCompleteCustomSource7")});
         this.cboGradientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cboGradientType.FormattingEnabled = true;
         this.cboGradientType.Items.AddRange(new object[] {
            resources.GetString("cboGradientType.Items"),
            resources.GetString("cboGradientType.Items1"),
            resources.GetString("cboGradientType.Items2"),
            resources.GetString("cboGradientType.Items3"),
            resources.GetString("cboGradientType.Items4"),
            resources.GetString("cboGradientType.Items5"),
            resources.GetString("cboGradientType.Items6"),
            resources.GetString("cboGradientType.Items7")});
         resources.ApplyResources(this.cboGradientType, "cboGradientType");
         this.cboGradientType.Name = "cboGradientType";
         this.cboGradientType.SelectedIndexChanged += new System.EventHandler(this.cboGradientType_SelectedIndexChanged);
         // 
         // lblBorderColor
         // 
         resources.ApplyResources(this.lblBorderColor, "lblBorderColor");
         this.lblBorderColor.Name = "lblBorderColor";
         // 
         // btnBorderColor
         // 
         this.btnBorderColor.BackColor = System.Drawing.Color.Black;
         this.btnBorderColor.FlatAppearance.BorderSize = 0;
         resources.ApplyResources(this.btnBorderColor, "btnBorderColor");
         this.btnBorderColor.Name = "btnBorderColor";
         this.btnBorderColor.UseVisualStyleBackColor = false;
         // 
         // chkHighlightPen
         // 
         resources.ApplyResources(this.chkHighlightPen, "chkHighlightPen");
         this.chkHighlightPen.Checked = true;
         this.chkHighlightPen.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkHighlightPen.Name = "chkHighlightPen";
         this.chkHighlightPen.UseVisualStyleBackColor = true;
         this.chkHighlightPen.CheckedChanged += new System.EventHandler(this.chkHighlightPen_CheckedChanged);
         // 
         // lblHighlightColor
         // 
         resources.ApplyResources(this.lblHighlightColor, "lblHighlightColor");
         this.lblHighlightColor.Name = "lblHighlightColor";
         // 
         // btnHighlightColor
         // 
         this.btnHighlightColor.BackColor = System.Drawing.Color.Yellow;
         this.btnHighlightColor.FlatAppearance.BorderSize = 0;
         resources.ApplyResources(this.btnHighlightColor, "btnHighlightColor");
         this.btnHighlightColor.Name = "btnHighlightColor";
         this.btnHighlightColor.UseVisualStyleBackColor = false;
         // 
         // cboHilightWidth
         // 
         this.cboHilightWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cboHilightWidth, "cboHilightWidth");
         this.cboHilightWidth.Items.AddRange(new object[] {
            resources.GetString("cboHilightWidth.Items"),
            resources.GetString("cboHilightWidth.Items1"),
            resources.GetString("cboHilightWidth.Items2"),
            resources.GetString("cboHilightWidth.Items3"),
            resources.GetString("cboHilightWidth.Items4")});
         this.cboHilightWidth.Name = "cboHilightWidth";
         // 
         // lblHighlightWidth
         // 
         resources.ApplyResources(this.lblHighlightWidth, "lblHighlightWidth");
         this.lblHighlightWidth.BackColor = System.Drawing.Color.Transparent;
         this.lblHighlightWidth.Name = "lblHighlightWidth";
         // 
         // gridPen
         // 
         resources.ApplyResources(this.gridPen, "gridPen");
         this.gridPen.Name = "gridPen";
         this.gridPen.PenColor = System.Drawing.SystemColors.Control;
         aaPenProperties aaPenProperties3 = new aaPenProperties();
         aaPenProperties3.Color = System.Drawing.SystemColors.Control;
         aaPenProperties3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
         aaPenProperties3.Style = aaDashStyle.DashStyleSolid;
         aaPenProperties3.Width = 1;
         this.gridPen.PenProperties = aaPenProperties3;
         this.gridPen.PenStyle = System.Drawing.Drawing2D.DashStyle.Solid;
         this.gridPen.PenWidth = 1;
         // 
         // chkShowHGrid
         // 
         resources.ApplyResources(this.chkShowHGrid, "chkShowHGrid");
         this.chkShowHGrid.Checked = true;
         this.chkShowHGrid.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkShowHGrid.Name = "chkShowHGrid";
         this.chkShowHGrid.UseVisualStyleBackColor = true;
         this.chkShowHGrid.CheckedChanged += new System.EventHandler(this.chkShowHGrid_CheckedChanged);
         // 
         // chkShowVGrid
         // 
         resources.ApplyResources(this.chkShowVGrid, "chkShowVGrid");
         this.chkShowVGrid.Checked = true;
         this.chkShowVGrid.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkShowVGrid.Name = "chkShowVGrid";
         this.chkShowVGrid.UseVisualStyleBackColor = true;
         this.chkShowVGrid.CheckedChanged += new System.EventHandler(this.chkShowVGrid_CheckedChanged);
         // 
         // btnBGColor
         // 
         this.btnBGColor.BackColor = System.Drawing.SystemColors.Control;
         this.btnBGColor.FlatAppearance.BorderSize = 0;
         resources.ApplyResources(this.btnBGColor, "btnBGColor");
         this.btnBGColor.Name = "btnBGColor";
         this.btnBGColor.UseVisualStyleBackColor = false;
         // 
         // lblBgColor
         // 
         resources.ApplyResources(this.lblBgColor, "lblBgColor");
         this.lblBgColor.Name = "lblBgColor";
         // 
         // lblYValueAxis
         // 
         resources.ApplyResources(this.lblYValueAxis, "lblYValueAxis");
         this.lblYValueAxis.Name = "lblYValueAxis";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // lblPlotArea
         // 
         resources.ApplyResources(this.lblPlotArea, "lblPlotArea");
         this.lblPlotArea.Name = "lblPlotArea";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // lblXTimeAxis
         // 
         resources.ApplyResources(this.lblXTimeAxis, "lblXTimeAxis");
         this.lblXTimeAxis.Name = "lblXTimeAxis";
         // 
         // aaTrendAppearanceEditorPage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.lblXTimeAxis);
         this.Controls.Add(this.penTimeAxisCursor2);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.penTimeAxisCursor1);
         this.Controls.Add(this.chkShowVGrid);
         this.Controls.Add(this.btnTimeAxislblColor);
         this.Controls.Add(this.lblTimeAxislblColor);
         this.Controls.Add(this.chkShowHGrid);
         this.Controls.Add(this.numericNumXValue);
         this.Controls.Add(this.gridPen);
         this.Controls.Add(this.numericGridLinesX);
         this.Controls.Add(this.lblPlotArea);
         this.Controls.Add(this.lblColor2);
         this.Controls.Add(this.lblHighlightColor);
         this.Controls.Add(this.lblColor1);
         this.Controls.Add(this.btnHighlightColor);
         this.Controls.Add(this.chkShowCursor);
         this.Controls.Add(this.chkHighlightPen);
         this.Controls.Add(this.lblGridLinesX);
         this.Controls.Add(this.cboHilightWidth);
         this.Controls.Add(this.lblNumXValue);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.lblHighlightWidth);
         this.Controls.Add(this.cboGradientType);
         this.Controls.Add(this.lblGradientType);
         this.Controls.Add(this.btnGradientColor);
         this.Controls.Add(this.lblGradientColor);
         this.Controls.Add(this.btnBorderColor);
         this.Controls.Add(this.lblBorderColor);
         this.Controls.Add(this.lblYValueAxis);
         this.Controls.Add(this.numericGridLinesY);
         this.Controls.Add(this.numericNumYValue);
         this.Controls.Add(this.lblValueLabel);
         this.Controls.Add(this.btnBGColor);
         this.Controls.Add(this.lblBgColor);
         this.Controls.Add(this.cboValueLabel);
         this.Controls.Add(this.chkSingleMode);
         this.Controls.Add(this.lblNumY);
         this.Controls.Add(this.lblGridLinesY);
         this.Name = "aaTrendAppearanceEditorPage";
         this.Load += new System.EventHandler(this.aaTrendAppearanceEditorPage_Load);
         ((System.ComponentModel.ISupportInitialize)(this.numericNumYValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericGridLinesX)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericGridLinesY)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericNumXValue)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
      private System.Windows.Forms.CheckBox chkSingleMode;
      private System.Windows.Forms.Label lblGradientColor;
      private ElleLix.HistClient.Util.aaColorButton btnGradientColor;
      private System.Windows.Forms.Label lblGradientType;
      private System.Windows.Forms.ComboBox cboGradientType;
      private ElleLix.HistClient.Util.aaColorButton btnBGColor;
      private System.Windows.Forms.Label lblBgColor;
      private System.Windows.Forms.Label lblNumXValue;
      private System.Windows.Forms.Label lblGridLinesX;
      private System.Windows.Forms.CheckBox chkShowCursor;
      private System.Windows.Forms.Label lblColor1;
      private System.Windows.Forms.Label lblColor2;
      private System.Windows.Forms.ComboBox cboValueLabel;
      private System.Windows.Forms.Label lblGridLinesY;
      private System.Windows.Forms.Label lblNumY;
      private System.Windows.Forms.Label lblValueLabel;
      private System.Windows.Forms.CheckBox chkHighlightPen;
      private ElleLix.HistClient.Util.aaColorButton btnHighlightColor;
      private System.Windows.Forms.ComboBox cboHilightWidth;
      private System.Windows.Forms.Label lblHighlightWidth;
      private System.Windows.Forms.Label lblHighlightColor;
      private System.Windows.Forms.CheckBox chkShowHGrid;
      private System.Windows.Forms.CheckBox chkShowVGrid;
      private System.Windows.Forms.NumericUpDown numericNumYValue;
      private System.Windows.Forms.NumericUpDown numericGridLinesX;
      private System.Windows.Forms.NumericUpDown numericGridLinesY;
      private System.Windows.Forms.NumericUpDown numericNumXValue;
      private System.Windows.Forms.Label lblTimeAxislblColor;
      private ElleLix.HistClient.Util.aaColorButton btnTimeAxislblColor;
      private System.Windows.Forms.Label lblBorderColor;
      private ElleLix.HistClient.Util.aaColorButton btnBorderColor;
      private aaPenEditor penTimeAxisCursor2;
      private aaPenEditor penTimeAxisCursor1;
      private aaPenEditor gridPen;
      private System.Windows.Forms.Label lblYValueAxis;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label lblPlotArea;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label lblXTimeAxis;
   }
}
