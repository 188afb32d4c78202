/*
 * Base for the listening, connected and validated states. Each state holds the socket server it
 * acts on and must handle entry, new sockets, messages, errors, timeouts and sends.
 */
namespace Server.Service.WebSocketServer.Core.States
{
    public abstract class ServerStates
    {
        public string Name { get; set; }

        protected ISocketServer SocketServer { get; }

        protected ServerStates(ISocketServer socketServer)
        {
            SocketServer = socketServer;
        }

        public abstract void EnteredState();
        public abstract void OnNewConnection(Fleck.IWebSocketConnection socket);
        public abstract void OnMessage(string message);
        public abstract void OnError();
        public abstract void OnTimeout();
        public abstract bool Send(WallControlMessaging.Messages.WallControlMessage msg);

        /// <summary>
        /// Queues the message and schedules ProcessQueue through TickSystem.AddOnceInThisTick.
        /// </summary>
        protected void AddToUnprocessedMessages(string messageType, string message)
        {
            SocketServer.UnprocessedMessages.Enqueue(
                new UnprocessedMessage(messageType, message)
                );

            TickSystem.AddOnceInThisTick(SocketServer.ProcessQueue);
        }
    }
}
