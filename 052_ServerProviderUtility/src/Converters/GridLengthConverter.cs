/*
 * WPF binding converter between a double and a GridLength: Convert wraps the number as a fixed
 * pixel length, and ConvertBack returns only the numeric Value, so a star or auto unit is dropped.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Server.Provider.Utility.Converters
{
    public class GridLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var doubleValue = (double) value;
            return new GridLength(doubleValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var gridLength = (GridLength) value;

            return gridLength.Value;
        }
    }
}
