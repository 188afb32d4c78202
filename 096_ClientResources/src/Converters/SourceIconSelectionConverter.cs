/*
 * Maps a provider name to its icon brush. The name plus "SourceIcon" is looked up in the
 * application resources, and the "UnknownProviderSourceIcon" brush is returned when that key is
 * missing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Client.Resources.Converters
{
    public class SourceIconSelectionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            VisualBrush sourceIcon;
            var providerName = value as string;

            // The fallback brush is fetched on every call, before the specific lookup, and
            // FindResource throws if this key itself is not defined.
            var icon = Application.Current.FindResource("UnknownProviderSourceIcon") as VisualBrush;

            // A non-string value gives a null name, and the concatenation then yields just
            // "SourceIcon".
            var resourceIconKey = providerName + "SourceIcon";

            if (!TryFindResource(resourceIconKey, out sourceIcon))
            {
                return icon;
            }

            return sourceIcon;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        private bool TryFindResource(string resourceKey, out VisualBrush returnValue)
        {
            VisualBrush result;
            try
            {
                object resource = Application.Current.FindResource(resourceKey);
                // A resource found under the key that is not a VisualBrush becomes null here, yet
                // it is still reported as found.
                result = resource as VisualBrush;
            }
            catch (ResourceReferenceKeyNotFoundException)
            {
                returnValue = null;
                return false;
            }
            returnValue = result;
            return true;
        }
    }
}
