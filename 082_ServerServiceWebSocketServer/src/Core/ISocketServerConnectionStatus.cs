using System;
using System.Collections.Concurrent;
using Server.Service.WebSocketServer.Core.States;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core
{
    /// <summary>
    /// Event triggers when the server has a valid connection handshake
    /// with a client since instantiating this object.
    /// </summary>
    public interface ISocketServerConnectionStatus
    {
        event EventHandler OnConnectedAndValidated;
        event EventHandler OnLostConnection;
    }
}
