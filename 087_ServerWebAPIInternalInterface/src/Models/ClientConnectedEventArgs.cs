/*
 * Event data for ClientConnected, carrying only the SignalR connection id that has just connected.
 */
using System;

namespace Server.WebAPI.InternalInterface.Models
{
    public class ClientConnectedEventArgs : EventArgs
    {
        public ClientConnectedEventArgs(string connectionId)
        {
            ConnectionId = connectionId;
        }

        public string ConnectionId { get; }
    }
}
