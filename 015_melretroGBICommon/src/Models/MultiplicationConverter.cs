/*
 * A one-way WPF converter that multiplies the bound value by the converter parameter, used through
 * the shared Instance because its constructor is private.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace melretro.GBI.Common.Models
{
    public sealed class MultiplicationConverter : IValueConverter
    {
        private MultiplicationConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, 
                                System.Globalization.CultureInfo culture)
        {
            // Both arguments are unboxed as double, so any other boxed type, including a string
            // parameter written in XAML, throws an InvalidCastException.
            return ((double)value) * ((double)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, 
                                System.Globalization.CultureInfo culture)
        {
            // Conversion back to the source is not supported, so this converter works only in
            // one-way bindings.
            throw new NotSupportedException();
        }
        public static readonly IValueConverter Instance = new MultiplicationConverter();
    }
}
