/*
 * Replaces any value whose string form is "NaN" with the converter parameter so a binding can show
 * a chosen fallback; other values and all ConvertBack calls pass through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Client.Controls
{
    public class NaNConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value?.ToString() == "NaN")
            {
                return parameter;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
