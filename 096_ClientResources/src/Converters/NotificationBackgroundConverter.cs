/*
 * Maps a notification type to a background brush for WPF bindings. Each call builds a fresh brush
 * in the Information colour and changes its colour only for Warning, Error, Collaboration and
 * Success, so any other value keeps the Information colour.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Client.Domain.Enums;

namespace Client.Resources.Converters
{
    public class NotificationBackgroundConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A new brush per call lets each case set its colour without changing brushes already
            // handed to other bindings.
            var solidColorBrush = new SolidColorBrush
            {
                Color = Color.FromRgb(9, 120, 171),
            };

            // A null or non-enum value becomes the enum's default value and is then matched like
            // any other value.
            switch ((value as SystemNotificationType?) ?? default)
            {
                case SystemNotificationType.Information:
                    return solidColorBrush;
                case SystemNotificationType.Warning:
                    solidColorBrush.Color = Color.FromRgb(249, 169, 58);
                    return solidColorBrush;
                case SystemNotificationType.Error:
                    solidColorBrush.Color = Color.FromRgb(195, 59, 61);
                    return solidColorBrush;
                // Collaboration gets the same colour as Error.
                case SystemNotificationType.Collaboration:
                    solidColorBrush.Color = Color.FromRgb(195, 59, 61);
                    return solidColorBrush;
                case SystemNotificationType.Success:
                    solidColorBrush.Color = Color.FromRgb(52, 166, 96);
                    return solidColorBrush;
                default:
                    return solidColorBrush;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
