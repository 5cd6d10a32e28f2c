// Stand-in for the entity classes of the commercial drawing library (WW.Cad.Model.Entities):
// the entities the stand-in reads from DXF (line, polyline, circle, arc, point, text, multiline
// text, attribute and its definition, insert, viewport) and how each draws itself through the
// wireframe callbacks. Text is drawn as the outline of its box (no fonts are loaded).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math;
using WW.Math.Geometry;

namespace WW.Cad.Model.Entities
{
    public enum TextHorizontalAlignment
    {
        Left,
        Center,
        Right,
        Aligned,
        Middle,
        Fit
    }

    public enum TextVerticalAlignment
    {
        Baseline,
        Bottom,
        Middle,
        Top
    }

    public abstract class DxfEntity
    {
        public DxfModel Model { get; internal set; }

        public DxfLayer Layer { get; set; }

        public string Handle { get; set; }

        /// <summary>True for an entity of a paper layout (group 67).</summary>
        public bool PaperSpace { get; set; }

        /// <summary>False when the entity is invisible (group 60).</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Colour index (group 62): 256 ByLayer, 0 ByBlock.</summary>
        public short Color { get; set; } = 256;

        /// <summary>Line weight in 1/100 mm (group 370): -1 ByLayer, -2 ByBlock, -3 Default.</summary>
        public short LineWeight { get; set; } = -1;

        public DxfExtendedDataCollection ExtendedDataCollection { get; } = new DxfExtendedDataCollection();

        /// <summary>The line weight in 1/100 mm with ByLayer resolved; 0 means the default weight.</summary>
        public short GetLineWeight(DrawContext context)
        {
            var lw = LineWeight == -1 && Layer != null ? Layer.LineWeight : LineWeight;
            return lw < 0 ? (short)0 : lw;
        }

        /// <summary>The colour with ByLayer and ByBlock resolved (ByBlock outside an insert is white).</summary>
        public ArgbColor GetColor(DrawContext context)
        {
            short index = Color;
            if (index == 256)
                index = Layer != null ? Layer.Color : (short)7;
            else if (index == 0)
                return context is DrawContext.Wireframe wireframe ? wireframe.BlockColor : AciColors.ToArgb(7);
            return AciColors.ToArgb(index);
        }

        /// <summary>Draws the entity: BeginEntity, its geometry when visible, EndEntity.</summary>
        public virtual void Draw(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            factory.BeginEntity(this, context);
            if (Visible)
                DrawGeometry(context, factory);
            factory.EndEntity();
        }

        internal virtual void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
        }

        internal void Stroke(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory, Action draw, bool forText = false)
        {
            factory.BeginGeometry(this, context, GetColor(context), forText, false, true, true);
            draw();
            factory.EndGeometry();
        }

        internal static Polyline4D Arc(DrawContext.Wireframe context, Point3D center, double radius, double start, double end, bool closed)
        {
            var sweep = end - start;
            if (!closed)
            {
                while (sweep <= 0)
                    sweep += 2 * System.Math.PI;
            }
            int steps = System.Math.Max(4, (int)System.Math.Ceiling(System.Math.Abs(sweep) / (2 * System.Math.PI) * 72));
            var polyline = new Polyline4D(closed);
            int count = closed ? steps : steps + 1;
            for (int i = 0; i < count; i++)
            {
                var a = start + sweep * i / steps;
                polyline.Add(context.ToWorld(center.X + radius * System.Math.Cos(a), center.Y + radius * System.Math.Sin(a), center.Z));
            }
            return polyline;
        }
    }

    public class DxfLine : DxfEntity
    {
        public Point3D Start { get; set; }

        public Point3D End { get; set; }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            Stroke(context, factory, () => factory.CreateLine(this, context.ToWorld(Start), context.ToWorld(End)));
        }
    }

    public class DxfPoint : DxfEntity
    {
        public Point3D Position { get; set; }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            Stroke(context, factory, () => factory.CreateDot(this, context.ToWorld(Position)));
        }
    }

    /// <summary>A 2D polyline (LWPOLYLINE or POLYLINE) whose vertices may carry a bulge (arc segments).</summary>
    public class DxfPolyline2D : DxfEntity
    {
        public List<Point2D> Vertices { get; } = new List<Point2D>();

        public List<double> Bulges { get; } = new List<double>();

        public bool Closed { get; set; }

        public double Elevation { get; set; }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            var polyline = new Polyline4D(Closed);
            int n = Vertices.Count;
            int segments = Closed ? n : n - 1;
            for (int i = 0; i < n; i++)
            {
                var p = Vertices[i];
                polyline.Add(context.ToWorld(p.X, p.Y, Elevation));
                var bulge = i < Bulges.Count ? Bulges[i] : 0;
                if (bulge != 0 && i < segments)
                {
                    // A bulge is tan(angle/4) of the arc from this vertex to the next.
                    var q = Vertices[(i + 1) % n];
                    double dx = q.X - p.X, dy = q.Y - p.Y, chord = System.Math.Sqrt(dx * dx + dy * dy);
                    if (chord == 0)
                        continue;
                    double angle = 4 * System.Math.Atan(bulge);
                    double radius = chord / (2 * System.Math.Sin(angle / 2));
                    double mx = (p.X + q.X) / 2, my = (p.Y + q.Y) / 2;
                    double sagitta = radius * System.Math.Cos(angle / 2);
                    double cx = mx - dy / chord * sagitta, cy = my + dx / chord * sagitta;
                    double a0 = System.Math.Atan2(p.Y - cy, p.X - cx);
                    int steps = System.Math.Max(2, (int)System.Math.Ceiling(System.Math.Abs(angle) / (2 * System.Math.PI) * 72));
                    for (int k = 1; k < steps; k++)
                    {
                        var a = a0 + angle * k / steps;
                        polyline.Add(context.ToWorld(cx + System.Math.Abs(radius) * System.Math.Cos(a), cy + System.Math.Abs(radius) * System.Math.Sin(a), Elevation));
                    }
                }
            }
            Stroke(context, factory, () => factory.CreatePolyline(this, polyline));
        }
    }

    public class DxfCircle : DxfEntity
    {
        public Point3D Center { get; set; }

        public double Radius { get; set; }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            // The stub keeps no extrusion direction (group 210) on circles, arcs or 2D polylines,
            // so their centres, vertices and elevation are used as world coordinates. DXF stores
            // these in the object coordinate system, which matches world coordinates only when the
            // extrusion is +Z.
            Stroke(context, factory, () => factory.CreatePolyline(this, Arc(context, Center, Radius, 0, 2 * System.Math.PI, true)));
        }
    }

    public class DxfArc : DxfEntity
    {
        public Point3D Center { get; set; }

        public double Radius { get; set; }

        /// <summary>Start angle in radians.</summary>
        public double StartAngle { get; set; }

        /// <summary>End angle in radians (counter-clockwise from the start).</summary>
        public double EndAngle { get; set; }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            Stroke(context, factory, () => factory.CreatePolyline(this, Arc(context, Center, Radius, StartAngle, EndAngle, false)));
        }
    }

    /// <summary>Single-line text. Without font metrics a character is taken as 0.6 of the height wide.</summary>
    public class DxfText : DxfEntity
    {
        public string Text { get; set; } = string.Empty;

        public double Height { get; set; } = 1;

        public double WidthFactor { get; set; } = 1;

        /// <summary>Rotation in radians.</summary>
        public double Rotation { get; set; }

        public Point3D AlignmentPoint1 { get; set; }

        public Point3D? AlignmentPoint2 { get; set; }

        public TextHorizontalAlignment HorizontalAlignment { get; set; }

        public TextVerticalAlignment VerticalAlignment { get; set; }

        public DxfTextStyle Style { get; set; }

        /// <summary>The text with its %% control codes replaced (degree, plus/minus, diameter) or dropped (underline, overline).</summary>
        public string SimplifiedText
        {
            get
            {
                var text = Text ?? string.Empty;
                text = Regex.Replace(text, "%%[uUoOkK]", string.Empty);
                return text.Replace("%%d", "\u00B0").Replace("%%D", "\u00B0").Replace("%%p", "\u00B1").Replace("%%P", "\u00B1")
                    .Replace("%%c", "\u00D8").Replace("%%C", "\u00D8").Replace("%%%", "%");
            }
        }

        internal double TextWidth => SimplifiedText.Length * Height * 0.6 * (WidthFactor > 0 ? WidthFactor : 1);

        internal Point3D AnchorPoint => (HorizontalAlignment != TextHorizontalAlignment.Left || VerticalAlignment != TextVerticalAlignment.Baseline) && AlignmentPoint2.HasValue ? AlignmentPoint2.Value : AlignmentPoint1;

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            if (factory.SupportsText)
            {
                factory.CreateText(this);
                return;
            }
            double w = TextWidth, h = Height;
            double x0;
            switch (HorizontalAlignment)
            {
                case TextHorizontalAlignment.Center:
                case TextHorizontalAlignment.Middle:
                    x0 = -w / 2;
                    break;
                case TextHorizontalAlignment.Right:
                    x0 = -w;
                    break;
                // Left, Aligned and Fit all start the box at the anchor and use the width
                // estimated from the character count. For Aligned and Fit the anchor is the second
                // alignment point when one is set. In DXF, Aligned and Fit text is stretched to
                // run from the first alignment point to the second, so the box here can differ in
                // start and length from the area such text covers.
                default:
                    x0 = 0;
                    break;
            }
            double y0 = VerticalAlignment == TextVerticalAlignment.Middle || HorizontalAlignment == TextHorizontalAlignment.Middle ? -h / 2
                : VerticalAlignment == TextVerticalAlignment.Top ? -h : 0;
            DrawBox(context, factory, AnchorPoint, x0, y0, w, h, Rotation);
        }

        internal void DrawBox(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory, Point3D anchor, double x0, double y0, double w, double h, double rotation)
        {
            if (w <= 0 || h <= 0)
                return;
            var local = Matrix4D.Translation(anchor.X, anchor.Y, anchor.Z) * Matrix4D.RotateZ(rotation);
            var box = new Polyline4D(true);
            foreach (var corner in new[] { new Point3D(x0, y0, 0), new Point3D(x0 + w, y0, 0), new Point3D(x0 + w, y0 + h, 0), new Point3D(x0, y0 + h, 0) })
                box.Add(context.ToWorld(local.Transform(corner).ToPoint3D()));
            factory.BeginGeometry(this, context, GetColor(context), true, false, true, true);
            factory.CreateShape(this, new PolylineShape4D(box));
            factory.EndGeometry();
        }
    }

    /// <summary>An attribute definition of a block (ATTDEF): its tag and default text.</summary>
    public class DxfAttributeDefinition : DxfText
    {
        public string TagString { get; set; }

        public string Prompt { get; set; }

        /// <summary>Flags (group 70): 1 invisible, 2 constant.</summary>
        public int Flags { get; set; }

        public bool Invisible => (Flags & 1) != 0;
    }

    /// <summary>An attribute value of an insert (ATTRIB).</summary>
    public class DxfAttribute : DxfText
    {
        public string TagString { get; set; }

        /// <summary>Flags (group 70): 1 invisible.</summary>
        public int Flags { get; set; }

        public bool Invisible => (Flags & 1) != 0;

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            if (!Invisible)
                base.DrawGeometry(context, factory);
        }
    }

    /// <summary>Multiline text; its box is the reference width (or the longest line) by the line count.</summary>
    public class DxfMText : DxfEntity
    {
        public string Text { get; set; } = string.Empty;

        public Point3D InsertionPoint { get; set; }

        public double Height { get; set; } = 1;

        public double ReferenceRectangleWidth { get; set; }

        /// <summary>Rotation in radians.</summary>
        public double Rotation { get; set; }

        /// <summary>Attachment point (group 71): 1 top left ... 9 bottom right.</summary>
        public int AttachmentPoint { get; set; } = 1;

        public DxfTextStyle Style { get; set; }

        /// <summary>The text without its formatting codes; paragraph breaks become new lines.</summary>
        public string SimplifiedText
        {
            get
            {
                var text = Text ?? string.Empty;
                var sb = new StringBuilder();
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if (c == '{' || c == '}')
                        continue;
                    if (c != '\\' || i + 1 >= text.Length)
                    {
                        sb.Append(c);
                        continue;
                    }
                    char code = text[++i];
                    switch (code)
                    {
                        case 'P':
                            sb.Append('\n');
                            break;
                        case '~':
                            sb.Append(' ');
                            break;
                        case '\\':
                        case '{':
                        case '}':
                            sb.Append(code);
                            break;
                        case 'L':
                        case 'l':
                        case 'O':
                        case 'o':
                        case 'K':
                        case 'k':
                            break;
                        default:
                            // \f..; \H..; \C..; \A..; \Q..; \W..; \T..; \p..; \S..; run to the semicolon.
                            int end = text.IndexOf(';', i);
                            if (end < 0)
                                return sb.ToString();
                            if (code == 'S')
                                sb.Append(text.Substring(i + 1, end - i - 1).Replace('^', '/').Replace('#', '/'));
                            i = end;
                            break;
                    }
                }
                return sb.ToString();
            }
        }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            if (factory.SupportsText)
            {
                factory.CreateMText(this);
                return;
            }
            var lines = SimplifiedText.Split('\n');
            double w = ReferenceRectangleWidth > 0 ? ReferenceRectangleWidth : lines.Max(l => l.Length) * Height * 0.6;
            double h = lines.Length * Height * 1.25;
            int column = (AttachmentPoint - 1) % 3, row = (AttachmentPoint - 1) / 3;
            double x0 = -w * column / 2.0, y0 = -h + h * row / 2.0;
            var text = new DxfText { Model = Model, Layer = Layer, Color = Color, Height = Height };
            text.DrawBox(context, factory, InsertionPoint, x0, y0, w, h, Rotation);
        }
    }

    /// <summary>A raster image reference (not read by the stand-in).</summary>
    public class DxfRasterImage : DxfEntity
    {
    }

    /// <summary>A placement of a block (INSERT) with its attributes.</summary>
    public class DxfInsert : DxfEntity
    {
        public DxfBlock Block { get; set; }

        internal string BlockName { get; set; }

        public Point3D InsertionPoint { get; set; }

        public Vector3D ScaleFactor { get; set; } = new Vector3D(1, 1, 1);

        /// <summary>Rotation in radians.</summary>
        public double Rotation { get; set; }

        public List<DxfAttribute> Attributes { get; } = new List<DxfAttribute>();

        /// <summary>Block coordinates to the insert's coordinates.</summary>
        public Matrix4D BlockTransform
        {
            get
            {
                var basePoint = Block != null ? Block.BasePoint : new Point3D();
                // The stub places a single copy with no extrusion direction. DXF INSERT can also
                // carry column and row counts and spacings (groups 70, 71, 44, 45) for a block
                // array, and the stub has none of these.
                return Matrix4D.Translation(InsertionPoint.X, InsertionPoint.Y, InsertionPoint.Z)
                    * Matrix4D.RotateZ(Rotation)
                    * Matrix4D.Scaling(ScaleFactor.X, ScaleFactor.Y, ScaleFactor.Z)
                    * Matrix4D.Translation(-basePoint.X, -basePoint.Y, -basePoint.Z);
            }
        }

        /// <summary>BeginInsert, BeginEntity, the block's entities (not its attribute definitions) under the insert's transform, the attributes, EndEntity, EndInsert.</summary>
        public override void Draw(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            factory.BeginInsert(this);
            factory.BeginEntity(this, context);
            if (Visible && Block != null)
            {
                context.PushBlock(BlockTransform, GetColor(context));
                try
                {
                    foreach (var entity in Block.Entities.Where(e => !(e is DxfAttributeDefinition)))
                        entity.Draw(context, factory);
                }
                finally
                {
                    context.PopBlock();
                }
                foreach (var attribute in Attributes)
                    attribute.Draw(context, factory);
            }
            factory.EndEntity();
            factory.EndInsert();
        }
    }

    /// <summary>A viewport of a paper layout onto model space.</summary>
    public class DxfViewport : DxfEntity
    {
        public Point3D Center { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public Point2D ViewCenter { get; set; }

        public double ViewHeight { get; set; }

        /// <summary>Status (group 68): 0 off, positive on.</summary>
        public int Status { get; set; }

        /// <summary>Id (group 69): 1 is the paper layout's own overall viewport.</summary>
        public int Id { get; set; }

        public bool ModelSpaceVisible => Status > 0 && Id != 1 && ViewHeight > 0 && Height > 0;

        /// <summary>Model space to paper space: the view centre goes to the viewport centre, scaled by height / view height.</summary>
        public Matrix4D GetTransform()
        {
            double scale = ViewHeight > 0 ? Height / ViewHeight : 1;
            return Matrix4D.Translation(Center.X, Center.Y, Center.Z) * Matrix4D.Scaling(scale, scale, scale) * Matrix4D.Translation(-ViewCenter.X, -ViewCenter.Y, 0);
        }

        internal override void DrawGeometry(DrawContext.Wireframe context, IWireframeGraphicsFactory2 factory)
        {
            if (Id == 1 || Width <= 0 || Height <= 0)
                return;
            var border = new Polyline4D(true);
            border.Add(context.ToWorld(Center.X - Width / 2, Center.Y - Height / 2, Center.Z));
            border.Add(context.ToWorld(Center.X + Width / 2, Center.Y - Height / 2, Center.Z));
            border.Add(context.ToWorld(Center.X + Width / 2, Center.Y + Height / 2, Center.Z));
            border.Add(context.ToWorld(Center.X - Width / 2, Center.Y + Height / 2, Center.Z));
            Stroke(context, factory, () => factory.CreatePolyline(this, border));
        }
    }

    public class DxfViewportCollection : List<DxfViewport>
    {
    }

    /// <summary>The AutoCAD colour index: 1-9 the named colours, 10-249 the hue wheel, 250-255 greys.</summary>
    internal static class AciColors
    {
        public static ArgbColor ToArgb(short index)
        {
            index = System.Math.Abs(index);
            switch (index)
            {
                case 1: return new ArgbColor(255, 0, 0);
                case 2: return new ArgbColor(255, 255, 0);
                case 3: return new ArgbColor(0, 255, 0);
                case 4: return new ArgbColor(0, 255, 255);
                case 5: return new ArgbColor(0, 0, 255);
                case 6: return new ArgbColor(255, 0, 255);
                case 8: return new ArgbColor(128, 128, 128);
                case 9: return new ArgbColor(192, 192, 192);
            }
            if (index >= 10 && index <= 249)
            {
                double hue = (index / 10 - 1) * 15.0;
                int shade = index % 10;
                double value = new[] { 1.0, 1.0, 0.65, 0.65, 0.5, 0.5, 0.3, 0.3, 0.15, 0.15 }[shade];
                double saturation = shade % 2 == 0 ? 1.0 : 0.5;
                return FromHsv(hue, saturation, value);
            }
            if (index >= 250 && index <= 255)
            {
                int grey = 51 + (index - 250) * 41;
                return new ArgbColor(grey, grey, grey);
            }
            // Index 7, and any index outside 1 to 255 (including 0 and 256), falls through to
            // white here. AutoCAD shows index 7 as white on a dark background and black on a light
            // one, which this stub does not do.
            return new ArgbColor(255, 255, 255);
        }

        private static ArgbColor FromHsv(double hue, double saturation, double value)
        {
            double c = value * saturation, x = c * (1 - System.Math.Abs(hue / 60 % 2 - 1)), m = value - c;
            double r, g, b;
            if (hue < 60) { r = c; g = x; b = 0; }
            else if (hue < 120) { r = x; g = c; b = 0; }
            else if (hue < 180) { r = 0; g = c; b = x; }
            else if (hue < 240) { r = 0; g = x; b = c; }
            else if (hue < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return new ArgbColor((int)((r + m) * 255), (int)((g + m) * 255), (int)((b + m) * 255));
        }
    }
}
