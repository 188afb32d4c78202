/*
 * Contract for the single-client WebSocket server whose current ServerStates object decides how
 * connections, messages, errors, timeouts and sends are handled. States swap themselves in through
 * State and call back into the heartbeat, lost-connection timer, connection and event methods.
 * Messages received after validation go into UnprocessedMessages and are drained by ProcessQueue
 * through ProcessQueueAction.
 */
using System;
using System.Collections.Concurrent;
using Server.Service.WebSocketServer.Core.States;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core
{
    public interface ISocketServer : ISocketServerConnectionStatus
    {
        ServerStates State { get; set; }
        Fleck.WebSocketServer Socket { get; set; }
        ConcurrentQueue<UnprocessedMessage> UnprocessedMessages { get; }
        Action<ConcurrentQueue<UnprocessedMessage>> ProcessQueueAction { set; }

        void InitStart();
        void Dispose();
        void StartKeepAliveHeartbeat();
        void StopKeepAliveHeartbeat();
        void StartLostConnectionTimer();
        void StopLostConnectionTimer();
        void NewConnection(Fleck.IWebSocketConnection conn);
        MsgWcSync BuildSync();
        void StopCurrentConnection();
        bool IsAAuthorized(MsgWcConnect msg);
        void Listen();
        void ProcessQueue();
        bool TrySend(WallControlMessage msg);
        void RaiseConnectedValidatedEvent();
        void RaiseDisconnectedEvent();
    }
}
