/*
 * Layout copy of OSD text; new instances have empty text and wrapping off, while OsdText starts
 * with wrapping on.
 */
namespace Server.Domain.Models.Layouts
{
    public class LayoutOsdText
    {
        public LayoutOsdText()
        {
            this.IsTextWrappingEnabled = false;
            this.Text = string.Empty;
        }

        public string Text { get; set; }

        public bool IsTextWrappingEnabled { get; set; }
    }
}
