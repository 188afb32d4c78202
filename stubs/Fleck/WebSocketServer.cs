// Stand-in for the Fleck package (not served here): a WebSocket server on the location it is given,
// handed on to websocket-sharp (WebSocketSharp-netstandard), which does the handshake and framing.
// Each client that connects to the root path gets a connection that the Start callback wires up.
using System;

namespace Fleck
{
    public class WebSocketServer : IDisposable
    {
        private readonly WebSocketSharp.Server.WebSocketServer server;

        public WebSocketServer(string location)
        {
            this.server = new WebSocketSharp.Server.WebSocketServer(location);
        }

        public void Start(Action<IWebSocketConnection> config)
        {
            this.server.AddWebSocketService("/", () =>
            {
                var connection = new WebSocketConnection();
                config(connection);
                return connection.Session;
            });
            this.server.Start();
        }

        public void Dispose()
        {
            if (this.server.IsListening)
            {
                this.server.Stop();
            }
        }
    }
}
