using System;
using System.Runtime.Serialization;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Primitives;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// WebAPI Data Transfer Object. Holds a snapshot of a video mixer source together the width and height of the source at the time of the snapshot was taken.
    /// </summary>
    [DataContract]
    public class SourceSnapshotDto
    {
        /// <summary>
        /// Gets or sets the Snapshot Request Id.
        /// </summary>
        [DataMember(Name = "SnapshotRequestId")]
        public Guid SnapshotRequestId { get; set; }

        /// <summary>
        /// Gets or sets the size of the source at the time the snapshot was taken.
        /// </summary>
        [DataMember(Name = "SourceSize")]
        [IsNotNull]
        public SizeDto SourceSize { get; set; }

        /// <summary>
        /// Gets or sets the snapsnot image.
        /// </summary>
        [DataMember(Name = "Snapshot")]
        [IsNotNull]
        public byte[] Snapshot { get; set; }

        /// <summary>
        /// Gets or sets the snapshot error.
        /// </summary>
        [DataMember(Name = "SourceSnapshotError")]
        [IsNotNull]
        public SourceSnapshotError SourceSnapshotError { get; set; }
    }
}
