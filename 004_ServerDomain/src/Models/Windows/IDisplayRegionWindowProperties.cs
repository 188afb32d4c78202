/*
 * Holds the current per-window link flags, with a command-line window number.
 */
namespace Server.Domain.Models.Windows
{
	public interface IDisplayRegionWindowProperties
	{
		bool IsAspectRatioLinked { get; set; }
		bool IsDimensionsLinked { get; set; }
		int CommandLineWindowNumber { get; set; }
		double DimensionsLinkedToAspectRatio { get; set; }
	}
}
