using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using Microsoft.Win32;
using melretro.GBI.Common;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Services;
using melretro.XamlPlugin.ViewModels;
using GalaSoft.MvvmLight;
using MVVMHelper;

namespace melretro.XamlPlugin.Models
{
	[GBIPlugin("CCECB175-387E-4634-8D10-ADF767088A88")]
	public class XamlPlugin : PluginSourceBase
	{
		#region Constructors

		public XamlPlugin()
		{

		}

		#endregion

		#region Properties

		protected List<GalaxyGraphicBase> m_graphics = new List<GalaxyGraphicBase>();

		/// <summary>
		/// A collection of <see cref="GalaxyGraphicBase"/> imported by the plug-in
		/// </summary>
		public IReadOnlyCollection<GalaxyGraphicBase> Graphics { get { return m_graphics; } }

		/// <summary>
		/// Provides the help topic index to the help file.
		/// </summary>
		public override int HelpTopicIndex { get { return 36; } }

		/// <summary>
		/// This is the OpenFileDialog filter string
		/// </summary>
		protected virtual string DialogFilterString { get { return "Supported Xaml Files |*.xaml"; } }

		/// <summary>
		/// A unique key for the entire Plug-in
		/// </summary>
		public override string Key
		{
			get { return Localization.Resources.lblXamlKey; }
		}

		#endregion

		#region Methods

		public override void Export(IEnumerable<IGalaxyGraphic> exportedGraphics,CancellationTokenSource cancellationTokenSource)
		{
			// Nothing to write: the XAML file is itself the exchange file, so each graphic is
			// marked ready to import as it is (Cannot is the name of that state here).
			foreach(IGalaxyGraphic graphic in exportedGraphics)
                ((IImportable)graphic.Bindings.GraphicRule).ImportStatus =  ImportStatus.Cannot;
		}

		/// <summary>
		/// Gets the <see cref="ImageSource"/> which represents this instance of a <see cref="PluginBase"/>
		/// </summary>
		/// <returns><see cref="ImageSource"/> representing this <see cref="PluginBase"/> instance</returns>
		protected override ImageSource getImageSource()
		{
			return Resources.Images.XamlSource.ToImageSource();
		}

		/// <summary>
		/// Gets the UI which is used to perform actions within this <see cref="PluginBase"/> instance.
		/// </summary>
		/// <returns><see cref="UserControl"/> instance</returns>
		protected override UserControl getSourceUI()
		{
			// At design time no view is built and null is returned.
			if (!ViewModelBase.IsInDesignModeStatic)
			{
				Views.XamlSourceUI ui = new Views.XamlSourceUI();
				ui.DataContext = new SourceUIViewModel { Model = this };
				return ui;

			}
			return null;
		}

		/// <summary>
		/// Connects this <see cref="PluginSourceBase"/> instance to the Data Source.
		/// </summary>
		/// <param name="parameter"><see cref="IEnumerable{string}"/> of file paths</param>
		public override bool Connect(object parameter = null)
		{
			bool connected = false;

			// A list of paths passed in takes the place of the file dialog, so files can be
			// imported without user input.
			if(parameter is IEnumerable<string>)
				ConnectionDialogService = new AutomationDialogService { ViewModel = parameter };

			//Set up the file dialog if no dialog service is provided
			if (ConnectionDialogService == null)
			{
				ConnectionDialogService = new FileDialogService();
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.Filter = DialogFilterString;
				ofd.Multiselect = true;
				ConnectionDialogService.ViewModel = ofd;
			}

			if (ConnectionDialogService.ShowDialog(OwnerWindow) == true)
			{
				// Earlier graphics and their temp copies are cleared only after the dialog is
				// confirmed. Cancelling keeps the current state.
				Disconnect();

				//Get the selected file names
				IEnumerable<string> fileNames = null;

				if (ConnectionDialogService.ViewModel is IEnumerable<string>)
				{
					fileNames = ConnectionDialogService.ViewModel as IEnumerable<string>;
				}
				else if (ConnectionDialogService.ViewModel is OpenFileDialog)
				{
					fileNames = (ConnectionDialogService.ViewModel as OpenFileDialog).FileNames;
				}

				if (fileNames != null)
				{
					int initialErrorCount = ErrorLogger.ErrorCount;
					List<string> succeeded = new List<string>();
					foreach (string fileName in fileNames)
					{
						// The error count is taken before each file, so the check below sees only
						// the errors that file caused.
						int currentErrorCount = ErrorLogger.ErrorCount;
						try
						{
							GalaxyGraphicBase graphic = getGalaxyGraphic(fileName);
							if (graphic != null)
								m_graphics.Add(graphic);
						}
						catch (Exception e)
						{
							string msg = String.Format(Localization.Resources.lblReading, fileName);
							ErrorLogger.AddError(new ExceptionInfo(e, msg, ErrorHandlingAction.LogError));
						}

						if (currentErrorCount < ErrorLogger.ErrorCount)
							succeeded.Add(fileName);
					}

					// Any errors are summed up in a single message shown once, after all files
					// have been tried.
					if (initialErrorCount < ErrorLogger.ErrorCount)
					{
						string title = String.Format(Localization.Resources.lblReadingFiles, Key);
						string msg = String.Format("{0} " + Environment.NewLine + "{1}", Localization.Resources.msgErrorReadingFiles, String.Join(Environment.NewLine + "-", succeeded.ToArray()));

						ErrorLogger.AddError(new ExceptionInfo(new Exception(msg), title, ErrorHandlingAction.ShowErrorMessage));
					}
				}
				connected = true;
			}

			if (connected)
				OnConnectionChanged(this, new EventArgs());

			// The result is whether any graphic was loaded, not whether the dialog was confirmed.
			// If every file fails, this is false even though the change event was raised.
			return Connected;
		}

		/// <summary>
		/// Creates a GalaxyGraphicBase from a given file path
		/// </summary>
		/// <param name="fileName">the path to get the file from</param>
		/// <returns>a new GalaxyGraphicBase</returns>
		private GalaxyGraphicBase getGalaxyGraphic(string fileName)
		{
			// A null or empty path, or a file that does not exist, yields null, and the caller
			// skips it.
			if (String.IsNullOrEmpty(fileName))
				return null;

			FileInfo fi = new FileInfo(fileName);
			if (fi.Exists)
			{
				// The default keeps the source path. Derived plug-ins may return a different file
				// to read and size.
				FileInfo exchangeFile = generateGraphicPath(fi);

				//Import as a new GalaxyGraphicBase
				if (exchangeFile != null)
				{
					// The graphic is named after the file name with its extension removed.
					GalaxyGraphicBase graphic = new GalaxyGraphicBase(fi.Name.Replace(fi.Extension, string.Empty))
					{
						ExchangeFilePath = resizeXaml(exchangeFile)
					};
					// The flag is true only when resizeXaml wrote a copy to the temp folder, so
					// Disconnect deletes that copy and never the file the user picked.
					graphic.DeleteExchangeFileOnDisconnect = fileName != graphic.ExchangeFilePath;
					// The thumbnail is built from the exchange file, so it shows the resized
					// drawing when a copy was written.
					graphic.Bindings.GraphicRule.SourceThumbnail = getImageSource(graphic.ExchangeFilePath);
					return graphic;
				}
			}
			return null;
		}

		/// <summary>
		/// Generates a <see cref="GalaxyGraphicBase.ExchangeFilePath"/> associated with the <see cref="FileInfo"/>
		/// </summary>
		/// <param name="fi">Original <see cref="FileInfo"/> used to establish original file path</param>
		/// <returns>Updated <see cref="FileInfo"/></returns>
		/// <remarks>Virtual method allows override by derived plug-ins</remarks>
		protected virtual FileInfo generateGraphicPath(FileInfo fi)
		{
			return fi;
		}

		private string resizeXaml(FileInfo fi)
		{
			const double targetSize = 2000d;
			bool resizeXaml = false;

			// The exchange path stays the original file unless the drawing is resized. A read or
			// parse failure is logged here and leaves element null, so the original path is
			// returned unchanged.
			string exchangeFile = fi.FullName;

			string xamlText = string.Empty;
			FrameworkElement element = null;

			try
			{
				xamlText = File.ReadAllText(fi.FullName);
				element = GalaxyUtils.LoadFromString(xamlText);
			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(new ExceptionInfo(ex, String.Format(melretro.XamlPlugin.Localization.Resources.lblReading, fi.FullName), ErrorHandlingAction.LogError));
			}

			if (element != null)
			{
				// The first Canvas found takes the new Width and Height. Without one, the root
				// element is sized instead.
				FrameworkElement el = findFirstCanvas(element);
				if (el == null)
					el = element;

				//Get our bounding box for rendered elements
				List<FrameworkElement> children = GalaxyUtils.GetRenderedElements(element);
				// The box is measured over the rendered descendants of the root, not over el. This
				// catches content that sits outside the canvas bounds.
				System.Drawing.RectangleF boundingBox = findBoundingBox(children);

				//Set our bounding box width/height
				Size actualSize = new Size(Math.Max(boundingBox.Width,double.IsNaN(el.Width)?1:el.Width), Math.Max(boundingBox.Height, double.IsNaN(el.Height) ? 1 : el.Height));
				
				//Determine our scale
				double biggestSide = Math.Max(actualSize.Width, actualSize.Height);
				if (biggestSide > targetSize)
				{
					// The scale keeps the aspect ratio and brings the longer side to exactly 2000.
					// For example, a 5000 x 3000 drawing gives a factor of 0.4 and becomes 2000 x
					// 1200.
					double factor = targetSize / biggestSide;
					resizeElements(children,factor);

					el.Width = actualSize.Width*factor;
					el.Height = actualSize.Height*factor;
					resizeXaml = true;
				}
			}

			//Save our resized XAML
			if (resizeXaml)
			{
				string tempPath = System.IO.Path.GetTempPath();
				exchangeFile = System.IO.Path.Combine(tempPath, Guid.NewGuid().ToString("N") + "_" + fi.Name);
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(exchangeFile, settings))
				{
					// The whole root element is saved, not just el. The canvas resized above is
					// part of the root's tree, or is the root itself, so its new size goes into
					// the file.
					XamlWriter.Save(element, writer);
				}
			}

			return exchangeFile;
		}

		/// <summary>
		/// Recursive method which walks down the original XAML
		/// and finds the first Canvas
		/// </summary>
		/// <param name="fe">Current element to evaluate if this is a Canvas</param>
		/// <returns>The first Canvas found, or null if there is none</returns>
		private Canvas findFirstCanvas(FrameworkElement fe)
		{
			if (fe is Canvas)
				return fe as Canvas;

			Panel p = fe as Panel;
			if (p != null)
			{
				// Children are searched depth first in order, and the first Canvas found at any
				// depth is returned.
				foreach (FrameworkElement child in p.Children.OfType<FrameworkElement>())
				{
					Canvas c = findFirstCanvas(child);
					if (c != null)
						return c;
				}
			}
			else
			{
				Decorator d = fe as Decorator;
				// A Decorator or ContentControl whose child is not a FrameworkElement passes null
				// down, which ends the search with null.
				if (d != null)
					return findFirstCanvas(d.Child as FrameworkElement);

				ContentControl cc = fe as ContentControl;
				if (cc != null)
					return findFirstCanvas(cc.Content as FrameworkElement);
			}
			return null;
		}

		/// <summary>
		/// Calculates the bounding box of our rendered elements
		/// </summary>
		/// <param name="elements"><see cref="IEnumerable{FrameworkElement}"/> rendered elements to find the bounding box for</param>
		/// <returns>The calculated <see cref="System.Drawing.RectangleF"/> representing the bounding box for all elements provided</returns>
		private System.Drawing.RectangleF findBoundingBox(List<FrameworkElement> elements)
		{
			Point topLeft = new Point(double.MaxValue, double.MaxValue);
			Point bottomRight = new Point(double.MinValue, double.MinValue);
			List<Point> points = new List<Point>();


			foreach (FrameworkElement fe in elements)
			{
				if (fe is Label || fe is TextBlock)
				{
					// Labels and TextBlocks are bounded by their measured text size plus their
					// position.
					Point pLeft = getTopLeft(fe);
					points.Add(pLeft);

					Size textSize = new Size(0, 0);
					if (fe is TextBlock)
						textSize = getSize(fe as TextBlock);
					else
						textSize = getSize(fe as Label);

					Point pRight = new Point(pLeft.X + textSize.Width, pLeft.Y + textSize.Height);
					points.Add(pRight);

					if (fe.RenderTransform != null)
					{
						// Both the raw and the transformed corners are added, so the box covers
						// the element before and after its RenderTransform.
						points.Add(fe.RenderTransform.Transform(pLeft));
						points.Add(fe.RenderTransform.Transform(pRight));
					}
				}
				else if (fe is Ellipse || fe is Rectangle || fe is Image)
				{
					Point topLeftPoint = getTopLeft(fe);
					points.Add(topLeftPoint);

					// An unset Width or Height adds nothing, so the element counts as a single
					// point.
					Point bottomRightPoint = new Point(topLeftPoint.X + (double.IsNaN(fe.Width) ? 0 : fe.Width), topLeftPoint.Y + (double.IsNaN(fe.Height) ? 0 : fe.Height));
					points.Add(bottomRightPoint);

					if (fe.RenderTransform != null)
					{
						points.Add(fe.RenderTransform.Transform(topLeftPoint));
						points.Add(fe.RenderTransform.Transform(bottomRightPoint));
					}
				}
				else if (fe is Polygon)
				{
					PointCollection polyPoints = (fe as Polygon).Points;
					points.AddRange(polyPoints);

					if (fe.RenderTransform != null)
					{
						foreach (Point point in polyPoints)
						{
							points.Add(fe.RenderTransform.Transform(point));
						}
					}
				}
				else if (fe is System.Windows.Shapes.Path)
				{
					System.Windows.Shapes.Path p = fe as System.Windows.Shapes.Path;
					IEnumerable<Point> pathPoints = getPathPoints(p);
					points.AddRange(pathPoints);

					if (fe.RenderTransform != null)
					{
						foreach (Point point in pathPoints)
						{
							points.Add(fe.RenderTransform.Transform(point));
						}
					}
				}
				else if (fe is Polyline)
				{
					PointCollection polyPoints = (fe as Polyline).Points;
					points.AddRange(polyPoints);

					if (fe.RenderTransform != null)
					{
						foreach (Point point in polyPoints)
						{
							points.Add(fe.RenderTransform.Transform(point));
						}
					}
				}
				else if (fe is Line)
				{
					Line line = fe as Line;
					Point linePointOne = new Point(line.X1, line.Y1);
					Point linePointTwo = new Point(line.X2, line.Y2);

					points.Add(linePointOne);
					points.Add(linePointTwo);

					if (fe.RenderTransform != null)
					{
						points.Add(fe.RenderTransform.Transform(linePointOne));
						points.Add(fe.RenderTransform.Transform(linePointTwo));
					}
				}
			}

			foreach (Point point in points)
			{
				topLeft.X = Math.Min(point.X, topLeft.X);
				topLeft.Y = Math.Min(point.Y, topLeft.Y);

				bottomRight.X = Math.Max(point.X, bottomRight.X);
				bottomRight.Y = Math.Max(point.Y, bottomRight.Y);
			}

			// Without any points the min and max seeds are never replaced, so the width and height
			// come out negative.
			return new System.Drawing.RectangleF((float)topLeft.X, (float)topLeft.Y, (float)(bottomRight.X - topLeft.X), (float)(bottomRight.Y - topLeft.Y));
		}

		/// <summary>
		/// Gets the <see cref="List{Point}"/> for a <see cref="Path"/> element
		/// </summary>
		/// <param name="p"><see cref="Path"/> to get <see cref="List{Point}"/> from</param>
		/// <returns><see cref="List{Point}"/> consisting of the points in the given <see cref="Path"/></returns>
		private List<Point> getPathPoints(System.Windows.Shapes.Path p)
		{
			List<Point> points = new List<Point>();

			// CreateFromGeometry returns a new PathGeometry, so changes to it only take effect
			// once resizePath assigns it back to Data.
			PathGeometry geometry = (p.Data != null) ? PathGeometry.CreateFromGeometry(p.Data) : null;
			if (geometry != null)
			{
				foreach (PathFigure figure in geometry.Figures)
				{
					points.Add(figure.StartPoint);

					foreach (PathSegment pathSegment in figure.Segments)
					{
						//Get our point
						ArcSegment attSeg = pathSegment as ArcSegment;
						// Only the end point of an arc is used, so a bulging arc may extend past
						// the box.
						if (attSeg != null)
						{
							points.Add(attSeg.Point);
							continue;
						}

						BezierSegment bSeg = pathSegment as BezierSegment;
						if (bSeg != null)
						{
							points.Add(bSeg.Point1);
							points.Add(bSeg.Point2);
							points.Add(bSeg.Point3);
							continue;
						}

						LineSegment lSeg = pathSegment as LineSegment;
						if (lSeg != null)
						{
							points.Add(lSeg.Point);
							continue;
						}

						QuadraticBezierSegment qbSeg = pathSegment as QuadraticBezierSegment;
						if (qbSeg != null)
						{
							points.Add(qbSeg.Point1);
							points.Add(qbSeg.Point2);
							continue;
						}

						PolyLineSegment plSeg = pathSegment as PolyLineSegment;
						if (plSeg != null)
						{
							points.AddRange(plSeg.Points);
							continue;
						}

						PolyBezierSegment pbSeg = pathSegment as PolyBezierSegment;
						if (pbSeg != null)
						{
							points.AddRange(pbSeg.Points);
							continue;
						}

						PolyQuadraticBezierSegment pqbSeg = pathSegment as PolyQuadraticBezierSegment;
						if (pqbSeg != null)
						{
							points.AddRange(pqbSeg.Points);
							continue;
						}
					}
				}
			}

			return points;
		}

		private Point getTopLeft(FrameworkElement fe)
		{
			double left = Canvas.GetLeft(fe);
			double top = Canvas.GetTop(fe);

			// When Canvas.Left or Canvas.Top is unset (NaN), the margin gives the position
			// instead.
			Point p = new Point(double.IsNaN(left) ? fe.Margin.Left : left, double.IsNaN(top) ? fe.Margin.Top : top);
			return p;
		}

		private Size getSize(TextBlock tb)
		{
			if (!String.IsNullOrEmpty(tb.Text))
			{
				// The sample string sets a minimum width, so very short text is never measured
				// narrower than it.
				FormattedText baseline = new FormattedText("Aj,!?+", System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch), tb.FontSize, tb.Foreground);
				FormattedText ft = new FormattedText(tb.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch), tb.FontSize, tb.Foreground);
				return new Size(Math.Max(ft.Width, baseline.WidthIncludingTrailingWhitespace), ft.Height);
			}
			else
			{
				return new Size(0, 0);
			}
		}

		private Size getSize(Label label)
		{
			// Only string content is measured. Any other content gives a zero size.
			string stringContent = label.Content as string;

			if (!String.IsNullOrEmpty(stringContent))
			{
				FormattedText baseline = new FormattedText("Aj,!?+", System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch), label.FontSize, label.Foreground);
				FormattedText ft = new FormattedText(stringContent, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(label.FontFamily, label.FontStyle, label.FontWeight, label.FontStretch), label.FontSize, label.Foreground);
				return new Size(Math.Max(ft.Width, baseline.WidthIncludingTrailingWhitespace), ft.Height);
			}
			else
			{
				return new Size(0, 0);
			}
		}

		private void resizeElements(List<FrameworkElement> children, double factor)
		{
			foreach (FrameworkElement c in children)
			{
				resizeElement(c, factor);
			}
		}

		private void resizeElement(FrameworkElement fe, double factor)
		{
			if (fe != null)
			{
				// Stroke thickness is scaled for every Shape before the type branches, so lines
				// keep their weight relative to the drawing.
				if (fe is Shape)
				{
					(fe as Shape).StrokeThickness *= factor;
				}

				Polygon polygon = fe as Polygon;
				if (polygon != null)
				{
					resizePointCollection(polygon.Points, factor);
				}
				else
				{
					System.Windows.Shapes.Path polyPath = fe as System.Windows.Shapes.Path;
					if (polyPath != null)
					{
						resizePath(polyPath, factor);
					}
					else
					{
						Polyline polyLine = fe as Polyline;
						if (polyLine != null)
						{
							resizePointCollection(polyLine.Points, factor);
						}
						else
						{
							// Text is resized through its font size. Its position is scaled
							// further down.
							Label label = fe as Label;
							if (label != null)
							{
								label.FontSize *= factor;
							}
							else
							{
								TextBlock textBlock = fe as TextBlock;
								if (textBlock != null)
								{
									textBlock.FontSize *= factor;
								}
								else
								{
									Line l = fe as Line;
									if (l != null)
									{
										// A Line is scaled through its end points, which are what
										// the bounding box uses.
										l.X1 *= factor;
										l.X2 *= factor;
										l.Y1 *= factor;
										l.Y2 *= factor;
									}
								}
							}
						}
					}
				}

				// Canvas.Left and Canvas.Top are scaled only when they are set; unset positions
				// stay NaN.
				resizeTopAndLeft(fe, factor);

				// Width and Height are scaled only when both are set, so an element sized by its
				// content is left alone.
				if (!double.IsNaN(fe.Width) && !double.IsNaN(fe.Height))
				{
					fe.Width *= factor;
					fe.Height *= factor;
				}


				if (fe.RenderTransform != null)
				{
					fe.RenderTransform = resizeTransform(fe.RenderTransform, factor);
				}
			}
		}

		private Transform resizeTransform(Transform t, double factor)
		{
			TranslateTransform translate = t as TranslateTransform;
			if (translate != null)
			{
				translate.X *= factor;
				translate.Y *= factor;
			}
			else
			{
				TransformGroup transformGroup = t as TransformGroup;
				if (transformGroup != null)
				{
					// Only the first TranslateTransform in the group has its offsets scaled.
					TranslateTransform translateInGroup = transformGroup.Children.OfType<TranslateTransform>().FirstOrDefault();
					if (translateInGroup != null)
					{
						translateInGroup.X *= factor;
						translateInGroup.Y *= factor;
					}
				}
				else
				{
					MatrixTransform matrix = t as MatrixTransform;
					if (matrix != null)
					{
						Matrix m = matrix.Matrix;
						// Only the offsets are scaled; the linear part M11 to M22 is kept.
						// Position is moved into the new frame, while size is already handled by
						// scaling the geometry.
						return new MatrixTransform(m.M11, matrix.Matrix.M12, matrix.Matrix.M21, matrix.Matrix.M22, matrix.Matrix.OffsetX * factor, matrix.Matrix.OffsetY * factor);
					}
				}
			}

			return t;
		}

		private void resizePointCollection(PointCollection localPoints, double factor)
		{
			for (int i = 0; i < localPoints.Count; i++)
			{
				// Point is a struct, so each entry must be replaced whole; changing the X or Y of
				// the indexed copy would not write back.
				localPoints[i] = new Point(localPoints[i].X * factor, localPoints[i].Y * factor);
			}
		}

		private void resizePath(System.Windows.Shapes.Path p, double factor)
		{
			PathGeometry geometry = (p.Data != null) ? PathGeometry.CreateFromGeometry(p.Data) : null;
			if (geometry != null)
			{
				foreach (PathFigure figure in geometry.Figures)
				{
					figure.StartPoint = resizePoint(figure.StartPoint, factor);

					foreach (PathSegment pathSegment in figure.Segments)
					{
						//Get our point
						ArcSegment attSeg = pathSegment as ArcSegment;
						if (attSeg != null)
						{
							attSeg.Point = resizePoint(attSeg.Point, factor);
							continue;
						}

						BezierSegment bSeg = pathSegment as BezierSegment;
						if (bSeg != null)
						{
							bSeg.Point1 = resizePoint(bSeg.Point1, factor);
							bSeg.Point2 = resizePoint(bSeg.Point2, factor);
							bSeg.Point3 = resizePoint(bSeg.Point3, factor);
							continue;
						}

						LineSegment lSeg = pathSegment as LineSegment;
						if (lSeg != null)
						{
							lSeg.Point = resizePoint(lSeg.Point, factor);
							continue;
						}

						QuadraticBezierSegment qbSeg = pathSegment as QuadraticBezierSegment;
						if (qbSeg != null)
						{
							qbSeg.Point1 = resizePoint(qbSeg.Point1, factor);
							qbSeg.Point2 = resizePoint(qbSeg.Point2, factor);
							continue;
						}

						PolyLineSegment plSeg = pathSegment as PolyLineSegment;
						if (plSeg != null)
						{
							resizePointCollection(plSeg.Points, factor);
							continue;
						}

						PolyBezierSegment pbSeg = pathSegment as PolyBezierSegment;
						if (pbSeg != null)
						{
							resizePointCollection(pbSeg.Points, factor);
							continue;
						}

						PolyQuadraticBezierSegment pqbSeg = pathSegment as PolyQuadraticBezierSegment;
						if (pqbSeg != null)
						{
							resizePointCollection(pqbSeg.Points, factor);
							continue;
						}
					}
				}

				// Assigning the scaled copy back replaces the original Data, which may have been a
				// non-path geometry such as an EllipseGeometry.
				p.Data = geometry;
			}
		}

		private Point resizePoint(Point p, double factor)
		{
			return new Point(
				p.X * factor,
				p.Y * factor);
		}

		private void resizeTopAndLeft(FrameworkElement fe, double factor)
		{
			double left = Canvas.GetLeft(fe);
			double top = Canvas.GetTop(fe);

			if (!double.IsNaN(left))
			{
				Canvas.SetLeft(fe, left * factor);
			}

			if (!double.IsNaN(top))
			{
				Canvas.SetTop(fe, top * factor);
			}
		}

		/// <summary>
		/// Trims the leading and trailing white space of the given text blocks
		/// </summary>
		/// <param name="texts">Text blocks to trim</param>
		protected void TrimText(IEnumerable<TextBlock> texts)
		{
			// Text that is null or empty is skipped.
			foreach (TextBlock text in texts)
			{
				if (!String.IsNullOrEmpty(text.Text))
					text.Text = text.Text.Trim();
			}
		}

		/// <summary>
		/// Creates an image for a given xaml string
		/// </summary>
		/// <param name="fileName">xaml file</param>
		/// <returns>An image from the xaml</returns>
		/// <remarks>
		/// Reads the XAML a second time to generate the ImageSource
		/// This is mandatory, because the original visual is a Frameworkelement which is already used by the UI, and can only be connected to one visual tree at a time
		/// </remarks>
		protected ImageSource getImageSource(string fileName)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// The file is parsed from disk again to get a new visual tree for the thumbnail.
			doc.Load(fileName);
			return GalaxyUtils.GetImageSource(doc.DocumentElement.OuterXml);
		}

		#endregion

		#region Clean Up Members

		/// <summary>
		/// Is this Plugin connected?
		/// </summary>
		public override bool Connected
		{
			// Connected depends only on whether any graphic is loaded.
			get { return m_graphics.Count > 0; }
		}

		/// <summary>
		/// Disconnect from the current collection of objects
		/// </summary>
		/// <returns>True if the plug-in is no longer connected</returns>
		public override bool Disconnect()
		{
			//First remove all the temp files that the export method has set up
			if (Connected)
			{
				try
				{
					foreach (GalaxyGraphicBase graphic in m_graphics.Where(o=>o.DeleteExchangeFileOnDisconnect))
					{
						if(File.Exists(graphic.ExchangeFilePath))
							File.Delete(graphic.ExchangeFilePath);
					}
				}
				catch { }

				// Clearing the list makes Connected false, which the return value reports.
				m_graphics.Clear();

				OnConnectionChanged(this, new EventArgs());
			}
			return !Connected;
		}

		/// <summary>
		/// Gets a list of graphic objects that implement <see cref="IGalaxyBindable"/>
		/// </summary>
		/// <returns>List of <see cref="IGalaxyBindable"/> bindable objects</returns>
		public override IEnumerable<IGalaxyBindable> GetBindableList()
		{
			return m_graphics.Select<IGalaxyGraphic, IGalaxyBindable>(x => x.Bindings);
		}

		/// <summary>
		/// Gets a string that is shown to the user in the UI
		/// </summary>
		public override string ConnectString
		{
			get { return String.Format(Localization.Resources.msgConnectXaml, Key); }
		}


		/// <summary>
		/// Gets a list of graphics which have been imported by user command
		/// </summary>
		/// <returns><see cref="IEnumerable{IGalaxyGraphic}"/> imported graphics list</returns>
		public override IEnumerable<IGalaxyGraphic> GetImportedGraphicsList()
		{
			// A graphic counts as imported unless it already exists in the galaxy and is set to be
			// replaced.
			return m_graphics.Where(g => (g.Bindings.GraphicRule as IImportable).Imported && 
				(g.Bindings.GraphicRule.ExistsInGalaxy != true || g.Bindings.GraphicRule.ActionIfExists != ActionIfExists.Replace));
		}

		/// <summary>
		/// Logs an error for this plugin source
		/// </summary>
		public override void LogError(ExceptionInfo errorInfo)
		{

		}

		#endregion
	}
}
