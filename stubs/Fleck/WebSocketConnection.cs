// Stand-in for the Fleck package (not served here): a connection over a websocket-sharp session,
// raising the callbacks the caller set and sending text frames on it.
using System;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Fleck
{
    internal class WebSocketConnection : IWebSocketConnection, IWebSocketConnectionInfo
    {
        public WebSocketConnection()
        {
            this.Session = new WebSocketSession(this);
        }

        public Action OnOpen { get; set; }

        public Action OnClose { get; set; }

        public Action<string> OnMessage { get; set; }

        public Action<Exception> OnError { get; set; }

        public IWebSocketConnectionInfo ConnectionInfo => this;

        public string ClientIpAddress => this.Session.UserEndPoint.Address.ToString();

        public int ClientPort => this.Session.UserEndPoint.Port;

        internal WebSocketSession Session { get; }

        public void Send(string message)
        {
            this.Session.SendText(message);
        }

        public void Close()
        {
            this.Session.Close();
        }

        internal class WebSocketSession : WebSocketBehavior
        {
            private readonly WebSocketConnection connection;

            public WebSocketSession(WebSocketConnection connection)
            {
                this.connection = connection;
            }

            public System.Net.IPEndPoint UserEndPoint => this.Context.UserEndPoint;

            public void SendText(string message)
            {
                this.Send(message);
            }

            public void Close()
            {
                this.Sessions.CloseSession(this.ID);
            }

            protected override void OnOpen()
            {
                this.connection.OnOpen?.Invoke();
            }

            protected override void OnClose(CloseEventArgs e)
            {
                this.connection.OnClose?.Invoke();
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                if (e.IsText)
                {
                    this.connection.OnMessage?.Invoke(e.Data);
                }
            }

            protected override void OnError(ErrorEventArgs e)
            {
                this.connection.OnError?.Invoke(e.Exception ?? new Exception(e.Message));
            }
        }
    }
}
