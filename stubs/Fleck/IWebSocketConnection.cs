// Stand-in for the Fleck package (not served here): one client's connection, as its callers use it.
using System;

namespace Fleck
{
    public interface IWebSocketConnection
    {
        Action OnOpen { get; set; }

        Action OnClose { get; set; }

        Action<string> OnMessage { get; set; }

        Action<Exception> OnError { get; set; }

        IWebSocketConnectionInfo ConnectionInfo { get; }

        void Send(string message);

        void Close();
    }

    public interface IWebSocketConnectionInfo
    {
        string ClientIpAddress { get; }

        int ClientPort { get; }
    }
}
