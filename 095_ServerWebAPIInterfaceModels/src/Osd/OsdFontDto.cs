/*
 * Describes OSD text font with bold, italic and underline flags, a size, a colour and a font name.
 */
namespace Server.WebAPI.Interface.Models.Osd
{
    public class OsdFontDto
    {
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public bool IsUnderlined { get; set; }
        public int FontSize { get; set; }
        public ColourDto FontColour { get; set; }
        public string FontName { get; set; }
    }
}
