namespace Server.Service.WebSocketServer.Core
{
    /// <summary>
    /// Takes the socket server's queue of received messages and hands each to its handlers
    /// </summary>
    public interface ISocketMessageProcessor
    {
    }
}
