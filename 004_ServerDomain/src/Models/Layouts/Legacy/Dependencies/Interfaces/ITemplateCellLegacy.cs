/*
 * Places a legacy template cell on a grid by row, column and spans, with a rotation value.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	public interface ITemplateCellLegacy
	{
		int Rotation { get; set; }
		int Row { get; set; }
		int Column { get; set; }
		int RowSpan { get; set; }
		int ColumnSpan { get; set; }
	}
}
