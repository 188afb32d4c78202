/*
 * Stored shape of one template cell: its grid position and how many rows and columns it spans.
 */
namespace Shared.Templates.Models
{
    public class TemplateCellData
    {
        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
    }
}
