using System;

/// <summary>
/// The product's hidden strings in GraphicImporter.cs are numbers decoded here. The decoder is not
/// part of this source and is not rewritten: every path through a hidden string stops here.
/// </summary>
internal static class ResourceStringDecoder
{
    public static string DecodeString(int id)
    {
        throw new NotSupportedException("Hidden string " + id + " is not decoded in this build.");
    }
}
