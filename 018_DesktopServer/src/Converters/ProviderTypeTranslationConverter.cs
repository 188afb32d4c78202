/*
 * One-way WPF converter that turns a ProviderType into translated display text by passing the enum
 * member's name to LanguageExtension. Any other value, including null, becomes an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Core.Language.Interface.Language;
using Core.Utility;

using Shared.Sources.Enums;

namespace DesktopServer.Converters
{
    public class ProviderTypeTranslationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ProviderType translationKey;

            if (value is ProviderType providerType)
            {
                translationKey = providerType;
            }
            else
            {
                return string.Empty;
            }

            // The key is the enum member's name from ToString, so renaming a ProviderType member
            // changes which translation is looked up.
            LanguageExtension languageExtension = new LanguageExtension(LanguageType.Static, translationKey.ToString(), "Providers", "Unknown");
            return languageExtension.GetLanguageString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported and always throws.
            throw new NotImplementedException();
        }
    }
}
