/*
 * One named cell of a template grid, placed at Row and Column and spanning RowSpan by ColumnSpan
 * cells.
 */
namespace Server.WebAPI.Interface.Models
{
    public class TemplateCellDto
    {
        public string Name { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
    }
}
