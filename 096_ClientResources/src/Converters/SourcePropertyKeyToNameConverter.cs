/*
 * Shows a translated display name for a source property key by looking the string up in the
 * SourceProperties section of the translation provider, passing the key again as the last
 * argument.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Core.Utility;

namespace Client.Resources.Converters
{
    public class SourcePropertyKeyToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var supportedStringCast = value as string;

            // Non-string values and keys that ValueGuard reports as null or empty are returned
            // unchanged.
            if (ValueGuard.IsNullOrEmpty(supportedStringCast))
            {
                return value;
            }

            return global::Core.Language.Interface.Language.LanguageExtension.TranslationProvider.Element("SourceProperties", supportedStringCast, supportedStringCast);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as string;
        }
    }
}
