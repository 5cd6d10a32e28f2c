/*
 * Two-way WPF converter between a number and its text. Convert returns the value's ToString()
 * text. ConvertBack parses the text back to an int and falls back to 0.
 */
using System;
using System.Windows.Data;
using melretro.AutoCadPlugin.Localization;

namespace melretro.AutoCadPlugin.Models
{
    [ValueConversion(typeof(int), typeof(string))]
    public class StringToImportedWidthValueConverter : IValueConverter
    {
        public StringToImportedWidthValueConverter()
        {

        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strVal = value as string;

            int intVal = 0;

            // Blank text or text that is not a string skips parsing, so intVal stays 0.
            if (!string.IsNullOrWhiteSpace(strVal))
            {
                // The result of TryParse is ignored: on a failed parse it sets intVal to 0, so
                // text such as "12px" also comes back as 0.
                int.TryParse(strVal, out intVal);
            }

            return intVal;
        }
    }
}
