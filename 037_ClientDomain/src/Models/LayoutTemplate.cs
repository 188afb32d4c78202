/*
 * A saved grid of rows and columns whose cells record their position, spans, rotation and a cell
 * name. Cells is null until assigned.
 */
using System.Collections.Generic;

namespace Client.Domain.Models
{
    public class LayoutTemplate
    {
        public List<LayoutTemplateCell> Cells { get; set; }
        public int Columns { get; set; }
        public int Rows { get; set; }
    }

    public class LayoutTemplateCell
    {
        public int Column { get; set; }
        public int ColumnSpan { get; set; }
        public int Rotation { get; set; }

        public int Row { get; set; }

        public int RowSpan { get; set; }

        public string TemplateCellName { get; set; }
    }
}
