/*
 * Grid cell whose name is built from its position, e.g. row 1, column 2 gives x1_2.
 */
namespace Server.Domain.Models.Templates
{
    public class WindowTemplateCell : ITemplateCell
    {
        public string TemplateCellName => $"x{Row}_{Column}";

        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
    }
}
