namespace ElleLix.CommonUI.ThemeColor
{
    /// <summary>
    /// Stands in for the host's theme parts: the parts of the user interface that take a theme
    /// colour (aaThemeUtilities.GetColor gives each one its colour).
    /// </summary>
    public enum EUserInterfacePart
    {
        Sheet,
        DesignSurface,
        Desktop,
        Desktop2,
        Tab,
        Tab2,
        PartDockPaneCenterDivide1,
        PartInEditingNodeBGBegin,
        PartInEditingNodeBGEnd,
        PartSelectingNodeBGBegin,
        PartSelectingNodeBGEnd,
        ButtonButtonActive,
        ButtonButtonActiveAndSelected,
        ButtonButtonHovered,
        ButtonButtonHoveredAndSelected,
        ButtonButtonSelectedHoveredLine,
        ButtonSelected,
        ButtonSelectedAndHoveredAndActive,
        UI_BUTTON_DOWN_BEGIN,
        UI_BUTTON_DOWN_END,
        UI_BUTTON_PRELIGHT_BEGIN,
        UI_BUTTON_PRELIGHT_END,
        UI_MENU_GRADIENT_BEGIN,
        UI_MENU_GRADIENT_END,
        UI_MENU_HILIGHT_BG_BEGIN,
        UI_TOOLBARBUTTONDROPDOWN_PRESSED_START,
        UI_TOOLBARBUTTONDROPDOWN_PRESSED_END,
        UI_TOOL_STRIP_BORDER,
        UI_TOOL_STRIP_GRADIENT_BEGIN,
        UI_TOOL_STRIP_GRADIENT_END
    }
}
