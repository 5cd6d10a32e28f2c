using System;
using System.Text;
using System.Globalization;

namespace ElleLix.HistClient.Util {
public class aaFormatUtilities
{
    public static string QualityString(int quality)
    {
        string qstr;
        switch (Quality(quality))
        {
            case aaOPCQuality.Bad:
                qstr="aaFormatUtilities_Bad";
                break;
            
            case aaOPCQuality.Uncertain:
                qstr="aaFormatUtilities_Uncertain";
                break;
            
            case aaOPCQuality.Good:
                qstr="aaFormatUtilities_Good";
                break;
            
            // Any masked value that is not one of the named members gets the Unknown text.
            default:
                qstr="aaFormatUtilities_Unknown";
                break;
        }
        return(s_localizer.GetString(qstr));
    }

    public static aaOPCQuality Quality(int qualityvalue)
    {
        // Keeps only bits 7 and 6 of the quality word. For example, 0xD8 & 0xC0 = 0xC0, so the
        // substatus and limit bits never affect the result.
        return((aaOPCQuality)(qualityvalue & 0xC0));
    }

    public static string NominalDateTimeFormat
    {
        get
        {
            // The pattern comes from the current culture. InvariantCulture here only joins the
            // date and time parts.
            return(string.Format(CultureInfo.InvariantCulture,"{0} {1}",DateTimeFormatInfo.CurrentInfo.ShortDatePattern,DateTimeFormatInfo.CurrentInfo.LongTimePattern));
        }
    }

    /// <summary>
    /// This format should only be used by clients that know what they are doing....
    /// This should only be used with arguments that have the same millisecond precision as the format, otherwise compare accuracy....
    /// LongTimeFormat does not have displayed milliseconds in it, this version will.
    /// </summary>
    public static string NominalDateTimeFormatMillisecondPrecision
    {
        get
        {
            return(string.Format(CultureInfo.InvariantCulture,"{0} {1}",DateTimeFormatInfo.CurrentInfo.ShortDatePattern,LongTimeFormatMillisecondPrecision));
        }
    }

    /// <summary>
    /// This format should only be used by clients that know what they are doing....
    /// This should only be used with arguments that have the same millisecond precision as the format, otherwise compare accuracy....
    /// </summary>
    public static string FormatToMillisecondPrecision(DateTime dt)
    {
        // Adds 5000 ticks (0.5 ms) because "fff" truncates, which turns the result into rounding
        // to the nearest millisecond. For example, .1235 s prints as 124. The pattern follows the
        // current culture, but "/" and ":" print with invariant separators.
        return(new DateTime(dt.Ticks+5000).ToString(NominalDateTimeFormatMillisecondPrecision,CultureInfo.InvariantCulture));
    }

    public static string LongTimeFormatMillisecondPrecision
    {
        get
        {
            // Only patterns containing "ss" gain milliseconds, e.g. "h:mm:ss tt" becomes
            // "h:mm:ss.fff tt". A pattern with a single "s" is left unchanged.
            return(DateTimeFormatInfo.CurrentInfo.LongTimePattern.Replace("ss","ss.fff"));
        }
    }

    static aaLocalizer s_localizer=aaLocalizer.GetLocalizer("ElleLix.HistClient.Util.Localization");
}
}
