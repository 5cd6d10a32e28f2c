namespace melretro.XamlPlugin.Localization
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The plug-in's localized strings (Resources.resx beside this file).
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("melretro.XamlPlugin.Localization.Resources", typeof(Resources).Assembly)); }
        }

        public static CultureInfo Culture { get; set; }

        /// <summary>The plug-in's key and name: XAML Files.</summary>
        public static string lblXamlKey => ResourceManager.GetString("lblXamlKey", Culture);

        /// <summary>Reading {0} (the file).</summary>
        public static string lblReading => ResourceManager.GetString("lblReading", Culture);

        /// <summary>{0}: reading files (the plug-in's key).</summary>
        public static string lblReadingFiles => ResourceManager.GetString("lblReadingFiles", Culture);

        /// <summary>The files that could not be read follow.</summary>
        public static string msgErrorReadingFiles => ResourceManager.GetString("msgErrorReadingFiles", Culture);

        /// <summary>The connect button's text: Open {0} (the plug-in's key)...</summary>
        public static string msgConnectXaml => ResourceManager.GetString("msgConnectXaml", Culture);
    }
}
