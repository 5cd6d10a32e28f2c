/*
 * Maps a chart appearance style to two things: a 16-by-16 preview image, and a set of property
 * assignments that restyle a whole chart. GetStyleImage only reads palette colors and draws bars
 * into a new bitmap, leaving the chart unchanged. ApplyStyle first narrows the chart's serializer
 * to appearance properties, resets them to defaults and clears that filter. It then hands off to
 * the private Apply method for the chosen style. Each Apply method walks the chart itself, then
 * every chart area and its axes, then every legend, then every series, so a series branch can
 * override area settings made earlier in the same call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;


using Dundas.Charting.WinControl;

namespace Dundas.Charting.WinControl.Commands
{
    /// <summary>
	/// Class serves as simple helper that able to switch Chart.Appearance.Style and also it able to provide thumbnail image for 
	/// the style.
	/// </summary>
    internal class ChartAppearanceStyleHelper
    {
        /// <summary>
        /// This function used to create a style thumbnail image 
        /// </summary>
        /// <param name="chart">Chart control for which we need to create thumbnail</param>
        /// <param name="style">Style thumbnail</param>
        /// <returns>Thumbnail image</returns>
        static public Image GetStyleImage(Chart chart, ChartAppearanceStyle style)
        {
            // Create the image
            Bitmap thumbnail = new Bitmap( 16, 16 );
            // The Graphics object is disposed when this block ends, before the bitmap is returned.
            // The bitmap itself goes to the caller, who owns it from then on.
            using( Graphics graphics = Graphics.FromImage( thumbnail ) )
            {
                // Default is the fallback for any style not matched below, including
                // NotChangeable, so every style value still produces a picture. Several styles map
                // to palettes with other names: GreenBlue to SeaGreen, LightBeige to Light,
                // LightSteelBlue to Pastel and ExcelLike to Excel.
                ChartColorPalette palette = ChartColorPalette.Default;
                if(style == ChartAppearanceStyle.Berry) 
                {
                    palette = ChartColorPalette.Berry;
                }
                else if(style == ChartAppearanceStyle.Chocolate) 
                {
                    palette = ChartColorPalette.Chocolate;
                }
                else if(style == ChartAppearanceStyle.EarthTones) 
                {
                    palette = ChartColorPalette.EarthTones;
                }
                else if(style == ChartAppearanceStyle.ExcelLike) 
                {
                    palette = ChartColorPalette.Excel;
                }
                else if(style == ChartAppearanceStyle.Fire) 
                {
                    palette = ChartColorPalette.Fire;
                }
                else if(style == ChartAppearanceStyle.GrayScale) 
                {
                    palette = ChartColorPalette.GrayScale;
                }
                else if(style == ChartAppearanceStyle.GreenBlue) 
                {
                    palette = ChartColorPalette.SeaGreen;
                }
                else if(style == ChartAppearanceStyle.LightBeige) 
                {
                    palette = ChartColorPalette.Light;
                }
                else if(style == ChartAppearanceStyle.LightSteelBlue) 
                {
                    palette = ChartColorPalette.Pastel;
                }
                else if(style == ChartAppearanceStyle.SemiTransparent) 
                {
                    palette = ChartColorPalette.SemiTransparent;
                }
                else if(style == ChartAppearanceStyle.Dundas) 
                {
                    palette = ChartColorPalette.Dundas;
                }
                // The thumbnail samples at most six colors spread across the palette rather than
                // drawing every palette entry.
                Color[] paletteColors = Utilities.ChartPaletteColors.GetPaletteColors(palette);

                // Determine the number colors
                int colorNumber = paletteColors.Length;
                // Capping at six keeps each bar at least 16 / 6, about 2.67 pixels, wide. A
                // 12-color palette gives colorNumber 6 and colorStep 12 / 6 = 2, so indices 0, 2,
                // 4, 6, 8 and 10 are drawn. A 10-color palette gives colorStep 1 by integer
                // division, so only its first six colors show. A 4-color palette keeps colorNumber
                // 4 and step 1, giving four bars 4 pixels wide.
                if(colorNumber > 6) 
                {
                    colorNumber = 6;
                }
                // Determine the color step
                int colorStep = paletteColors.Length / colorNumber;

                // Draw vertical bars with different colors
                RectangleF rect = new Rectangle(new Point(0,0), thumbnail.Size);
                // RectangleF is a struct, so rectStep is an independent copy: moving its X and
                // changing its Width never alters rect. The width division is done in float
                // because rect.Width is a float, so bars can have fractional widths.
                RectangleF rectStep = rect;
                rectStep.Width = rect.Width / colorNumber;
                for( int index = 0; index < colorNumber; index++)
                {
                    // Last rectangle
                    if(index == colorNumber - 1) 
                    {
                        // The last bar takes whatever space remains up to the right edge, not the
                        // fixed step, so accumulated float rounding cannot leave an unpainted
                        // strip. With six bars the last one starts at about 13.33 and gets 16 -
                        // 13.33 = 2.67.
                        rectStep.Width =rect.Right - rectStep.X;
                    }
                    // index * colorStep always stays inside the palette. colorStep is at most
                    // length / colorNumber, so the largest index, (colorNumber - 1) * colorStep,
                    // is at most length - colorStep, which is below length. A new SolidBrush is
                    // created for every bar.
                    graphics.FillRectangle( new SolidBrush(paletteColors[index * colorStep]), rectStep);
                    // Setting X to the previous bar's Right makes the bars abut with no gap or
                    // overlap. Width is then set back to the regular step for the next bar.
                    rectStep.X = rectStep.Right;
                    rectStep.Width = rect.Width / colorNumber;
                }
                // The black outline is drawn after the bars so it sits on top of them. A 15-by-15
                // rectangle starting at the origin outlines pixels 0 through 15, the full 16-pixel
                // edge of the image.
                graphics.DrawRectangle(Pens.Black, 0,0, 15, 15);
            }
            // return the image
            return thumbnail;
        }


        /// <summary>
        /// This function used to apply the style to chart
        /// </summary>
        /// <param name="chart">Chart control for which we need to apply appearance style</param>
        /// <param name="style">Appearance style</param>
        static public void ApplyStyle(Chart chart, ChartAppearanceStyle style)
        {
            // Skip if style is not achangeable
            if (style == ChartAppearanceStyle.NotChangeable)
                return;

            // Set serialize items for diffent propeties of chart
            chart.Serializer.SerializableContent = "*.Name, *.Back*, *.Border*, *.Line*, *.Palette, *.Font*, *.Color, *.Shadow*, *.MarkerColor, " + 
                "*.MarkerBorderColor, *.MarkerImage, *.MarkerImageTranspColor, *.AntiAliasing, *.FontColor";

            // Set non serialize items for diffent propeties of chart
            chart.Serializer.NonSerializableContent = 
			"Chart.Width, Chart.Height, Chart.Size, DataPoint.*, *.UnusedColor, *.Font, *.FontAngle, *.SkinStyle*, *.Frame*, *.PageColor*, *.Legends, " +
			"*.CustomItems, " +
			"LegendItem.Name, LegendItem.Color, LegendItem.Back*, LegendItem.Border*, LegendItem.Line*, LegendItem.Font*, LegendItem.Shadow*, " +
                "LegendItem.MarkerColor, LegendItem.MarkerBorderColor, LegendItem.MarkerImage, LegendItem.MarkerImageTranspColor, LegendItem.FontColor";

            // Reset properties of char to their default values
            chart.Serializer.Reset();

            // Clear propeties of serializing
            chart.Serializer.SerializableContent = "";
            // Both serializer filters are shared state on the chart, so they are emptied again
            // once Reset has used them. Otherwise later save or load calls on this chart would
            // still be limited to the appearance list. Reset ran with the wide appearance patterns
            // included and specific items excluded: chart width, height and size, data points,
            // font and font angle, skin style, frames, page color, legends and custom items.
            chart.Serializer.NonSerializableContent = "";

            // Apply style
            if(style == ChartAppearanceStyle.EarthTones)
            {
                // Every style is applied on top of the freshly reset defaults, so nothing from a
                // previously chosen style carries over. For example, the Shingle back hatch set by
                // the Chocolate style matches *.Back* and is cleared before EarthTones runs. A
                // style value with no branch in this chain ends with the reset appearance and
                // nothing more.
                ApplyEarthTonesStyle(chart);
            }
            else if(style == ChartAppearanceStyle.LightSteelBlue)
            {
                ApplyLightSteelBlueStyle(chart);
            }
            else if(style == ChartAppearanceStyle.GrayScale)
            {
                ApplyGrayScaleStyle(chart);
            }
            else if(style == ChartAppearanceStyle.SemiTransparent)
            {
                ApplySemiTransparentStyle(chart);
            }
            else if(style == ChartAppearanceStyle.ExcelLike)
            {
                ApplyExcelLikeStyle(chart);
            }
            else if(style == ChartAppearanceStyle.LightBeige)
            {
                ApplyLightBeigeStyle(chart);
            }
            else if(style == ChartAppearanceStyle.Berry)
            {
                // Berry is the only style here that assigns AntiAliasing. For every other style,
                // AntiAliasing stays at the value the reset gave it, because *.AntiAliasing is in
                // the reset list.
                ApplyBerryStyle(chart);
            }
            else if(style == ChartAppearanceStyle.Chocolate)
            {
                ApplyChocolateStyle(chart);
            }
            else if(style == ChartAppearanceStyle.Fire)
            {
                ApplyFireStyle(chart);
            }
            else if(style == ChartAppearanceStyle.GreenBlue)
            {
                ApplyGreenBlueStyle(chart);
            }
            else if(style == ChartAppearanceStyle.Dundas)
            {
                // The Dundas branch is the only one that also changes the toolbar and the border
                // skin style and page color.
                ApplyDundasStyle(chart);
            }
        }


        /// <summary>
        /// Apply Earth Tones stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyEarthTonesStyle(Chart chart)
        {
            // Chart
            chart.Palette = ChartColorPalette.EarthTones;
            // The chart back runs from Goldenrod to PaleGoldenrod along a DiagonalLeft gradient.
            // Only the frame colors of the border skin are set here; its skin style is excluded
            // from the reset and left as the chart already had it.
            chart.BackColor = Color.Goldenrod;
            chart.BackGradientType = GradientType.DiagonalLeft;
            chart.BackGradientEndColor = Color.PaleGoldenrod;
            chart.BorderLineColor = Color.Gray;
            chart.BorderSkin.FrameBackColor = Color.Khaki;
            chart.BorderSkin.FrameBackGradientEndColor = Color.Olive;

            // Chart area / axis
            foreach(ChartArea area in chart.ChartAreas) 
            {
                // ChartArea
                area.BackColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, Color.Goldenrod) : Color.Transparent;
                // 3D areas get a Goldenrod back and a DarkGoldenrod border, both at alpha 120 of
                // 255, with a dashed border style. 2D areas get a transparent back, an opaque dark
                // gray border and the NotSet dash style.
                area.BorderColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, System.Drawing.Color.DarkGoldenrod) : Color.FromArgb(64, 64, 64);
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.ShadowOffset = 0;

                // Axis
                area.AxisX.LineColor = area.BorderColor;
                // All four axis lines copy the area border color just assigned, so BorderColor
                // must be set before these lines. A later pie or doughnut series turns the area
                // border transparent, but the axes keep the color copied here.
                area.AxisY.LineColor = area.BorderColor;
                area.AxisX2.LineColor = area.BorderColor;
                area.AxisY2.LineColor = area.BorderColor;
                // Only the primary X and Y axes get dashed gray major grids. The secondary axes
                // keep their reset grid settings.
                area.AxisX.MajorGrid.LineColor = Color.Gray;
                area.AxisX.MajorGrid.LineStyle = ChartDashStyle.Dash;
                area.AxisY.MajorGrid.LineColor = Color.Gray;
                area.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dash;
            }

            // Legends
            foreach(Legend legend in chart.Legends)
            {
                // Legends get a transparent back and border, so the chart gradient shows through
                // them.
                legend.BackColor = Color.Transparent;
                legend.BorderColor = Color.Transparent;
            }

            // Series
            for(int index = 0; index < chart.Series.Count; index ++)
            {
                // Unlike most styles, EarthTones does not skip series with an empty ChartArea
                // name. It never looks an area up by name: its pie branch changes every area.
                Series ser = chart.Series[index];

                // These are the defaults for every series: a 2-pixel shadow, a dark gray border
                // and a Khaki vertical-center gradient. The type branches below override the
                // gradient or the shadow. Types not listed, such as Column or Line, keep these
                // defaults.
                ser.ShadowOffset = 2;
                ser.BorderColor = Color.FromArgb(64, 64, 64);
                ser.BackGradientEndColor = System.Drawing.Color.Khaki;
                ser.BackGradientType = GradientType.VerticalCenter;

                // Bar chart type
                if(String.Compare(ser.ChartType, "Bar") == 0 ||
                    String.Compare(ser.ChartType, "StackedBar") == 0 ||
                    String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                    String.Compare(ser.ChartType, "Gantt") == 0)
                {
                    // String.Compare returns 0 only for an exact, case-sensitive match, so a type
                    // name differing in case falls through to the defaults. Horizontal bar types
                    // and Gantt get a horizontal-center gradient in place of the vertical one.
                    ser.BackGradientType = GradientType.HorizontalCenter;
                }
                // Area, SplineArea, Range, SplineRange
                else if(String.Compare(ser.ChartType, "Area") == 0 ||
                    String.Compare(ser.ChartType, "SplineArea") == 0 ||
                    String.Compare(ser.ChartType, "StackedArea") == 0 ||
                    String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                    String.Compare(ser.ChartType, "Range") == 0 ||
                    String.Compare(ser.ChartType, "SplineRange") == 0)
                {
                    // Filled area and range types lose the shadow and use a top-to-bottom gradient
                    // instead.
                    ser.ShadowOffset = 0;
                    ser.BackGradientType = GradientType.TopBottom;
                }

                // Pie and Doughnut chart types
                else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                    String.Compare(ser.ChartType, "Doughnut") == 0)
                {
                    // Pie and doughnut series get no gradient. Every chart area, not only the one
                    // holding this series, becomes transparent, which undoes the 3D back color set
                    // above. With several pie series the same assignments simply repeat.
                    ser.BackGradientType = GradientType.None;
                    foreach(ChartArea area in chart.ChartAreas) 
                    {
                        // ChartArea
                        area.BackColor = Color.Transparent;
                        area.BorderColor= Color.Transparent;
                    }
                }
            }
        }


        /// <summary>
        /// Apply LightSteelBlue Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyLightSteelBlueStyle(Chart chart)
        {
            // This style sets no chart back gradient, so the gradient settings stay as the reset
            // left them and the LightSteelBlue back is the main visible fill.
            chart.Palette = ChartColorPalette.Pastel;
            chart.BackColor = Color.LightSteelBlue;
            chart.BorderLineColor = Color.LightSlateGray;
            chart.BorderSkin.FrameBackColor = Color.SteelBlue;
            chart.BorderSkin.FrameBackGradientEndColor = Color.LightBlue;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                area.BackColor = Color.Lavender;
                // 3D areas get a dashed dark gray border at alpha 120. 2D areas get Color.Empty as
                // the border color with the NotSet dash style.
                area.BorderColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, 64, 64, 64) : Color.Empty;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.ShadowOffset = 2;
                // AxisX decides the line color and the other three axes copy it, so this
                // assignment must come first. The color is black in 2D and translucent dark gray
                // in 3D.
                area.AxisX.LineColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120,64, 64, 64) : Color.Black;
                area.AxisY.LineColor = area.AxisX.LineColor;
                area.AxisX2.LineColor = area.AxisX.LineColor;
                area.AxisY2.LineColor = area.AxisX.LineColor;
                // The dashed grids use the same LightSteelBlue as the chart back, on the primary X
                // and Y axes only.
                area.AxisX.MajorGrid.LineColor = Color.LightSteelBlue;
                area.AxisX.MajorGrid.LineStyle = ChartDashStyle.Dash;
                area.AxisY.MajorGrid.LineColor = Color.LightSteelBlue;
                area.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dash;
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends match the areas: a Lavender back, a gray border and a 2-pixel shadow.
                legend.BackColor = Color.Lavender;
                legend.BorderColor = Color.Gray;
                legend.ShadowOffset = 2;
            }

            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];
                // Every series gets a 2-pixel shadow and a dark gray border whatever area it
                // belongs to. The bar branch below is empty, so bar types keep exactly these
                // values.
                ser.ShadowOffset = 2;
                ser.BorderColor = Color.FromArgb(64,64,64);

                // Bar chart type
                if(String.Compare(ser.ChartType, "Bar") == 0 ||
                    String.Compare(ser.ChartType, "StackedBar") == 0 ||
                    String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                    String.Compare(ser.ChartType, "Gantt") == 0)
                {
                    // Do nothing
                }

                // Area, SplineArea, Range, SplineRange
                else if(String.Compare(ser.ChartType, "Area") == 0 ||
                    String.Compare(ser.ChartType, "SplineArea") == 0 ||
                    String.Compare(ser.ChartType, "StackedArea") == 0 ||
                    String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                    String.Compare(ser.ChartType, "Range") == 0 ||
                    String.Compare(ser.ChartType, "SplineRange") == 0)
                {
                    // Area and range series drop the shadow that was just given to every series.
                    ser.ShadowOffset = 0;
                }

                // Pie and Doughnut chart types
                else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                    String.Compare(ser.ChartType, "Doughnut") == 0)
                {
                    // A pie or doughnut series clears the back, border and shadow of every chart
                    // area, overriding the Lavender back and 2-pixel shadow set in the area loop.
                    foreach(ChartArea area in chart.ChartAreas) 
                    {
                        area.BackColor = Color.Transparent;
                        area.BorderColor= Color.Transparent;
                        area.ShadowOffset = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Gray Scale Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyGrayScaleStyle(Chart chart)
        {
            // Chart
            chart.Palette = ChartColorPalette.GrayScale;
            // A gray scale palette on a Gainsboro back. The Silver areas and legends below are one
            // step darker than the chart back.
            chart.BackColor = Color.Gainsboro;
            chart.BorderLineColor = Color.DarkGray;
            chart.BorderSkin.FrameBackColor = Color.Gray;
            chart.BorderSkin.FrameBackGradientEndColor = Color.Silver;

            // Chart area / axis
            foreach(ChartArea area in chart.ChartAreas) 
            {
                area.BackColor = Color.Silver;
                // The border color and dash style depend on 3D in the same way as in the
                // LightSteelBlue style.
                area.BorderColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, 64, 64, 64) : Color.Empty;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.ShadowOffset = 2;
                // AxisX gets its color first and the other axes copy it: black in 2D, translucent
                // dark gray in 3D.
                area.AxisX.LineColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, 64, 64, 64) : Color.Black;
                area.AxisY.LineColor = area.AxisX.LineColor;
                area.AxisX2.LineColor = area.AxisX.LineColor;
                area.AxisY2.LineColor = area.AxisX.LineColor;
                area.AxisX.MajorGrid.LineColor = Color.Gray;
                area.AxisX.MajorGrid.LineStyle = ChartDashStyle.Dash;
                area.AxisY.MajorGrid.LineColor = Color.Gray;
                area.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dash;
            }

            // Legends
            foreach(Legend legend in chart.Legends) 
            {
                // Legends use the same Silver back and 2-pixel shadow as the areas, with a gray
                // border.
                legend.BackColor = Color.Silver;
                legend.BorderColor = Color.Gray;
                legend.ShadowOffset = 2;
            }

            // Series
            int hatchStyleCounter = 1;
            // hatchStyleCounter is shared across the loop. It hands each series that has a chart
            // area the next hatch value from 1 to 20, in series order.
            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];
                // Series with an empty ChartArea name are skipped entirely, since the code below
                // looks up their area by that name.
                if(ser.ChartArea != "")
                {
                    ser.ShadowOffset = 2;
                    ser.BorderColor = Color.FromArgb(64,64,64);
                    ser.BorderWidth = 1;
                    ser.BackGradientEndColor = Color.DimGray;

                    // The counter wraps after 20. With 22 series, the twentieth gets 20 and leaves
                    // the counter at 21. The counter is then reset to 1, so the twenty-first and
                    // twenty-second series get 1 and 2.
                    if(hatchStyleCounter > 20)
                    {
                        hatchStyleCounter = 1;
                    }
                    // The counter is cast straight to the hatch enum and advanced even when the 3D
                    // check below replaces the hatch with None. A series in a 3D area therefore
                    // still uses up a value in the sequence.
                    ser.BackHatchStyle = (ChartHatchStyle)hatchStyleCounter ++;
                    // Hatch style can not be used with 3D drawing 
                    if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == true)
                    {
                        ser.BackHatchStyle = ChartHatchStyle.None;
                    }

                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        // Line types in a 2D area get a 2-pixel line. In 3D the width stays at 1,
                        // as set above.
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }

                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        // Pie and doughnut series lose the hatch they were just given. Only their
                        // own area, found by name, becomes transparent and shadowless; this
                        // differs from EarthTones, which clears every area.
                        ser.BackHatchStyle = ChartHatchStyle.None;
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Semi Transparent Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplySemiTransparentStyle(Chart chart)
        {
            // Starts from the semi-transparent palette and an Azure-to-SkyBlue diagonal chart
            // back.
            chart.Palette = ChartColorPalette.SemiTransparent;
            chart.BackColor = Color.Azure;
            chart.BackGradientEndColor = Color.SkyBlue;
            chart.BackGradientType = GradientType.DiagonalLeft;
            chart.BorderLineColor = System.Drawing.Color.LightGray;
            chart.BorderSkin.FrameBackColor = System.Drawing.Color.LightSkyBlue;
            chart.BorderSkin.FrameBackGradientEndColor = System.Drawing.Color.DodgerBlue;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                // 3D areas get a LightBlue back at alpha 120 and 2D areas are fully transparent.
                // The border is DimGray either way; only the dash style depends on 3D.
                area.BackColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, Color.LightBlue) : Color.Transparent;
                area.BorderColor = (area.Area3DStyle.Enable3D) ? System.Drawing.Color.DimGray : System.Drawing.Color.DimGray;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.ShadowOffset = 0;
                area.AxisX.LineColor = System.Drawing.Color.DimGray;
                area.AxisY.LineColor = System.Drawing.Color.DimGray;
                area.AxisX2.LineColor = System.Drawing.Color.DimGray;
                area.AxisY2.LineColor = System.Drawing.Color.DimGray;
                // Tick marks, axis lines and dotted major grids all use DimGray, but only on the
                // primary axes for ticks and grids.
                area.AxisX.MajorTickMark.LineColor = System.Drawing.Color.DimGray;
                area.AxisX.MajorGrid.LineColor = System.Drawing.Color.DimGray;
                area.AxisX.MajorGrid.LineStyle = ChartDashStyle.Dot;
                area.AxisY.MajorTickMark.LineColor = System.Drawing.Color.DimGray;
                area.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
                area.AxisY.MajorGrid.LineStyle = ChartDashStyle.Dot;
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends are fully transparent in back and border.
                legend.BackColor = Color.Transparent;
                legend.BorderColor = Color.Transparent;
            }

            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    // Series borders are dark gray at alpha 120 with width 1. No series shadow is
                    // set here, so it stays at its reset value except for the area types below.
                    ser.BorderColor = Color.FromArgb(120,50,50,50);
                    ser.BorderWidth = 1;

                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        // Only line types in 2D areas are widened to 2 pixels. The lookup uses the
                        // series' area name, which the check above made sure is not empty.
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        // Pie and doughnut series make only their own area transparent and
                        // shadowless.
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Excel Llike Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyExcelLikeStyle(Chart chart)
        {
            // The Excel palette on a plain white chart with a black border and a gray-to-white
            // frame.
            chart.Palette = ChartColorPalette.Excel;
            chart.BackColor = Color.White;
            chart.BorderLineColor = System.Drawing.Color.Black;
            chart.BorderSkin.FrameBackColor = Color.Gray;
            chart.BorderSkin.FrameBackGradientEndColor = Color.White;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                // Every area gets the same Silver back with a solid black border, regardless of
                // 3D. Axes and grids are left at their reset values.
                area.BackColor = Color.Silver;
                area.BorderColor = System.Drawing.Color.Black;
                area.BorderStyle = ChartDashStyle.Solid;
                area.ShadowOffset = 0;
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends get a white back and a black border, with no shadow assigned.
                legend.BackColor = Color.White;
                legend.BorderColor = System.Drawing.Color.Black;
            }

            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    // Series that have an area get a black 1-pixel border. Line types in 2D are
                    // widened to 2 below.
                    ser.BorderColor = System.Drawing.Color.Black;
                    ser.BorderWidth = 1;

                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Light Beige Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyLightBeigeStyle(Chart chart)
        {
            // The Light palette on a Beige-to-PaleGoldenrod diagonal back, framed in Khaki to
            // DarkGoldenrod.
            chart.Palette = ChartColorPalette.Light;
            chart.BackColor = Color.Beige;
            chart.BorderLineColor = System.Drawing.Color.DarkKhaki;
            chart.BackGradientEndColor = System.Drawing.Color.PaleGoldenrod;
            chart.BackGradientType = GradientType.DiagonalLeft;
            chart.BorderSkin.FrameBackColor = Color.Khaki;
            chart.BorderSkin.FrameBackGradientEndColor = Color.DarkGoldenrod;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                // 3D areas get a Beige back at alpha 120 and 2D areas are transparent. The border
                // is DarkKhaki either way; only the dash style depends on 3D.
                area.BackColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, Color.Beige) : Color.Transparent;
                area.BorderColor= (area.Area3DStyle.Enable3D) ? System.Drawing.Color.DarkKhaki : System.Drawing.Color.DarkKhaki;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.ShadowOffset = 0;
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends are transparent in back and border.
                legend.BackColor = Color.Transparent;
                legend.BorderColor = Color.Transparent;
            }

            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    ser.BorderColor = System.Drawing.Color.FromArgb(64,64,64);
                    ser.BorderWidth = 1;
                    // Series get a 2-pixel shadow on top of a dark gray border. Area and range
                    // types drop that shadow again below.
                    ser.ShadowOffset = 2;

                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Berry Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyBerryStyle(Chart chart)
        {
            // A dark navy chart with a 2-pixel RoyalBlue border and a horizontal-center gradient
            // to CornflowerBlue.
            chart.Palette = ChartColorPalette.Berry;
            chart.BackColor = System.Drawing.Color.Navy;
            chart.BorderLineColor = System.Drawing.Color.RoyalBlue;
            chart.BorderLineWidth = 2;
            chart.BackGradientEndColor = Color.CornflowerBlue;
            chart.BackGradientType = GradientType.HorizontalCenter;
            // Graphics anti-aliasing is the starting value. The area loop may raise it to All.
            chart.AntiAliasing = AntiAliasing.Graphics;
            chart.BorderSkin.FrameBackColor = System.Drawing.Color.CornflowerBlue;
            chart.BorderSkin.FrameBackGradientEndColor = System.Drawing.Color.DarkBlue;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                if(area.Area3DStyle.Enable3D)
                {
                    // A single 3D area is enough to switch the whole chart to AntiAliasing.All. A
                    // later 2D area does not set it back.
                    chart.AntiAliasing = AntiAliasing.All;
                }

                // Both back colors have alpha 120 and differ only in RGB, depending on 3D. The
                // border is opaque dark gray in every case.
                area.BackColor = (area.Area3DStyle.Enable3D) ? System.Drawing.Color.FromArgb(120, 222, 222, 222) : System.Drawing.Color.FromArgb(120, 70, 70, 200);
                area.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                // Every axis of the area, primary and secondary, gets white tick marks and white
                // label text on the dark chart back.
                foreach(Axis axis in area.Axes)
                {
                    axis.MajorTickMark.LineColor = Color.White;
                    axis.LabelStyle.FontColor = Color.White;
                }
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends get a back at alpha 120, a shadow at alpha 128 offset by 2 pixels, a
                // black border and white text.
                legend.BackColor = System.Drawing.Color.FromArgb(120, 252, 252, 252);
                legend.ShadowColor = System.Drawing.Color.FromArgb(128, 50, 50, 50);
                legend.BorderColor = System.Drawing.Color.Black;
                legend.FontColor = System.Drawing.Color.White;
                legend.ShadowOffset = 2;
            }

            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    // Series that have an area get a dark gray 1-pixel border. No shadow is set
                    // here.
                    ser.BorderColor = System.Drawing.Color.FromArgb(64,64,64);
                    ser.BorderWidth = 1;

                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Chocolate Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyChocolateStyle(Chart chart)
        {
            // The Chocolate palette on a BurlyWood back with a 2-pixel Chocolate border.
            chart.Palette = ChartColorPalette.Chocolate;
            chart.BackColor = System.Drawing.Color.BurlyWood;
            chart.BorderLineColor = System.Drawing.Color.Chocolate;
            chart.BorderLineWidth = 2;
            chart.BackGradientEndColor = System.Drawing.Color.NavajoWhite;
            // The chart back uses the Shingle hatch with NavajoWhite as its second color. No
            // gradient type is set.
            chart.BackHatchStyle = ChartHatchStyle.Shingle;
            chart.BorderSkin.FrameBackColor = Color.Chocolate;
            chart.BorderSkin.FrameBackGradientEndColor = Color.Sienna;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                // 3D areas get a Chocolate back at alpha 120 and 2D areas are transparent. The
                // border is Sienna either way.
                area.BackColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, Color.Chocolate) : Color.Transparent;
                area.BorderColor = (area.Area3DStyle.Enable3D) ? System.Drawing.Color.Sienna : System.Drawing.Color.Sienna;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.ShadowOffset = 0;

                // Axis lines and major grids are recoloured Sienna only for 3D areas. 2D areas
                // keep their reset axis colors.
                if(area.Area3DStyle.Enable3D == true)
                {
                    area.AxisX.LineColor = System.Drawing.Color.Sienna;
                    area.AxisY.LineColor = area.AxisX.LineColor;
                    area.AxisX2.LineColor = area.AxisX.LineColor;
                    area.AxisY2.LineColor = area.AxisX.LineColor;
                    area.AxisX.MajorGrid.LineColor = System.Drawing.Color.Sienna;
                    area.AxisY.MajorGrid.LineColor = System.Drawing.Color.Sienna;
                    area.AxisX2.MajorGrid.LineColor = System.Drawing.Color.Sienna;
                    area.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Sienna;
                }
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends get a 2-pixel Chocolate border and shadow. Their back color is not set,
                // so it stays at its reset value.
                legend.BorderColor = Color.Chocolate;
                legend.BorderWidth = 2;
                legend.ShadowOffset = 2;
            }


            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                // This style changes no series colors or border widths except through the type
                // branches below.
                if(ser.ChartArea != "")
                {
                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Fire Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyFireStyle(Chart chart)
        {
            // The Fire palette on a DarkOrange-to-White top-to-bottom chart back with a 2-pixel
            // black border.
            chart.Palette = ChartColorPalette.Fire;
            chart.BackColor = System.Drawing.Color.DarkOrange;
            chart.BorderLineColor = System.Drawing.Color.Black;
            chart.BorderLineWidth = 2;
            chart.BackGradientEndColor = Color.White;
            chart.BackGradientType = GradientType.TopBottom;

            chart.BorderSkin.FrameBackColor = Color.SandyBrown;
            chart.BorderSkin.FrameBackGradientEndColor = Color.Chocolate;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                // Areas repeat the chart's DarkOrange-to-White top-to-bottom gradient. The border
                // is Peru in 2D and translucent dark gray, dashed, in 3D.
                area.BackColor = System.Drawing.Color.DarkOrange;
                area.BorderColor = (area.Area3DStyle.Enable3D) ? System.Drawing.Color.FromArgb(120, 64, 64, 64) : System.Drawing.Color.Peru;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
                area.BackGradientEndColor = System.Drawing.Color.White;
                area.BackGradientType = GradientType.TopBottom;
                area.ShadowOffset = 0;

                // All four major grids start as WhiteSmoke. In 3D only the X and Y grids are then
                // overwritten, so the X2 and Y2 grids stay WhiteSmoke.
                area.AxisX.MajorGrid.LineColor = Color.WhiteSmoke;
                area.AxisY.MajorGrid.LineColor = Color.WhiteSmoke;
                area.AxisX2.MajorGrid.LineColor = Color.WhiteSmoke;
                area.AxisY2.MajorGrid.LineColor = Color.WhiteSmoke;
                if(area.Area3DStyle.Enable3D)
                {
                    area.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(120, 64, 64, 64);
                    area.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(120, 64, 64, 64);
                    // In 3D, AxisX gets the translucent dark gray line first and the other three
                    // axes copy it.
                    area.AxisX.LineColor = System.Drawing.Color.FromArgb(120, 64, 64, 64);
                    area.AxisY.LineColor = area.AxisX.LineColor;
                    area.AxisX2.LineColor = area.AxisX.LineColor;
                    area.AxisY2.LineColor = area.AxisX.LineColor;
                }
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends are transparent in border and back.
                legend.BorderColor = Color.Transparent;
                legend.BackColor = Color.Transparent;
            }


            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        // Line types in 2D areas become 2 pixels wide. Other series keep their
                        // reset border width.
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Green Blue Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyGreenBlueStyle(Chart chart)
        {
            // The SeaGreen palette on a PaleTurquoise-to-White diagonal back with a 1-pixel black
            // border.
            chart.Palette = ChartColorPalette.SeaGreen;
            chart.BackColor = Color.PaleTurquoise;
            chart.BorderLineColor = System.Drawing.Color.Black;
            chart.BorderLineWidth = 1;
            chart.BackGradientEndColor = Color.White;
            chart.BackGradientType = GradientType.DiagonalLeft;

            chart.BorderSkin.FrameBackColor = Color.MediumTurquoise;
            chart.BorderSkin.FrameBackGradientEndColor = Color.Teal;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                // 3D areas get a MediumTurquoise back at alpha 120 and 2D areas are transparent.
                // This style sets no area shadow.
                area.BackColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, Color.MediumTurquoise) : Color.Transparent;
                // The area border is translucent dark gray in 3D and Peru in 2D.
                area.BorderColor =  (area.Area3DStyle.Enable3D) ? Color.FromArgb(120, 64, 64, 64) : System.Drawing.Color.Peru;
                area.BorderStyle = (area.Area3DStyle.Enable3D) ? ChartDashStyle.Dash : ChartDashStyle.NotSet;
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends get a black border over a transparent back.
                legend.BorderColor = Color.Black;
                legend.BackColor = Color.Transparent;
            }


            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        // As in the other styles, only line types in 2D areas get the 2-pixel
                        // width.
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0)
                    {
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }


        /// <summary>
        /// Apply Dundas Stlyle
        /// </summary>
        /// <param name="chart">Chart</param>
        static private void ApplyDundasStyle(Chart chart)
        {
            // The Dundas palette on a WhiteSmoke-to-White diagonal back.
            chart.Palette = ChartColorPalette.Dundas;
            chart.BackColor = Color.WhiteSmoke;
            chart.BackGradientEndColor = Color.White;
            chart.BackGradientType = GradientType.DiagonalLeft;
            // The same RGB value is reused for the chart border, toolbar border, area borders,
            // legend borders and series borders.
            chart.BorderLineColor = Color.FromArgb(26, 59, 105);
            chart.BorderLineWidth = 1;
            chart.BorderLineStyle = ChartDashStyle.Solid;

            // SkinStyle and PageColor match the excluded *.SkinStyle* and *.PageColor* patterns,
            // so the reset in ApplyStyle does not touch them. These assignments stay on the chart
            // after this method returns.
            chart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chart.BorderSkin.FrameBackColor = Color.CornflowerBlue;
            chart.BorderSkin.FrameBackGradientEndColor = Color.CornflowerBlue;
            chart.BorderSkin.PageColor = System.Drawing.SystemColors.Control;

            // Only this style also styles the toolbar: an embossed skin, a border in the shared
            // color and a transparent page color.
            chart.UI.Toolbar.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chart.UI.Toolbar.BorderColor = Color.FromArgb(26, 59, 105);
            chart.UI.Toolbar.BorderSkin.PageColor= Color.Transparent;

            foreach(ChartArea area in chart.ChartAreas) 
            {
                area.BackColor = Color.White;
                // Areas are white with a solid border in the shared color and a 2-pixel shadow,
                // whether or not 3D is on.
                area.BorderColor = (area.Area3DStyle.Enable3D) ? Color.FromArgb(26, 59, 105) : Color.FromArgb(26, 59, 105);
                area.BorderStyle = ChartDashStyle.Solid;
                area.ShadowOffset = 2;

                // Every axis of the area, including secondary ones, gets Silver major and minor
                // grid lines.
                foreach(Axis axis in area.Axes)
                {
                    axis.MajorGrid.LineColor = Color.Silver;
                    axis.MinorGrid.LineColor = Color.Silver;

                }
            }

            foreach(Legend legend in chart.Legends) 
            {
                // Legends get the shared border color, a white back and a 2-pixel shadow.
                legend.BorderColor = Color.FromArgb(26, 59, 105);
                legend.BackColor = Color.White;
                legend.ShadowOffset = 2;
            }


            for(int index = 0; index < chart.Series.Count; index ++)
            {
                Series ser = chart.Series[index];

                if(ser.ChartArea != "")
                {
                    // Series that have an area get a 2-pixel shadow and a solid 1-pixel border in
                    // the shared color. The branches below refine the width and shadow by chart
                    // type.
                    ser.ShadowOffset = 2;
                    ser.BorderColor = Color.FromArgb(26,59,105);
                    ser.BorderWidth = 1;
                    ser.BorderStyle = ChartDashStyle.Solid;

                    // Bar chart type
                    if(String.Compare(ser.ChartType, "Bar") == 0 ||
                        String.Compare(ser.ChartType, "StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedBar") == 0 ||
                        String.Compare(ser.ChartType, "Gantt") == 0)
                    {
                        // Do nothing
                    }

                    // Line, SplineLine, StepLine
                    else if(String.Compare(ser.ChartType, "Line") == 0 ||
                        String.Compare(ser.ChartType, "Spline") == 0 ||
                        String.Compare(ser.ChartType, "StepLine") == 0)
                    {
                        if(chart.ChartAreas[ser.ChartArea].Area3DStyle.Enable3D == false) 
                        {
                            ser.BorderWidth = 2;
                        }
                    }


                    // Area, SplineArea, Range, SplineRange
                    else if(String.Compare(ser.ChartType, "Area") == 0 ||
                        String.Compare(ser.ChartType, "SplineArea") == 0 ||
                        String.Compare(ser.ChartType, "StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "100%StackedArea") == 0 ||
                        String.Compare(ser.ChartType, "Range") == 0 ||
                        String.Compare(ser.ChartType, "SplineRange") == 0)
                    {
                        // Area and range types drop the shadow that was just set.
                        ser.ShadowOffset = 0;
                    }

                    // Pie and Doughnut chart types
                    else if(String.Compare(ser.ChartType, "Pie") == 0 ||
                        String.Compare(ser.ChartType, "Doughnut") == 0 ||
                        String.Compare(ser.ChartType, "Polar") == 0 ||
                        String.Compare(ser.ChartType, "Radar") == 0 ||
                        String.Compare(ser.ChartType, "Funnel") == 0 ||
                        String.Compare(ser.ChartType, "Pyramid") == 0)
                    {
                        // Unlike the other styles, Polar, Radar, Funnel and Pyramid series also
                        // clear their own area's back, border and shadow, as Pie and Doughnut do.
                        chart.ChartAreas[ser.ChartArea].BackColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].BorderColor= Color.Transparent;
                        chart.ChartAreas[ser.ChartArea].ShadowOffset= 0;
                    }
                }
            }
        }
    }
}
