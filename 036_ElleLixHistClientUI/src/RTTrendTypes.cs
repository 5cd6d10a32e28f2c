using System;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// represents what kind of browser is launched
    /// </summary>
    enum aaBrowserType
    {
        GalaxyBrowser = 0,
        TagPicker,
        ConfigServer
    }

    /// <summary>
    /// defines what is retrieved from the underlying datasource
    /// </summary>
    public enum penRetrievalMode
    {
        Cyclic = 0,
        /// <summary>
        /// Values are explicit and not contiguous, so cast or persist them by number, never by
        /// position.
        /// </summary>
        Full = 2,
        AppSetting = 12
    }

    /// <summary>
    /// the format of the pen value
    /// </summary>
    public enum penFormat
    {
        Decimal,
        Scientific
    }

    /// <summary>
    /// the type of the pen (how it is drawn)
    /// </summary>
    public enum penType
    {
        Point,
        Line,
        Stepline,
        /// <summary>
        /// Declaration order sets the implicit values 0 to 3; add new members at the end only.
        /// </summary>
        Auto
    }

}
