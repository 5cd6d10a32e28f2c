// Stand-in for the command executors of the chart library's UI layer that CommandRegistry (part
// 020) registers but 020 does not hold: copy, paste, load, save, print and print preview, delete,
// 3D toggles and changes, legend, axes, chart type, palette, annotations, separator, spacer,
// user-defined, and the financial indicator base. Written from CommandExecutor and its callers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl.Commands
{
	/// <summary>Shared helpers of the executors below.</summary>
	internal static class ExecutorHelper
	{
		/// <summary>Objects of the given types from the context, else all such chart elements.</summary>
		internal static ArrayList Targets(CommandExecutor exec, Command cmd, object context, string parameters, ContextElementType type)
		{
			ArrayList list = new ArrayList();
			foreach (ObjectInfo info in exec.CreateMergeContext(cmd, context, parameters, type))
				if ((info.ElementType & type) != 0)
					list.Add(info.GetContextObjectNoLabel());
			if (list.Count == 0)
				foreach (ContextElementType t in new[] { ContextElementType.ChartArea, ContextElementType.Series, ContextElementType.Legend })
					if ((type & t) != 0)
						foreach (ObjectInfo info in exec.GetChartElements(cmd, t, false))
							list.Add(info.GetContextObjectNoLabel());
			return list;
		}

		/// <summary>A file name from the "file=" parameter, else from a file dialog.</summary>
		internal static string FileName(string parameters, FileDialog dialog, IWin32Window owner)
		{
			StringDictionary args = CommandExecutor.ParseParams(parameters ?? string.Empty);
			if (!string.IsNullOrEmpty(args["file"]))
				return args["file"];
			using (dialog)
				return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : null;
		}

		internal const string AppearanceContent = "*.Name, *.Back*, *.Border*, *.Line*, *.Palette, *.Font*, *.Color, *.Shadow*, *.Marker*, *.AntiAliasing, *.Enable3D, *.Interlaced*";
	}

	internal class CommandSeparator : CommandExecutor
	{
		internal CommandSeparator() : base(ChartCommandType.Separator) { }
	}

	internal class CommandSpacer : CommandExecutor
	{
		internal CommandSpacer() : base(ChartCommandType.Spacer) { }
	}

	/// <summary>Does nothing itself: the application handles it in Chart.CommandFiring/CommandFired.</summary>
	internal class CommandUserDefined : CommandExecutor
	{
		internal CommandUserDefined() : base(ChartCommandType.UserDefined) { }
	}

	/// <summary>Copies the chart to the clipboard as an image and as its XML.</summary>
	internal class CommandCopy : CommandExecutor
	{
		internal CommandCopy() : base(ChartCommandType.Copy) { }

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			try
			{
				Chart chart = cmd.ChartUI.ChartControl;
				DataObject data = new DataObject();
				data.SetData(DataFormats.Bitmap, true, chart.chartPicture.GetImage());
				using (StringWriter writer = new StringWriter())
				{
					chart.Serializer.Save(writer);
					data.SetData(DataFormats.UnicodeText, true, writer.ToString());
				}
				Clipboard.SetDataObject(data, true);
			}
			catch (Exception ex)
			{
				return new CommandResult(false, ex.Message);
			}
			return result;
		}
	}

	/// <summary>Loads a chart copied to the clipboard (its XML text).</summary>
	internal class CommandPaste : CommandExecutor
	{
		internal CommandPaste() : base(ChartCommandType.Paste) { }

		internal override bool IsSupportState() { return true; }

		internal override bool GetEnableState(Command cmd, object context, string parameters)
		{
			try { return Clipboard.ContainsText(); }
			catch { return false; }
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			try
			{
				string text = Clipboard.GetText();
				if (string.IsNullOrEmpty(text) || !text.TrimStart().StartsWith("<"))
					return new CommandResult(false, ChartUI.GetStringResource("CommandPasteNoChart"));
				using (StringReader reader = new StringReader(text))
					cmd.ChartUI.ChartControl.Serializer.Load(reader);
				cmd.ChartUI.ChartControl.Invalidate();
			}
			catch (Exception ex)
			{
				return new CommandResult(false, ex.Message);
			}
			return result;
		}
	}

	/// <summary>Loads the chart, its appearance, or resets the appearance.</summary>
	internal class CommandLoad : CommandExecutor
	{
		internal CommandLoad(ChartCommandType type) : base(type) { }

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			return type == ChartCommandType.LoadGroup
				? new[] { ChartCommandType.LoadAll, ChartCommandType.LoadAppearance, ChartCommandType.ResetAppearance }
				: new ChartCommandType[0];
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.LoadGroup ? CommandInterfaceType.Mixed : CommandInterfaceType.Executable;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			ChartSerializer serializer = chart.Serializer;
			try
			{
				if (type == ChartCommandType.ResetAppearance)
				{
					serializer.SerializableContent = ExecutorHelper.AppearanceContent;
					serializer.Reset();
				}
				else
				{
					string file = ExecutorHelper.FileName(parameters, new OpenFileDialog { Filter = "Chart XML (*.xml)|*.xml|All files (*.*)|*.*" }, chart);
					if (file == null)
						return result;
					if (type == ChartCommandType.LoadAppearance)
						serializer.SerializableContent = ExecutorHelper.AppearanceContent;
					serializer.Load(file);
				}
			}
			catch (Exception ex)
			{
				return new CommandResult(false, ex.Message);
			}
			finally
			{
				serializer.SerializableContent = string.Empty;
				chart.Invalidate();
			}
			return result;
		}
	}

	/// <summary>Saves the chart, its appearance, or an image of it.</summary>
	internal class CommandSave : CommandExecutor
	{
		internal CommandSave(ChartCommandType type) : base(type) { }

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			return type == ChartCommandType.SaveGroup
				? new[] { ChartCommandType.SaveImage, ChartCommandType.SaveAll, ChartCommandType.SaveAppearance }
				: new ChartCommandType[0];
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.SaveGroup ? CommandInterfaceType.Mixed : CommandInterfaceType.Executable;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			ChartSerializer serializer = chart.Serializer;
			try
			{
				if (type == ChartCommandType.SaveImage)
				{
					string file = ExecutorHelper.FileName(parameters, new SaveFileDialog { Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif", DefaultExt = "png" }, chart);
					if (file == null)
						return result;
					string ext = Path.GetExtension(file).ToLowerInvariant();
					ImageFormat format = ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ext == ".bmp" ? ImageFormat.Bmp : ext == ".gif" ? ImageFormat.Gif : ImageFormat.Png;
					chart.SaveAsImage(file, format);
				}
				else
				{
					string file = ExecutorHelper.FileName(parameters, new SaveFileDialog { Filter = "Chart XML (*.xml)|*.xml", DefaultExt = "xml" }, chart);
					if (file == null)
						return result;
					if (type == ChartCommandType.SaveAppearance)
						serializer.SerializableContent = ExecutorHelper.AppearanceContent;
					serializer.Save(file);
				}
			}
			catch (Exception ex)
			{
				return new CommandResult(false, ex.Message);
			}
			finally
			{
				serializer.SerializableContent = string.Empty;
			}
			return result;
		}
	}

	/// <summary>Removes the selected series, legend, title or annotation.</summary>
	internal class CommandDelete : CommandExecutor
	{
		internal CommandDelete() : base(ChartCommandType.Delete) { }

		internal override bool IsSupportState() { return true; }

		protected internal override ContextElementType GetSupportedElements()
		{
			return ContextElementType.Series | ContextElementType.Legend | ContextElementType.Title | ContextElementType.Annotation;
		}

		internal override bool GetEnableState(Command cmd, object context, string parameters)
		{
			return context != null && base.GetEnableState(cmd, context, parameters) && CreateMergeContext(cmd, context, parameters, ContextElementType.None).Count > 0;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			foreach (ObjectInfo info in CreateMergeContext(cmd, selectedObject, parameters, ContextElementType.None))
			{
				object o = info.GetContextObject();
				if (o is Series series)
				{
					// Indicator series computed from this one go with it.
					foreach (SeriesFormulaRegistry.FormulaInfo formula in cmd.ChartUI.SeriesFormulaRegistry.GetFormulaInfoArray(series, true).ToArray())
						chart.Series.Remove(formula.FormulaSeries);
					chart.Series.Remove(series);
				}
				else if (o is Legend legend) chart.Legends.Remove(legend);
				else if (o is Title title) chart.Titles.Remove(title);
				else if (o is Annotation annotation) chart.Annotations.Remove(annotation);
			}
			chart.Invalidate();
			return result;
		}
	}

	internal class CommandPrint : CommandExecutor
	{
		internal CommandPrint() : base(ChartCommandType.Print) { }

		internal static PrintDocument CreateDocument(Chart chart)
		{
			PrintDocument document = new PrintDocument { DocumentName = chart.Name };
			document.PrintPage += (sender, e) =>
			{
				Rectangle bounds = e.MarginBounds;
				float scale = Math.Min((float)bounds.Width / Math.Max(1, chart.Width), (float)bounds.Height / Math.Max(1, chart.Height));
				chart.PrintPaint(e.Graphics, new Rectangle(bounds.X, bounds.Y, (int)(chart.Width * scale), (int)(chart.Height * scale)));
				e.HasMorePages = false;
			};
			return document;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			try
			{
				Chart chart = cmd.ChartUI.ChartControl;
				using (PrintDocument document = CreateDocument(chart))
				using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
					if (dialog.ShowDialog(chart) == DialogResult.OK)
						document.Print();
			}
			catch (Exception ex)
			{
				return new CommandResult(false, ex.Message);
			}
			return result;
		}
	}

	internal class CommandPrintPreview : CommandExecutor
	{
		internal CommandPrintPreview() : base(ChartCommandType.PrintPreview) { }

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			try
			{
				Chart chart = cmd.ChartUI.ChartControl;
				using (PrintDocument document = CommandPrint.CreateDocument(chart))
				using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
					dialog.ShowDialog(chart);
			}
			catch (Exception ex)
			{
				return new CommandResult(false, ex.Message);
			}
			return result;
		}
	}

	/// <summary>Switches the chart areas' 3D view, clustering and right-angle axes.</summary>
	internal class CommandToggle3D : CommandExecutor
	{
		internal CommandToggle3D(ChartCommandType type) : base(type) { }

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			return type == ChartCommandType.Toggle3DGroup
				? new[] { ChartCommandType.Toggle3D, ChartCommandType.Toggle3DClustered, ChartCommandType.Toggle3DRightAngle }
				: new ChartCommandType[0];
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.Toggle3DGroup ? CommandInterfaceType.Mixed : CommandInterfaceType.Executable;
		}

		protected internal override ContextElementType GetSupportedElements() { return ContextElementType.ChartArea | ContextElementType.Series; }

		internal override bool IsSupportState() { return true; }

		private static ChartArea3DStyle StyleOf(Chart chart, object o)
		{
			if (o is ChartArea area) return area.Area3DStyle;
			if (o is Series s && chart.ChartAreas.GetIndex(s.ChartArea) >= 0) return chart.ChartAreas[s.ChartArea].Area3DStyle;
			return null;
		}

		internal override bool GetEnableState(Command cmd, object context, string parameters)
		{
			if (type == ChartCommandType.Toggle3D || type == ChartCommandType.Toggle3DGroup)
				return base.GetEnableState(cmd, context, parameters);
			foreach (object o in ExecutorHelper.Targets(this, cmd, context, parameters, GetSupportedElements()))
				if (StyleOf(cmd.ChartUI.ChartControl, o)?.Enable3D == true)
					return true;
			return false;
		}

		internal override bool GetToggleState(Command cmd, object context, string parameters)
		{
			ArrayList targets = ExecutorHelper.Targets(this, cmd, context, parameters, GetSupportedElements());
			foreach (object o in targets)
			{
				ChartArea3DStyle style = StyleOf(cmd.ChartUI.ChartControl, o);
				if (style == null) continue;
				bool on = type == ChartCommandType.Toggle3DClustered ? style.Clustered
					: type == ChartCommandType.Toggle3DRightAngle ? style.RightAngleAxes : style.Enable3D;
				if (!on) return false;
			}
			return targets.Count > 0;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			bool newState = !GetToggleState(cmd, selectedObject, parameters);
			foreach (object o in ExecutorHelper.Targets(this, cmd, selectedObject, parameters, GetSupportedElements()))
			{
				ChartArea3DStyle style = StyleOf(cmd.ChartUI.ChartControl, o);
				if (style == null) continue;
				if (type == ChartCommandType.Toggle3DClustered) style.Clustered = newState;
				else if (type == ChartCommandType.Toggle3DRightAngle) style.RightAngleAxes = newState;
				else style.Enable3D = newState;
			}
			cmd.ChartUI.ChartControl.Invalidate();
			return result;
		}
	}

	/// <summary>Rotates the 3D view and changes its perspective, point depth and gap.</summary>
	internal class CommandModify3D : CommandExecutor
	{
		internal CommandModify3D(ChartCommandType type) : base(type) { }

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			switch (type)
			{
				case ChartCommandType.Rotate3DGroup: return new[] { ChartCommandType.RotateUp, ChartCommandType.RotateDown, ChartCommandType.RotateLeft, ChartCommandType.RotateRight };
				case ChartCommandType.Modify3DPerspectiveGroup: return new[] { ChartCommandType.Modify3DPerspectiveInc, ChartCommandType.Modify3DPerspectiveDec };
				case ChartCommandType.Modify3DPointDepthGroup: return new[] { ChartCommandType.Modify3DPointDepthInc, ChartCommandType.Modify3DPointDepthDec };
				case ChartCommandType.Modify3DPointGapGroup: return new[] { ChartCommandType.Modify3DPointGapInc, ChartCommandType.Modify3DPointGapDec };
				default: return new ChartCommandType[0];
			}
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return GetSubCommandTypes().Length > 0 ? CommandInterfaceType.Mixed : CommandInterfaceType.Executable;
		}

		protected internal override ContextElementType GetSupportedElements() { return ContextElementType.ChartArea | ContextElementType.Series; }

		internal override bool IsSupportState() { return true; }

		/// <summary>Only for 3D chart areas.</summary>
		internal override bool GetEnableState(Command cmd, object context, string parameters)
		{
			foreach (ChartArea area in Areas(cmd, context, parameters))
				if (area.Area3DStyle.Enable3D)
					return true;
			return false;
		}

		private ArrayList Areas(Command cmd, object context, string parameters)
		{
			Chart chart = cmd.ChartUI.ChartControl;
			ArrayList areas = new ArrayList();
			foreach (object o in ExecutorHelper.Targets(this, cmd, context, parameters, GetSupportedElements()))
			{
				ChartArea area = o as ChartArea ?? (o is Series s && chart.ChartAreas.GetIndex(s.ChartArea) >= 0 ? chart.ChartAreas[s.ChartArea] : null);
				if (area != null && !areas.Contains(area))
					areas.Add(area);
			}
			return areas;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			foreach (ChartArea area in Areas(cmd, selectedObject, parameters))
			{
				ChartArea3DStyle s = area.Area3DStyle;
				switch (type)
				{
					case ChartCommandType.RotateUp: s.XAngle = Math.Min(90, s.XAngle + 10); break;
					case ChartCommandType.RotateDown: s.XAngle = Math.Max(-90, s.XAngle - 10); break;
					case ChartCommandType.RotateLeft: s.YAngle = Math.Max(-180, s.YAngle - 10); break;
					case ChartCommandType.RotateRight: s.YAngle = Math.Min(180, s.YAngle + 10); break;
					case ChartCommandType.Modify3DPerspectiveInc: s.Perspective = Math.Min(100, s.Perspective + 10); break;
					case ChartCommandType.Modify3DPerspectiveDec: s.Perspective = Math.Max(0, s.Perspective - 10); break;
					case ChartCommandType.Modify3DPointDepthInc: s.PointDepth = Math.Min(1000, s.PointDepth + 50); break;
					case ChartCommandType.Modify3DPointDepthDec: s.PointDepth = Math.Max(0, s.PointDepth - 50); break;
					case ChartCommandType.Modify3DPointGapInc: s.PointGapDepth = Math.Min(1000, s.PointGapDepth + 50); break;
					case ChartCommandType.Modify3DPointGapDec: s.PointGapDepth = Math.Max(0, s.PointGapDepth - 50); break;
				}
			}
			cmd.ChartUI.ChartControl.Invalidate();
			return result;
		}
	}

	/// <summary>Shows or hides the legends.</summary>
	internal class CommandToggleLegend : CommandExecutor
	{
		internal CommandToggleLegend() : base(ChartCommandType.ToggleLegend) { }

		internal override bool IsSupportState() { return true; }

		internal override bool GetToggleState(Command cmd, object context, string parameters)
		{
			foreach (Legend legend in cmd.ChartUI.ChartControl.Legends)
				if (legend.Enabled)
					return true;
			return false;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			if (chart.Legends.Count == 0)
			{
				chart.Legends.Add(new Legend("Default"));
				return result;
			}
			bool show = !GetToggleState(cmd, selectedObject, parameters);
			foreach (Legend legend in chart.Legends)
				legend.Enabled = show;
			chart.Invalidate();
			return result;
		}
	}

	/// <summary>Moves the selected annotation to the front or the back.</summary>
	internal class CommandAnnotationFrontBack : CommandExecutor
	{
		internal CommandAnnotationFrontBack(ChartCommandType type) : base(type) { }

		protected internal override ContextElementType GetSupportedElements() { return ContextElementType.Annotation; }

		internal override bool IsSupportState() { return true; }

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			AnnotationCollection annotations = cmd.ChartUI.ChartControl.Annotations;
			foreach (ObjectInfo info in CreateMergeContext(cmd, selectedObject, parameters, ContextElementType.Annotation))
			{
				Annotation annotation = info.GetContextObject() as Annotation;
				if (annotation == null || !annotations.Contains(annotation)) continue;
				annotations.Remove(annotation);
				if (type == ChartCommandType.BringToFront) annotations.Add(annotation);
				else annotations.Insert(0, annotation);
			}
			cmd.ChartUI.ChartControl.Invalidate();
			return result;
		}
	}

	/// <summary>Grid lines, interlacing and reversal of the axes.</summary>
	internal class CommandAxes : CommandExecutor
	{
		internal CommandAxes(ChartCommandType type) : base(type) { }

		protected internal override ContextElementType GetSupportedElements() { return ContextElementType.ChartArea | ContextElementType.Axis; }

		internal override bool IsSupportState() { return true; }

		private ArrayList Axes(Command cmd, object context, string parameters)
		{
			ArrayList axes = new ArrayList();
			foreach (object o in ExecutorHelper.Targets(this, cmd, context, parameters, GetSupportedElements()))
			{
				if (o is Axis axis) axes.Add(axis);
				else if (o is ChartArea area)
				{
					axes.Add(area.AxisX);
					axes.Add(area.AxisY);
				}
			}
			return axes;
		}

		private bool State(Axis axis)
		{
			switch (type)
			{
				case ChartCommandType.ToggleMajorGridLines: return axis.MajorGrid.Enabled;
				case ChartCommandType.ToggleMinorGridLines: return axis.MinorGrid.Enabled;
				case ChartCommandType.ToggleInterlacedAxes: return axis.Interlaced;
				default: return axis.Reverse;
			}
		}

		internal override bool GetToggleState(Command cmd, object context, string parameters)
		{
			ArrayList axes = Axes(cmd, context, parameters);
			foreach (Axis axis in axes)
				if (!State(axis))
					return false;
			return axes.Count > 0;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed) return result;
			bool on = !GetToggleState(cmd, selectedObject, parameters);
			foreach (Axis axis in Axes(cmd, selectedObject, parameters))
			{
				switch (type)
				{
					case ChartCommandType.ToggleMajorGridLines: axis.MajorGrid.Enabled = on; break;
					case ChartCommandType.ToggleMinorGridLines: axis.MinorGrid.Enabled = on; break;
					case ChartCommandType.ToggleInterlacedAxes:
						// Interlacing is drawn along the value axis.
						if (axis.Type == AxisName.Y || axis.Type == AxisName.Y2) axis.Interlaced = on;
						else if (!on) axis.Interlaced = false;
						break;
					default: axis.Reverse = on; break;
				}
			}
			cmd.ChartUI.ChartControl.Invalidate();
			return result;
		}
	}

	/// <summary>Sets the chart type of the selected (or every non-indicator) series.</summary>
	internal class CommandSelectChart : CommandExecutor
	{
		internal CommandSelectChart(ChartCommandType type) : base(type) { }

		private SeriesChartType ChartType
		{
			get { return (SeriesChartType)Enum.Parse(typeof(SeriesChartType), type.ToString().Substring("SelectChart".Length)); }
		}

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			if (type != ChartCommandType.SelectChartGroup)
				return new ChartCommandType[0];
			ArrayList list = new ArrayList();
			foreach (ChartCommandType t in Enum.GetValues(typeof(ChartCommandType)))
				if (t != type && t.ToString().StartsWith("SelectChart"))
					list.Add(t);
			return (ChartCommandType[])list.ToArray(typeof(ChartCommandType));
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.SelectChartGroup ? CommandInterfaceType.Mixed : CommandInterfaceType.Executable;
		}

		protected internal override CommandPopupStyle GetCommandPopupStyle() { return CommandPopupStyle.Table; }

		protected internal override ContextElementType GetSupportedElements() { return ContextElementType.Series | ContextElementType.ChartArea; }

		internal override bool IsSupportState() { return true; }

		private ArrayList SeriesOf(Command cmd, object context, string parameters)
		{
			Chart chart = cmd.ChartUI.ChartControl;
			ArrayList list = new ArrayList();
			foreach (object o in ExecutorHelper.Targets(this, cmd, context, parameters, ContextElementType.Series | ContextElementType.ChartArea))
			{
				if (o is Series s && !list.Contains(s)) list.Add(s);
				else if (o is ChartArea area)
					foreach (Series ser in chart.Series)
						if (ser.ChartArea == area.Name && !list.Contains(ser) && cmd.ChartUI.SeriesFormulaRegistry.GetParentSeries(ser) == null)
							list.Add(ser);
			}
			return list;
		}

		internal override bool GetToggleState(Command cmd, object context, string parameters)
		{
			if (type == ChartCommandType.SelectChartGroup) return false;
			ArrayList list = SeriesOf(cmd, context, parameters);
			foreach (Series s in list)
				if (s.Type != ChartType) return false;
			return list.Count > 0;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed || type == ChartCommandType.SelectChartGroup) return result;
			foreach (Series s in SeriesOf(cmd, selectedObject, parameters))
				s.Type = ChartType;
			cmd.ChartUI.ChartControl.Invalidate();
			return result;
		}
	}

	/// <summary>Sets the chart's colour palette; the palette commands show a swatch of it.</summary>
	internal class CommandSelectPalette : CommandExecutor, ICommandSupplyImage
	{
		internal CommandSelectPalette(ChartCommandType type) : base(type) { }

		private ChartColorPalette Palette
		{
			get { return (ChartColorPalette)Enum.Parse(typeof(ChartColorPalette), type.ToString().Substring("SelectPalette".Length)); }
		}

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			if (type != ChartCommandType.SelectPaletteGroup)
				return new ChartCommandType[0];
			ArrayList list = new ArrayList();
			foreach (ChartCommandType t in Enum.GetValues(typeof(ChartCommandType)))
				if (t != type && t.ToString().StartsWith("SelectPalette"))
					list.Add(t);
			return (ChartCommandType[])list.ToArray(typeof(ChartCommandType));
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.SelectPaletteGroup ? CommandInterfaceType.Container : CommandInterfaceType.Executable;
		}

		protected internal override CommandPopupStyle GetCommandPopupStyle() { return CommandPopupStyle.Table; }

		internal override bool IsSupportState() { return true; }

		internal override bool GetToggleState(Command cmd, object context, string parameters)
		{
			return type != ChartCommandType.SelectPaletteGroup && cmd.ChartUI.ChartControl.Palette == Palette;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed || type == ChartCommandType.SelectPaletteGroup) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			chart.Palette = Palette;
			// Series and points drawn in palette colours take the new palette.
			foreach (Series s in chart.Series)
			{
				s.Color = Color.Empty;
				foreach (DataPoint p in s.Points) p.Color = Color.Empty;
			}
			chart.Invalidate();
			return result;
		}

		public Image GetImage()
		{
			if (type == ChartCommandType.SelectPaletteGroup)
				return null;
			Color[] colors = Utilities.ChartPaletteColors.GetPaletteColors(Palette);
			Bitmap bmp = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.Magenta);
				for (int i = 0; i < 4 && i < colors.Length; i++)
					using (Brush b = new SolidBrush(Color.FromArgb(255, colors[i])))
						g.FillRectangle(b, 1 + (i % 2) * 7, 1 + (i / 2) * 7, 7, 7);
				g.DrawRectangle(Pens.Gray, 1, 1, 14, 14);
			}
			return bmp;
		}
	}

	/// <summary>Adds a text, callout or line annotation where the user clicks next.</summary>
	internal class CommandAnnotation : CommandExecutor, ICommandNeedMouse
	{
		internal CommandAnnotation(ChartCommandType type) : base(type) { }

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			if (type != ChartCommandType.AddAnnotationGroup)
				return new ChartCommandType[0];
			ArrayList list = new ArrayList();
			foreach (ChartCommandType t in Enum.GetValues(typeof(ChartCommandType)))
				if (t.ToString().EndsWith("Annotation"))
					list.Add(t);
			return (ChartCommandType[])list.ToArray(typeof(ChartCommandType));
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.AddAnnotationGroup ? CommandInterfaceType.Mixed : CommandInterfaceType.Executable;
		}

		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed || type == ChartCommandType.AddAnnotationGroup) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			MouseEventArgs mouse = cmd.ChartUI.Mouse;
			float x = mouse.X * 100f / Math.Max(1, chart.Width - 1), y = mouse.Y * 100f / Math.Max(1, chart.Height - 1);
			Annotation annotation;
			switch (type)
			{
				case ChartCommandType.AddLineAnnotation:
					annotation = new LineAnnotation { Width = 15, Height = 10 };
					break;
				case ChartCommandType.AddCalloutAnnotation:
					annotation = new CalloutAnnotation { Text = ChartUI.GetStringResource("AnnotationDefaultText"), Width = 18, Height = 8 };
					break;
				default:
					annotation = new TextAnnotation { Text = ChartUI.GetStringResource("AnnotationDefaultText"), Width = 18, Height = 6 };
					break;
			}
			annotation.X = x;
			annotation.Y = y;
			annotation.AllowMoving = annotation.AllowResizing = annotation.AllowSelecting = annotation.AllowTextEditing = true;
			chart.Annotations.Add(annotation);
			chart.Invalidate();
			return result;
		}
	}

	/// <summary>Financial indicators: a series computed from the selected series with the formula
	/// engine, registered in the series formula registry.</summary>
	internal class CommandFinancialIndicators : CommandExecutor
	{
		internal CommandFinancialIndicators(ChartCommandType type) : base(type) { }

		/// <summary>Takes the command's text from the resources, falling back to its name.</summary>
		protected void EvalName()
		{
			name = type.ToString();
			text = LoadProperty("Text");
			if (text == string.Empty)
				text = name;
		}

		protected internal override ChartCommandType[] GetSubCommandTypes()
		{
			return type == ChartCommandType.FinancialIndicatorsGroup
				? new[] { ChartCommandType.MovingAverage, ChartCommandType.ExponentialMovingAverage, ChartCommandType.TriangularMovingAverage,
					ChartCommandType.WeightedMovingAverage, ChartCommandType.Forecasting, ChartCommandType.TypicalPrice, ChartCommandType.MedianPrice,
					ChartCommandType.WeightedClose, ChartCommandType.Envelopes, ChartCommandType.BollingerBands, ChartCommandType.ErrorBar }
				: new ChartCommandType[0];
		}

		protected internal override CommandInterfaceType GetCommandIType()
		{
			return type == ChartCommandType.FinancialIndicatorsGroup ? CommandInterfaceType.Container : CommandInterfaceType.Executable;
		}

		protected internal override ContextElementType GetSupportedElements() { return ContextElementType.Series; }

		internal override bool IsSupportState() { return true; }

		internal override bool GetToggleState(Command cmd, object context, string parameters)
		{
			if (GetSubCommandTypes().Length > 0) return false;
			ArrayList list = CreateMergeContext(cmd, context, parameters, ContextElementType.Series);
			if (list.Count == 0) list = GetChartElements(cmd, ContextElementType.Series, true);
			foreach (ObjectInfo info in list)
				if (info.Series == null || !cmd.ChartUI.SeriesFormulaRegistry.IsPresentFormula(info.Series, type.ToString()))
					return false;
			return list.Count > 0;
		}

		/// <summary>Toggles the indicator: removes it when present, else computes and adds it.</summary>
		internal override CommandResult Execute(Command cmd, object selectedObject, string parameters)
		{
			CommandResult result = base.Execute(cmd, selectedObject, parameters);
			if (result.IsFailed || type == ChartCommandType.FinancialIndicatorsGroup) return result;
			Chart chart = cmd.ChartUI.ChartControl;
			SeriesFormulaRegistry registry = cmd.ChartUI.SeriesFormulaRegistry;
			ArrayList list = CreateMergeContext(cmd, selectedObject, parameters, ContextElementType.Series);
			if (list.Count == 0) list = GetChartElements(cmd, ContextElementType.Series, true);
			foreach (ObjectInfo info in list)
			{
				Series source = info.Series;
				if (source == null) continue;
				SeriesFormulaRegistry.FormulaInfo present = registry.GetFormulaInfo(source, type.ToString());
				if (present != null)
				{
					chart.Series.Remove(present.FormulaSeries);
					registry.DeleteFormulaInfo(source, type.ToString());
					continue;
				}
				Series formula = new Series(source.Name + "_" + type) { ChartType = "Line", ChartArea = source.ChartArea, BorderWidth = 2, Legend = source.Legend };
				formula.LegendText = string.Format("{0} ({1})", text, source.Name);
				try
				{
					Formulas.FormulaEngine.Compute(type.ToString(), source, formula, parameters);
				}
				catch (Exception ex)
				{
					return new CommandResult(false, ex.Message);
				}
				chart.Series.Add(formula);
				registry.AddFormulaInfo(source, formula, type.ToString(), (parameters ?? string.Empty) + ",formula=" + type);
			}
			chart.Invalidate();
			return result;
		}

		/// <summary>Writes the look (colour, width, type, visibility) of every formula series of the
		/// series to the stream, so a replaced formula series can keep it.</summary>
		internal void GetFormulaAttrubutes(SeriesFormulaRegistry registry, Series series, Stream stream)
		{
			StreamWriter writer = new StreamWriter(stream);
			foreach (SeriesFormulaRegistry.FormulaInfo info in registry.GetFormulaInfoArray(series, true))
			{
				Series f = info.FormulaSeries;
				writer.WriteLine(string.Join("|", info.FormulaName, new ColorConverter().ConvertToInvariantString(f.Color), f.BorderWidth.ToString(System.Globalization.CultureInfo.InvariantCulture), f.ChartType, f.Enabled.ToString()));
			}
			writer.Flush();
			stream.Position = 0;
		}

		/// <summary>Applies the look written by GetFormulaAttrubutes to the series' formula series.</summary>
		internal void ApplyFormulaAttrubutes(SeriesFormulaRegistry registry, Series series, Stream stream)
		{
			stream.Position = 0;
			StreamReader reader = new StreamReader(stream);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				string[] parts = line.Split('|');
				if (parts.Length < 5) continue;
				SeriesFormulaRegistry.FormulaInfo info = registry.GetFormulaInfoNoInspect(series, parts[0]);
				if (info == null) continue;
				info.FormulaSeries.Color = (Color)new ColorConverter().ConvertFromInvariantString(parts[1]);
				info.FormulaSeries.BorderWidth = int.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
				info.FormulaSeries.ChartType = parts[3];
				info.FormulaSeries.Enabled = bool.Parse(parts[4]);
			}
		}
	}
}

namespace Dundas.Charting.WinControl.Formulas
{
	/// <summary>Computes formula series (error bars and financial indicators) from a source series.</summary>
	internal static class FormulaEngine
	{
		/// <summary>Fills target with the formula of name computed from source. Parameters may
		/// give "period=N" (indicators) or "shift=N" (envelopes, percent).</summary>
		internal static void Compute(string name, Series source, Series target, string parameters)
		{
			StringDictionary args = Commands.CommandExecutor.ParseParams(parameters ?? string.Empty);
			int period = ParseInt(args["period"], 3);
			double[] x = new double[source.Points.Count], y = new double[source.Points.Count];
			for (int i = 0; i < x.Length; i++) { x[i] = source.Points[i].XValue; y[i] = source.Points[i].YValue; }
			target.Points.Clear();
			switch (name)
			{
				case "MovingAverage":
					Output(target, x, MovingAverage(y, period), period - 1);
					break;
				case "ExponentialMovingAverage":
				{
					double k = 2.0 / (period + 1);
					double[] r = new double[y.Length];
					for (int i = 0; i < y.Length; i++) r[i] = i == 0 ? y[0] : y[i] * k + r[i - 1] * (1 - k);
					Output(target, x, r, 0);
					break;
				}
				case "TriangularMovingAverage":
					Output(target, x, MovingAverage(MovingAverage(y, (period + 1) / 2), (period + 1) / 2), period - 1);
					break;
				case "WeightedMovingAverage":
				{
					double[] r = new double[y.Length];
					for (int i = period - 1; i < y.Length; i++)
					{
						double sum = 0, weights = 0;
						for (int j = 0; j < period; j++) { sum += y[i - j] * (period - j); weights += period - j; }
						r[i] = sum / weights;
					}
					Output(target, x, r, period - 1);
					break;
				}
				case "Forecasting":
				{
					// Linear regression over the series, extended by period points.
					int n = y.Length;
					double mx = 0, my = 0;
					for (int i = 0; i < n; i++) { mx += x[i]; my += y[i]; }
					mx /= Math.Max(1, n); my /= Math.Max(1, n);
					double sxy = 0, sxx = 0;
					for (int i = 0; i < n; i++) { sxy += (x[i] - mx) * (y[i] - my); sxx += (x[i] - mx) * (x[i] - mx); }
					double slope = sxx == 0 ? 0 : sxy / sxx;
					double step = n > 1 ? (x[n - 1] - x[0]) / (n - 1) : 1;
					for (int i = 0; i < n + period; i++)
					{
						double xi = i < n ? x[i] : x[n - 1] + (i - n + 1) * step;
						target.Points.AddXY(xi, my + slope * (xi - mx));
					}
					break;
				}
				case "TypicalPrice":
				case "MedianPrice":
				case "WeightedClose":
					// Y values are high, low, open, close where given; a single value stands for all.
					for (int i = 0; i < x.Length; i++)
					{
						double[] v = source.Points[i].YValues;
						double high = v[0], low = v.Length > 1 ? v[1] : v[0], close = v.Length > 3 ? v[3] : v[v.Length - 1];
						double r = name == "MedianPrice" ? (high + low) / 2 : name == "TypicalPrice" ? (high + low + close) / 3 : (high + low + 2 * close) / 4;
						target.Points.AddXY(x[i], r);
					}
					break;
				case "Envelopes":
				case "BollingerBands":
				{
					target.ChartType = "Range";
					double[] ma = MovingAverage(y, period);
					double shift = ParseDouble(args["shift"], name == "Envelopes" ? 10 : 2);
					for (int i = period - 1; i < y.Length; i++)
					{
						double width;
						if (name == "Envelopes") width = ma[i] * shift / 100;
						else
						{
							double var = 0;
							for (int j = 0; j < period; j++) var += (y[i - j] - ma[i]) * (y[i - j] - ma[i]);
							width = shift * Math.Sqrt(var / period);
						}
						target.Points.Add(new DataPoint { XValue = x[i], YValues = new[] { ma[i] - width, ma[i] + width } });
					}
					break;
				}
				default:
					throw new ArgumentException("Unknown formula " + name);
			}
		}

		/// <summary>Error bar points for an ErrorBar series linked by its ErrorBarSeries attribute
		/// ("Series1:Y"): centre value, lower and upper bound by ErrorBarType
		/// (StandardError, StandardDeviation(n), FixedValue(n), Percentage(n)) and ErrorBarStyle.</summary>
		internal static void ComputeErrorBars(Series errorBar, Chart chart)
		{
			string link = errorBar["ErrorBarSeries"];
			if (string.IsNullOrEmpty(link)) return;
			string name = link.Split(':')[0];
			if (chart.Series.GetIndex(name) < 0) return;
			Series source = chart.Series[name];
			int n = source.Points.Count;
			if (n == 0) return;
			double mean = 0;
			foreach (DataPoint p in source.Points) mean += p.YValue;
			mean /= n;
			double sd = 0;
			foreach (DataPoint p in source.Points) sd += (p.YValue - mean) * (p.YValue - mean);
			sd = n > 1 ? Math.Sqrt(sd / (n - 1)) : 0;
			string errorType = errorBar["ErrorBarType"] ?? "StandardError";
			string style = errorBar["ErrorBarStyle"] ?? "Both";
			double arg = 1;
			int open = errorType.IndexOf('(');
			if (open > 0)
			{
				arg = ParseDouble(errorType.Substring(open + 1).TrimEnd(')'), 1);
				errorType = errorType.Substring(0, open);
			}
			errorBar.Points.Clear();
			foreach (DataPoint p in source.Points)
			{
				double err;
				switch (errorType)
				{
					case "FixedValue": err = arg; break;
					case "Percentage": err = Math.Abs(p.YValue) * arg / 100; break;
					case "StandardDeviation": err = sd * arg; break;
					default: err = sd / Math.Sqrt(n); break;
				}
				double lower = style == "UpperError" ? p.YValue : p.YValue - err;
				double upper = style == "LowerError" ? p.YValue : p.YValue + err;
				errorBar.Points.Add(new DataPoint { XValue = p.XValue, YValues = new[] { p.YValue, lower, upper } });
			}
		}

		private static double[] MovingAverage(double[] y, int period)
		{
			period = Math.Max(1, period);
			double[] r = new double[y.Length];
			double sum = 0;
			for (int i = 0; i < y.Length; i++)
			{
				sum += y[i];
				if (i >= period) sum -= y[i - period];
				r[i] = sum / Math.Min(i + 1, period);
			}
			return r;
		}

		private static void Output(Series target, double[] x, double[] values, int first)
		{
			for (int i = Math.Max(0, first); i < x.Length; i++)
				target.Points.AddXY(x[i], values[i]);
		}

		private static int ParseInt(string s, int fallback)
		{
			return int.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int v) && v > 0 ? v : fallback;
		}

		private static double ParseDouble(string s, double fallback)
		{
			return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v) ? v : fallback;
		}
	}
}
