/*
 * Exposes connected-and-validated and lost-connection events, with a method that raises each one.
 */
using System;

namespace Server.Service.WebSocketServer.Core
{
    public interface ISocketServerEventProvider
    {
        event EventHandler OnConnectedAndValidated;
        event EventHandler OnLostConnection;
        void RaiseOnConnectedAndValidatedEvent();
        void RaiseOnLostConnectionEvent();
    }
}
