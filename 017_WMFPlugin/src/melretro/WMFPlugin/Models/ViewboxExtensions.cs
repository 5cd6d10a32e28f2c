using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace melretro.WMFPlugin.Models
{
    internal static class ViewboxExtensions
    {
        /// <summary>
        /// Gives the Viewbox the size of its drawing (its Canvas child's size, else its own) under
        /// the transform; the Viewbox stretches the drawing to it. Returns the same Viewbox.
        /// </summary>
        public static Viewbox Transform(this Viewbox viewBox, Transform transform)
        {
            var canvas = viewBox.Child as Canvas;
            var width = canvas != null && !double.IsNaN(canvas.Width) ? canvas.Width : viewBox.Width;
            var height = canvas != null && !double.IsNaN(canvas.Height) ? canvas.Height : viewBox.Height;
            var bounds = transform.TransformBounds(new Rect(0, 0, double.IsNaN(width) ? 0 : width, double.IsNaN(height) ? 0 : height));
            viewBox.Width = bounds.Width;
            viewBox.Height = bounds.Height;
            return viewBox;
        }
    }
}
