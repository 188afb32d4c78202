/*
 * Converts a SourceSnapshotDto into a CroppingSnapshotModel when the argument is built, so
 * handlers read the domain model rather than the DTO. Unlike most of its siblings, this class does
 * not derive from EventArgs.
 */
using System.Drawing;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.EventArgsModels
{
    public class SnapshotCompleteEventArgs
    {
        public SnapshotCompleteEventArgs(SourceSnapshotDto snapshotDto)
        {
            // A null SourceSize yields Size(0, 0) instead of throwing. A null snapshotDto throws
            // here, because its members are read without a check.
            CroppingSnapshotModel = new CroppingSnapshotModel
            {
                SnapshotRequestId = snapshotDto.SnapshotRequestId,
                Snapshot = snapshotDto.Snapshot,
                SourceSize = new Size(snapshotDto.SourceSize?.Width ?? 0, snapshotDto.SourceSize?.Height ?? 0),
                SourceSnapshotError = snapshotDto.SourceSnapshotError,
            };
        }

        public CroppingSnapshotModel CroppingSnapshotModel { get; set; }
    }
}
