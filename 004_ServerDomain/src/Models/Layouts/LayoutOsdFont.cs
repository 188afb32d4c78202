/*
 * Layout copy of OSD font settings with the colour packed as an ARGB integer.
 */
namespace Server.Domain.Models.Layouts
{
    using System.Drawing;

    public class LayoutOsdFont
    {
        /// <summary>
        /// New instances are not bold, italic or underlined, black, size 12 with an empty font
        /// name; OsdFont starts at size 36 instead.
        /// </summary>
        public LayoutOsdFont()
        {
            this.IsBold = false;
            this.IsItalic = false;
            this.IsUnderlined = false;
            this.FontSize = 12;
            this.FontColourArgb = Color.Black.ToArgb();
            this.FontName = string.Empty;
        }

        public bool IsBold { get; set; }

        public bool IsItalic { get; set; }

        public bool IsUnderlined { get; set; }

        public int FontSize { get; set; }

        public int FontColourArgb { get; set; }

        public string FontName { get; set; }
    }
}
