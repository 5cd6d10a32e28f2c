// Stand-in for the commercial WMF reader (Ab2d.ReaderWmf): the GDI drawing state a metafile's
// records change (selected pen, brush and font, text colour and alignment, fill mode, window
// origin and extent, current position, clip) and the table of the objects they create.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ab2d.Utility.ReaderWmf
{
    /// <summary>A pen as the metafile created it (null brush: no outline).</summary>
    public sealed class WmfPen
    {
        public Brush Brush;
        public double Thickness;
        public DoubleCollection DashArray;
    }

    /// <summary>A font as the metafile created it.</summary>
    public sealed class WmfFont
    {
        public string FaceName;
        public double Size;
        public FontWeight Weight;
        public FontStyle Style;
        public double Angle;
        public bool Underline;
    }

    /// <summary>The drawing state that SaveDC pushes and RestoreDC pops.</summary>
    public sealed class DeviceContext
    {
        public WmfPen Pen = new WmfPen { Brush = Brushes.Black, Thickness = 1 };
        public Brush Fill = Brushes.White;
        public WmfFont Font = new WmfFont { FaceName = "Arial", Size = 12, Weight = FontWeights.Normal, Style = FontStyles.Normal };
        public Brush TextBrush = Brushes.Black;
        public ushort TextAlign;
        public FillRule FillRule = FillRule.EvenOdd;
        public Point WindowOrigin;
        public Size WindowExtent = new Size(1, 1);
        public bool HasWindowExtent;
        public Point Position;
        public Rect? Clip;
        /// <summary>The canvas the next elements go into: the root, or a canvas clipped to Clip.</summary>
        public Canvas Target;

        public DeviceContext Copy()
        {
            return (DeviceContext)MemberwiseClone();
        }
    }

    /// <summary>The metafile's object table: objects take the lowest free index; deleting frees it.</summary>
    public sealed class ObjectTable
    {
        private readonly List<object> _objects = new List<object>();

        public void Add(object item)
        {
            var index = _objects.IndexOf(null);
            if (index < 0)
                _objects.Add(item);
            else
                _objects[index] = item;
        }

        public object Get(int index)
        {
            return index >= 0 && index < _objects.Count ? _objects[index] : null;
        }

        public void Delete(int index)
        {
            if (index >= 0 && index < _objects.Count)
                _objects[index] = null;
        }
    }
}
