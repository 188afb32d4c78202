/*
 * Holds a text string and a wrapping flag, defaulting to empty text with wrapping on.
 */
namespace Server.Domain.Models.Osd
{
    public class OsdText
    {
        public OsdText()
        {
            this.IsTextWrappingEnabled = true;
            this.Text = string.Empty;
        }

        public string Text { get; set; }

        public bool IsTextWrappingEnabled { get; set; }
    }
}
