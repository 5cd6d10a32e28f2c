using System;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// The values are bits 6 and 7 of the OPC quality flags, so masking a raw quality with 0xC0
    /// gives one of these values.
    /// </summary>
    public enum aaOPCQuality
    {
        // Quality Good values
        Good = 0x000000C0,
        // Quality Bad values
        Bad = 0x00000000,
        // Quality Unkown values
        Unknown = 0x00000080,
        // Quality Uncertain values
        Uncertain = 0x00000040
    }

    /// <summary>
    /// Enum related to line styles.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum aaDashStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        // The names 036 uses.
        DashStyleSolid = Solid,
        DashStyleDash = Dash,
        DashStyleDot = Dot,
        DashStyleDashDot = DashDot,
        DashStyleDashDotDot = DashDotDot
    }

    /// <summary>
    /// How a trend shows a pen's values; the numbers are stored (0 Decimal, 1 Scientific).
    /// </summary>
    public enum aaTrendValueFormat
    {
        Decimal,
        Scientific,
        Standard
    }

}
