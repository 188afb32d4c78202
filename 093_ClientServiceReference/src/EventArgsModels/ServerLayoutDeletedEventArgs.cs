/*
 * Carries only a layout Guid to handlers, not the layout itself. Because Guid is a value type, the
 * id is never null.
 */
using System;

namespace Client.ServiceReference.EventArgsModels
{
    public class ServerLayoutDeletedEventArgs : EventArgs
    {
        public ServerLayoutDeletedEventArgs(Guid layoutId)
        {
            LayoutId = layoutId;
        }

        public Guid LayoutId { get; }
    }
}
