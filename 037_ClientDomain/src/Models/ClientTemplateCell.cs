namespace Client.Domain.Models
{
    /// <summary>
    /// Cell in a template.
    /// </summary>
    /// <seealso cref="IClientTemplateCell" />
    public class ClientTemplateCell : IClientTemplateCell
    {
        public string Name => $"x{this.Row}_{this.Column}";

        public int Row { get; set; }

        public int Column { get; set; }

        public int RowSpan { get; set; }

        public int ColumnSpan { get; set; }
    }
}
