// Stand-in for the two property dialog pages of the chart library's UI layer that part 020's
// PropertyDialogForm creates but 020 does not hold: the chart (type and palette) page and the
// series formulas page. Plain WinForms layouts, written from their callers in 020.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dundas.Charting.WinControl.Commands;
using Dundas.Charting.WinControl.PropertyDialog;

namespace Dundas.Charting.WinControl
{
	/// <summary>Chart page: chart type of the selected series and the chart palette.</summary>
	internal class ChartProperties : UserControl, IPropertyPageControl
	{
		internal bool chartTypeChanged;
		private bool paletteChanged;
		internal ComboBox comboBoxChartType;
		private ComboBox comboBoxPalette;
		private Chart chart;
		private object[] context;
		private bool loading;

		public ChartProperties()
		{
			System.Windows.Forms.Label typeLabel = new System.Windows.Forms.Label { Text = ChartUI.GetStringResource("PropertiesChartType"), Location = new Point(12, 16), AutoSize = true };
			comboBoxChartType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 12), Width = 180 };
			System.Windows.Forms.Label paletteLabel = new System.Windows.Forms.Label { Text = ChartUI.GetStringResource("PropertiesPalette"), Location = new Point(12, 50), AutoSize = true };
			comboBoxPalette = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 46), Width = 180 };
			foreach (string name in Enum.GetNames(typeof(SeriesChartType)))
				comboBoxChartType.Items.Add(name);
			foreach (string name in Enum.GetNames(typeof(ChartColorPalette)))
				comboBoxPalette.Items.Add(name);
			comboBoxChartType.SelectedIndexChanged += (s, e) => { if (!loading) chartTypeChanged = true; };
			comboBoxPalette.SelectedIndexChanged += (s, e) => { if (!loading) paletteChanged = true; };
			Controls.AddRange(new Control[] { typeLabel, comboBoxChartType, paletteLabel, comboBoxPalette });
			Size = new Size(400, 300);
		}

		/// <summary>The page applies to the chart, its areas and its series.</summary>
		internal static bool IsContextSupported(Chart chart, object[] contextArray)
		{
			foreach (object o in contextArray)
				if (o == null || o is Chart || o is Series || o is ChartArea)
					return true;
			return false;
		}

		public void PropertiesSelected(PropertyDialogForm parentForm) { }

		public void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context)
		{
			this.chart = chart;
			this.context = context;
			loading = true;
			ArrayList series = SelectedSeries();
			comboBoxChartType.SelectedItem = (series.Count > 0 ? ((Series)series[0]).Type : SeriesChartType.Column).ToString();
			comboBoxPalette.SelectedItem = chart.Palette.ToString();
			loading = false;
		}

		private ArrayList SelectedSeries()
		{
			ArrayList list = new ArrayList();
			foreach (object o in context ?? new object[0])
			{
				if (o is Series s) list.Add(s);
				else if (o is ChartArea area)
				{
					foreach (Series ser in chart.Series)
						if (ser.ChartArea == area.Name) list.Add(ser);
				}
				else if (o == null || o is Chart)
				{
					foreach (Series ser in chart.Series)
						if (chart.UI.SeriesFormulaRegistry.GetParentSeries(ser) == null) list.Add(ser);
				}
			}
			return list;
		}

		public void ApplyChanges()
		{
			if (chartTypeChanged && comboBoxChartType.SelectedItem != null)
			{
				SeriesChartType type = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), (string)comboBoxChartType.SelectedItem);
				foreach (Series s in SelectedSeries())
					s.Type = type;
			}
			if (paletteChanged && comboBoxPalette.SelectedItem != null)
				chart.Palette = (ChartColorPalette)Enum.Parse(typeof(ChartColorPalette), (string)comboBoxPalette.SelectedItem);
		}
	}

	/// <summary>Series formulas page: the financial indicators computed from the selected series.</summary>
	internal class SeriesFormulasProperties : UserControl, IPropertyPageControl
	{
		/// <summary>The formula commands this page offers.</summary>
		internal static ChartCommandType[] SupportedCommands = new[]
		{
			ChartCommandType.MovingAverage, ChartCommandType.ExponentialMovingAverage, ChartCommandType.TriangularMovingAverage,
			ChartCommandType.WeightedMovingAverage, ChartCommandType.Forecasting, ChartCommandType.TypicalPrice,
			ChartCommandType.MedianPrice, ChartCommandType.WeightedClose, ChartCommandType.Envelopes, ChartCommandType.BollingerBands
		};

		private readonly CheckedListBox listFormulas;
		private Chart chart;
		private Series series;

		public SeriesFormulasProperties()
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label { Text = ChartUI.GetStringResource("PropertiesFormulas"), Location = new Point(12, 12), AutoSize = true };
			listFormulas = new CheckedListBox { Location = new Point(12, 36), Size = new Size(300, 200), CheckOnClick = true };
			Controls.Add(label);
			Controls.Add(listFormulas);
			Size = new Size(400, 300);
		}

		/// <summary>One plain (non-formula) series must be selected.</summary>
		internal static bool IsContextSupported(Chart chart, object[] contextArray)
		{
			int count = 0;
			foreach (object o in contextArray)
			{
				if (!(o is Series s) || chart.UI.SeriesFormulaRegistry.GetParentSeries(s) != null)
					return false;
				count++;
			}
			return count == 1;
		}

		public void PropertiesSelected(PropertyDialogForm parentForm) { }

		public void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context)
		{
			this.chart = chart;
			series = context.Length > 0 ? context[0] as Series : null;
			listFormulas.Items.Clear();
			foreach (ChartCommandType type in SupportedCommands)
			{
				Command command = chart.UI.Commands.FindCommand(type);
				string text = command != null ? command.Text : type.ToString();
				listFormulas.Items.Add(text, series != null && chart.UI.SeriesFormulaRegistry.GetFormulaInfo(series, type) != null);
			}
		}

		/// <summary>Runs the indicator command for every box whose state changed.</summary>
		public void ApplyChanges()
		{
			if (series == null) return;
			for (int i = 0; i < SupportedCommands.Length; i++)
			{
				bool present = chart.UI.SeriesFormulaRegistry.GetFormulaInfo(series, SupportedCommands[i]) != null;
				if (listFormulas.GetItemChecked(i) != present)
				{
					Command command = chart.UI.Commands.FindCommand(SupportedCommands[i]);
					if (command != null)
						command.Execute(series, "series=" + series.Name);
				}
			}
		}
	}
}
