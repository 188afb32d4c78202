/*
 * Extends the legacy grid cell with an explicit window rectangle, for cells placed by position.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	public interface IPositionalTemplateCellLegacy : ITemplateCellLegacy
	{
		NordeviaRectLegacy WindowRect { get; set; }
	}
}
