/*
 * Carries only a wall Guid to handlers. The Guid is a value type and never null.
 */
using System;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallDeletedEventArgs : EventArgs
    {
        public WallDeletedEventArgs(Guid wallId)
        {
            WallId = wallId;
        }

        public Guid WallId { get; }
    }
}
