/*
 * Pairs raw snapshot bytes with the size of their source.
 */
using System.Drawing;

namespace Server.Domain.Models
{
    public class CroppingSnapshotModel
    {
        public Size SourceSize { get; set; }

        public byte[] Snapshot { get; set; }
    }
}
