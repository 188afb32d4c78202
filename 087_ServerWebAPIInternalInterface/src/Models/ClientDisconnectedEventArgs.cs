/*
 * Event data for ClientDisconnected, carrying only the SignalR connection id that has just gone.
 */
using System;

namespace Server.WebAPI.InternalInterface.Models
{
    public class ClientDisconnectedEventArgs : EventArgs
    {
        public ClientDisconnectedEventArgs(string connectionId)
        {
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; }
    }
}
