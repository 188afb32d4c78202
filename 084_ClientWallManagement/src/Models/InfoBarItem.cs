/*
 * Mutable pair of text and severity for one info bar message, both set by the constructor.
 */
using Client.WallManagement.Enums;

namespace Client.WallManagement.Models
{
    public class InfoBarItem
    {
        public InfoBarItem(string text, InfoBarSeverity infoBarSeverity)
        {
            Text = text;
            Severity = infoBarSeverity;
        }

        public InfoBarSeverity Severity { get; set; }

        public string Text { get; set; }
    }
}
