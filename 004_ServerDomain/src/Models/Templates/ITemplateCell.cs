/*
 * Places a named template cell on a grid by row, column and spans.
 */
namespace Server.Domain.Models.Templates
{
	public interface ITemplateCell
	{
		string TemplateCellName { get; }
		int Row { get; set; }
		int Column { get; set; }
		int RowSpan { get; set; }
		int ColumnSpan { get; set; }
	}
}
