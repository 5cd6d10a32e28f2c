// Stand-in for the math and colour types of the commercial drawing library (WW.Math,
// WW.Math.Geometry, WW.Drawing): points, vectors, a 4x4 matrix (column vectors: p' = M * p),
// polylines, segments, shapes with a 2D segment iterator, and an ARGB colour.
using System;
using System.Collections.Generic;

namespace WW.Math
{
    public struct Point2D
    {
        public double X;
        public double Y;

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", X, Y);
    }

    public struct Point3D
    {
        public double X;
        public double Y;
        public double Z;

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
    }

    public struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
    }

    /// <summary>A homogeneous point (W is 1 for the points the drawing produces).</summary>
    public struct Vector4D
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public Vector4D(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public Point3D ToPoint3D() => W == 0 || W == 1 ? new Point3D(X, Y, Z) : new Point3D(X / W, Y / W, Z / W);
    }

    /// <summary>A 4x4 matrix; M[row, column]; points are columns, so A * B applies B first.</summary>
    public struct Matrix4D
    {
        private double[] m;

        private double[] Cells => m ?? (m = new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        public Matrix4D(double m00, double m01, double m02, double m03,
                        double m10, double m11, double m12, double m13,
                        double m20, double m21, double m22, double m23,
                        double m30, double m31, double m32, double m33)
        {
            m = new[] { m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33 };
        }

        public static Matrix4D Identity => new Matrix4D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        public double this[int row, int column] => Cells[row * 4 + column];

        public static Matrix4D Multiply(Matrix4D a, Matrix4D b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a[i, k] * b[k, j];
                    r[i * 4 + j] = s;
                }
            return new Matrix4D { m = r };
        }

        public static Matrix4D operator *(Matrix4D a, Matrix4D b) => Multiply(a, b);

        public static Matrix4D Translation(double x, double y, double z) => new Matrix4D(1, 0, 0, x, 0, 1, 0, y, 0, 0, 1, z, 0, 0, 0, 1);

        public static Matrix4D Scaling(double x, double y, double z) => new Matrix4D(x, 0, 0, 0, 0, y, 0, 0, 0, 0, z, 0, 0, 0, 0, 1);

        public static Matrix4D RotateZ(double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            return new Matrix4D(c, -s, 0, 0, s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        public Vector4D Transform(Vector4D p)
        {
            var c = Cells;
            return new Vector4D(
                c[0] * p.X + c[1] * p.Y + c[2] * p.Z + c[3] * p.W,
                c[4] * p.X + c[5] * p.Y + c[6] * p.Z + c[7] * p.W,
                c[8] * p.X + c[9] * p.Y + c[10] * p.Z + c[11] * p.W,
                c[12] * p.X + c[13] * p.Y + c[14] * p.Z + c[15] * p.W);
        }

        public Vector4D Transform(Point3D p) => Transform(new Vector4D(p.X, p.Y, p.Z, 1));

        public Point2D TransformToPoint2D(Vector4D p)
        {
            var t = Transform(p).ToPoint3D();
            return new Point2D(t.X, t.Y);
        }
    }

    /// <summary>A polyline of homogeneous points.</summary>
    public class Polyline4D : List<Vector4D>
    {
        public Polyline4D()
        {
        }

        public Polyline4D(bool closed)
        {
            Closed = closed;
        }

        public bool Closed { get; set; }
    }

    public struct Segment4D
    {
        public Vector4D Start;
        public Vector4D End;

        public Segment4D(Vector4D start, Vector4D end)
        {
            Start = start;
            End = end;
        }
    }
}

namespace WW.Math.Geometry
{
    public enum SegmentType
    {
        MoveTo,
        LineTo,
        QuadTo,
        CubicTo,
        Close
    }

    /// <summary>Walks a shape's segments in 2D: Current fills the segment's points and gives its type.</summary>
    public interface ISegment2DIterator
    {
        bool MoveNext();

        SegmentType Current(Point2D[] points, int offset);
    }

    /// <summary>A shape of move/line/close segments over homogeneous points.</summary>
    public interface IShape4D
    {
        bool IsEmpty { get; }

        ISegment2DIterator CreateIterator(Matrix4D transform);
    }

    /// <summary>A shape made of closed or open polylines (the stand-in draws text boxes with it).</summary>
    public class PolylineShape4D : IShape4D
    {
        private readonly List<Polyline4D> polylines = new List<Polyline4D>();

        public PolylineShape4D(params Polyline4D[] polylines)
        {
            this.polylines.AddRange(polylines);
        }

        public bool IsEmpty => polylines.TrueForAll(p => p.Count == 0);

        public ISegment2DIterator CreateIterator(Matrix4D transform)
        {
            var segments = new List<KeyValuePair<SegmentType, Point2D>>();
            foreach (var polyline in polylines)
            {
                for (int i = 0; i < polyline.Count; i++)
                    segments.Add(new KeyValuePair<SegmentType, Point2D>(i == 0 ? SegmentType.MoveTo : SegmentType.LineTo, transform.TransformToPoint2D(polyline[i])));
                if (polyline.Closed && polyline.Count > 0)
                    segments.Add(new KeyValuePair<SegmentType, Point2D>(SegmentType.Close, default(Point2D)));
            }
            return new Iterator(segments);
        }

        private sealed class Iterator : ISegment2DIterator
        {
            private readonly List<KeyValuePair<SegmentType, Point2D>> segments;
            private int index = -1;

            public Iterator(List<KeyValuePair<SegmentType, Point2D>> segments)
            {
                this.segments = segments;
            }

            public bool MoveNext() => ++index < segments.Count;

            public SegmentType Current(Point2D[] points, int offset)
            {
                points[offset] = segments[index].Value;
                return segments[index].Key;
            }
        }
    }
}

namespace WW.Drawing
{
    /// <summary>A colour as alpha, red, green and blue.</summary>
    public struct ArgbColor
    {
        private readonly int argb;

        public ArgbColor(int red, int green, int blue) : this(255, red, green, blue)
        {
        }

        public ArgbColor(int alpha, int red, int green, int blue)
        {
            argb = (alpha & 0xFF) << 24 | (red & 0xFF) << 16 | (green & 0xFF) << 8 | (blue & 0xFF);
        }

        public int Argb => argb;

        public byte A => (byte)(argb >> 24);

        public byte R => (byte)(argb >> 16);

        public byte G => (byte)(argb >> 8);

        public byte B => (byte)argb;

        public byte Red => R;

        public byte Green => G;

        public byte Blue => B;

        public override string ToString() => string.Format("#{0:X2}{1:X2}{2:X2}", R, G, B);
    }
}
