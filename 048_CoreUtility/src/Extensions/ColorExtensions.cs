/*
 * Converts WPF colours to and from #AARRGGBB strings. For example, opaque red gives "#FFFF0000",
 * and a null converter result becomes Black.
 */
namespace Core.Utility.Extensions
{
    using System.Windows.Media;

    public static class ColorExtensions
    {
        public static string ToHex(this Color color)
        {
            return string.Format($"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}");
        }

        public static Color ToColorFromHex(this string hexColor)
        {
            return (Color)(ColorConverter.ConvertFromString(hexColor) ?? Colors.Black);
        }
    }
}
