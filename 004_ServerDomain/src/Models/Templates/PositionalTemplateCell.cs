/*
 * Pairs a template cell's name and grid position with a window rectangle, built from either a
 * template cell or a display region. Values are copied at construction, so later changes to the
 * source don't flow through, though the NordeviaRect is held by reference. The name is fixed,
 * while position, spans and rectangle stay settable.
 */
using Server.Domain.Models.Windows;

namespace Server.Domain.Models.Templates
{
    public class PositionalTemplateCell : IPositionalTemplateCell
    {
        public PositionalTemplateCell(ITemplateCell templateCell, NordeviaRect windowRect)
        {
            TemplateCellName = templateCell.TemplateCellName;
            Row = templateCell.Row;
            Column = templateCell.Column;
            RowSpan = templateCell.RowSpan;
            ColumnSpan = templateCell.ColumnSpan;
            WindowRect = windowRect;
        }

        public PositionalTemplateCell(IDisplayRegion displayRegion, NordeviaRect windowRect)
        {
            TemplateCellName = displayRegion.TemplateCellName;
            Row = displayRegion.Row;
            Column = displayRegion.Column;
            RowSpan = displayRegion.RowSpan;
            ColumnSpan = displayRegion.ColumnSpan;
            WindowRect = windowRect;
        }

        public string TemplateCellName { get; }
        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
        public NordeviaRect WindowRect { get; set; }
    }
}
