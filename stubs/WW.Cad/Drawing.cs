// Stand-in for the drawing side of the commercial drawing library (WW.Cad.Drawing, WW.Cad.Base,
// WW.Math bounds): the wireframe draw contexts (model space, a paper layout, model space seen
// through a viewport), the graphics settings, the wireframe callbacks an entity draws through,
// the bounds calculator (which draws through those callbacks itself) and the fit transform.
using System;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Drawing;
using WW.Math;
using WW.Math.Geometry;

namespace WW.Math
{
    /// <summary>An axis-aligned box: Corner1 the minimum, Corner2 the maximum corner (both 0 while empty).</summary>
    public class Bounds3D
    {
        public bool Initialized { get; private set; }

        public Point3D Corner1 { get; private set; }

        public Point3D Corner2 { get; private set; }

        public Vector3D Delta => Corner2 - Corner1;

        public void Update(Point3D p)
        {
            if (double.IsNaN(p.X) || double.IsNaN(p.Y) || double.IsInfinity(p.X) || double.IsInfinity(p.Y))
                return;
            if (!Initialized)
            {
                Corner1 = p;
                Corner2 = p;
                Initialized = true;
                return;
            }
            Corner1 = new Point3D(System.Math.Min(Corner1.X, p.X), System.Math.Min(Corner1.Y, p.Y), System.Math.Min(Corner1.Z, p.Z));
            Corner2 = new Point3D(System.Math.Max(Corner2.X, p.X), System.Math.Max(Corner2.Y, p.Y), System.Math.Max(Corner2.Z, p.Z));
        }
    }
}

namespace WW.Cad.Base
{
    public static class DxfUtil
    {
        /// <summary>
        /// The transform taking fromReference to toReference with one uniform scale that fits the
        /// box fromCorner1-fromCorner2 into the box toCorner1-toCorner2; an axis is mirrored when the
        /// two boxes' corners run in opposite directions along it.
        /// </summary>
        public static Matrix4D GetScaleTransform(Point3D fromCorner1, Point3D fromCorner2, Point3D fromReference, Point3D toCorner1, Point3D toCorner2, Point3D toReference)
        {
            double fdx = fromCorner2.X - fromCorner1.X, fdy = fromCorner2.Y - fromCorner1.Y;
            double tdx = toCorner2.X - toCorner1.X, tdy = toCorner2.Y - toCorner1.Y;
            double sx = fdx != 0 ? System.Math.Abs(tdx / fdx) : double.PositiveInfinity;
            double sy = fdy != 0 ? System.Math.Abs(tdy / fdy) : double.PositiveInfinity;
            double scale = System.Math.Min(sx, sy);
            if (double.IsInfinity(scale) || scale == 0)
                scale = 1;
            double signX = fdx * tdx < 0 ? -1 : 1, signY = fdy * tdy < 0 ? -1 : 1;
            return Matrix4D.Translation(toReference.X, toReference.Y, toReference.Z)
                * Matrix4D.Scaling(signX * scale, signY * scale, scale)
                * Matrix4D.Translation(-fromReference.X, -fromReference.Y, -fromReference.Z);
        }
    }
}

namespace WW.Cad.IO.GraphicsBuilder
{
    /// <summary>Draws a list of entities through a wireframe factory (what the layouts and bounds use).</summary>
    public static class WireframeBuilder
    {
        public static void Draw(IEnumerable<DxfEntity> entities, WW.Cad.Drawing.DrawContext.Wireframe context, WW.Cad.Drawing.IWireframeGraphicsFactory2 factory)
        {
            foreach (var entity in entities)
                entity.Draw(context, factory);
        }
    }
}

namespace WW.Cad.Drawing
{
    /// <summary>How drawings are rendered: background and foreground colours, line weights, resolution.</summary>
    public class GraphicsConfig
    {
        /// <summary>A white background; colours equal to it are drawn inverted; line weights are not shown.</summary>
        public static GraphicsConfig WhiteBackgroundCorrectForBackColor => new GraphicsConfig
        {
            BackColor = new ArgbColor(255, 255, 255),
            CorrectColorForBackgroundColor = true,
        };

        public ArgbColor BackColor { get; set; } = new ArgbColor(0, 0, 0);

        public ArgbColor? FixedForegroundColor { get; set; }

        public bool CorrectColorForBackgroundColor { get; set; }

        public bool DisplayLineWeight { get; set; }

        /// <summary>Line weight used where an entity has none, in 1/100 mm.</summary>
        public short DefaultLineWeight { get; set; } = 25;

        public double DotsPerInch { get; set; } = 96;
    }

    /// <summary>The callbacks an entity draws itself through (wireframe: lines, polylines, shapes, dots).</summary>
    public interface IWireframeGraphicsFactory2
    {
        bool SupportsText { get; }

        void BeginEntity(DxfEntity entity, DrawContext.Wireframe drawContext);

        void EndEntity();

        void BeginInsert(DxfInsert insert);

        void EndInsert();

        void BeginGeometry(DxfEntity entity, DrawContext.Wireframe drawContext, ArgbColor color, bool forText, bool fill, bool stroke, bool clippable);

        void EndGeometry();

        void CreateDot(DxfEntity entity, Vector4D p);

        void CreateLine(DxfEntity entity, Vector4D p0, Vector4D p1);

        void CreatePolyline(DxfEntity entity, Polyline4D polyline);

        void CreateRay(DxfEntity entity, Segment4D ray);

        void CreateXLine(DxfEntity entity, Vector4D? p, Segment4D seg);

        void CreateShape(DxfEntity entity, IShape4D shape);

        void CreateImage(DxfRasterImage rasterImage, Point2D p0, Point2D p1, Vector4D p, Vector4D p2, Vector4D p3, DrawContext.Wireframe drawContext);

        void CreateText(DxfText text);

        void CreateMText(DxfMText text);
    }

    public abstract class DrawContext : IDisposable
    {
        protected DrawContext(DxfModel model, GraphicsConfig config)
        {
            Model = model;
            Config = config;
        }

        public DxfModel Model { get; }

        public GraphicsConfig Config { get; }

        public virtual void Dispose()
        {
        }

        /// <summary>The current transform of a draw.</summary>
        public sealed class Transformer
        {
            internal Transformer(Matrix4D matrix)
            {
                Matrix = matrix;
            }

            public Matrix4D Matrix { get; }
        }

        /// <summary>
        /// A wireframe draw: the transform from the entities' coordinates to the output (the
        /// caller's transform, with the inserts being drawn and, through a viewport, the viewport's).
        /// </summary>
        public abstract class Wireframe : DrawContext
        {
            private readonly Stack<Matrix4D> transforms = new Stack<Matrix4D>();
            private readonly Stack<ArgbColor> blockColors = new Stack<ArgbColor>();

            protected Wireframe(DxfModel model, DxfLayout layout, GraphicsConfig config, Matrix4D transform) : base(model, config)
            {
                Layout = layout;
                transforms.Push(transform);
            }

            public DxfLayout Layout { get; }

            public Transformer GetTransformer() => new Transformer(transforms.Peek());

            /// <summary>The colour ByBlock entities take: the insert's, white outside inserts.</summary>
            public ArgbColor BlockColor => blockColors.Count > 0 ? blockColors.Peek() : new ArgbColor(255, 255, 255);

            internal Vector4D ToWorld(double x, double y, double z) => transforms.Peek().Transform(new Vector4D(x, y, z, 1));

            internal Vector4D ToWorld(Point3D p) => ToWorld(p.X, p.Y, p.Z);

            internal void PushBlock(Matrix4D blockTransform, ArgbColor color)
            {
                transforms.Push(transforms.Peek() * blockTransform);
                blockColors.Push(color);
            }

            internal void PopBlock()
            {
                transforms.Pop();
                blockColors.Pop();
            }

            /// <summary>Model-space entities drawn in model space.</summary>
            public sealed class ModelSpace : Wireframe
            {
                public ModelSpace(DxfModel model, GraphicsConfig config, Matrix4D transform) : base(model, model.ModelLayout, config, transform)
                {
                }
            }

            /// <summary>A paper layout's own entities drawn in paper space.</summary>
            public sealed class PaperToPaperSpace : Wireframe
            {
                public PaperToPaperSpace(DxfModel model, DxfLayout layout, GraphicsConfig config, Matrix4D transform) : base(model, layout, config, transform)
                {
                }
            }

            /// <summary>Model-space entities drawn into a paper layout through one of its viewports.</summary>
            public sealed class ModelToPaperSpace : Wireframe
            {
                public ModelToPaperSpace(DxfModel model, DxfLayout layout, GraphicsConfig config, DxfViewport viewport, Matrix4D transform)
                    : base(model, layout, config, transform * viewport.GetTransform())
                {
                    Viewport = viewport;
                }

                public DxfViewport Viewport { get; }
            }
        }
    }

    /// <summary>
    /// The bounds of a model, a layout or one entity, under a transform: the entities are drawn
    /// through a factory that takes in every point they produce (rays and images are left out).
    /// </summary>
    public class BoundsCalculator
    {
        public Bounds3D Bounds { get; private set; } = new Bounds3D();

        public void GetBounds(DxfModel model) => GetBounds(model, Matrix4D.Identity);

        public void GetBounds(DxfModel model, Matrix4D transform)
        {
            using (var context = new DrawContext.Wireframe.ModelSpace(model, GraphicsConfig.WhiteBackgroundCorrectForBackColor, transform))
                Collect(model.ModelLayout.Entities, context);
        }

        public void GetBounds(DxfModel model, DxfLayout layout) => GetBounds(model, layout, Matrix4D.Identity);

        public void GetBounds(DxfModel model, DxfLayout layout, Matrix4D transform)
        {
            if (layout == null || !layout.PaperSpace)
            {
                GetBounds(model, transform);
                return;
            }
            using (var context = new DrawContext.Wireframe.PaperToPaperSpace(model, layout, GraphicsConfig.WhiteBackgroundCorrectForBackColor, transform))
                Collect(layout.Entities, context);
        }

        public void GetBounds(DxfModel model, DxfEntity entity, Matrix4D transform)
        {
            using (var context = new DrawContext.Wireframe.ModelSpace(model, GraphicsConfig.WhiteBackgroundCorrectForBackColor, transform))
                Collect(new[] { entity }, context);
        }

        public void GetBounds(DxfModel model, DxfLayout layout, DxfEntity entity, Matrix4D transform)
        {
            using (var context = new DrawContext.Wireframe.PaperToPaperSpace(model, layout ?? model.ModelLayout, GraphicsConfig.WhiteBackgroundCorrectForBackColor, transform))
                Collect(new[] { entity }, context);
        }

        private void Collect(IEnumerable<DxfEntity> entities, DrawContext.Wireframe context)
        {
            var factory = new BoundsFactory(Bounds);
            foreach (var entity in entities.ToList())
                entity.Draw(context, factory);
        }

        private sealed class BoundsFactory : IWireframeGraphicsFactory2
        {
            private readonly Bounds3D bounds;

            public BoundsFactory(Bounds3D bounds)
            {
                this.bounds = bounds;
            }

            public bool SupportsText => false;

            public void BeginEntity(DxfEntity entity, DrawContext.Wireframe drawContext)
            {
            }

            public void EndEntity()
            {
            }

            public void BeginInsert(DxfInsert insert)
            {
            }

            public void EndInsert()
            {
            }

            public void BeginGeometry(DxfEntity entity, DrawContext.Wireframe drawContext, ArgbColor color, bool forText, bool fill, bool stroke, bool clippable)
            {
            }

            public void EndGeometry()
            {
            }

            public void CreateDot(DxfEntity entity, Vector4D p) => bounds.Update(p.ToPoint3D());

            public void CreateLine(DxfEntity entity, Vector4D p0, Vector4D p1)
            {
                bounds.Update(p0.ToPoint3D());
                bounds.Update(p1.ToPoint3D());
            }

            public void CreatePolyline(DxfEntity entity, Polyline4D polyline)
            {
                foreach (var p in polyline)
                    bounds.Update(p.ToPoint3D());
            }

            public void CreateRay(DxfEntity entity, Segment4D ray)
            {
            }

            public void CreateXLine(DxfEntity entity, Vector4D? p, Segment4D seg)
            {
            }

            public void CreateShape(DxfEntity entity, IShape4D shape)
            {
                var points = new Point2D[3];
                var iterator = shape.CreateIterator(Matrix4D.Identity);
                while (iterator.MoveNext())
                {
                    if (iterator.Current(points, 0) != SegmentType.Close)
                        bounds.Update(new Point3D(points[0].X, points[0].Y, 0));
                }
            }

            public void CreateImage(DxfRasterImage rasterImage, Point2D p0, Point2D p1, Vector4D p, Vector4D p2, Vector4D p3, DrawContext.Wireframe drawContext)
            {
            }

            public void CreateText(DxfText text)
            {
            }

            public void CreateMText(DxfMText text)
            {
            }
        }
    }
}
