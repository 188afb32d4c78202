/*
 * Handler contract: a message key, plus processing of the raw message text.
 */
namespace Server.Service.WebSocketServer
{
    public interface ISocketMessageHandler
    {
        string MessageKey { get; }
        void ProcessMessage(string rawMessage);
    }
}
