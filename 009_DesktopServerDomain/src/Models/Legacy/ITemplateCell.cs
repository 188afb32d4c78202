/*
 * Contract for a legacy template grid cell: its position, spans, rotation and derived name.
 */
namespace DesktopServer.Domain.Models.Legacy
{
    public interface ITemplateCell
    {
        string TemplateCellName { get; }

        int Rotation { get; set; }

        int Row { get; set; }

        int Column { get; set; }

        int RowSpan { get; set; }

        int ColumnSpan { get; set; }

    }
}
