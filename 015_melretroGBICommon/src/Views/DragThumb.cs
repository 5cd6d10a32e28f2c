using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace melretro.GBI.Common.Views
{
    /// <summary>
    /// Helper class used to make the upper SubWindow bar draggable.
    /// </summary>
    public sealed class DragThumb : System.Windows.Controls.Control
    {
        /// <summary>
        /// Overrides the <see cref="E:System.Windows.UIElement.MouseLeftButtonDown" /> event.
        /// Makes the parent window draggable.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Input.InputEventArgs" /> that contains the event data.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Marked handled so the press does not also reach enclosing elements.
            e.Handled = true;

            // DataContext must be the Window to drag, or this cast throws.
            var subWindow = (Window)DataContext;
            subWindow.DragMove();
        }
    }
}
