using System;
using System.Globalization;
using System.Windows.Data;

namespace Client.Shell.ViewModels
{
    /// <summary>
    /// Reduces a bound vertical offset by a fixed amount.
    /// </summary>
    public class VerticalOffsetConverter : IValueConverter
    {
        /// <summary>
        /// Converts the Vertical Offset by 200 units.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value - 200;
        }

        /// <summary>
        /// Converts any double value back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
