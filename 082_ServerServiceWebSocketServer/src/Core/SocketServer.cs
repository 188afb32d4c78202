/*
 * Hosts a Fleck WebSocket server for one client and passes every socket event, timer expiry and
 * send to the current ServerStates object under one lock. The lock, both timers, the current
 * connection and the disposing flag are static, so every SocketServer instance shares them.
 * InitStart enters the listening state, which calls Listen, and Listen wires the Fleck callbacks
 * to the private handlers. The validated state starts the heartbeat and lost-connection timer,
 * queues incoming messages for ProcessQueue, and raises the connection events through TickSystem.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Diagnostics.Logging;
using Server.Service.WebSocketServer.Core.States;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core
{
    public class SocketServer : ISocketServer
    {
        /// <summary>
        /// Sent to the client in the sync message and used as the period between keep-alive sends.
        /// </summary>
        private static readonly double KEEP_ALIVE_INTERVAL_MS = 2000;
        /// <summary>
        /// Also sent in the sync message; each StartLostConnectionTimer call starts the timer again
        /// with this length.
        /// </summary>
        private static readonly double LOST_CONNECTION_TIMEOUT_MS = 999999;
        private static readonly object _lock = new object();
        private static readonly MTimer _keepAliveTimer = new MTimer();
        private static readonly MTimer _lostConnectionTimer = new MTimer();
        /// <summary>
        /// Serialized once and reused for every heartbeat.
        /// </summary>
        private static readonly string _keepAliveMessage = new MsgWcKeepAlive().GetAsXml();
        private readonly IInstanceSetup instanceSetup;
        private static Fleck.IWebSocketConnection _connection;
        /// <summary>
        /// Once set, timer callbacks, socket closes and heartbeats return early, and further
        /// Dispose calls do nothing.
        /// </summary>
        private static bool _isDisposing;

        public Fleck.WebSocketServer Socket { get; set; }
        public ServerStates State { get; set; }
        public ConcurrentQueue<UnprocessedMessage> UnprocessedMessages { get; }

        public SocketServer(IInstanceSetup instanceSetup)
        {
            this.instanceSetup = instanceSetup;
            UnprocessedMessages = new ConcurrentQueue<UnprocessedMessage>();
        }

        public void InitStart()
        {
            State = new ServerState_listening(this, instanceSetup);
            State.EnteredState();
        }

        /// <summary>
        /// The flag makes a second call do nothing. Both timers are cancelled before the connection
        /// and the Fleck server are closed.
        /// </summary>
        public void Dispose()
        {
            lock (_lock)
            {
                if (_isDisposing)
                    return;
                _isDisposing = true;
                _keepAliveTimer.Cancel();
                _lostConnectionTimer.Cancel();
                StopCurrentConnection();
                Socket?.Dispose();
            }
        }

        private void OnOpen(Fleck.IWebSocketConnection socket)
        {
            lock (_lock)
            {
                State.OnNewConnection(socket);
            }
        }

        private void OnError(Exception exception)
        {
            NativeDiagnostics.Exception(exception, "OnError");
            lock (_lock)
            {
                State.OnError();
            }
        }

        /// <summary>
        /// Closes of sockets other than the current one are ignored. The connected and validated
        /// states close extra incoming sockets, and without this check those closes would tear down
        /// the active client. With no current connection the state's OnError runs, and the
        /// listening state ignores it.
        /// </summary>
        private void OnClose(Fleck.IWebSocketConnection socket)
        {
            lock (_lock)
            {
                MLog.Log(MLog.LogType.WC, "Close connection to " + socket.ConnectionInfo.ClientIpAddress + ":" + socket.ConnectionInfo.ClientPort);
                if (_isDisposing || (_connection != null && socket != _connection))
                    return;
                State.OnError();
            }
        }

        private void OnMessage(Fleck.IWebSocketConnection socket, string message)
        {
            lock (_lock)
            {
                State.OnMessage(message);
            }
        }

        /// <summary>
        /// Sends one heartbeat and starts the timer again for the next, so beats repeat every 2000
        /// ms until the timer is cancelled or disposal begins. A failed send, including one with no
        /// current connection, is only logged.
        /// </summary>
        private void SendKeepAliveMessage()
        {
            lock (_lock)
            {
                if (_isDisposing)
                    return;
                try
                {
                    _connection.Send(_keepAliveMessage);
                }
                catch
                {
                    MLog.LogWarning("Error sending keep alive message");
                }
                _keepAliveTimer.Start(KEEP_ALIVE_INTERVAL_MS, SendKeepAliveMessage);
            }
        }

        public void StartKeepAliveHeartbeat()
        {
            lock (_lock)
            {
                SendKeepAliveMessage();
            }
        }

        public void StopKeepAliveHeartbeat()
        {
            lock (_lock)
            {
                MLog.Log(MLog.LogType.WC, "Stopping keep alive timer");
                _keepAliveTimer.Cancel();
            }
        }

        public void StartLostConnectionTimer()
        {
            lock (_lock)
            {
                _lostConnectionTimer.Start(LOST_CONNECTION_TIMEOUT_MS, LostConnection_timeout);
            }
        }

        /// <summary>
        /// In the connected or validated state, a timer expiry drops the client and returns the
        /// server to listening.
        /// </summary>
        private void LostConnection_timeout()
        {
            lock (_lock)
            {
                if (_isDisposing)
                    return;
                State.OnTimeout();
            }
        }

        public void StopLostConnectionTimer()
        {
            lock (_lock)
            {
                MLog.Log(MLog.LogType.WC, "Stopping lost connection timer");
                _lostConnectionTimer.Cancel();
            }
        }

        /// <summary>
        /// Only records the connection. The listening state calls this before it switches to
        /// connected.
        /// </summary>
        public void NewConnection(Fleck.IWebSocketConnection conn)
        {
            _connection = conn;
        }

        /// <summary>
        /// Since there is only one client supported, do not maintain instanceId's
        /// </summary>
        public MsgWcSync BuildSync()
        {
            // Carries the heartbeat interval, the lost-connection timeout, WcId and this process
            // id to the client.
            return new MsgWcSync(KEEP_ALIVE_INTERVAL_MS, LOST_CONNECTION_TIMEOUT_MS, instanceSetup.WcId, System.Diagnostics.Process.GetCurrentProcess().Id);
        }

        public void StopCurrentConnection()
        {
            try
            {
                // Exceptions from Close are swallowed, so the state changes that follow in the
                // callers still happen.
                _connection?.Close();
                _connection = null;
            }
            catch
            { }
        }

        /// <summary>
        /// Accepts every connect message, so any msgwcconnect moves a connected client to the
        /// validated state.
        /// </summary>
        public bool IsAAuthorized(MsgWcConnect msg)
        {
            return true;
        }

        /// <summary>
        /// Socket must be set before this call; the listening state creates Socket and then calls
        /// this.
        /// </summary>
        public void Listen()
        {
            Socket.Start(socket =>
            {
                socket.OnOpen = () =>
                {
                    OnOpen(socket);
                };
                socket.OnClose = () =>
                {
                    OnClose(socket);
                };
                socket.OnMessage = message =>
                {
                    // Message handling runs on a task so the Fleck callback returns at once; the
                    // lock in OnMessage orders the handling with the other events.
                    Task.Run(() =>
                    {
                        OnMessage(socket, message);
                    });
                };
                socket.OnError = OnError;
            });
        }

        /// <summary>
        /// Must be set before a validated message is queued, because ProcessQueue invokes it
        /// without a null check.
        /// </summary>
        public Action<ConcurrentQueue<UnprocessedMessage>> ProcessQueueAction { private get; set; }

        public void ProcessQueue()
        {
            ProcessQueueAction(UnprocessedMessages);
        }

        public bool TrySend(WallControlMessage msg)
        {
            lock (_lock)
            {
                // The listening state returns false, the connected state sends only sync messages,
                // and the validated state sends anything.
                bool ret = State.Send(msg);
                if (!ret)
                {
                    NativeDiagnostics.Log("Socket message failed to send - msg");
                }
                return ret;
            }
        }

        public event EventHandler OnConnectedAndValidated;

        public event EventHandler OnLostConnection;

        /// <summary>
        /// The validated state registers this with TickSystem, and it removes that registration
        /// before raising the event.
        /// </summary>
        public void RaiseConnectedValidatedEvent()
        {
            TickSystem.RemoveFromTick(RaiseConnectedValidatedEvent);
            OnConnectedAndValidated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Registered by the validated state's OnError and OnTimeout. QuantSourceLauncher.Init
        /// subscribes to the event it raises.
        /// </summary>
        public void RaiseDisconnectedEvent()
        {
            TickSystem.RemoveFromTick(RaiseDisconnectedEvent);
            OnLostConnection?.Invoke(this, EventArgs.Empty);
        }
    }
}
