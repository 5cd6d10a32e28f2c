using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>
    /// String helpers of the alarm grid: the error and localization string tables, colour
    /// conversions for saved configurations, number checks and query splitting.
    /// </summary>
    public static class StringUtil
    {
        private static readonly ResourceManager s_errors =
            new ResourceManager("ElleLix.AlarmGrid.Common.Util.ErrorStrings", typeof(StringUtil).Assembly);
        private static readonly ResourceManager s_localized =
            new ResourceManager("ElleLix.AlarmGrid.Common.Util.LocalizationStrings", typeof(StringUtil).Assembly);

        /// <summary>The error message of a key, formatted with the arguments; the key itself when
        /// the table has no entry.</summary>
        public static string GetErrorMessage(string key, params object[] args)
        {
            return Format(Lookup(s_errors, key), args);
        }

        /// <summary>The display text of a key; the key itself when the table has no entry.</summary>
        public static string GetLocalizationString(string key, params object[] args)
        {
            return Format(Lookup(s_localized, key), args);
        }

        /// <summary>Names and descriptions of the configuration pages.</summary>
        public static string GetDescription(string key)
        {
            return Lookup(s_localized, key);
        }

        private static string Lookup(ResourceManager table, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            string text = null;
            try
            {
                text = table.GetString(key, CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
            }
            return text ?? key;
        }

        private static string Format(string text, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return text;
            }
            try
            {
                return string.Format(CultureInfo.CurrentCulture, text, args);
            }
            catch (FormatException)
            {
                return text + " " + string.Join(" ", args);
            }
        }

        /// <summary>"R,G,B" (or a colour name) to a colour; an empty or unreadable text gives Color.Empty.</summary>
        public static Color ConvertRGBToColor(string rgb)
        {
            if (string.IsNullOrEmpty(rgb))
            {
                return Color.Empty;
            }
            string[] parts = rgb.Split(',');
            if (parts.Length == 3
                && int.TryParse(parts[0].Trim(), out int r)
                && int.TryParse(parts[1].Trim(), out int g)
                && int.TryParse(parts[2].Trim(), out int b))
            {
                return Color.FromArgb(Clamp(r), Clamp(g), Clamp(b));
            }
            Color named = Color.FromName(rgb.Trim());
            return named.IsKnownColor ? named : Color.Empty;
        }

        /// <summary>A colour as "R,G,B".</summary>
        public static string ConvertColorToRGB(Color color)
        {
            return color.R + "," + color.G + "," + color.B;
        }

        /// <summary>A colour from its ARGB integer; a zero alpha is taken as opaque.</summary>
        public static Color ConvertIntegerToColor(int value)
        {
            Color c = Color.FromArgb(value);
            return c.A == 0 ? Color.FromArgb(255, c.R, c.G, c.B) : c;
        }

        public static int ConvertColorToInteger(Color color)
        {
            return color.ToArgb();
        }

        private static int Clamp(int v) => Math.Max(0, Math.Min(255, v));

        public static bool IsInteger(string text)
        {
            return IsInteger(text, out int _);
        }

        public static bool IsInteger(string text, out int value)
        {
            return int.TryParse((text ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
        }

        public static bool IsPositiveInteger(string text)
        {
            return IsInteger(text, out int v) && v > 0;
        }

        public static bool IsNumeric(string text)
        {
            return double.TryParse((text ?? string.Empty).Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out double _);
        }

        public static bool IsDecimal(string text)
        {
            return decimal.TryParse((text ?? string.Empty).Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out decimal _);
        }

        public static string ConvertObjToString(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public static string CheckNull(string text)
        {
            return text ?? string.Empty;
        }

        /// <summary>Splits an alarm query ("\\node\provider!group ...") into its parts at blanks
        /// and commas.</summary>
        public static string[] SplitQuerys(this string query)
        {
            return Regex.Split((query ?? string.Empty).Trim(), @"[\s,]+");
        }

        /// <summary>Length counting each double-byte (non-ASCII) character twice.</summary>
        public static int GetDoubleByteLength(string text)
        {
            int length = 0;
            foreach (char c in text ?? string.Empty)
            {
                length += c > 0xFF ? 2 : 1;
            }
            return length;
        }

        /// <summary>The longest start of the text whose double-byte length is at most the limit.</summary>
        public static string GetDoubleByteStringLeft(string text, int limit)
        {
            var sb = new StringBuilder();
            int length = 0;
            foreach (char c in text ?? string.Empty)
            {
                length += c > 0xFF ? 2 : 1;
                if (length > limit)
                {
                    break;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
