using Client.Domain.Models;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Client.Controls.Converters
{
    /// <summary>
    /// A conversion handler for converting a <see cref="WallTopology"/> to a <see cref="Rect"/> format.
    /// </summary>
    public class WallTopologyToDesktopRectConverter : IValueConverter
    {
        /// <summary>
        /// Converts the <see cref="WallTopology"/> to a <see cref="Rect"/>.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var wall = value as WallTopology;
            if (wall == null) return null;

            return new Rect(0, 0, wall.WallBounds.Width, wall.WallBounds.Height);
        }

        /// <summary>
        /// Converts the <see cref="Rect"/> back to a <see cref="WallTopology"/>.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
