/*
 * Exercises a WinForms chart control's run-time UI. Each test builds its own two-series chart with
 * NewChart. Where positions matter, Paint renders the chart off-screen first, so element
 * rectangles and hot regions exist before they are read. CenterOf turns a drawn element into a
 * mouse point, and the menu, delete and tool-tip tests feed that point back into the chart. Field
 * and reflected calls reach non-public members, such as the cool bar, dialog pages, the Apply
 * handler and the selection object, so a test can act as a click or hover would.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using Dundas.Charting.WinControl.Commands;
using Dundas.Charting.WinControl.Design;
using Dundas.Charting.WinControl.PropertyDialog;
using Xunit;

namespace ElleLix.Tests.Chart
{
    public class ChartUITests
    {
        /// <summary>
        /// Point x of series s gets y = 10 * x + 5 * s. S0 (columns) therefore holds 10, 20, 30,
        /// 40, 50 and S1 (line) holds 15, 25, 35, 45, 55. The context menu is always enabled, and
        /// the toolbar only when asked for.
        /// </summary>
        private static Dundas.Charting.WinControl.Chart NewChart(bool toolbar = false)
        {
            var chart = new Dundas.Charting.WinControl.Chart { Width = 600, Height = 400 };
            chart.BeginInit();
            chart.ChartAreas.Add(new ChartArea { Name = "Default" });
            chart.Legends.Add(new Legend("Default"));
            chart.Titles.Add(new Title("Test chart"));
            for (int s = 0; s < 2; s++)
            {
                var series = new Series("S" + s) { Type = s == 0 ? SeriesChartType.Column : SeriesChartType.Line };
                for (int x = 1; x <= 5; x++)
                    series.Points.AddXY(x, 10 * x + s * 5);
                chart.Series.Add(series);
            }
            chart.UI.Toolbar.Enabled = toolbar;
            chart.UI.ContextMenu.Enabled = true;
            chart.EndInit();
            return chart;
        }

        /// <summary>
        /// Renders through chartPicture into a bitmap that is thrown away afterwards. The picture
        /// is first sized to the control's 600 by 400, so rectangles and hot regions match control
        /// coordinates.
        /// </summary>
        private static void Paint(Dundas.Charting.WinControl.Chart chart)
        {
            chart.chartPicture.Width = chart.Width;
            chart.chartPicture.Height = chart.Height;
            using (var bmp = new Bitmap(chart.Width, chart.Height))
            using (var g = Graphics.FromImage(bmp))
                chart.chartPicture.Paint(g, false);
        }

        /// <summary>
        /// Paints, then returns the centre of the first hot region whose element type and object
        /// pass the match. For example, a region at (100, 50) sized 40 by 200 gives (120, 150),
        /// with fractions cut off by the int casts. Throws when no matching region was drawn.
        /// </summary>
        private static Point CenterOf(Dundas.Charting.WinControl.Chart chart, ChartElementType type, Func<object, bool> match)
        {
            Paint(chart);
            foreach (HotRegionsList.HotRegion r in chart.chartPicture.common.HotRegionsList.regions)
                if (r.Type == type && match(r.Object))
                    return new Point((int)(r.Rectangle.X + r.Rectangle.Width / 2), (int)(r.Rectangle.Y + r.Rectangle.Height / 2));
            throw new InvalidOperationException("no " + type + " drawn");
        }

        /// <summary>
        /// Looks up the field on the object's runtime type, public or not. A private field declared
        /// only on a base class is not found, and a missing name ends in a NullReferenceException.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void ToolbarInsideTheChartShowsItsCommandsAndRunsThem()
        {
            var chart = NewChart(toolbar: true);
            var toolbar = chart.UI.Toolbar;
            // Enabling the toolbar puts its dock control among the chart's child controls, and the
            // cool bar holds one item per toolbar item.
            Assert.Contains(chart.Controls.Cast<Control>(), c => c == toolbar.coolBarDock);
            var bar = Field<Dundas.Charting.WinControl.ToolBox.CoolBar>(toolbar, "coolBar");
            Assert.Equal(toolbar.Items.Count, bar.Items.Count);

            // Outside the chart the toolbar sits above the title; inside, below it.
            Paint(chart);
            Assert.True(toolbar.coolBarDock.Bottom <= chart.Titles[0].lastRectangle.Top);
            toolbar.Placement = ToolbarPlacement.InsideChart;
            Paint(chart);
            Assert.True(toolbar.coolBarDock.Top >= chart.Titles[0].lastRectangle.Bottom);

            // The toolbar takes room from the chart areas while it is enabled.
            float withToolbar = chart.ChartAreas[0].plotRectangle.Top;
            // After a repaint without the toolbar, the plot rectangle starts higher, so its Top is
            // a smaller number than the one recorded with the toolbar.
            toolbar.Enabled = false;
            Paint(chart);
            Assert.True(chart.ChartAreas[0].plotRectangle.Top < withToolbar);

            // Executed with no target, the legend toggle returns true and turns the only legend
            // off.
            Command legend = chart.UI.Commands.FindCommand(ChartCommandType.ToggleLegend);
            Assert.True(legend.Execute(null, ""));
            Assert.False(chart.Legends[0].Enabled);
            chart.Dispose();
        }

        [Fact]
        public void RightClickMenuOffersTheCommandsOfTheElementUnderTheMouse()
        {
            var chart = NewChart();
            Point column = CenterOf(chart, ChartElementType.DataPoint, o => ((DataPoint)o).series.Name == "S0");
            // GetMenu builds the menu for whatever lies under the point. On the series it offers
            // Delete and Properties..., while near the bottom-left corner of the background it
            // offers only Properties....
            string[] onSeries = chart.UI.ContextMenu.GetMenu(column).MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
            Assert.Contains("Delete", onSeries);
            Assert.Contains("Properties...", onSeries);

            string[] onBackground = chart.UI.ContextMenu.GetMenu(new Point(2, chart.Height - 2)).MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
            Assert.DoesNotContain("Delete", onBackground);
            Assert.Contains("Properties...", onBackground);

            // The Delete entry removes the clicked series.
            chart.UI.ContextMenu.GetMenu(column);
            // The GetMenu call just before rebuilds the menu on the column. Delete then receives
            // HitTest's result for the same point as its target and removes S0, so GetIndex
            // returns -1.
            chart.UI.Commands.FindCommand(ChartCommandType.Delete).Execute(chart.HitTest(column.X, column.Y), "");
            Assert.Equal(-1, chart.Series.GetIndex("S0"));
        }

        [Fact]
        public void ExternalMenuItemBoundThroughCommandUIRunsTheCommand()
        {
            var chart = NewChart();
            var menu = new ContextMenu();
            var item = new MenuItem();
            menu.MenuItems.Add(item);
            // SetCommand binds a plain menu item to a command by name: the item takes the
            // command's text, 3D View, and a click runs it, switching 3D on in the first area. An
            // unknown name raises ArgumentException.
            chart.SetCommand(item, new CommandUI("Toggle3D", false, false, true, ""));
            Assert.Equal("3D View", item.Text);
            Assert.False(chart.ChartAreas[0].Area3DStyle.Enable3D);
            item.PerformClick();
            Assert.True(chart.ChartAreas[0].Area3DStyle.Enable3D);
            Assert.Throws<ArgumentException>(() => chart.SetCommand(new MenuItem(), new CommandUI("NoSuchCommand", false, false, true, "")));
        }

        [Fact]
        public void RenamingTheCommandOfABoundMenuItemRebindsIt()
        {
            var chart = NewChart();
            var menu = new ContextMenu();
            var item = new MenuItem();
            menu.MenuItems.Add(item);
            var commandUI = new CommandUI("Toggle3D", false, false, true, "");
            chart.SetCommand(item, commandUI);
            // The binding follows the CommandUI object, so after the rename the same click toggles
            // the legend off and leaves 3D untouched.
            commandUI.CommandName = "ToggleLegend";
            item.PerformClick();
            Assert.False(chart.Legends[0].Enabled);
            Assert.False(chart.ChartAreas[0].Area3DStyle.Enable3D);
            // An empty name unbinds the item.
            commandUI.CommandName = "";
            // With the name emptied the click runs nothing, so the legend is not toggled back on.
            item.PerformClick();
            Assert.False(chart.Legends[0].Enabled);
        }

        [Fact]
        public void ACommandMovedToALaterIndexLeavesTheOthersInOrder()
        {
            var chart = NewChart();
            Command[] before = chart.UI.Commands.Cast<Command>().ToArray();
            // Moving the first command to index 2 shifts the next two forward, so A B C D becomes
            // B C A D. Every command after the new position keeps its place.
            before[0].Index = 2;
            Command[] after = chart.UI.Commands.Cast<Command>().ToArray();
            Assert.Equal(new[] { before[1], before[2], before[0] }, after.Take(3));
            Assert.Equal(before.Skip(3), after.Skip(3));
        }

        [Fact]
        public void PropertyDialogAppliesItsPagesToTheChart()
        {
            var chart = NewChart();
            ChartArea area = chart.ChartAreas[0];
            using (var form = new PropertyDialogForm())
            {
                // SetContext fills the tab pages for the chart and the element. Single fails
                // unless exactly one page has Area3DProperties as its first control.
                form.SetContext(chart, area);
                TabControl tabs = Field<TabControl>(form, "tabControl");
                var page3D = tabs.TabPages.Cast<TabPage>().Select(p => p.Controls.Count > 0 ? p.Controls[0] : null).OfType<Area3DProperties>().Single();
                Field<CheckBox>(page3D, "checkBoxEnable3D").Checked = true;
                // The private Apply handler is invoked with a null sender, as the button would
                // call it. The area is checked after the form is disposed, so the change has
                // already reached the chart.
                form.GetType().GetMethod("buttonApply_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.True(area.Area3DStyle.Enable3D);
        }

        [Fact]
        public void LegendPageAppliesToEverySelectedLegend()
        {
            var chart = NewChart();
            var legends = new[] { chart.Legends[0], new Legend("Second") };
            chart.Legends.Add(legends[1]);
            using (var form = new PropertyDialogForm())
            {
                // With an array of legends as context, the one legend page acts on every selected
                // legend. The Left radio button and the inside-area box give each legend Docking
                // Left, Alignment Center and DockToChartArea Default.
                form.SetContext(chart, legends);
                TabControl tabs = Field<TabControl>(form, "tabControl");
                var page = tabs.TabPages.Cast<TabPage>().Select(p => p.Controls.Count > 0 ? p.Controls[0] : null).OfType<LegendProperties>().Single();
                Field<RadioButton>(page, "radioButtonLeft").Checked = true;
                Field<CheckBox>(page, "checkBoxPlaceInsideArea").Checked = true;
                form.GetType().GetMethod("buttonApply_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.All(legends, l => Assert.Equal("Left Center Default", l.Docking + " " + l.Alignment + " " + l.DockToChartArea));
        }

        [Fact]
        public void AppearanceStylesAndPalettesRecolourTheChart()
        {
            var chart = NewChart();
            chart.BorderLineColor = Color.Red;
            // ApplyStyle sets the palette, back colour and border colour in one call, replacing
            // the red border set just before.
            ChartAppearanceStyleHelper.ApplyStyle(chart, ChartAppearanceStyle.EarthTones);
            Assert.Equal(ChartColorPalette.EarthTones, chart.Palette);
            Assert.Equal(Color.Goldenrod, chart.BackColor);
            Assert.Equal(Color.Gray, chart.BorderLineColor);

            chart.Series[0].Color = Color.Black;
            // S0 was set to black, yet after the Fire palette command SeriesColor gives S0 the
            // palette's first colour and S1 its second.
            chart.UI.Commands.FindCommand(ChartCommandType.SelectPaletteFire).Execute(null, "");
            Assert.Equal(ChartColorPalette.Fire, chart.Palette);
            Color[] fire = Dundas.Charting.WinControl.Utilities.ChartPaletteColors.GetPaletteColors(ChartColorPalette.Fire);
            Assert.Equal(fire[0], chart.chartPicture.SeriesColor(chart.Series[0], 0));
            Assert.Equal(fire[1], chart.chartPicture.SeriesColor(chart.Series[1], 1));
        }

        [Fact]
        public void ToolTipShowsTheTextOfThePointUnderTheMouse()
        {
            var chart = NewChart();
            // Keywords expand per point: for the S0 point at x = 2, whose y is 20, the text
            // becomes S0 is 20.
            chart.Series[0].ToolTip = "#SERIESNAME is #VALY";
            Point column = CenterOf(chart, ChartElementType.DataPoint, o => ((DataPoint)o).series.Name == "S0" && ((DataPoint)o).XValue == 2);
            string shown = null;
            chart.GetToolTipText += (s, e) => shown = e.Text;
            var selection = Field<Selection>(chart, "selection");
            // The tool tip comes from two calls made here in order: the mouse-move handler notes
            // the point under the cursor, then the private timer callback raises GetToolTipText
            // with the expanded text.
            selection.Selection_MouseMove(chart, new MouseEventArgs(MouseButtons.None, 0, column.X, column.Y, 0));
            selection.GetType().GetMethod("ToolTipTimerEventProcessor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selection, new object[] { null, EventArgs.Empty });
            Assert.Equal("S0 is 20", shown);
        }

        [Fact]
        public void ErrorBarAndIndicatorSeriesComeFromTheFormulaRegistry()
        {
            var chart = NewChart();
            Series source = chart.Series[0];
            // The ErrorBar command adds S0_ErrorBar and records S0 as its parent in the formula
            // registry. The points are read after a Paint, one per source point.
            Assert.True(chart.UI.Commands.FindCommand(ChartCommandType.ErrorBar).Execute(source, ""));
            Series errorBar = chart.Series["S0_ErrorBar"];
            Assert.Same(source, chart.UI.SeriesFormulaRegistry.GetParentSeries(errorBar));
            Paint(chart);
            Assert.Equal(5, errorBar.Points.Count);
            double[] bar = errorBar.Points[0].YValues;
            Assert.Equal(10, bar[0]);
            // Each error-bar point holds a centre and two bounds. At x = 1 the centre is S0's 10,
            // and the bounds lie equally far below and above it, within 1e-9.
            Assert.True(bar[1] < 10 && bar[2] > 10 && Math.Abs((10 - bar[1]) - (bar[2] - 10)) < 1e-9);

            chart.UI.Commands.FindCommand(ChartCommandType.MovingAverage).Execute(source, "");
            Series average = chart.Series["S0_MovingAverage"];
            Assert.Equal(20.0, average.Points[0].YValues[0], 6);   // (10 + 20 + 30) / 3 at x = 3
            // Running it again removes the indicator.
            chart.UI.Commands.FindCommand(ChartCommandType.MovingAverage).Execute(source, "");
            Assert.Equal(-1, chart.Series.GetIndex("S0_MovingAverage"));
        }

        /// <summary>
        /// Carries only Instance for editors and converters. It has no container, property
        /// descriptor or services, and it allows every change.
        /// </summary>
        private class Context : ITypeDescriptorContext
        {
            public object Instance { get; set; }
            public IContainer Container => null;
            public PropertyDescriptor PropertyDescriptor => null;
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
            public object GetService(Type serviceType) => null;
        }

        [Fact]
        public void DesignTimeConvertersAndEditorsWork()
        {
            var chart = NewChart();
            var point = chart.Series[0].Points[0];
            point.MarkerColor = Color.Red;
            point.MarkerSize = 10;
            using (var bmp = new Bitmap(20, 20))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The marker editor paints the square in the marker colour of the data point
                // passed as Instance, so the centre pixel of the white bitmap turns red.
                new MarkerStyleEditor().PaintValue(new PaintValueEventArgs(new Context { Instance = point }, MarkerStyle.Square, g, new Rectangle(0, 0, 20, 20)));
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
            }

            Assert.Equal("NotSet", new AxisElementIntervalValueConverter().ConvertTo(null, null, double.NaN, typeof(string)));
            var context = new Context { Instance = chart };
            // Called for its effect: the context is stored in the static
            // Chart.controlCurrentContext, which stays set after this test.
            new LegendConverter().GetPropertiesSupported(context);
            Assert.Same(context, Dundas.Charting.WinControl.Chart.controlCurrentContext);
        }

        [Fact]
        public void CommandsAreRoutedToTheExecutorOfTheirType()
        {
            // GetCommand maps a command type to its executor. ErrorBar maps to
            // CommandErrorBarFinancialIndicator, SelectChartPie maps to a command of that type,
            // and an undefined value such as 5000 raises ArgumentException.
            Assert.IsType<CommandErrorBarFinancialIndicator>(CommandRegistry.GetCommand(ChartCommandType.ErrorBar));
            Assert.Equal(ChartCommandType.SelectChartPie, CommandRegistry.GetCommand(ChartCommandType.SelectChartPie).Type);
            Assert.Throws<ArgumentException>(() => CommandRegistry.GetCommand((ChartCommandType)5000));

            var chart = NewChart();
            // Looked up by name, the pie command changes only the series passed as target: S1
            // becomes a pie and S0 stays a column.
            chart.UI.Commands.FindCommand("SelectChartPie").Execute(chart.Series[1], "");
            Assert.Equal(SeriesChartType.Pie, chart.Series[1].Type);
            Assert.Equal(SeriesChartType.Column, chart.Series[0].Type);
        }
    }
}
