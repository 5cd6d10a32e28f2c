/*
 * Maps each theme part to a SystemColors value, so the themed controls follow the desktop colour
 * scheme. Also fills rectangles with linear gradients and draws one-pixel outlines with GDI+,
 * disposing each brush and pen after one use.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleLix.CommonUI.ThemeColor;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Theme colours and the gradient fills the themed controls paint with. The colours follow
    /// the system colours, so the themed controls match the desktop.
    /// </summary>
    public static class aaThemeUtilities
    {
        /// <summary>The themed look is on: the themed controls paint themselves.</summary>
        public static bool ThemeEnabled
        {
            // Constant true, so every check of this property takes the themed path.
            get { return true; }
        }

        public static Color GetColor(EUserInterfacePart part)
        {
            switch (part)
            {
                // Each case group maps several parts to one system colour.
                case EUserInterfacePart.Sheet:
                case EUserInterfacePart.Tab:
                    return SystemColors.Window;
                case EUserInterfacePart.DesignSurface:
                case EUserInterfacePart.Tab2:
                case EUserInterfacePart.UI_MENU_GRADIENT_END:
                case EUserInterfacePart.UI_TOOL_STRIP_GRADIENT_END:
                    return SystemColors.Control;
                case EUserInterfacePart.Desktop:
                case EUserInterfacePart.UI_MENU_GRADIENT_BEGIN:
                case EUserInterfacePart.UI_TOOL_STRIP_GRADIENT_BEGIN:
                    return SystemColors.ControlLightLight;
                case EUserInterfacePart.Desktop2:
                case EUserInterfacePart.PartDockPaneCenterDivide1:
                    return SystemColors.ControlDark;
                case EUserInterfacePart.UI_TOOL_STRIP_BORDER:
                case EUserInterfacePart.ButtonButtonSelectedHoveredLine:
                case EUserInterfacePart.UI_MENU_HILIGHT_BG_BEGIN:
                    return SystemColors.Highlight;
                case EUserInterfacePart.PartInEditingNodeBGBegin:
                case EUserInterfacePart.PartSelectingNodeBGBegin:
                case EUserInterfacePart.ButtonButtonHovered:
                case EUserInterfacePart.UI_BUTTON_PRELIGHT_BEGIN:
                    return SystemColors.GradientActiveCaption;
                case EUserInterfacePart.PartInEditingNodeBGEnd:
                case EUserInterfacePart.PartSelectingNodeBGEnd:
                case EUserInterfacePart.ButtonButtonActive:
                case EUserInterfacePart.UI_BUTTON_PRELIGHT_END:
                    return SystemColors.ActiveCaption;
                case EUserInterfacePart.ButtonSelected:
                case EUserInterfacePart.ButtonButtonHoveredAndSelected:
                case EUserInterfacePart.UI_BUTTON_DOWN_BEGIN:
                case EUserInterfacePart.UI_TOOLBARBUTTONDROPDOWN_PRESSED_START:
                    return SystemColors.InactiveCaption;
                // Parts without a case, namely ButtonButtonActiveAndSelected,
                // ButtonSelectedAndHoveredAndActive, UI_BUTTON_DOWN_END and
                // UI_TOOLBARBUTTONDROPDOWN_PRESSED_END, get ControlDark here, and so does any
                // value outside the enum.
                default:
                    return SystemColors.ControlDark;
            }
        }

        /// <summary>Fills the rectangle with a gradient from color1 to color2.</summary>
        public static void FillRectangle(Graphics g, Rectangle rect, Color color1, Color color2, LinearGradientMode mode)
        {
            // LinearGradientBrush cannot be built from an empty rectangle, so a zero or negative
            // size draws nothing instead of throwing.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, mode))
            {
                g.FillRectangle(brush, rect);
            }
        }

        /// <summary>Outlines the rectangle inside its bounds.</summary>
        public static void DrawRectangle(Graphics g, Rectangle rect, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                // A one-pixel pen covers Width + 1 pixels across, so 1 is taken off each size to
                // keep the outline inside rect; e.g. a 10 by 10 rect at (0, 0) is outlined on
                // pixels 0 through 9.
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }
        }
    }
}
