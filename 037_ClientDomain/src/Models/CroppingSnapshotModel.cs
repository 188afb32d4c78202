/*
 * Holds the reply to one snapshot request: its id, the source size, the image bytes and an error
 * value.
 */
namespace Client.Domain.Models
{
    using System;
    using System.Drawing;

    using Client.Domain.Enums;

    public class CroppingSnapshotModel
    {
        public Guid SnapshotRequestId { get; set; }

        public Size SourceSize { get; set; }

        public byte[] Snapshot { get; set; }

        public SourceSnapshotError SourceSnapshotError { get; set; }
    }
}
