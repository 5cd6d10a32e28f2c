/*
 * Edits a private copy of a trend client's appearance settings and, on commit, writes that copy
 * back and pushes it onto the client's chart. The constructor clones the client's appearance data.
 * Initialize fills the controls from the copy. The two combo-box handlers write the gradient type
 * and value-axis label straight into the copy. Commit gathers every other setting from the
 * controls through UpdateData, assigns the copy back to the client and calls the static
 * UpdateChartControl. Four numeric boxes are range-checked: a failing box turns red, editing it
 * restores the window colour, and leaving it can tell the editor site that the page's error state
 * may have changed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleLix.HistClient.Util;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    internal partial class aaTrendAppearanceEditorPage : UserControl, ICustomConfigurationControl
    {
      #region -- Fields --
      /// <summary>
      /// Result of the last Validate call; HasErrors reports it, and the Leave handlers compare
      /// each box's own range check against it.
      /// </summary>
      private bool m_hasErrors;
      /// <summary>
      /// Working copy of the appearance settings; controls and handlers edit this object, never the
      /// client's data directly.
      /// </summary>
      private aaTrendAppearance m_data;
      /// <summary>
      /// Editor host given to Initialize; may be null, so every use of it is guarded.
      /// </summary>
      private ICustomConfigurationSite m_editorSite;
      /// <summary>
      /// Trend client being edited; it supplies the original data, the chart to update and the
      /// format provider used for conversions.
      /// </summary>
      private TrendClient m_control;
      #endregion

      #region -- Constructor --
      /// <summary>
      /// Cloning first means edits made on the page reach the client only when Commit assigns the
      /// copy back.
      /// </summary>
      public aaTrendAppearanceEditorPage(TrendClient control)
      {
         m_control = control;
         m_data = m_control.TrendAppearanceData.Clone();

         // This call is required by the Windows Form Designer.
         InitializeComponent();

         // The numeric boxes' handlers are attached here, after InitializeComponent, because the
         // controls exist only from that point.
         SubscribeEvents();
      }
      private void SubscribeEvents()
      {
         this.numericGridLinesY.ValueChanged += new System.EventHandler(this.numericGridLinesY_ValueChanged);
         this.numericGridLinesY.TextChanged += new System.EventHandler(this.numericGridLinesY_TextChanged);
         this.numericGridLinesY.Leave += new System.EventHandler(this.numericGridLinesY_Leave);

         this.numericNumYValue.ValueChanged += new System.EventHandler(this.numericNumYValue_ValueChanged);
         this.numericNumYValue.TextChanged += new System.EventHandler(this.numericNumYValue_TextChanged);
         this.numericNumYValue.Leave += new System.EventHandler(this.numericNumYValue_Leave);

         this.numericNumXValue.ValueChanged += new System.EventHandler(this.numericNumXValue_ValueChanged);
         this.numericNumXValue.TextChanged += new System.EventHandler(this.numericNumXValue_TextChanged);
         this.numericNumXValue.Leave += new System.EventHandler(this.numericNumXValue_Leave);

         this.numericGridLinesX.ValueChanged += new System.EventHandler(this.numericGridLinesX_ValueChanged);
         this.numericGridLinesX.TextChanged += new System.EventHandler(this.numericGridLinesX_TextChanged);
         this.numericGridLinesX.Leave += new System.EventHandler(this.numericGridLinesX_Leave);

      }
      #endregion

      #region -- ICustomConfigurationPage --
      /// <summary>
      /// Discards the working copy without writing anything back to the client.
      /// </summary>
      public void Cancel()
      {
         m_data.Dispose();
      }

      /// <summary>
      /// Resets the copy and then reloads every control, so the page shows the cleared values at
      /// once.
      /// </summary>
      public void Clear()
      {
         m_data.Clear();
         UpdateUIFromData();
      }

      /// <summary>
      /// UpdateData must run first: only the gradient type and value label are written into the
      /// copy while the user edits; everything else is still only in the controls.
      /// </summary>
      public void Commit()
      {
         UpdateData();
         // Update our local trend Appearance and update the chart control for the local control using this trend
         m_control.TrendAppearanceData = m_data;
         UpdateChartControl(m_control.ChartControl, m_data, m_control);

         m_data.Dispose();
      }

      /// <summary>
      /// Copies every appearance setting onto a chart control; it is static so it can be called
      /// without a page, for example with a client's stored appearance data. Colours, grid,
      /// highlight, time-axis cursor pens and value-axis settings are set in turn, and the border
      /// style is forced to solid whatever the data holds.
      /// </summary>
      public static void UpdateChartControl(aaChartControl chartControl, aaTrendAppearance trendAppData, TrendClient parentControl)
      {
         // now updated the local trent with these settings
         chartControl.SingleTagMode = trendAppData.SingleMode; // single mode check box

         chartControl.PlotGradientEndColor = trendAppData.GradientColor;
         chartControl.PlotGradient = GetTrendGradientType(trendAppData.GradientType);
         chartControl.BorderColor = trendAppData.PlotAreaBorderColor; // border color button
         chartControl.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid; // border style is always solid
         chartControl.PlotColor = trendAppData.BgColor; // Background color button
         chartControl.HighlightColor = trendAppData.HightlightColor; // highlight color button
         chartControl.HighlightPenWidth = trendAppData.HighlightWidth; // highlight width combobox
         // In design mode the highlight-current-tag flag follows the allow-highlight setting too;
         // at run time only the allow flag is set.
         if (TrendClient.IsDesignMode)
         {
            chartControl.HighlightCurrentTag = chartControl.AllowHighlightPen = trendAppData.AllowHighlightPen; // enable highlight current pen
         }
         else
         {
            chartControl.AllowHighlightPen = trendAppData.AllowHighlightPen;
         }
         chartControl.GridColor = trendAppData.GridColor; // grid pen color
         chartControl.GridWidth = trendAppData.GridWidth; // grid pen width
         chartControl.GridStyle = (System.Drawing.Drawing2D.DashStyle)trendAppData.GridStyle; // Grid pen style
         chartControl.GridHorizontal = trendAppData.ShowHGrid; // show horizontal grid
         chartControl.GridVertical = trendAppData.ShowVGrid; // show vertical grid
         chartControl.NumTimeAxisValues = trendAppData.NumXValue; // numeric X value
         chartControl.NumTimeAxisGridPerValue = trendAppData.GridLinesX; // grid lines per X value

         chartControl.TimeAxisCursor1Pen.Color = trendAppData.Color1;
         chartControl.TimeAxisCursor2Pen.Color = trendAppData.Color2;
         chartControl.TimeAxisCursor1Pen.Width = trendAppData.Width1;
         chartControl.TimeAxisCursor2Pen.Width = trendAppData.Width2;
         // The stored style integers are cast straight to the library's dash style, so they must
         // already use that enum's numbering.
         chartControl.TimeAxisCursor1Pen.Style = (aaDashStyle)trendAppData.Style1;
         chartControl.TimeAxisCursor2Pen.Style = (aaDashStyle)trendAppData.Style2;
         chartControl.ShowTimeAxisCursors = trendAppData.ShowCursor;
         chartControl.TimeAxisLabelColor = trendAppData.BackgroundLabelColor;
         chartControl.NumValueAxisValues = trendAppData.NumYValue;
         chartControl.NumValueAxisGridPerValue = trendAppData.GridLinesY;
         chartControl.ValueAxisLabel = GetValueAxisLabelFromInt(trendAppData.ValueLabel);
         // During the client's first run-time chart update the repaint is skipped; in design mode
         // it always happens.
         if (!parentControl.m_inInitialRuntimeChartUpdate || TrendClient.IsDesignMode)
         {
            chartControl.Refresh();
            parentControl.Refresh();
            
         }
         if (TrendClient.IsDesignMode)
         {
            TrendClient.RefreshChartCoercion(chartControl);
         }
      }

      /// <summary>
      /// Reflects the state as of the last Validate, not the current contents of the boxes.
      /// </summary>
      public bool HasErrors
      {
         get { return m_hasErrors; }
      }

      /// <summary>
      /// The host is stored before the controls are filled so the Leave handlers can reach it
      /// afterwards.
      /// </summary>
      public void Initialize(ICustomConfigurationSite animationEditor)
      {
         m_editorSite = animationEditor;

         // Initialize the UI with trend Appearance
         UpdateUIFromData();

         // A read-only host disables the whole page, and with it every child control.
         if (m_editorSite != null && m_editorSite.IsReadOnly)
         {
            this.Enabled = false;
         }
      }
      /// <summary>
      /// Pushes the copy into the controls. Setting Checked or SelectedIndex raises the matching
      /// handlers when the value changes, so dependent controls get enabled or disabled here too;
      /// the checkboxes start checked, so only false values trigger that.
      /// </summary>
      public void UpdateUIFromData()
      {
         if (m_data != null)
         {
            // fill the General editor controls

            this.chkSingleMode.Checked = m_data.SingleMode;
            this.chkHighlightPen.Checked = m_data.AllowHighlightPen;
            this.chkShowHGrid.Checked = m_data.ShowHGrid;
            this.chkShowVGrid.Checked = m_data.ShowVGrid;


            // combo boxes
            if (m_data.HighlightWidth != 0)
            {
               // A zero width counts as unset: the highlight combo then selects its second item,
               // and the grid and cursor pens fall back to width 1.
               this.cboHilightWidth.Text = m_data.HighlightWidth.ToString();
            }
            else
            {
               this.cboHilightWidth.SelectedIndex = 1;
            }
            if (m_data.GridWidth != 0)
            {
               this.gridPen.PenWidth = m_data.GridWidth;
            }
            else
            {
               this.gridPen.PenWidth = 1;
            }

            // The stored gradient type doubles as the combo index; the combo has eight items, so a
            // value outside -1..7 makes WinForms throw. Selecting an item also runs
            // cboGradientType_SelectedIndexChanged, which enables or disables the gradient colour
            // button.
            this.cboGradientType.SelectedIndex = m_data.GradientType;
            this.gridPen.PenStyle = (System.Drawing.Drawing2D.DashStyle)(m_data.GridStyle);

            // fill the buttons
            this.btnBGColor.BackColor = Color.FromArgb(m_data.BgColor.ToArgb());
            // Rebuilding each colour from its ARGB value keeps the shade but drops any known- or
            // named-colour identity.
            this.btnGradientColor.BackColor = Color.FromArgb(m_data.GradientColor.ToArgb());
            this.btnHighlightColor.BackColor = Color.FromArgb(m_data.HightlightColor.ToArgb());
            this.gridPen.PenColor = Color.FromArgb(m_data.GridColor.ToArgb());

            // fill the estimation editor
            this.chkShowCursor.Checked = m_data.ShowCursor;

            if (m_data.Width1 != 0)
            {
               this.penTimeAxisCursor1.PenWidth = m_data.Width1;
            }
            else
            {
               this.penTimeAxisCursor1.PenWidth = 1;
            }
            if (m_data.Width2 != 0)
            {
               this.penTimeAxisCursor2.PenWidth = m_data.Width2;
            }
            else
            {
               this.penTimeAxisCursor2.PenWidth = 1;
            }
            this.penTimeAxisCursor1.PenStyle = (System.Drawing.Drawing2D.DashStyle)m_data.Style1;
            this.penTimeAxisCursor2.PenStyle = (System.Drawing.Drawing2D.DashStyle)m_data.Style2;

            // Value label is likewise used as the index into the three-item combo.
            this.cboValueLabel.SelectedIndex = m_data.ValueLabel;

            // NumericUpDown throws if Value falls outside its Minimum and Maximum; for example, an
            // X value count of 20 would fail against the 2..15 range set up for that box.
            this.numericNumXValue.Value = m_data.NumXValue;
            this.numericGridLinesX.Value = m_data.GridLinesX;
            this.numericNumYValue.Value = m_data.NumYValue;
            this.numericGridLinesY.Value = m_data.GridLinesY;

            this.penTimeAxisCursor1.PenColor = Color.FromArgb(m_data.Color1.ToArgb());
            this.penTimeAxisCursor2.PenColor = Color.FromArgb(m_data.Color2.ToArgb());
            this.btnBorderColor.BackColor = Color.FromArgb(m_data.PlotAreaBorderColor.ToArgb());
            this.btnTimeAxislblColor.BackColor = Color.FromArgb(m_data.BackgroundLabelColor.ToArgb());
         }
      }

      public void UpdateThemeColors()
      {
         // nothing to do
      }

      /// <summary>
      /// Runs all four range checks, which also turns each failing box red.
      /// </summary>
      public void Validate()
      {
         // Set hasErrors flag so we don't need to revalidate later
         m_hasErrors = !AllValuesInRange();
      }
      #endregion

      #region -- Overrides --
      #endregion

      #region -- UI event handlers --
      /// <summary>
      /// Any change clears the red error marking; only the range checks set it again.
      /// </summary>
      private void numericGridLinesY_ValueChanged(Object sender, System.EventArgs e)
      {
         this.numericGridLinesY.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      private void numericGridLinesY_TextChanged(Object sender, System.EventArgs e)
      {
         this.numericGridLinesY.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      /// <summary>
      /// Calls the host when this box's range result equals the stored error flag, meaning the two
      /// disagree: with the flag false and the value out of range a new error appears, with the
      /// flag true and the value in range the error may have cleared. The flag itself is left as is
      /// until the next Validate.
      /// </summary>
      private void numericGridLinesY_Leave(Object sender, System.EventArgs e)
      {
         if (m_hasErrors == GridLinesYValuesInRange())
         {
            if (m_editorSite != null)
            {
               m_editorSite.ErrorStateChanged();
            }
         }
      }
      /// <summary>
      /// A box fails if its text is empty or its value, rounded to an integer, lies outside the
      /// box's Minimum..Maximum (1..20 for this box); failure paints it red as a side effect.
      /// </summary>
      private bool GridLinesYValuesInRange()
      {
         bool allGridLinesYValuesInRange = true;
         int tempVal = Convert.ToInt32(this.numericGridLinesY.Value, m_control.Provider);
         if (string.IsNullOrEmpty(this.numericGridLinesY.Text) || tempVal > this.numericGridLinesY.Maximum ||
            tempVal < this.numericGridLinesY.Minimum)
         {
            this.numericGridLinesY.BackColor = Color.Red;
            allGridLinesYValuesInRange = false;
         }
         return allGridLinesYValuesInRange;
      }

      private void numericNumYValue_ValueChanged(Object sender, System.EventArgs e)
      {
         this.numericNumYValue.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      private void numericNumYValue_TextChanged(Object sender, System.EventArgs e)
      {
         this.numericNumYValue.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      /// <summary>
      /// Same notification rule as the Y grid-lines box, applied to the Y value count.
      /// </summary>
      private void numericNumYValue_Leave(Object sender, System.EventArgs e)
      {
         if (m_hasErrors == NumYValueValuesInRange())
         {
            if (m_editorSite != null)
            {
               m_editorSite.ErrorStateChanged();
            }
         }
      }
      /// <summary>
      /// Same check as the Y grid-lines box, against this box's 2..15 range.
      /// </summary>
      private bool NumYValueValuesInRange()
      {
         bool allNumYValueValuesInRange = true;
         int tempVal = Convert.ToInt32(this.numericNumYValue.Value, m_control.Provider);
         if (string.IsNullOrEmpty(this.numericNumYValue.Text) || tempVal > this.numericNumYValue.Maximum ||
            tempVal < this.numericNumYValue.Minimum)
         {
            this.numericNumYValue.BackColor = Color.Red;
            allNumYValueValuesInRange = false;
         }
         return allNumYValueValuesInRange;
      }

      private void numericNumXValue_ValueChanged(Object sender, System.EventArgs e)
      {
         this.numericNumXValue.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      private void numericNumXValue_TextChanged(Object sender, System.EventArgs e)
      {
         this.numericNumXValue.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      /// <summary>
      /// Same notification rule, applied to the X value count.
      /// </summary>
      private void numericNumXValue_Leave(Object sender, System.EventArgs e)
      {
         if (m_hasErrors == NumXValueValuesInRange())
         {
            if (m_editorSite != null)
            {
               m_editorSite.ErrorStateChanged();
            }
         }
      }
      /// <summary>
      /// Same check, against this box's 2..15 range.
      /// </summary>
      private bool NumXValueValuesInRange()
      {
         bool allNumXValueValuesInRange = true;
         int tempVal = Convert.ToInt32(this.numericNumXValue.Value, m_control.Provider);
         if (string.IsNullOrEmpty(this.numericNumXValue.Text) || tempVal > this.numericNumXValue.Maximum ||
            tempVal < this.numericNumXValue.Minimum)
         {
            this.numericNumXValue.BackColor = Color.Red;
            allNumXValueValuesInRange = false;
         }
         return allNumXValueValuesInRange;
      }

      private void numericGridLinesX_ValueChanged(Object sender, System.EventArgs e)
      {
         this.numericGridLinesX.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      private void numericGridLinesX_TextChanged(Object sender, System.EventArgs e)
      {
         this.numericGridLinesX.BackColor = Color.FromKnownColor(KnownColor.Window);
      }
      /// <summary>
      /// Same notification rule, applied to the X grid lines.
      /// </summary>
      private void numericGridLinesX_Leave(Object sender, System.EventArgs e)
      {
         if (m_hasErrors == GridLinesXValuesInRange())
         {
            if (m_editorSite != null)
            {
               m_editorSite.ErrorStateChanged();
            }
         }
      }
      /// <summary>
      /// Same check, against this box's 1..20 range.
      /// </summary>
      private bool GridLinesXValuesInRange()
      {
         bool allGridLinesXValuesInRange = true;
         int tempVal = Convert.ToInt32(this.numericGridLinesX.Value, m_control.Provider);
         if (string.IsNullOrEmpty(this.numericGridLinesX.Text) || tempVal > this.numericGridLinesX.Maximum ||
            tempVal < this.numericGridLinesX.Minimum)
         {
            this.numericGridLinesX.BackColor = Color.Red;
            allGridLinesXValuesInRange = false;
         }
         return allGridLinesXValuesInRange;
      }

      private bool AllValuesInRange()
      {
         // The non-short-circuit & runs all four checks even after one fails, so every
         // out-of-range box is painted red, not just the first.
         bool allNumericValuesInRange = GridLinesYValuesInRange() & NumYValueValuesInRange()
            & NumXValueValuesInRange() & GridLinesXValuesInRange();

         return allNumericValuesInRange;

      }

      /// <summary>
      /// Maps the stored gradient index 0..7 to the chart's gradient enum in combo order; any other
      /// value means no gradient.
      /// </summary>
      internal static aaTrendGradientType GetTrendGradientType(int gradiantType)
      {
         switch (gradiantType)
         {
            case 0: return aaTrendGradientType.GradientNone;
            case 1: return aaTrendGradientType.GradientLeftToRight;
            case 2: return aaTrendGradientType.GradientTopToBottom;
            case 3: return aaTrendGradientType.GradientCenterToOuter;
            case 4: return aaTrendGradientType.GradientDiagonalDown;
            case 5: return aaTrendGradientType.GradientDiagonalUp;
            case 6: return aaTrendGradientType.GradientHorizontalCenter;
            case 7: return aaTrendGradientType.GradientVerticalCenter;
            default: return aaTrendGradientType.GradientNone;
         }
      }
      /// <summary>
      /// The choice is found by comparing the displayed text with the localized resource strings,
      /// and stored as the enum's integer value. "None" also disables the gradient colour button
      /// and label; text matching no resource leaves the data and controls unchanged.
      /// </summary>
      private void cboGradientType_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (this.cboGradientType.Text == Resources.GradientType_None)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientNone, m_control.Provider);
            this.btnGradientColor.Enabled = false;
            this.lblGradientColor.Enabled = false;

         }
         else if (this.cboGradientType.Text == Resources.GradientType_LeftRight)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientLeftToRight, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
         else if (this.cboGradientType.Text == Resources.GradientType_TopBottom)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientTopToBottom, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
         else if (this.cboGradientType.Text == Resources.GradientType_Center)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientCenterToOuter, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
         else if (this.cboGradientType.Text == Resources.GradientType_DiagonalLeft)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientDiagonalDown, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
         else if (this.cboGradientType.Text == Resources.GradientType_DiagonalRight)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientDiagonalUp, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
         else if (this.cboGradientType.Text == Resources.GradientType_HorizontalCenter)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientHorizontalCenter, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
         else if (this.cboGradientType.Text == Resources.GradientType_VerticalCenter)
         {
            m_data.GradientType = Convert.ToInt32(aaTrendGradientType.GradientVerticalCenter, m_control.Provider);
            this.btnGradientColor.Enabled = true;
            this.lblGradientColor.Enabled = true;
         }
      }
      /// <summary>
      /// Script numbering 0..4 means Solid, Dash, DashDot, DashDotDot, Dot; anything else gives
      /// Solid. This differs from the enum's own numbering, where Dot is 2 and DashDot is 3, so
      /// GetForScriptDashStyleFromInt(2) returns DashDot.
      /// </summary>
      internal static System.Drawing.Drawing2D.DashStyle GetForScriptDashStyleFromInt(int intDashStyle)
      {
         switch (intDashStyle)
         {
            case 0: return System.Drawing.Drawing2D.DashStyle.Solid;
            case 1: return System.Drawing.Drawing2D.DashStyle.Dash;
            case 2: return System.Drawing.Drawing2D.DashStyle.DashDot;
            case 3: return System.Drawing.Drawing2D.DashStyle.DashDotDot;
            case 4: return System.Drawing.Drawing2D.DashStyle.Dot;
            default: return System.Drawing.Drawing2D.DashStyle.Solid;
         }
      }
      /// <summary>
      /// Inverse of the mapping above: DashStyle.Dot, whose enum value is 2, returns 4, and Custom
      /// or any other style returns 0 (Solid).
      /// </summary>
      internal static int GetForScriptIntFromDashStyle(System.Drawing.Drawing2D.DashStyle DashStyle1)
      {
         switch (System.Convert.ToInt32(DashStyle1))
         {
            case (int)System.Drawing.Drawing2D.DashStyle.Solid: return 0;
            case (int)System.Drawing.Drawing2D.DashStyle.Dash: return 1;
            case (int)System.Drawing.Drawing2D.DashStyle.DashDot: return 2;
            case (int)System.Drawing.Drawing2D.DashStyle.DashDotDot: return 3;
            case (int)System.Drawing.Drawing2D.DashStyle.Dot: return 4;
            default: return 0;
         }
      }
      /// <summary>
      /// Same 0..4 script numbering for the library's own dash style enum; other values give solid.
      /// </summary>
      internal static aaDashStyle GetForScriptaaDashStyleFromInt(int intaaDashStyle)
      {
         switch (intaaDashStyle)
         {
            case 0: return aaDashStyle.DashStyleSolid;
            case 1: return aaDashStyle.DashStyleDash;
            case 2: return aaDashStyle.DashStyleDashDot;
            case 3: return aaDashStyle.DashStyleDashDotDot;
            case 4: return aaDashStyle.DashStyleDot;
            default: return aaDashStyle.DashStyleSolid;
         }
      }
      /// <summary>
      /// Inverse of the mapping above; styles outside the five listed return 0.
      /// </summary>
      internal static int GetForScriptIntFromaaDashStyle(aaDashStyle aaDashStyle1)
      {
         switch (System.Convert.ToInt32(aaDashStyle1))
         {
            case (int)aaDashStyle.DashStyleSolid: return 0;
            case (int)aaDashStyle.DashStyleDash: return 1;
            case (int)aaDashStyle.DashStyleDashDot: return 2;
            case (int)aaDashStyle.DashStyleDashDotDot: return 3;
            case (int)aaDashStyle.DashStyleDot: return 4;
            default: return 0;
         }
      }
      /// <summary>
      /// Matches on the enum's own values, so integers stored by cboValueLabel_SelectedIndexChanged
      /// convert back unchanged; any unknown value becomes a single scale.
      /// </summary>
      internal static aaValueAxisLabelEnumeration GetValueAxisLabelFromInt(int intValueAxisLabel)
      {
         switch (intValueAxisLabel)
         {
            case (int)aaValueAxisLabelEnumeration.MultipleScales: return aaValueAxisLabelEnumeration.MultipleScales;
            case (int)aaValueAxisLabelEnumeration.SingleScale: return aaValueAxisLabelEnumeration.SingleScale;
            case (int)aaValueAxisLabelEnumeration.ValuesAtCursor: return aaValueAxisLabelEnumeration.ValuesAtCursor;
            default: return aaValueAxisLabelEnumeration.SingleScale;
         }
      }
      /// <summary>
      /// As with the gradient combo, the selection is identified by its localized text and stored
      /// as the enum's integer value; unmatched text leaves the data unchanged.
      /// </summary>
      private void cboValueLabel_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (this.cboValueLabel.Text == Resources.Valuelabel_MultipleScales)
         {
            m_data.ValueLabel = Convert.ToInt32(aaValueAxisLabelEnumeration.MultipleScales, m_control.Provider);
         }
         else if (this.cboValueLabel.Text == Resources.Valuelabel_SingleScale)
         {
            m_data.ValueLabel = Convert.ToInt32(aaValueAxisLabelEnumeration.SingleScale, m_control.Provider);
         }
         else if (this.cboValueLabel.Text == Resources.Valuelabel_ValuesAtCursor)
         {
            m_data.ValueLabel = Convert.ToInt32(aaValueAxisLabelEnumeration.ValuesAtCursor, m_control.Provider);
         }
      }
      /// <summary>
      /// Called by Commit. It copies every control not kept in sync by a handler into the working
      /// copy, overwriting whatever is there.
      /// </summary>
      private void UpdateData()
      {
         // update the data with the values of controls for later validation

         // General Editor
         m_data.SingleMode = this.chkSingleMode.Checked;
         m_data.BgColor = this.btnBGColor.BackColor;
         m_data.GradientColor = this.btnGradientColor.BackColor;
         m_data.AllowHighlightPen = this.chkHighlightPen.Checked;
         m_data.HightlightColor = this.btnHighlightColor.BackColor;
         // The highlight width is parsed from the combo text, so an item must be selected: empty
         // or non-numeric text makes this conversion throw.
         m_data.HighlightWidth = Convert.ToInt32(this.cboHilightWidth.Text, m_control.Provider);
         m_data.ShowHGrid = this.chkShowHGrid.Checked;
         m_data.ShowVGrid = this.chkShowVGrid.Checked;
         m_data.GridColor = this.gridPen.PenColor;
         m_data.GridWidth = this.gridPen.PenWidth;
         // Pen styles are stored as the raw enum value, which is the numbering UpdateUIFromData
         // and UpdateChartControl cast back from.
         m_data.GridStyle = (int)this.gridPen.PenStyle;
         // Casting the up-down values to int drops any fraction; with the designer's settings the
         // boxes hold whole numbers.
         m_data.NumXValue = (int)this.numericNumXValue.Value;
         m_data.GridLinesX = (int)this.numericGridLinesX.Value;

         // Time Axis Estimation Line
         m_data.ShowCursor = this.chkShowCursor.Checked;
         m_data.Color1 = this.penTimeAxisCursor1.PenColor;
         m_data.Color2 = this.penTimeAxisCursor2.PenColor;
         m_data.Width1 = this.penTimeAxisCursor1.PenWidth;
         m_data.Width2 = this.penTimeAxisCursor2.PenWidth;
         m_data.Style1 = (int)this.penTimeAxisCursor1.PenStyle;
         m_data.Style2 = (int)this.penTimeAxisCursor2.PenStyle;
         m_data.NumYValue = (int)this.numericNumYValue.Value;
         m_data.GridLinesY = (int)this.numericGridLinesY.Value;

         m_data.BackgroundLabelColor = this.btnTimeAxislblColor.BackColor;
         m_data.PlotAreaBorderColor = this.btnBorderColor.BackColor;

      }
      private void aaTrendAppearanceEditorPage_Load(object sender, EventArgs e)
      {

      }
      /// <summary>
      /// Also runs from UpdateUIFromData whenever loading flips the checkbox, so the highlight
      /// controls follow the stored setting.
      /// </summary>
      private void chkHighlightPen_CheckedChanged(object sender, EventArgs e)
      {
         // change enable/disable properties of some UI elements
         this.cboHilightWidth.Enabled = this.chkHighlightPen.Checked;
         this.btnHighlightColor.Enabled = this.chkHighlightPen.Checked;
         this.lblHighlightColor.Enabled = this.chkHighlightPen.Checked;
         this.lblHighlightWidth.Enabled = this.chkHighlightPen.Checked;

      }
      /// <summary>
      /// Shared by both grid checkboxes, so the grid pen editor state depends on both current
      /// values and not on which one was toggled last.
      /// </summary>
      private void EnableOrDisableGridPen()
      {
         // we will disable the gridpen only if both, vertical and horizontal grid checkboxes are unchecked.
         if (chkShowVGrid.Checked == false && chkShowHGrid.Checked == false)
         {
            this.gridPen.Enabled = false;
         }
         else
         {
            this.gridPen.Enabled = true;
         }
      }
      private void chkShowVGrid_CheckedChanged(object sender, EventArgs e)
      {
         EnableOrDisableGridPen();
      }
      private void chkShowHGrid_CheckedChanged(object sender, EventArgs e)
      {
         EnableOrDisableGridPen();
      }
      /// <summary>
      /// Enables the two cursor pen editors and their labels only while cursors are shown; like the
      /// other checkbox handlers, it also runs when loading changes the value.
      /// </summary>
      private void chkShowCursor_CheckedChanged(object sender, EventArgs e)
      {
         // change enable/disable properties of some UI elements
         this.penTimeAxisCursor1.Enabled = this.chkShowCursor.Checked;
         this.penTimeAxisCursor2.Enabled = this.chkShowCursor.Checked;
         this.lblColor1.Enabled = this.chkShowCursor.Checked;
         this.lblColor2.Enabled = this.chkShowCursor.Checked;

      }
      #endregion
   }
}
