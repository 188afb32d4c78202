/*
 * Holds the legacy per-window flags that link a region's dimensions or aspect ratio, plus a
 * numeric window id.
 */
namespace Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces
{
	public interface IDisplayRegionWindowPropertiesLegacy
	{
		bool IsAspectRatioLinked { get; set; }
		bool IsDimensionsLinked { get; set; }
		int CommandLineWindowId { get; set; }
		double DimensionsLinkedToAspectRatio { get; set; }
	}
}
