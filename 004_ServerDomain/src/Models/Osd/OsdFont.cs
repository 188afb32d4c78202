/*
 * Runtime OSD font settings with a System.Drawing colour. New instances have no styling, size 36,
 * an opaque colour from the three-component FromArgb, and an empty font name.
 */
namespace Server.Domain.Models.Osd
{
    using System.Drawing;

    public class OsdFont
    {
        public OsdFont()
        {
            this.IsBold = false;
            this.IsItalic = false;
            this.IsUnderlined = false;
            this.FontSize = 36;
            this.FontColour = Color.FromArgb(255, 79, 79);
            this.FontName = string.Empty;
        }

        public bool IsBold { get; set; }

        public bool IsItalic { get; set; }

        public bool IsUnderlined { get; set; }

        public int FontSize { get; set; }

        public Color FontColour { get; set; }

        public string FontName { get; set; }
    }
}
