/*
 * Holds fixed banner values: a 96 DPI reference, the allowed font size range of 6 to 450, a
 * default font name and a default height.
 */
namespace Server.Domain.Consts
{
    public class BannerConstants
    {
        public static int Dpi => 96;

        public static int MinimumFontSize => 6;

        public static int MaximumFontSize => 450;

        public static string DefaultFont => "Consolas";

        public static int DefaultHeight => 96;
    }
}
