using System;
using System.Globalization;

/// <summary>
/// The plug-in's hidden strings (the resource base name and keys, a design-time path) are reached
/// through bl(number). Its decoder is not part of these sources and is not rebuilt: every call
/// ends here, so the paths that read those strings stay unfinished.
/// </summary>
internal static class StringResources
{
    internal static string bl(int id)
    {
        throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
            "Hidden string {0}: the plug-in's string decoder is not part of this build.", id));
    }
}
