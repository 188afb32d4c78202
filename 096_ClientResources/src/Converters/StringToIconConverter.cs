/*
 * Looks up a Canvas icon in the application resources by its string key. Null, non-string, empty
 * or whitespace input is returned as it came, and a key that is not found gives null.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Client.Resources.Converters
{
    public class StringToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string resourceKey) || string.IsNullOrEmpty(resourceKey) || string.IsNullOrWhiteSpace(resourceKey))
            {
                return value;
            }
            if (TryFindResource(resourceKey, out var content))
            {
                return content;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Pauses an attached debugger if a binding ever converts back, then passes the value
            // through unchanged.
            Debugger.Break();
            return value;
        }

        private bool TryFindResource(string resourceKey, out Canvas returnValue)
        {
            Canvas content;
            try
            {
                // FindResource throws for an unknown key, which the catch turns into false; a
                // resource of another type still gives true with null.
                content = Application.Current.FindResource(resourceKey) as Canvas;
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
                returnValue = null;
                return false;
            }

            returnValue = content;
            return true;
        }
    }
}
