#region using

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Dundas.Charting.WinControl.Commands;
using Dundas.Charting.WinControl.PropertyDialog;
using Dundas.Charting.WinControl.Utilities;

#endregion

namespace Dundas.Charting.WinControl.Commands
{
    using System.Diagnostics.CodeAnalysis;

    // Chart appearance style
    internal enum ChartAppearanceStyle
    {
        // Current chart appearance
        Current,
        // Earth tones appearance style
        EarthTones,
        // Light steel blue appearance style
        LightSteelBlue,
        // Gray scale appearance style
        GrayScale,
        // Semi-transparent appearance style
        SemiTransparent,
        // Excel Like style
        ExcelLike,
        // Light Beige appearance style
        LightBeige,
        // Grape Berry appearance style
        Berry,
        // Chocolate style
        Chocolate,
        // Fire style
        Fire,
        // Green/Blue
        GreenBlue,
        // Dundas 
        Dundas,
        // A style the user can't pick
        NotChangeable,
    }
}
