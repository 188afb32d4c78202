/*
 * Data-free event arguments; the event itself signals that the server cache was cleared.
 */
namespace Client.Core.Interface.Models
{
    using System;

    public class ServerCacheClearedEventArgs : EventArgs
    {
    }
}
