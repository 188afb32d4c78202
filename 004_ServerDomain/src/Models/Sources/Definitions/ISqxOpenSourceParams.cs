/*
 * Adds a playback rate and a start time, held as a long, to the open-source parameters.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	public interface ISqxOpenSourceParams : IOpenSourceParams
	{
		double Rate { get; set; }
		long StartTime { get; set; }
	}
}
