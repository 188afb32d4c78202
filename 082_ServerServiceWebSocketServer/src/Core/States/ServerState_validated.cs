/*
 * Runs the session after an authorized connect. On entry it sends the sync, starts the heartbeat
 * and the lost-connection timer, and schedules the connected event on TickSystem. Keep-alives
 * extend the deadline, other messages are queued for ProcessQueue, and any message can be sent.
 * Errors or timeouts schedule the lost-connection event, drop the client and return to listening.
 */
using System.Xml.Linq;
using Fleck;
using WallControlMessaging.Messages;

namespace Server.Service.WebSocketServer.Core.States
{
    public class ServerState_validated : ServerStates
    {
        private readonly IWebSocketConnection connection;
        private readonly IInstanceSetup instanceSetup;

        public ServerState_validated(IWebSocketConnection connection, ISocketServer socketServer, IInstanceSetup instanceSetup)
            : base(socketServer)
        {
            this.connection = connection;
            this.instanceSetup = instanceSetup;
            Name = "Validated";
            MLog.Log(MLog.LogType.WC, "Entering " + Name + " state.");
        }

        public override void EnteredState()
        {
            Send(SocketServer.BuildSync());

            SocketServer.StartKeepAliveHeartbeat();
            SocketServer.StartLostConnectionTimer();

            TickSystem.AddToTick(SocketServer.RaiseConnectedValidatedEvent);
        }

        public override void OnNewConnection(IWebSocketConnection socket)
        {
            //connection is already setup.  Kill this new connection
            try
            {
                socket.Close();
            }
            catch { }
        }

        public override void OnMessage(string message)
        {
            string typeName = XElement.Parse(message).Name.LocalName;
            switch (typeName)
            {
                case "msgwckeepalive":
                    // Each keep-alive starts the lost-connection timer again, so the client stays
                    // connected as long as it keeps sending them.
                    SocketServer.StartLostConnectionTimer();
                    return;
                case "msgwcconnect":
                    MLog.LogError("Received '" + message + "' while validated. This is unexpected");
                    return;
            }

            // Keep-alives and connects return above, so only other types are logged and queued,
            // with the root element name as the entry's MessageType.
            MLog.Log(MLog.LogType.NwIn, message);
            SocketServer.UnprocessedMessages.Enqueue(
                new UnprocessedMessage(typeName, message)
                );

            // Draining is scheduled through TickSystem rather than run here under the socket lock.
            TickSystem.AddToTick(SocketServer.ProcessQueue);
        }

        public override void OnError()
        {
            // Scheduled before the state change; QuantSourceLauncher disposes its open launchers
            // when this event is raised.
            TickSystem.AddToTick(SocketServer.RaiseDisconnectedEvent);
            
            SocketServer.StopCurrentConnection();
            SocketServer.State = new ServerState_listening(SocketServer, instanceSetup);
            SocketServer.State.EnteredState();
        }

        public override void OnTimeout()
        {
            MLog.Log(MLog.LogType.WC, "Event 'OnTimeout' in state " + Name);

            TickSystem.AddToTick(SocketServer.RaiseDisconnectedEvent);
            
            SocketServer.StopCurrentConnection();
            SocketServer.State = new ServerState_listening(SocketServer, instanceSetup);
            SocketServer.State.EnteredState();
        }

        public override bool Send(WallControlMessage msg)
        {
            string xml = msg.GetAsXml();
            MLog.Log(MLog.LogType.NwOut, xml);
            connection.Send(xml);
            return true;
        }
    }
}
