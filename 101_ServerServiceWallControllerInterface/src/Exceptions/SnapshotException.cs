using System;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.Service.WallController.Interface.Exceptions
{
    public class SnapshotException : Exception
    {
        public SnapshotException(string message, SourceSnapshotError sourceSnapshotError)
            : base(message)
        {
            this.SourceSnapshotError = sourceSnapshotError;
        }

        public SnapshotException(string message, Exception innerException, SourceSnapshotError sourceSnapshotError)
            : base(message, innerException)
        {
            this.SourceSnapshotError = sourceSnapshotError;
        }

        public SourceSnapshotError SourceSnapshotError { get; }
    }
}
