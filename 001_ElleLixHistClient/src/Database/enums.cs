using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Used to filter tag names based on a specified tag type.
    /// </summary>
    [Guid("0BA826F0-B3B1-40e3-84A3-F186DF7284AE"),ComVisible(false)]
    public enum aaFilterTagType
    {
        /// <summary>
        /// Filters for all tags.
        /// </summary>
        All = 0,

        /// <summary>
        /// Filters for analog tags.
        /// </summary>
        Analog = 1,

        /// <summary>
        /// Filters for discrete tags.
        /// </summary>
        Discrete = 2,

        /// <summary>
        /// Filters for string tags.
        /// </summary>
        String = 3,

        /// <summary>
        /// Filters for complex tags.
        /// </summary>
        Complex = 4,

        /// <summary>
        /// Filters for event tags.
        /// </summary>
        Event = 5,

        /// <summary>
        /// Filters based on summary tags
        /// </summary>
        Summary = 7,

        AllTags = All,
        AnalogTags = Analog,
        DiscreteTags = Discrete,
        StringTags = String,
        ComplexTags = Complex,
        EventTags = Event,
        AllSummaryTags = Summary
    };
    /// <summary>
    /// Annotations Filter Types
    /// </summary>
    public enum AnnotationFilterType
    {
        /// <summary>
        /// Controls which annotations are shown, by whether they are public and who owns them.
        /// </summary>
        OnlyPublic = 0,
        OnlyPrivate = 1,
        OnlyMine = 2,
        All = 3

    }

    /// <summary>
    /// Which generation of user interface is expected.
    /// </summary>
    public enum ExpectedUI
    {
        InSql9 = 0,
        InSql10 = 1,
        AddIn = InSql10,
    }

}
