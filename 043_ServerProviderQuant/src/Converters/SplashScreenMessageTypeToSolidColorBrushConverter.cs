/*
 * Maps a splash screen message type to the brush a WPF binding paints it with: Information green,
 * Warning orange, Error red, and anything else magenta.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Server.Provider.Quant.Enums;

namespace Server.Provider.Quant.Converters
{
    public class SplashScreenMessageTypeToSolidColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Built before the null check so that null, Undefined and any value outside the listed
            // cases all share one magenta fallback; a type cast from 7, for example, lands in
            // default.
            var magenta = new SolidColorBrush(Colors.Magenta);
            if (value == null) return magenta;
            switch ((SplashScreenMessageType) value)
            {
                case SplashScreenMessageType.Information:
                    return new SolidColorBrush(Colors.LawnGreen);
                case SplashScreenMessageType.Warning:
                    return new SolidColorBrush(Colors.Orange);
                case SplashScreenMessageType.Error:
                    return new SolidColorBrush(Colors.Red);
                case SplashScreenMessageType.Undefined:
                default:
                    return magenta;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
