/*
 * Handles a client that has opened a socket but has not yet sent a connect message. The
 * lost-connection timer runs from entry, extra sockets are closed, and only a msgwcconnect moves
 * things on. An authorized connect switches to the validated state; otherwise the connection is
 * dropped and listening resumes. Errors and timeouts also drop the client and return to listening.
 */
using Fleck;
using WallControlMessaging;
using Server.Domain.Models;
using WallControlMessaging.Messages;
using System.Xml.Linq;

namespace Server.Service.WebSocketServer.Core.States
{
    public class ServerState_connected : ServerStates
    {
        private readonly IWebSocketConnection connection;
        private readonly IInstanceSetup instanceSetup;
        private readonly MessageSerialization messageSerializer = new MessageSerialization();

        public ServerState_connected(IWebSocketConnection connection, ISocketServer socketServer, IInstanceSetup instanceSetup)
            : base(socketServer)
        {
            this.connection = connection;
            this.instanceSetup = instanceSetup;
            Name = "Connected";
            MLog.Log(MLog.LogType.WC, "Entering " + Name + " state.");
        }

        public override void EnteredState()
        {
            SocketServer.StartLostConnectionTimer();
        }
        
        public override void OnNewConnection(IWebSocketConnection socket)
        {
            try
            {
                socket.Close();
            }
            catch { }
        }

        public override void OnMessage(string message)
        {
            // The message type is the root element's local name, so "<msgwcconnect .../>" gives
            // msgwcconnect; text that is not XML throws here.
            var typeName = XElement.Parse(message).Name.LocalName;
            MLog.Log(MLog.LogType.NwIn, message);
            switch (typeName)
            {
                case "msgwcconnect":
                    MsgWcConnect msg = messageSerializer.Deserialize<MsgWcConnect>(message);
                    if (SocketServer.IsAAuthorized(msg))
                    {
                        // The same connection object carries over, and the validated state's
                        // EnteredState sends the sync and starts the heartbeat.
                        SocketServer.State = new ServerState_validated(connection, SocketServer, instanceSetup);
                        SocketServer.State.EnteredState();
                    }
                    else
                    {
                        // Closed before the state change, so listening starts with no current
                        // connection.
                        SocketServer.StopCurrentConnection();
                        SocketServer.State = new ServerState_listening(SocketServer, instanceSetup);
                        SocketServer.State.EnteredState();
                    }
                    return;
                default:
                    MLog.LogError("Unexpecte message: msg=" + message);
                    return;
            }
        }

        public override void OnError()
        {
            SocketServer.StopCurrentConnection();
            SocketServer.State = new ServerState_listening(SocketServer, instanceSetup);
            SocketServer.State.EnteredState();
        }

        public override void OnTimeout()
        {
            MLog.Log(MLog.LogType.WC, "Event 'OnTimeout' in state " + Name);
            SocketServer.StopCurrentConnection();
            SocketServer.State = new ServerState_listening(SocketServer, instanceSetup);
            SocketServer.State.EnteredState();
        }

        /// <summary>
        /// Only the sync message may go out before validation; any other message returns false, and
        /// TrySend logs that.
        /// </summary>
        public override bool Send(WallControlMessage msg)
        {
            if (typeof(MsgWcSync) == msg.GetType())
            {
                string xml = msg.GetAsXml();
                MLog.Log(MLog.LogType.NwOut, xml);
                connection.Send(xml);
                return true;
            }
            return false;
        }
    }
}
