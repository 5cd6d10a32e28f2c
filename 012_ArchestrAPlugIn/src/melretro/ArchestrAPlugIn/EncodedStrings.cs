using System;

namespace melretro.ArchestrAPlugIn
{
    /// <summary>
    /// The product's hidden strings in Galaxy.cs are numbers decoded here. The decoder is not part
    /// of this source and is not rewritten: every path through a hidden string stops here.
    /// </summary>
    internal static class EncodedStrings
    {
        public static string DecodeString(int id)
        {
            throw new NotSupportedException("Hidden string " + id + " is not decoded in this build.");
        }
    }
}
