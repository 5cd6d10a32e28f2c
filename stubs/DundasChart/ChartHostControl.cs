// Stand-in for the controls that draw charts with this library (the trend and client controls
// that load part 020): a chart of a few series with its toolbar, plus an external tool bar and
// menu whose buttons run chart commands through the "Command" extender (CommandUI).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
	public class ChartHostControl : UserControl
	{
		public ChartHostControl()
		{
			Chart = new Chart { Dock = DockStyle.Fill, Name = "chart" };
			Chart.BeginInit();
			ChartArea area = new ChartArea { Name = "Default" };
			area.AxisX.Title = "Month";
			area.AxisY.Title = "Units";
			Chart.ChartAreas.Add(area);
			Chart.Legends.Add(new Legend("Default") { Docking = LegendDocking.Bottom, Alignment = StringAlignment.Center });
			Chart.Titles.Add(new Title("Production by line"));
			string[] names = { "Line A", "Line B", "Line C" };
			SeriesChartType[] types = { SeriesChartType.Column, SeriesChartType.Column, SeriesChartType.Line };
			for (int s = 0; s < names.Length; s++)
			{
				Series series = new Series(names[s]) { Type = types[s], BorderWidth = s == 2 ? 3 : 1, MarkerStyle = s == 2 ? MarkerStyle.Circle : MarkerStyle.None, MarkerSize = 7 };
				series.ToolTip = "#SERIESNAME: #VALY";
				for (int month = 1; month <= 8; month++)
					series.Points.AddXY(month, Math.Round(50 + 30 * Math.Sin(month * 0.7 + s * 1.3) + 10 * s, 1));
				Chart.Series.Add(series);
			}
			Chart.UI.Toolbar.Enabled = true;
			Chart.UI.ContextMenu.Enabled = true;
			Chart.EndInit();

			// An external tool bar and a context menu bound to chart commands.
			ExternalToolBar = new ToolBar { Dock = DockStyle.Top, Appearance = ToolBarAppearance.Flat, ShowToolTips = true, TextAlign = ToolBarTextAlign.Right };
			ExternalMenu = new ContextMenu();
			Controls.Add(Chart);
			Controls.Add(ExternalToolBar);
			foreach (string command in new[] { "Toggle3D", "ToggleLegend", "SelectPaletteEarthTones", "Properties" })
			{
				ToolBarButton button = new ToolBarButton();
				ExternalToolBar.Buttons.Add(button);
				Chart.SetCommand(button, new CommandUI(command, false, true, true, ""));
				MenuItem item = new MenuItem();
				ExternalMenu.MenuItems.Add(item);
				Chart.SetCommand(item, new CommandUI(command, false, false, true, ""));
			}
			ExternalToolBar.ContextMenu = ExternalMenu;
			Size = new Size(760, 520);
		}

		public Chart Chart { get; private set; }
		public ToolBar ExternalToolBar { get; private set; }
		public ContextMenu ExternalMenu { get; private set; }
	}
}
