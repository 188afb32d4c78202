/*
 * Shifts a bound coordinate by an offset given as the converter parameter, while ConvertBack
 * leaves values unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Client.Controls
{
    public class CanvasOffSetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both inputs are parsed from their text: a value of 120 with parameter "10" gives
            // 110.0.
            var coordinateConverted = double.Parse(value.ToString());
            var borderOffSet = double.Parse(parameter.ToString());
            return coordinateConverted - borderOffSet;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
