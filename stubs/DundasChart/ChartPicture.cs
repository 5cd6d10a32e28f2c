// Stand-in for the chart library's chart picture (layout and GDI+ rendering of titles, legends,
// chart areas, axes, grids, series and annotations) and chart image. The library's core could not
// be had; this replacement draws plainly and records the hot regions that hit tests answer from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;

namespace Dundas.Charting.WinControl
{
	internal class ChartPicture
	{
		internal CommonElements common;
		internal ChartGraphics chartGraph;
		internal ChartUI chartUI;
		internal bool backgroundRestored;
		internal bool isSelectionMode;
		internal Bitmap nonTopLevelChartBuffer;
		internal int Width = 300, Height = 300;

		internal ChartPicture(Chart chart)
		{
			common = new CommonElements { Chart = chart, ChartPicture = this };
			chartGraph = new ChartGraphics(common);
			common.graph = chartGraph;
		}

		internal static string GetDefaultFontFamilyName() { return "Microsoft Sans Serif"; }

		private Chart Chart { get { return common.Chart; } }
		internal ChartAreaCollection ChartAreas { get { return Chart.ChartAreas; } }
		internal AnnotationCollection Annotations { get { return Chart.Annotations; } }

		/// <summary>Finds the element drawn at (x, y) in the last paint (painting first if needed).</summary>
		internal void Select(int x, int y, ChartElementType requested, bool ignoreTransparent, out string seriesName,
			out int pointIndex, out ChartElementType type, out object obj)
		{
			// The ignoreTransparent argument is never read in this stub, so transparent elements
			// are found like any other; the library skips them when it is true.
			if (common.HotRegionsList.regions.Count == 0 && Width > 1 && Height > 1)
			{
				using (Bitmap bmp = new Bitmap(Width, Height))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					isSelectionMode = true;
					try { Paint(g, false); }
					finally { isSelectionMode = false; }
				}
			}
			HotRegionsList.HotRegion region = common.HotRegionsList.Find(x, y, requested);
			if (region == null)
			{
				seriesName = "";
				pointIndex = -1;
				type = ChartElementType.Nothing;
				obj = null;
				return;
			}
			seriesName = region.SeriesName;
			pointIndex = region.PointIndex;
			type = region.Type;
			obj = region.Object;
		}

		#region Painting

		internal void Paint(Graphics g, bool paintTopLevelElementOnly)
		{
			Chart chart = Chart;
			chartGraph.Graphics = g;
			if (paintTopLevelElementOnly && nonTopLevelChartBuffer != null)
			{
				g.DrawImageUnscaled(nonTopLevelChartBuffer, 0, 0);
				backgroundRestored = true;
				chartUI?.Toolbar.DrawToolbarBorder(chartGraph, true);
				return;
			}
			backgroundRestored = false;
			common.HotRegionsList.Clear();
			g.SmoothingMode = (chart.AntiAliasing & AntiAliasing.Graphics) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

			RectangleF whole = new RectangleF(0, 0, Width - 1, Height - 1);
			Color back = chart.BackColor.IsEmpty ? Color.White : chart.BackColor;
			RectangleF elements = new RectangleF(0, 0, 100, 100);
			// Both background paths pass an empty image name, so the chart's BackImage is never
			// drawn here, unlike the library, which paints it behind the chart.
			if (chart.BorderSkin.SkinStyle != BorderSkinStyle.None)
			{
				chartGraph.Draw3DBorderAbs(chart.BorderSkin, whole, back, chart.BackHatchStyle, "", ChartImageWrapMode.Tile,
					Color.Empty, ChartImageAlign.Center, chart.BackGradientType, chart.BackGradientEndColor,
					chart.BorderLineColor, chart.BorderLineWidth, chart.BorderLineStyle);
				common.BorderTypeRegistry.GetBorderType(chart.BorderSkin.SkinStyle.ToString()).AdjustAreasPosition(chartGraph, ref elements);
			}
			else
			{
				chartGraph.FillRectangleAbs(whole, back, chart.BackHatchStyle, "", ChartImageWrapMode.Tile, Color.Empty,
					ChartImageAlign.Center, chart.BackGradientType, chart.BackGradientEndColor, chart.BorderLineColor,
					chart.BorderLineWidth, chart.BorderLineStyle, PenAlignment.Inset);
			}

			// Outside elements: toolbar, titles, legends; the rest goes to the chart areas.
			chartUI?.Toolbar.AdjustAreasPosition(true, chartGraph, ref elements);
			RectangleF abs = chartGraph.GetAbsoluteRectangle(elements);
			abs.Inflate(-4, -4);
			foreach (Title title in chart.Titles)
				PaintTitle(g, title, ref abs);
			foreach (Legend legend in chart.Legends)
				if (legend.Enabled && (legend.DockToChartArea == "NotSet" || legend.DockToChartArea.Length == 0 || chart.ChartAreas.GetIndex(legend.DockToChartArea) < 0))
					PaintLegend(g, legend, ref abs, false);
			RectangleF rel = chartGraph.GetRelativeRectangle(abs);
			chartUI?.Toolbar.AdjustAreasPosition(false, chartGraph, ref rel);
			abs = chartGraph.GetAbsoluteRectangle(rel);

			List<ChartArea> areas = chart.ChartAreas.Cast<ChartArea>().Where(a => a.Visible).ToList();
			for (int i = 0; i < areas.Count; i++)
			{
				ChartArea area = areas[i];
				RectangleF areaRect = area.Position.Auto
					? new RectangleF(abs.X, abs.Y + abs.Height * i / areas.Count, abs.Width, abs.Height / areas.Count)
					: chartGraph.GetAbsoluteRectangle(area.Position.ToRectangleF());
				foreach (Legend legend in chart.Legends)
					if (legend.Enabled && legend.DockToChartArea == area.Name)
						PaintLegend(g, legend, ref areaRect, legend.DockInsideChartArea);
				PaintArea(g, area, areaRect);
			}

			foreach (Annotation annotation in chart.Annotations)
			{
				if (!annotation.Visible) continue;
				RectangleF r = chartGraph.GetAbsoluteRectangle(new RectangleF((float)annotation.X, (float)annotation.Y, (float)annotation.Width, (float)annotation.Height));
				annotation.lastRectangle = r;
				annotation.Paint(chartGraph, r);
				RectangleF hit = r;
				hit.Inflate(3, 3);
				common.HotRegionsList.AddHotRegion(hit, annotation, ChartElementType.Annotation, false);
			}

			chartUI?.Toolbar.DrawToolbarBorder(chartGraph, false);
		}

		private void PaintTitle(Graphics g, Title title, ref RectangleF abs)
		{
			if (!title.Visible || string.IsNullOrEmpty(title.Text))
				return;
			SizeF size = g.MeasureString(title.Text, title.Font, (int)Math.Max(1, abs.Width));
			RectangleF r;
			// Only Bottom has its own case, so titles docked Left or Right are drawn at the top in
			// this stub, whereas the library places them along that side with the text turned.
			switch (title.Docking)
			{
				case Docking.Bottom:
					r = new RectangleF(abs.X, abs.Bottom - size.Height, abs.Width, size.Height);
					abs.Height -= size.Height + 2;
					break;
				default:
					r = new RectangleF(abs.X, abs.Y, abs.Width, size.Height);
					abs.Y += size.Height + 2;
					abs.Height -= size.Height + 2;
					break;
			}
			if (!title.BackColor.IsEmpty)
				using (Brush b = new SolidBrush(title.BackColor)) g.FillRectangle(b, r);
			using (Brush b = new SolidBrush(title.Color))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
				g.DrawString(title.Text, title.Font, b, r, sf);
			title.lastRectangle = r;
			common.HotRegionsList.AddHotRegion(r, title, ChartElementType.Title, false);
		}

		/// <summary>Legend entries: a series each, or a point each for pie-like series, then custom items.</summary>
		internal List<LegendItem> GetLegendItems(Legend legend)
		{
			List<LegendItem> items = new List<LegendItem>();
			Chart chart = Chart;
			for (int s = 0; s < chart.Series.Count; s++)
			{
				Series series = chart.Series[s];
				if (!series.Enabled || !series.ShowInLegend || (series.Legend != legend.Name && !(series.Legend == "Default" && chart.Legends.IndexOf(legend) == 0)))
					continue;
				if (IsPie(series.Type))
				{
					for (int p = 0; p < series.Points.Count; p++)
					{
						DataPoint point = series.Points[p];
						items.Add(new LegendItem
						{
							Name = point.LegendText.Length > 0 ? point.ReplaceKeywords(point.LegendText) : point.XValue.ToString(CultureInfo.CurrentCulture),
							Color = PointColor(series, s, point, p), series = series, SeriesPointIndex = p, common = common
						});
					}
				}
				else
				{
					items.Add(new LegendItem
					{
						Name = series.LegendText.Length > 0 ? series.ReplaceKeywords(series.LegendText) : series.Name,
						Color = SeriesColor(series, s), series = series, SeriesPointIndex = -1, common = common
					});
				}
			}
			foreach (LegendItem item in legend.CustomItems)
				items.Add(item);
			return items;
		}

		private void PaintLegend(Graphics g, Legend legend, ref RectangleF abs, bool inside)
		{
			List<LegendItem> items = GetLegendItems(legend);
			if (items.Count == 0)
				return;
			float lineHeight = legend.Font.GetHeight(g) + 4;
			float textWidth = 0;
			foreach (LegendItem item in items)
				textWidth = Math.Max(textWidth, g.MeasureString(item.Name, legend.Font).Width);
			float itemWidth = textWidth + 30;
			bool vertical = legend.LegendStyle == LegendStyle.Column ||
				(legend.LegendStyle == LegendStyle.Table && (legend.Docking == LegendDocking.Left || legend.Docking == LegendDocking.Right));
			SizeF size = vertical
				? new SizeF(itemWidth + 8, lineHeight * items.Count + 8)
				: new SizeF(Math.Min(abs.Width, itemWidth * items.Count + 8), lineHeight * (float)Math.Ceiling(items.Count * itemWidth / Math.Max(1, abs.Width - 8)) + 8);
			size.Width = Math.Min(size.Width, abs.Width);
			size.Height = Math.Min(size.Height, abs.Height);

			RectangleF r;
			float along;
			switch (legend.Docking)
			{
				case LegendDocking.Left:
					along = Align(legend.Alignment, abs.Y, abs.Height, size.Height);
					r = new RectangleF(abs.X, along, size.Width, size.Height);
					if (!inside) { abs.X += size.Width + 4; abs.Width -= size.Width + 4; }
					break;
				case LegendDocking.Top:
					along = Align(legend.Alignment, abs.X, abs.Width, size.Width);
					r = new RectangleF(along, abs.Y, size.Width, size.Height);
					if (!inside) { abs.Y += size.Height + 4; abs.Height -= size.Height + 4; }
					break;
				case LegendDocking.Bottom:
					along = Align(legend.Alignment, abs.X, abs.Width, size.Width);
					r = new RectangleF(along, abs.Bottom - size.Height, size.Width, size.Height);
					if (!inside) abs.Height -= size.Height + 4;
					break;
				default:
					along = Align(legend.Alignment, abs.Y, abs.Height, size.Height);
					r = new RectangleF(abs.Right - size.Width, along, size.Width, size.Height);
					if (!inside) abs.Width -= size.Width + 4;
					break;
			}
			if (inside)
				r.Offset(legend.Docking == LegendDocking.Right ? -30 : legend.Docking == LegendDocking.Left ? 30 : 0,
					legend.Docking == LegendDocking.Top ? 10 : legend.Docking == LegendDocking.Bottom ? -25 : 0);
			legend.lastRectangle = r;
			if (legend.ShadowOffset > 0)
				using (Brush b = new SolidBrush(legend.ShadowColor)) g.FillRectangle(b, r.X + legend.ShadowOffset, r.Y + legend.ShadowOffset, r.Width, r.Height);
			if (!legend.BackColor.IsEmpty)
				using (Brush b = new SolidBrush(legend.BackColor)) g.FillRectangle(b, r);
			if (!legend.BorderColor.IsEmpty && legend.BorderWidth > 0)
				using (Pen p = chartGraph.CreatePen(legend.BorderColor, legend.BorderWidth, legend.BorderStyle)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
			common.HotRegionsList.AddHotRegion(r, legend, ChartElementType.LegendArea, false);

			float x = r.X + 4, y = r.Y + 4;
			using (Brush text = new SolidBrush(legend.FontColor))
			{
				foreach (LegendItem item in items)
				{
					if (!vertical && x + itemWidth > r.Right + 1 && x > r.X + 4) { x = r.X + 4; y += lineHeight; }
					if (y + lineHeight > r.Bottom + 1) break;
					RectangleF swatch = new RectangleF(x + 2, y + 3, 18, lineHeight - 8);
					using (Brush b = new SolidBrush(item.Color)) g.FillRectangle(b, swatch);
					g.DrawRectangle(Pens.Gray, swatch.X, swatch.Y, swatch.Width, swatch.Height);
					g.DrawString(item.Name, legend.Font, text, x + 24, y + 1);
					common.HotRegionsList.AddHotRegion(new RectangleF(x, y, itemWidth, lineHeight), item, ChartElementType.LegendItem, item.SeriesName, item.SeriesPointIndex);
					if (vertical) y += lineHeight; else x += itemWidth;
				}
			}
		}

		private static float Align(StringAlignment alignment, float start, float length, float size)
		{
			if (alignment == StringAlignment.Center) return start + (length - size) / 2;
			if (alignment == StringAlignment.Far) return start + length - size;
			return start;
		}

		internal static bool IsPie(SeriesChartType t)
		{
			// Funnel and Pyramid count as pie-like here, so they are drawn as pie slices, unlike
			// the library, which draws them as funnel and pyramid shapes.
			return t == SeriesChartType.Pie || t == SeriesChartType.Doughnut || t == SeriesChartType.Funnel || t == SeriesChartType.Pyramid;
		}

		private static bool IsBar(SeriesChartType t)
		{
			return t == SeriesChartType.Bar || t == SeriesChartType.StackedBar || t == SeriesChartType.StackedBar100 || t == SeriesChartType.Gantt;
		}

		private static bool IsColumnLike(SeriesChartType t)
		{
			return t == SeriesChartType.Column || t == SeriesChartType.StackedColumn || t == SeriesChartType.StackedColumn100 ||
				t == SeriesChartType.RangeColumn || IsBar(t);
		}

		private static bool IsStacked(SeriesChartType t)
		{
			return t == SeriesChartType.StackedColumn || t == SeriesChartType.StackedColumn100 || t == SeriesChartType.StackedBar ||
				t == SeriesChartType.StackedBar100 || t == SeriesChartType.StackedArea || t == SeriesChartType.StackedArea100;
		}

		private static bool Is100(SeriesChartType t)
		{
			return t == SeriesChartType.StackedColumn100 || t == SeriesChartType.StackedBar100 || t == SeriesChartType.StackedArea100;
		}

		internal Color SeriesColor(Series series, int index)
		{
			if (!series.Color.IsEmpty)
				return series.Color;
			Color[] palette = Utilities.ChartPaletteColors.GetPaletteColors(Chart.Palette == ChartColorPalette.None ? ChartColorPalette.Default : Chart.Palette);
			return palette[index % palette.Length];
		}

		internal Color PointColor(Series series, int seriesIndex, DataPoint point, int pointIndex)
		{
			if (!point.Color.IsEmpty)
				return point.Color;
			if (IsPie(series.Type) && series.Color.IsEmpty)
			{
				Color[] palette = Utilities.ChartPaletteColors.GetPaletteColors(Chart.Palette == ChartColorPalette.None ? ChartColorPalette.Default : Chart.Palette);
				return palette[pointIndex % palette.Length];
			}
			return SeriesColor(series, seriesIndex);
		}

		/// <summary>Points to draw: the series' own, or sample values when it has none and asks
		/// for them (custom attribute UseDummyData=true, as in the property pages' samples).</summary>
		internal static DataPointCollection PointsOf(Series series, int seriesIndex)
		{
			if (series.Points.Count == 0 && string.Equals(series["UseDummyData"], "true", StringComparison.OrdinalIgnoreCase))
			{
				Random random = new Random(seriesIndex + 1);
				for (int i = 1; i <= 5; i++)
					series.Points.AddXY(i, Math.Round(10 + 80 * random.NextDouble()));
			}
			return series.Points;
		}

		private void PaintArea(Graphics g, ChartArea area, RectangleF areaRect)
		{
			Chart chart = Chart;
			List<Series> all = chart.Series.Cast<Series>().ToList();
			List<Series> series = all.Where(s => s.Enabled && (s.ChartArea == area.Name || (chart.ChartAreas.GetIndex(s.ChartArea) < 0 && chart.ChartAreas.IndexOf(area) == 0))).ToList();
			// Error bar series take their values from the series they are linked to.
			foreach (Series s in series)
				if (s.Type == SeriesChartType.ErrorBar)
					Formulas.FormulaEngine.ComputeErrorBars(s, chart);
			if (area.ShadowOffset > 0)
				using (Brush b = new SolidBrush(Color.FromArgb(64, 0, 0, 0))) g.FillRectangle(b, areaRect.X + area.ShadowOffset, areaRect.Y + area.ShadowOffset, areaRect.Width, areaRect.Height);

			if (series.Count > 0 && series.All(s => IsPie(s.Type)))
			{
				area.plotRectangle = areaRect;
				common.HotRegionsList.AddHotRegion(areaRect, area, ChartElementType.PlottingArea, false);
				PaintPie(g, area, series[0], all.IndexOf(series[0]), areaRect);
				return;
			}

			bool horizontal = series.Count > 0 && series.All(s => IsBar(s.Type));
			Axis catAxis = area.AxisX, valAxis = area.AxisY;

			// Scales
			double xMin = double.MaxValue, xMax = double.MinValue, yMin = 0, yMax = double.MinValue;
			Dictionary<double, double> posStack = new Dictionary<double, double>(), negStack = new Dictionary<double, double>();
			Dictionary<double, double> totals = new Dictionary<double, double>();
			bool any100 = false;
			foreach (Series s in series)
			{
				if (IsPie(s.Type)) continue;
				any100 |= Is100(s.Type);
				foreach (DataPoint p in PointsOf(s, all.IndexOf(s)))
				{
					xMin = Math.Min(xMin, p.XValue);
					xMax = Math.Max(xMax, p.XValue);
					if (IsStacked(s.Type))
					{
						Dictionary<double, double> st = p.YValue >= 0 ? posStack : negStack;
						st.TryGetValue(p.XValue, out double v);
						st[p.XValue] = v + p.YValue;
						totals.TryGetValue(p.XValue, out double t);
						totals[p.XValue] = t + Math.Abs(p.YValue);
						yMax = Math.Max(yMax, st[p.XValue]);
						yMin = Math.Min(yMin, st[p.XValue]);
					}
					else
					{
						foreach (double y in p.YValues)
						{
							yMax = Math.Max(yMax, y);
							yMin = Math.Min(yMin, y);
						}
					}
				}
			}
			if (xMin > xMax) { xMin = 0; xMax = 10; }
			if (yMax == double.MinValue) yMax = 100;
			if (any100) { yMin = Math.Min(0, yMin); yMax = 100; }
			bool hasColumns = series.Any(s => IsColumnLike(s.Type));
			if (catAxis.Margin || hasColumns)
			{
				double pad = xMax > xMin ? 0.5 * (xMax - xMin) / Math.Max(1, series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max() - 1) : 0.5;
				xMin -= pad;
				xMax += pad;
			}
			if (!double.IsNaN(catAxis.Minimum)) xMin = catAxis.Minimum;
			if (!double.IsNaN(catAxis.Maximum)) xMax = catAxis.Maximum;
			double yInterval = NiceInterval(yMax - yMin);
			yMax = Math.Ceiling(yMax / yInterval) * yInterval;
			yMin = Math.Floor(yMin / yInterval) * yInterval;
			if (yMax <= yMin) yMax = yMin + yInterval;
			if (!double.IsNaN(valAxis.Minimum)) yMin = valAxis.Minimum;
			if (!double.IsNaN(valAxis.Maximum)) yMax = valAxis.Maximum;
			if (valAxis.LabelStyle.Interval > 0) yInterval = valAxis.LabelStyle.Interval;
			double xInterval = catAxis.LabelStyle.Interval > 0 ? catAxis.LabelStyle.Interval : NiceInterval(xMax - xMin, true);
			catAxis.minimum = xMin; catAxis.maximum = xMax; catAxis.interval = xInterval;
			valAxis.minimum = yMin; valAxis.maximum = yMax; valAxis.interval = yInterval;

			// Plot rectangle: room for labels and titles.
			Font vFont = valAxis.LabelStyle.Font, cFont = catAxis.LabelStyle.Font;
			float valLabelW = 0;
			for (double v = yMin; v <= yMax + yInterval / 1000; v += yInterval)
				valLabelW = Math.Max(valLabelW, g.MeasureString(FormatLabel(valAxis, v), vFont).Width);
			float labelH = cFont.GetHeight(g) + 4;
			RectangleF plot = areaRect;
			bool valLeft = !horizontal, catBottom = !horizontal;
			float left = (horizontal ? CategoryLabelWidth(g, catAxis, xMin, xMax, xInterval) : valLabelW) + 8;
			float bottom = horizontal ? vFont.GetHeight(g) + 6 : labelH + 2;
			if (AxisTitleOf(horizontal ? catAxis : valAxis) != "") left += (horizontal ? catAxis : valAxis).TitleFont.GetHeight(g) + 2;
			if (AxisTitleOf(horizontal ? valAxis : catAxis) != "") bottom += (horizontal ? valAxis : catAxis).TitleFont.GetHeight(g) + 2;
			plot.X += left; plot.Width -= left + 10;
			plot.Y += 8; plot.Height -= bottom + 8;
			float depth = 0, dx = 0, dy = 0;
			if (area.Area3DStyle.Enable3D)
			{
				// Only Enable3D, PointDepth, Clustered, XAngle and YAngle shape this flat oblique
				// offset; the library's 3D areas also apply settings such as perspective, wall
				// width and lighting.
				depth = 12f * area.Area3DStyle.PointDepth / 100f * (area.Area3DStyle.Clustered ? 1 : Math.Max(1, series.Count(s => IsColumnLike(s.Type))));
				dx = depth * (float)Math.Sin(area.Area3DStyle.YAngle * Math.PI / 180);
				dy = depth * (float)Math.Sin(area.Area3DStyle.XAngle * Math.PI / 180);
				plot.Width -= Math.Abs(dx);
				plot.Y += Math.Abs(dy); plot.Height -= Math.Abs(dy);
				if (dx < 0) plot.X -= dx;
			}
			if (plot.Width < 10 || plot.Height < 10)
				return;
			area.plotRectangle = plot;

			Func<double, float> mapX, mapY;
			if (!horizontal)
			{
				mapX = v => plot.X + (float)((catAxis.Reverse ? xMax - v : v - xMin) / (xMax - xMin) * plot.Width);
				mapY = v => plot.Bottom - (float)((valAxis.Reverse ? yMax - v : v - yMin) / (yMax - yMin) * plot.Height);
			}
			else
			{
				mapX = v => plot.Bottom - (float)((catAxis.Reverse ? xMax - v : v - xMin) / (xMax - xMin) * plot.Height);
				mapY = v => plot.X + (float)((valAxis.Reverse ? yMax - v : v - yMin) / (yMax - yMin) * plot.Width);
			}

			// Back wall and plot background
			if (depth > 0)
			{
				PointF[] wall = { new PointF(plot.X + dx, plot.Y - dy), new PointF(plot.Right + dx, plot.Y - dy), new PointF(plot.Right + dx, plot.Bottom - dy), new PointF(plot.X + dx, plot.Bottom - dy) };
				using (Brush b = new SolidBrush(area.BackColor.IsEmpty || area.BackColor == Color.Transparent ? Color.WhiteSmoke : ChartGraphics.GetGradientColor(area.BackColor, Color.Black, 0.1)))
					g.FillPolygon(b, wall);
				PointF[] floor = { new PointF(plot.X, plot.Bottom), new PointF(plot.Right, plot.Bottom), new PointF(plot.Right + dx, plot.Bottom - dy), new PointF(plot.X + dx, plot.Bottom - dy) };
				using (Brush b = new SolidBrush(Color.FromArgb(80, Color.Gray))) g.FillPolygon(b, floor);
				g.DrawPolygon(Pens.Gray, wall);
				g.DrawPolygon(Pens.Gray, floor);
			}
			else if (!area.BackColor.IsEmpty && area.BackColor != Color.Transparent)
			{
				using (Brush b = chartGraph.CreateBackBrush(plot, area.BackColor, area.BackHatchStyle, area.BackGradientType, area.BackGradientEndColor))
					g.FillRectangle(b, plot);
			}
			common.HotRegionsList.AddHotRegion(plot, area, ChartElementType.PlottingArea, false);

			// Strip lines, interlacing, grids, tick marks
			foreach (Axis axis in new[] { catAxis, valAxis })
			{
				bool isCat = axis == catAxis;
				double min = isCat ? xMin : yMin, max = isCat ? xMax : yMax, step = isCat ? xInterval : yInterval;
				Func<double, float> map = isCat ? mapX : mapY;
				bool alongX = isCat != horizontal;
				Func<float, float, RectangleF> band = (a, b) => alongX
					? new RectangleF(Math.Min(a, b), plot.Y, Math.Abs(b - a), plot.Height)
					: new RectangleF(plot.X, Math.Min(a, b), plot.Width, Math.Abs(b - a));
				foreach (StripLine strip in axis.StripLines)
				{
					// Each strip is filled once at its offset; the library repeats a strip line
					// every Interval when that is nonzero.
					RectangleF r = band(map(strip.IntervalOffset), map(strip.IntervalOffset + strip.StripWidth));
					using (Brush b = new SolidBrush(strip.BackColor)) g.FillRectangle(b, r);
					common.HotRegionsList.AddHotRegion(r, strip, ChartElementType.StripLines, false);
				}
				if (axis.Interlaced)
				{
					int k = 0;
					using (Brush b = new SolidBrush(axis.InterlacedColor))
						for (double v = First(min, step); v < max; v += step, k++)
							if (k % 2 == 1)
								g.FillRectangle(b, band(map(v), map(Math.Min(max, v + step))));
				}
				foreach (Grid grid in new[] { axis.MinorGrid, axis.MajorGrid })
				{
					if (!grid.Enabled) continue;
					double gStep = grid.Interval > 0 ? grid.Interval : (grid.major ? step : step / 5);
					using (Pen pen = chartGraph.CreatePen(grid.LineColor, grid.LineWidth, grid.LineStyle))
						for (double v = First(min, gStep) + grid.IntervalOffset; v <= max + gStep / 1000; v += gStep)
						{
							float p = map(v);
							if (alongX) g.DrawLine(pen, p, plot.Y, p, plot.Bottom);
							else g.DrawLine(pen, plot.X, p, plot.Right, p);
							common.HotRegionsList.AddHotRegion(alongX ? new RectangleF(p - 2, plot.Y, 4, plot.Height) : new RectangleF(plot.X, p - 2, plot.Width, 4), grid, ChartElementType.GridLines, false);
						}
				}
			}

			// Series
			int columnSeriesCount = Math.Max(1, series.Count(s => IsColumnLike(s.Type) && !IsStacked(s.Type)));
			int columnIndex = 0;
			Dictionary<double, double> posBase = new Dictionary<double, double>(), negBase = new Dictionary<double, double>();
			double slot = (xMax - xMin) / Math.Max(1, series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max() + (hasColumns ? 0 : 1));
			foreach (Series s in series)
			{
				int sIndex = all.IndexOf(s);
				if (IsPie(s.Type)) continue;
				Color color = SeriesColor(s, sIndex);
				DataPointCollection points = PointsOf(s, sIndex);
				if (IsColumnLike(s.Type))
				{
					bool stacked = IsStacked(s.Type);
					double width = slot * 0.8 / (stacked ? 1 : columnSeriesCount);
					for (int i = 0; i < points.Count; i++)
					{
						DataPoint p = points[i];
						double y0 = 0, y1 = p.YValue;
						if (stacked)
						{
							Dictionary<double, double> bases = y1 >= 0 ? posBase : negBase;
							bases.TryGetValue(p.XValue, out y0);
							y1 = y0 + p.YValue;
							bases[p.XValue] = y1;
							if (Is100(s.Type) && totals.TryGetValue(p.XValue, out double t) && t != 0) { y0 = y0 * 100 / t; y1 = y1 * 100 / t; }
						}
						else if (s.Type == SeriesChartType.RangeColumn && p.YValues.Length > 1)
						{
							y0 = p.YValues[0]; y1 = p.YValues[1];
						}
						double x0 = p.XValue - slot * 0.4 + (stacked ? 0 : columnIndex * width);
						float a = mapX(x0), b = mapX(x0 + width), c = mapY(y0), d = mapY(y1);
						RectangleF r = horizontal
							? new RectangleF(Math.Min(c, d), Math.Min(a, b), Math.Abs(d - c), Math.Abs(b - a))
							: new RectangleF(Math.Min(a, b), Math.Min(c, d), Math.Abs(b - a), Math.Abs(d - c));
						Color pc = PointColor(s, sIndex, p, i);
						if (s.ShadowOffset > 0)
							using (Brush sb = new SolidBrush(s.ShadowColor)) g.FillRectangle(sb, r.X + s.ShadowOffset, r.Y + s.ShadowOffset, r.Width, r.Height);
						if (depth > 0) PaintBox3D(g, r, pc, dx, dy);
						using (Brush br = chartGraph.CreateBackBrush(r, pc, s.BackHatchStyle, s.BackGradientType, s.BackGradientEndColor))
							g.FillRectangle(br, r);
						if (!s.BorderColor.IsEmpty && s.BorderWidth > 0)
							using (Pen pen = chartGraph.CreatePen(s.BorderColor, s.BorderWidth, s.BorderStyle)) g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
						common.HotRegionsList.AddHotRegion(r, p, ChartElementType.DataPoint, s.Name, i);
						PaintPointLabel(g, s, p, i, horizontal ? new PointF(r.Right + 2, r.Y) : new PointF(r.X + r.Width / 2, r.Y));
					}
					if (!stacked) columnIndex++;
				}
				else if (s.Type == SeriesChartType.ErrorBar || s.Type == SeriesChartType.Stock || s.Type == SeriesChartType.CandleStick || s.Type == SeriesChartType.BoxPlot)
				{
					PaintRangeSeries(g, s, points, color, mapX, mapY, slot);
				}
				else
				{
					// Every type not caught above, including the library's circular types such as
					// Radar and Polar, is drawn here as a line on cartesian axes, unlike the
					// library, which draws those on circular axes.
					PaintLineSeries(g, s, sIndex, points, color, mapX, mapY, horizontal, depth > 0 ? dx : 0, depth > 0 ? dy : 0, yMin);
				}
			}

			// Axes, tick marks, labels, titles
			PaintAxis(g, catAxis, plot, true, horizontal, xMin, xMax, xInterval, mapX);
			PaintAxis(g, valAxis, plot, false, horizontal, yMin, yMax, yInterval, mapY);
			if (area.BorderStyle != ChartDashStyle.NotSet && !area.BorderColor.IsEmpty && area.BorderColor != Color.Transparent)
				using (Pen pen = chartGraph.CreatePen(area.BorderColor, area.BorderWidth, area.BorderStyle)) g.DrawRectangle(pen, plot.X, plot.Y, plot.Width, plot.Height);
		}

		private static string AxisTitleOf(Axis axis) { return axis.Title ?? ""; }

		private float CategoryLabelWidth(Graphics g, Axis axis, double min, double max, double step)
		{
			float w = 0;
			for (double v = First(min, step); v <= max; v += step)
				w = Math.Max(w, g.MeasureString(FormatLabel(axis, v), axis.LabelStyle.Font).Width);
			foreach (CustomLabel label in axis.CustomLabels)
				w = Math.Max(w, g.MeasureString(label.Text, axis.LabelStyle.Font).Width);
			return w;
		}

		private static double First(double min, double step)
		{
			return Math.Ceiling(min / step - 1e-9) * step;
		}

		internal static double NiceInterval(double range, bool integral = false)
		{
			if (range <= 0 || double.IsNaN(range) || double.IsInfinity(range)) return 1;
			double raw = range / 5;
			double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double n = raw / mag;
			double nice = n < 1.5 ? 1 : n < 3 ? 2 : n < 7 ? 5 : 10;
			double result = nice * mag;
			return integral && result < 1 ? 1 : result;
		}

		private static string FormatLabel(Axis axis, double value)
		{
			string format = axis.LabelStyle.Format;
			if (axis.GetAxisValuesType() == ChartValueTypes.DateTime || axis.GetAxisValuesType() == ChartValueTypes.Date || axis.GetAxisValuesType() == ChartValueTypes.Time)
			{
				DateTime dt = DateTime.FromOADate(value);
				return dt.ToString(string.IsNullOrEmpty(format) ? (axis.GetAxisValuesType() == ChartValueTypes.Time ? "T" : "d") : format, CultureInfo.CurrentCulture);
			}
			if (Math.Abs(value) < 1e-10) value = 0;
			return value.ToString(string.IsNullOrEmpty(format) ? "G" : format, CultureInfo.CurrentCulture);
		}

		private void PaintAxis(Graphics g, Axis axis, RectangleF plot, bool isCat, bool horizontal, double min, double max, double step, Func<double, float> map)
		{
			if (axis.Enabled == AxisEnabled.False)
				return;
			bool alongX = isCat != horizontal;
			Font font = axis.LabelStyle.Font;
			using (Pen pen = chartGraph.CreatePen(axis.LineColor, axis.LineWidth, axis.LineStyle))
			{
				if (alongX) g.DrawLine(pen, plot.X, plot.Bottom, plot.Right, plot.Bottom);
				else g.DrawLine(pen, plot.X, plot.Y, plot.X, plot.Bottom);
			}
			RectangleF line = alongX ? new RectangleF(plot.X, plot.Bottom - 3, plot.Width, 6) : new RectangleF(plot.X - 3, plot.Y, 6, plot.Height);
			common.HotRegionsList.AddHotRegion(line, axis, ChartElementType.Axis, false);

			foreach (TickMark tick in new[] { axis.MinorTickMark, axis.MajorTickMark })
			{
				if (!tick.Enabled) continue;
				double tStep = tick.Interval > 0 ? tick.Interval : (tick.major ? step : step / 5);
				float len = tick.major ? 5 : 3;
				using (Pen pen = chartGraph.CreatePen(tick.LineColor, tick.LineWidth, tick.LineStyle))
					for (double v = First(min, tStep) + tick.IntervalOffset; v <= max + tStep / 1000; v += tStep)
					{
						float p = map(v);
						if (alongX) g.DrawLine(pen, p, plot.Bottom, p, plot.Bottom + len);
						else g.DrawLine(pen, plot.X - len, p, plot.X, p);
						common.HotRegionsList.AddHotRegion(alongX ? new RectangleF(p - 2, plot.Bottom, 4, len) : new RectangleF(plot.X - len, p - 2, len, 4), tick, ChartElementType.TickMarks, false);
					}
			}

			float labelExtent = 0;
			if (axis.LabelStyle.Enabled)
			{
				using (Brush b = new SolidBrush(axis.LabelStyle.FontColor))
				{
					List<KeyValuePair<double, object>> labels = new List<KeyValuePair<double, object>>();
					if (axis.CustomLabels.Count > 0)
						foreach (CustomLabel cl in axis.CustomLabels) labels.Add(new KeyValuePair<double, object>((cl.From + cl.To) / 2, cl));
					else
						for (double v = First(min, step) + axis.LabelStyle.IntervalOffset; v <= max + step / 1000; v += step)
							labels.Add(new KeyValuePair<double, object>(v, null));
					foreach (KeyValuePair<double, object> label in labels)
					{
						string text = label.Value is CustomLabel c ? c.Text : FormatLabel(axis, label.Key);
						SizeF size = g.MeasureString(text, font);
						float p = map(label.Key);
						RectangleF r = alongX
							? new RectangleF(p - size.Width / 2, plot.Bottom + 6, size.Width, size.Height)
							: new RectangleF(plot.X - 6 - size.Width, p - size.Height / 2, size.Width, size.Height);
						g.DrawString(text, font, b, r.Location);
						labelExtent = Math.Max(labelExtent, alongX ? size.Height : size.Width);
						common.HotRegionsList.AddHotRegion(r, label.Value ?? axis, ChartElementType.AxisLabels, false);
					}
				}
			}
			if (AxisTitleOf(axis) != "")
			{
				using (Brush b = new SolidBrush(axis.TitleColor))
				using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
				{
					SizeF size = g.MeasureString(axis.Title, axis.TitleFont);
					RectangleF r;
					if (alongX)
					{
						r = new RectangleF(plot.X, plot.Bottom + 8 + labelExtent, plot.Width, size.Height);
						g.DrawString(axis.Title, axis.TitleFont, b, r, sf);
					}
					else
					{
						r = new RectangleF(plot.X - 10 - labelExtent - size.Height, plot.Y, size.Height, plot.Height);
						GraphicsState state = g.Save();
						g.TranslateTransform(r.X, r.Bottom);
						g.RotateTransform(-90);
						g.DrawString(axis.Title, axis.TitleFont, b, new RectangleF(0, 0, r.Height, r.Width), sf);
						g.Restore(state);
					}
					common.HotRegionsList.AddHotRegion(r, axis, ChartElementType.AxisTitle, false);
				}
			}
		}

		private static void PaintBox3D(Graphics g, RectangleF r, Color color, float dx, float dy)
		{
			PointF[] top = { new PointF(r.X, r.Y), new PointF(r.X + dx, r.Y - dy), new PointF(r.Right + dx, r.Y - dy), new PointF(r.Right, r.Y) };
			PointF[] side = { new PointF(r.Right, r.Y), new PointF(r.Right + dx, r.Y - dy), new PointF(r.Right + dx, r.Bottom - dy), new PointF(r.Right, r.Bottom) };
			using (Brush b = new SolidBrush(ChartGraphics.GetGradientColor(color, Color.White, 0.3))) g.FillPolygon(b, top);
			using (Brush b = new SolidBrush(ChartGraphics.GetGradientColor(color, Color.Black, 0.3))) g.FillPolygon(b, side);
		}

		private void PaintLineSeries(Graphics g, Series s, int sIndex, DataPointCollection points, Color color,
			Func<double, float> mapX, Func<double, float> mapY, bool horizontal, float dx, float dy, double yMin)
		{
			if (points.Count == 0) return;
			PointF[] pts = new PointF[points.Count];
			for (int i = 0; i < points.Count; i++)
			{
				float a = mapX(points[i].XValue), b = mapY(points[i].YValue);
				pts[i] = horizontal ? new PointF(b, a) : new PointF(a, b);
			}
			bool area = s.Type == SeriesChartType.Area || s.Type == SeriesChartType.SplineArea || s.Type == SeriesChartType.StackedArea ||
				s.Type == SeriesChartType.StackedArea100 || s.Type == SeriesChartType.Range || s.Type == SeriesChartType.SplineRange;
			// Bubble points get plain circle markers sized from MarkerSize, whereas the library
			// sizes each bubble by the point's second Y value.
			bool pointsOnly = s.Type == SeriesChartType.Point || s.Type == SeriesChartType.FastPoint || s.Type == SeriesChartType.Bubble;
			bool spline = s.Type == SeriesChartType.Spline || s.Type == SeriesChartType.SplineArea || s.Type == SeriesChartType.SplineRange;
			PointF[] path = pts;
			if (s.Type == SeriesChartType.StepLine && pts.Length > 1)
			{
				List<PointF> step = new List<PointF>();
				for (int i = 0; i < pts.Length; i++)
				{
					if (i > 0) step.Add(new PointF(pts[i].X, pts[i - 1].Y));
					step.Add(pts[i]);
				}
				path = step.ToArray();
			}
			if (dx != 0 || dy != 0)
			{
				for (int i = 0; i < path.Length; i++) path[i] = new PointF(path[i].X + dx / 2, path[i].Y - dy / 2);
				for (int i = 0; i < pts.Length; i++) pts[i] = new PointF(pts[i].X + dx / 2, pts[i].Y - dy / 2);
			}
			if (area && pts.Length > 1)
			{
				float baseY = mapY(Math.Max(0, yMin)) - dy / 2;
				using (GraphicsPath gp = new GraphicsPath())
				{
					if (spline) gp.AddCurve(path); else gp.AddLines(path);
					gp.AddLine(path[path.Length - 1], new PointF(path[path.Length - 1].X, baseY));
					gp.AddLine(new PointF(path[path.Length - 1].X, baseY), new PointF(path[0].X, baseY));
					gp.CloseFigure();
					RectangleF bounds = gp.GetBounds();
					using (Brush b = chartGraph.CreateBackBrush(bounds, color, s.BackHatchStyle, s.BackGradientType, s.BackGradientEndColor))
						g.FillPath(b, gp);
					if (!s.BorderColor.IsEmpty)
						using (Pen pen = chartGraph.CreatePen(s.BorderColor, s.BorderWidth, s.BorderStyle)) g.DrawPath(pen, gp);
				}
			}
			else if (!pointsOnly && pts.Length > 1)
			{
				if (s.ShadowOffset > 0)
					using (Pen pen = new Pen(s.ShadowColor, Math.Max(1, s.BorderWidth)))
					{
						PointF[] shadow = path.Select(p => new PointF(p.X + s.ShadowOffset, p.Y + s.ShadowOffset)).ToArray();
						if (spline) g.DrawCurve(pen, shadow); else g.DrawLines(pen, shadow);
					}
				using (Pen pen = chartGraph.CreatePen(color, Math.Max(1, s.BorderWidth), s.BorderStyle))
				{
					if (spline) g.DrawCurve(pen, path); else g.DrawLines(pen, path);
				}
			}
			for (int i = 0; i < pts.Length; i++)
			{
				DataPoint p = points[i];
				MarkerStyle style = p.MarkerStyle != MarkerStyle.None ? p.MarkerStyle : s.MarkerStyle != MarkerStyle.None ? s.MarkerStyle : pointsOnly ? MarkerStyle.Circle : MarkerStyle.None;
				Color mc = !p.MarkerColor.IsEmpty ? p.MarkerColor : !s.MarkerColor.IsEmpty ? s.MarkerColor : PointColor(s, sIndex, p, i);
				int size = pointsOnly ? Math.Max(p.MarkerSize, s.MarkerSize) + 2 : s.MarkerSize;
				chartGraph.DrawMarkerAbs(pts[i], style, size, mc, !p.MarkerBorderColor.IsEmpty ? p.MarkerBorderColor : s.MarkerBorderColor,
					1, "", Color.Empty, 0, Color.Empty, RectangleF.Empty, false);
				float hit = Math.Max(6, size);
				common.HotRegionsList.AddHotRegion(new RectangleF(pts[i].X - hit / 2, pts[i].Y - hit / 2, hit, hit), p, ChartElementType.DataPoint, s.Name, i);
				PaintPointLabel(g, s, p, i, new PointF(pts[i].X, pts[i].Y - 3));
			}
		}

		private void PaintRangeSeries(Graphics g, Series s, DataPointCollection points, Color color,
			Func<double, float> mapX, Func<double, float> mapY, double slot)
		{
			// Stock, CandleStick and BoxPlot points are all drawn as one vertical line with end
			// caps and a square at the first Y value, unlike the library, which draws open and
			// close ticks for stock points, filled bodies for candlesticks and boxes for box
			// plots.
			using (Pen pen = new Pen(color, Math.Max(1, s.BorderWidth)))
				for (int i = 0; i < points.Count; i++)
				{
					DataPoint p = points[i];
					if (p.YValues.Length < 2) continue;
					double lo = p.YValues.Min(), hi = p.YValues.Max();
					float x = mapX(p.XValue), y0 = mapY(lo), y1 = mapY(hi), half = Math.Max(2, Math.Abs(mapX(p.XValue + slot * 0.15) - x));
					g.DrawLine(pen, x, y0, x, y1);
					g.DrawLine(pen, x - half, y0, x + half, y0);
					g.DrawLine(pen, x - half, y1, x + half, y1);
					if (s.Type == SeriesChartType.ErrorBar && p.YValues.Length > 2 || s.Type != SeriesChartType.ErrorBar)
					{
						float yc = mapY(p.YValues[0]);
						chartGraph.DrawMarkerAbs(new PointF(x, yc), MarkerStyle.Square, 5, color, Color.Empty, 0, "", Color.Empty, 0, Color.Empty, RectangleF.Empty, false);
					}
					RectangleF r = new RectangleF(x - half, Math.Min(y0, y1), 2 * half, Math.Abs(y1 - y0) + 1);
					common.HotRegionsList.AddHotRegion(r, p, ChartElementType.DataPoint, s.Name, i);
				}
		}

		private void PaintPointLabel(Graphics g, Series s, DataPoint p, int index, PointF anchor)
		{
			string text = p.Label.Length > 0 ? p.ReplaceKeywords(p.Label)
				: s.Label.Length > 0 ? p.ReplaceKeywords(s.Label)
				: (p.ShowLabelAsValue || s.ShowLabelAsValue) ? p.YValue.ToString(string.IsNullOrEmpty(s.LabelFormat) ? "G" : s.LabelFormat, CultureInfo.CurrentCulture)
				: null;
			if (string.IsNullOrEmpty(text)) return;
			SizeF size = g.MeasureString(text, s.Font);
			RectangleF r = new RectangleF(anchor.X - size.Width / 2, anchor.Y - size.Height, size.Width, size.Height);
			using (Brush b = new SolidBrush(s.FontColor))
			{
				if (s.FontAngle != 0)
				{
					GraphicsState state = g.Save();
					g.TranslateTransform(anchor.X, anchor.Y - size.Height / 2);
					g.RotateTransform(-s.FontAngle);
					g.DrawString(text, s.Font, b, -size.Width / 2, -size.Height / 2);
					g.Restore(state);
				}
				else
					g.DrawString(text, s.Font, b, r.Location);
			}
			common.HotRegionsList.AddHotRegion(r, p, ChartElementType.DataPointLabel, s.Name, index);
		}

		private void PaintPie(Graphics g, ChartArea area, Series s, int sIndex, RectangleF rect)
		{
			DataPointCollection points = PointsOf(s, sIndex);
			double total = points.Cast<DataPoint>().Sum(p => Math.Abs(p.YValue));
			float size = Math.Min(rect.Width, rect.Height) - 20;
			if (size <= 10 || total <= 0) return;
			bool threeD = area.Area3DStyle.Enable3D;
			float squash = threeD ? (float)Math.Max(0.3, Math.Cos(area.Area3DStyle.XAngle * Math.PI / 180)) : 1f;
			float depth = threeD ? 12f * area.Area3DStyle.PointDepth / 100f : 0;
			RectangleF pie = new RectangleF(rect.X + (rect.Width - size) / 2, rect.Y + (rect.Height - size * squash - depth) / 2, size, size * squash);
			float start = -90 + (threeD ? area.Area3DStyle.YAngle : 0);
			if (depth > 0)
			{
				float a0 = start;
				for (int i = 0; i < points.Count; i++)
				{
					float sweep = (float)(Math.Abs(points[i].YValue) / total * 360);
					using (Brush b = new SolidBrush(ChartGraphics.GetGradientColor(PointColor(s, sIndex, points[i], i), Color.Black, 0.35)))
						for (float d = depth; d > 0; d -= 1)
							g.FillPie(b, pie.X, pie.Y + d, pie.Width, pie.Height, a0, sweep);
					a0 += sweep;
				}
			}
			for (int i = 0; i < points.Count; i++)
			{
				DataPoint p = points[i];
				float sweep = (float)(Math.Abs(p.YValue) / total * 360);
				Color color = PointColor(s, sIndex, p, i);
				using (GraphicsPath gp = new GraphicsPath())
				{
					gp.AddPie(pie.X, pie.Y, pie.Width, pie.Height, start, Math.Max(0.01f, sweep));
					if (s.Type == SeriesChartType.Doughnut)
					{
						RectangleF hole = pie;
						hole.Inflate(-pie.Width * 0.2f, -pie.Height * 0.2f);
						gp.AddEllipse(hole);
					}
					using (Brush b = chartGraph.CreateBackBrush(pie, color, s.BackHatchStyle, s.BackGradientType, s.BackGradientEndColor))
						g.FillPath(b, gp);
					using (Pen pen = new Pen(s.BorderColor.IsEmpty ? Color.White : s.BorderColor, Math.Max(1, s.BorderWidth)))
						g.DrawPath(pen, gp);
					common.HotRegionsList.AddHotRegion((GraphicsPath)gp.Clone(), p, ChartElementType.DataPoint, s.Name, i);
				}
				double mid = (start + sweep / 2) * Math.PI / 180;
				PointF anchor = new PointF(pie.X + pie.Width / 2 + (float)(Math.Cos(mid) * pie.Width * 0.35), pie.Y + pie.Height / 2 + (float)(Math.Sin(mid) * pie.Height * 0.35) + 6);
				PaintPointLabel(g, s, p, i, anchor);
				start += sweep;
			}
		}

		#endregion
	}

	/// <summary>The chart picture as an image (background, border skin, size, printing state).</summary>
	internal class ChartImage : ChartPicture
	{
		internal bool isPrinting;
		internal bool isSavingAsImage;

		internal ChartImage(Chart chart) : base(chart) { }

		private Chart Owner { get { return common.Chart; } }
		internal Color BackColor { get { return Owner.BackColor; } }
		internal GradientType BackGradientType { get { return Owner.BackGradientType; } }
		internal ChartHatchStyle BackHatchStyle { get { return Owner.BackHatchStyle; } }
		internal string BackImage { get { return Owner.BackImage; } }
		internal BorderSkinAttributes BorderSkinAttributes { get { return Owner.BorderSkin; } }

		/// <summary>Renders the whole chart (no toolbar) into a bitmap of the chart's size.</summary>
		internal Bitmap GetImage()
		{
			Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics g = Graphics.FromImage(bmp))
			{
				isSavingAsImage = true;
				try { Paint(g, false); }
				finally { isSavingAsImage = false; }
			}
			return bmp;
		}
	}
}
