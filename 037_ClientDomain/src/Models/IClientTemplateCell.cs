namespace Client.Domain.Models
{
    /// <summary>
    /// Position and span of a cell in a template.
    /// </summary>
    public interface IClientTemplateCell
    {
        string Name { get; }

        int Row { get; set; }

        int Column { get; set; }

        int RowSpan { get; set; }

        int ColumnSpan { get; set; }
    }
}
