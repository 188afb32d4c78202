/*
 * Carries a playback rate and a start time for opening an SQX source.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    public class SqxOpenSourceParams : ISqxOpenSourceParams
    {
        public double Rate { get; set; }

        public long StartTime { get; set; }
    }
}
