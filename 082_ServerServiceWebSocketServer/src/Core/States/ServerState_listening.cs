using Diagnostics.Logging;
using Fleck;

namespace Server.Service.WebSocketServer.Core.States
{
    public class ServerState_listening : ServerStates
    {
        private readonly IInstanceSetup instanceSetup;

        public ServerState_listening(ISocketServer socketServer, IInstanceSetup instanceSetup)
            : base(socketServer)
        {
            this.instanceSetup = instanceSetup;
            Name = "Listening";
            MLog.Log(MLog.LogType.WC, "Entering " + Name + " state.");
        }

        public override void EnteredState()
        {
            // A previous server exists when returning from the connected or validated state, and
            // it is disposed before a new one is bound to the same port.
            if (SocketServer.Socket != null)
            {
                try
                {
                    SocketServer.Socket.Dispose();
                }
                catch { }
            }

            // sets the socket port based on instance
            NativeDiagnostics.Log($"Setting quant web socket port - using port: {instanceSetup.Port}");
            SocketServer.Socket = new Fleck.WebSocketServer("ws://127.0.0.1:" + instanceSetup.Port);

            // start listening for connections 
            SocketServer.Listen();
            
            // Cancelled here so that no heartbeat or timeout from the dropped client fires in this
            // state.
            SocketServer.StopKeepAliveHeartbeat();
            SocketServer.StopLostConnectionTimer();
        }

        public override void OnNewConnection(IWebSocketConnection socket)
        {
            SocketServer.NewConnection(socket);
            SocketServer.State = new ServerState_connected(socket, SocketServer, instanceSetup);
            SocketServer.State.EnteredState();
        }

        public override void OnMessage(string message)
        {
            //do nothing unknown client
        }

        public override void OnTimeout()
        {
            //do nothing unknown client
        }

        public override void OnError()
        {
            //do nothing unknown client
        }

        public override bool Send(WallControlMessaging.Messages.WallControlMessage msg)
        {
            return false;
        }
    }
}
