/*
 * Scales a bound numeric value by a configurable fraction, for one-way bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace melretro.GBI.Common.Models
{
    public class PercentageActualWidthConverter : IValueConverter
    {
        #region Fields

        /// <summary>
        /// Defaults to one half, so the input is halved unless Percentage is set.
        /// </summary>
        private double m_percentage = 0.5;

        #endregion

        #region Public Properties
        public double Percentage
        {
            get
            {
                return m_percentage;
            }
            set
            {
                m_percentage = value;
            }
        }

        #endregion

        #region IValueConverter Members

        /// <summary>
        /// Unboxes value as a double, so other types throw. The product is truncated: 301 x 0.5 =
        /// 150.5 gives 150.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (int)(((double)value) * m_percentage);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
