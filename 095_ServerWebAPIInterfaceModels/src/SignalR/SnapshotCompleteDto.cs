/*
 * Wraps the source snapshot that a completed snapshot produced.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class SnapshotCompleteDto
    {
        public SourceSnapshotDto SourceSnapshotDto { get; set; }
    }
}
