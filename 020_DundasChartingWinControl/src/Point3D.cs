using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using SolidBrush = System.Drawing.SolidBrush;

#region Used namespaces

using RectangleF = System.Drawing.RectangleF;
using PointF = System.Drawing.PointF;
using Rectangle = System.Drawing.Rectangle;
using System.Xml.XPath;
using Dundas.Charting.WinControl;
using Dundas.Charting.WinControl.Formulas;
using System.Xml.Serialization;
#endregion

namespace Dundas.Charting.WinControl
{
    /// <summary>
    /// Represents 3D point coordinates.
    /// </summary>
    public class Point3D
    {
        #region Class

        /// <summary>
        /// Z point coordinate.
        /// </summary>
        private float coordZ = 0;

        /// <summary>
        /// X point = coordXY.X coordinate. Y point = coordXY.Y coordinate.
        /// </summary>
        private System.Drawing.PointF coordXY = new PointF(0, 0);

        #region Properties

        /// <summary>
        /// X coordinate of the point.
        /// </summary>
        [
        Bindable(true),
        Description("X coordinate of the point."),
        DefaultValue(0)
        ]
        public float X
        {
            set
            {
                // X and Y share storage with the PointF property, so writing either one changes
                // what PointF returns.
                coordXY.X = value;
            }
            get
            {
                return coordXY.X;
            }
        }

        /// <summary>
        /// Y coordinate of the point.
        /// </summary>
        [
        Bindable(true),
        Description("Y coordinate of the point."),
        DefaultValue(0)
        ]
        public float Y
        {
            set
            {
                coordXY.Y = value;
            }
            get
            {
                return coordXY.Y;
            }
        }


        /// <summary>
        /// Z coordinate of the point.
        /// </summary>
        [
        Bindable(true),
        Description("Z coordinate of the point."),
        DefaultValue(0)
        ]
        public float Z
        {
            set
            {
                coordZ = value;
            }
            get
            {
                return coordZ;
            }
        }

        /// <summary>
        /// PointF structure representing the point.
        /// </summary>
        [
        Bindable(true),
        Description("PointF structure representing the point."),
        DefaultValue(0)
        ]
        public PointF PointF
        {
            set
            {
                // Only X and Y of the value are copied into a new PointF, so later changes to the
                // caller's struct do not reach this point.
                coordXY = new PointF(value.X, value.Y);
            }
            get
            {
                // PointF is a struct, so this returns a copy. Setting X on the returned value
                // leaves this point unchanged; assign the PointF property or use X and Y instead.
                return coordXY;
            }
        }

        #endregion // #region Properties

        #region	Constructors
        

        /// <summary>
        /// Public constructor fo the Point3D class.
        /// </summary>
        /// <param name="x">X coordinate of the point.</param>
        /// <param name="y">Y coordinate of the point.</param>
        /// <param name="z">Z coordinate of the point.</param>
        public Point3D(float x, float y, float z)
        {
            // Z is stored apart from the XY pair, and the PointF property never reads or writes
            // it.
            coordXY = new PointF(x, y);
            coordZ = z;
        }

        /// <summary>
        /// Public constructor.
        /// </summary>
        public Point3D() {}
        

        #endregion // #region	Constructors

        #endregion // #region Class
    }
}
