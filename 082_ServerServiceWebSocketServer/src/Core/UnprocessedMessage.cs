/*
 * Immutable pair of a message's root element name and its raw XML, waiting in the server queue.
 */
namespace Server.Service.WebSocketServer.Core
{
    public class UnprocessedMessage
    {
        public UnprocessedMessage(string messageType, string rawMessage)
        {
            MessageType = messageType;
            RawMessage = rawMessage;
        }

        public string MessageType { get; }
        public string RawMessage { get; }
    }
}
