/*
 * Picks the text brush for a notification type: a new white brush per call, switched to black only
 * for Warning. Collaboration has no case here, so it falls to default and stays white, while the
 * background converter gives it the Error colour.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Client.Domain.Enums;

namespace Client.Resources.Converters
{
    public class NotificationForegroundConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var solidColorBrush = new SolidColorBrush
            {
                Color = Colors.White,
            };

            // Null or non-enum input is treated as the enum's default value.
            switch ((value as SystemNotificationType?) ?? default)
            {
                case SystemNotificationType.Information:
                    return solidColorBrush;
                case SystemNotificationType.Warning:
                    solidColorBrush.Color = Colors.Black;
                    return solidColorBrush;
                case SystemNotificationType.Error:
                    solidColorBrush.Color = Colors.White;
                    return solidColorBrush;
                case SystemNotificationType.Success:
                    solidColorBrush.Color = Colors.White;
                    return solidColorBrush;
                default:
                    return solidColorBrush;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way binding is supported; ConvertBack throws.
            throw new NotImplementedException();
        }
    }
}
