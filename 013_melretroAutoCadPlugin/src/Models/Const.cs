namespace melretro.AutoCadPlugin.Models
{
    /// <summary>
    /// Constants of the exchange files the exporter writes.
    /// </summary>
    internal static class Const
    {
        /// <summary>The characters a XAML element name can't hold (a name is letters, digits and '_').</summary>
        public const string CHARS_NOT_ALLOWED_IN_XAML_KEYS = "[^a-zA-Z0-9_]";

        public const string EMPTY = "";
    }
}
