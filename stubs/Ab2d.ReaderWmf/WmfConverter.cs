// Stand-in for the commercial WMF reader (Ab2d.ReaderWmf): reads a Windows metafile (records
// parsed by the Oxage.Wmf package) into WPF elements: a Viewbox around a Canvas in the
// metafile's logical units, holding Rectangle, Ellipse, Line, Polyline, Polygon, Path and
// TextBlock elements; shapes drawn under a clip rectangle go into a child Canvas whose Clip is
// that rectangle. Bitmaps, regions and palettes are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Ab2d.Utility.ReaderWmf;
using Oxage.Wmf;
using Oxage.Wmf.Records;
using WpfPoint = System.Windows.Point;
using Path = System.Windows.Shapes.Path;

namespace Ab2d.ReaderWmf
{
    public class WmfConverter
    {
        private DeviceContext _dc;
        private readonly Stack<DeviceContext> _saved = new Stack<DeviceContext>();
        private readonly ObjectTable _objects = new ObjectTable();
        private Canvas _root;

        /// <summary>Reads the metafile into a Viewbox sized to its window (or placeable bounds).</summary>
        public Viewbox Read(string fileName)
        {
            var document = new WmfDocument();
            using (var stream = File.OpenRead(fileName))
                document.Load(stream);
            return Read(document);
        }

        public Viewbox Read(WmfDocument document)
        {
            _root = new Canvas();
            _dc = new DeviceContext { Target = _root };
            if (document.Format != null && document.Format.Right != document.Format.Left)
            {
                _dc.WindowOrigin = new WpfPoint((short)document.Format.Left, (short)document.Format.Top);
                _dc.WindowExtent = new Size((short)document.Format.Right - (short)document.Format.Left, (short)document.Format.Bottom - (short)document.Format.Top);
                _dc.HasWindowExtent = true;
            }
            foreach (var record in document.Records)
                Play(record);
            _root.Width = Math.Abs(_dc.WindowExtent.Width);
            _root.Height = Math.Abs(_dc.WindowExtent.Height);
            return new Viewbox { Stretch = Stretch.Uniform, Width = _root.Width, Height = _root.Height, Child = _root };
        }

        private void Play(IBinaryRecord record)
        {
            switch (record)
            {
                case WmfSetWindowOrgRecord org:
                    _dc.WindowOrigin = new WpfPoint(org.X, org.Y);
                    break;
                case WmfSetWindowExtRecord ext:
                    _dc.WindowExtent = new Size(ext.X, ext.Y);
                    _dc.HasWindowExtent = true;
                    break;
                case WmfSetPolyFillModeRecord mode:
                    _dc.FillRule = mode.Mode == PolyFillMode.WINDING ? FillRule.Nonzero : FillRule.EvenOdd;
                    break;
                case WmfSetTextColorRecord color:
                    _dc.TextBrush = ToBrush(color.Color);
                    break;
                case WmfSetTextAlignRecord align:
                    _dc.TextAlign = (ushort)align.Mode;
                    break;
                case WmfCreatePenIndirectRecord pen:
                    _objects.Add(CreatePen(pen));
                    break;
                case WmfCreateBrushIndirectRecord brush:
                    _objects.Add(brush.Style == BrushStyle.BS_NULL ? (object)new NullBrush() : ToBrush(brush.Color));
                    break;
                case WmfCreateFontIndirectRecord font:
                    _objects.Add(CreateFont(font));
                    break;
                case WmfCreatePalette _:
                case WmfCreatePatternBrushRecord _:
                case WmfDIBCreatePatternBrushRecord _:
                case WmfCreateRegionRecord _:
                    _objects.Add(new object());
                    break;
                case WmfSelectObjectRecord select:
                    Select(_objects.Get(select.ObjectIndex));
                    break;
                case WmfDeleteObjectRecord delete:
                    _objects.Delete(delete.ObjectIndex);
                    break;
                case WmfSelectClipRegionRecord _:
                    SetClip(null);
                    break;
                case WmfMoveToRecord move:
                    _dc.Position = Map(move.X, move.Y);
                    break;
                case WmfLineToRecord line:
                    var to = Map(line.X, line.Y);
                    Add(Stroke(new Line { X1 = _dc.Position.X, Y1 = _dc.Position.Y, X2 = to.X, Y2 = to.Y }));
                    _dc.Position = to;
                    break;
                case WmfRectangleRecord rect:
                    Add(Box(new Rectangle(), rect.LeftRect, rect.TopRect, rect.RightRect, rect.BottomRect));
                    break;
                case WmfRoundRectRecord round:
                    var rounded = (Rectangle)Box(new Rectangle(), round.LeftRect, round.TopRect, round.RightRect, round.BottomRect);
                    rounded.RadiusX = Math.Abs(round.Width) / 2.0;
                    rounded.RadiusY = Math.Abs(round.Height) / 2.0;
                    Add(rounded);
                    break;
                case WmfEllipseRecord ellipse:
                    Add(Box(new Ellipse(), ellipse.LeftRect, ellipse.TopRect, ellipse.RightRect, ellipse.BottomRect));
                    break;
                case WmfPolygonRecord polygon:
                    Add(Fill(Stroke(new Polygon { Points = Points(polygon.Points), FillRule = _dc.FillRule })));
                    break;
                case WmfPolylineRecord polyline:
                    Add(Stroke(new Polyline { Points = Points(polyline.Points) }));
                    break;
                case WmfPolyPolygonRecord polyPolygon:
                    Add(Fill(Stroke(new Path { Data = PolyPolygon(polyPolygon) })));
                    break;
                case WmfArcRecord arc:
                    Add(Stroke(new Path { Data = Arc(arc.LeftRect, arc.TopRect, arc.RightRect, arc.BottomRect, arc.XStartArc, arc.YStartArc, arc.XEndArc, arc.YEndArc, ArcKind.Open) }));
                    break;
                case WmfPieRecord pie:
                    Add(Fill(Stroke(new Path { Data = Arc(pie.LeftRect, pie.TopRect, pie.RightRect, pie.BottomRect, pie.XRadial1, pie.YRadial1, pie.XRadial2, pie.YRadial2, ArcKind.Pie) })));
                    break;
                case WmfChordRecord chord:
                    Add(Fill(Stroke(new Path { Data = Arc(chord.LeftRect, chord.TopRect, chord.RightRect, chord.BottomRect, chord.XRadial1, chord.YRadial1, chord.XRadial2, chord.YRadial2, ArcKind.Chord) })));
                    break;
                case WmfTextoutRecord text:
                    AddText(text.StringValue, text.XStart, text.YStart);
                    break;
                case WmfExtTextoutRecord extText:
                    AddText(extText.StringValue, extText.X, extText.Y);
                    break;
                case WmfUnknownRecord unknown:
                    PlayUnknown(unknown);
                    break;
            }
        }

        // Records the package leaves unparsed: their parameters are 16-bit words in reverse order.
        private void PlayUnknown(WmfUnknownRecord record)
        {
            var data = record.Data ?? new byte[0];
            Func<int, short> word = i => (short)(2 * i + 1 < data.Length ? BitConverter.ToInt16(data, 2 * i) : 0);
            switch (record.RecordType)
            {
                case RecordType.META_SAVEDC:
                    _saved.Push(_dc.Copy());
                    break;
                case RecordType.META_RESTOREDC:
                    var count = word(0) < 0 ? -word(0) : Math.Max(1, _saved.Count - word(0) + 1);
                    for (var i = 0; i < count && _saved.Count > 0; i++)
                        _dc = _saved.Pop();
                    break;
                case RecordType.META_INTERSECTCLIPRECT:
                    var a = Map(word(3), word(2));
                    var b = Map(word(1), word(0));
                    var rect = new Rect(a, b);
                    if (_dc.Clip.HasValue)
                        rect.Intersect(_dc.Clip.Value);
                    SetClip(rect.IsEmpty ? new Rect() : rect);
                    break;
            }
        }

        private void SetClip(Rect? clip)
        {
            _dc.Clip = clip;
            if (clip == null)
            {
                _dc.Target = _root;
                return;
            }
            _dc.Target = new Canvas { Clip = new RectangleGeometry(clip.Value) };
            _root.Children.Add(_dc.Target);
        }

        private void Select(object item)
        {
            if (item is WmfPen pen)
                _dc.Pen = pen;
            else if (item is NullBrush)
                _dc.Fill = null;
            else if (item is Brush brush)
                _dc.Fill = brush;
            else if (item is WmfFont font)
                _dc.Font = font;
        }

        private WpfPoint Map(double x, double y)
        {
            var sx = _dc.WindowExtent.Width < 0 ? -1 : 1;
            var sy = _dc.WindowExtent.Height < 0 ? -1 : 1;
            return new WpfPoint((x - _dc.WindowOrigin.X) * sx, (y - _dc.WindowOrigin.Y) * sy);
        }

        private PointCollection Points(IEnumerable<System.Drawing.Point> points)
        {
            return new PointCollection(points.Select(p => Map(p.X, p.Y)));
        }

        private void Add(UIElement element)
        {
            _dc.Target.Children.Add(element);
        }

        private Shape Stroke(Shape shape)
        {
            if (_dc.Pen.Brush != null)
            {
                shape.Stroke = _dc.Pen.Brush;
                shape.StrokeThickness = _dc.Pen.Thickness;
                shape.StrokeDashArray = _dc.Pen.DashArray;
            }
            return shape;
        }

        private Shape Fill(Shape shape)
        {
            shape.Fill = _dc.Fill;
            return shape;
        }

        private Shape Box(Shape shape, double left, double top, double right, double bottom)
        {
            var rect = new Rect(Map(left, top), Map(right, bottom));
            Canvas.SetLeft(shape, rect.X);
            Canvas.SetTop(shape, rect.Y);
            shape.Width = rect.Width;
            shape.Height = rect.Height;
            return Fill(Stroke(shape));
        }

        private Geometry PolyPolygon(WmfPolyPolygonRecord record)
        {
            var geometry = new PathGeometry { FillRule = _dc.FillRule };
            var offset = 0;
            foreach (int count in record.PointsPerPolygon)
            {
                var points = record.Points.Skip(offset).Take(count).Select(p => Map(p.X, p.Y)).ToList();
                offset += count;
                if (points.Count == 0)
                    continue;
                geometry.Figures.Add(new PathFigure(points[0], new[] { new PolyLineSegment(points.Skip(1), true) }, true));
            }
            return geometry;
        }

        private enum ArcKind { Open, Pie, Chord }

        // GDI arcs run counter-clockwise from the start radial to the end radial of the ellipse
        // bounded by the rectangle.
        private Geometry Arc(double left, double top, double right, double bottom, double xStart, double yStart, double xEnd, double yEnd, ArcKind kind)
        {
            var bounds = new Rect(Map(left, top), Map(right, bottom));
            var center = new WpfPoint(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
            var rx = bounds.Width / 2;
            var ry = bounds.Height / 2;
            Func<WpfPoint, double> angle = p => Math.Atan2((p.Y - center.Y) / Math.Max(ry, 1e-9), (p.X - center.X) / Math.Max(rx, 1e-9));
            Func<double, WpfPoint> onEllipse = a => new WpfPoint(center.X + rx * Math.Cos(a), center.Y + ry * Math.Sin(a));
            var start = angle(Map(xStart, yStart));
            var end = angle(Map(xEnd, yEnd));
            var sweep = start - end;
            if (sweep <= 0)
                sweep += 2 * Math.PI;
            var from = onEllipse(start);
            var to = onEllipse(end);
            var figure = new PathFigure { StartPoint = kind == ArcKind.Pie ? center : from, IsClosed = kind != ArcKind.Open };
            if (kind == ArcKind.Pie)
                figure.Segments.Add(new LineSegment(from, true));
            figure.Segments.Add(new ArcSegment(to, new Size(rx, ry), 0, sweep > Math.PI, SweepDirection.Counterclockwise, true));
            return new PathGeometry(new[] { figure });
        }

        private void AddText(string text, double x, double y)
        {
            if (string.IsNullOrEmpty(text))
                return;
            var font = _dc.Font;
            var block = new TextBlock
            {
                Text = text,
                FontFamily = new FontFamily(string.IsNullOrEmpty(font.FaceName) ? "Arial" : font.FaceName),
                FontSize = font.Size,
                FontWeight = font.Weight,
                FontStyle = font.Style,
                Foreground = _dc.TextBrush,
            };
            if (font.Underline)
                block.TextDecorations = TextDecorations.Underline;
            var at = Map(x, y);
            // TA_BASELINE (24) and TA_BOTTOM (8) anchor the text below its top.
            if ((_dc.TextAlign & 24) == 24)
                at.Y -= font.Size * 0.8;
            else if ((_dc.TextAlign & 8) == 8)
                at.Y -= font.Size;
            Canvas.SetLeft(block, at.X);
            Canvas.SetTop(block, at.Y);
            if (font.Angle != 0)
                block.RenderTransform = new RotateTransform(-font.Angle);
            Add(block);
        }

        private static Brush ToBrush(System.Drawing.Color color)
        {
            var brush = new SolidColorBrush(Color.FromRgb(color.R, color.G, color.B));
            brush.Freeze();
            return brush;
        }

        private static WmfPen CreatePen(WmfCreatePenIndirectRecord record)
        {
            var style = (int)record.Style & 0x0F;
            if (style == (int)PenStyle.PS_NULL)
                return new WmfPen();
            var pen = new WmfPen { Brush = ToBrush(record.Color), Thickness = Math.Max(1, Math.Abs(record.Width.X)) };
            switch (style)
            {
                case (int)PenStyle.PS_DASH: pen.DashArray = new DoubleCollection { 4, 2 }; break;
                case (int)PenStyle.PS_DOT: pen.DashArray = new DoubleCollection { 1, 2 }; break;
                case (int)PenStyle.PS_DASHDOT: pen.DashArray = new DoubleCollection { 4, 2, 1, 2 }; break;
                case (int)PenStyle.PS_DASHDOTDOT: pen.DashArray = new DoubleCollection { 4, 2, 1, 2, 1, 2 }; break;
            }
            return pen;
        }

        private static WmfFont CreateFont(WmfCreateFontIndirectRecord record)
        {
            return new WmfFont
            {
                FaceName = record.FaceName == null ? null : record.FaceName.TrimEnd('\0'),
                Size = Math.Max(1, Math.Abs((int)record.Height)),
                Weight = record.Weight >= 600 ? FontWeights.Bold : FontWeights.Normal,
                Style = record.Italic ? FontStyles.Italic : FontStyles.Normal,
                Underline = record.Underline,
                Angle = record.Escapement / 10.0,
            };
        }

        /// <summary>A brush that paints nothing (BS_NULL), as the object table holds it.</summary>
        private sealed class NullBrush
        {
        }
    }
}
