using System.Net;

namespace WallControl.Telnet.Server
{
    public enum ClientState
    {
        NotLogged = 0,
        Logging = 1,
        LoggedIn = 2
    }
    public class Client
    {
        public Client(IPEndPoint remoteEndPoint, System.DateTime connectedAt, ClientState clientState)
        {
            RemoteEndPoint = remoteEndPoint;
            ConnectedAt = connectedAt;
            ClientState = clientState;
        }

        public string CommandIssued { get; set; }
        public IPEndPoint RemoteEndPoint { get; set; }
        public System.DateTime ConnectedAt { get; set; }
        public ClientState ClientState { get; set; }
    }
}
