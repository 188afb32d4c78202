/*
 * Turns a validation error list into display text. It returns the first error's ErrorContent, or
 * an empty string when the value is null, not that collection type, or empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;

namespace Client.Resources.Converters
{
    public class ValidationErrorToString : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var errors = value as ReadOnlyCollection<ValidationError>;

            return errors == null || !errors.Any() ? string.Empty : errors.First().ErrorContent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way, and writing back yields null.
            return null;
        }
    }
}
