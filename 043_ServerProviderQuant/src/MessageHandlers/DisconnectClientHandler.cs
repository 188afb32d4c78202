/*
 * Handles the desktop-disconnected socket message by deserializing it once and passing the same
 * message object to two processors: first the source repository's desktop-disconnected step, then
 * the open-source repository's ClientDisconnect. Both receive the one deserialized instance rather
 * than separately parsed copies.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class DisconnectClientHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerialization;
        private readonly IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor;
        private readonly IQuantOpenSourceRepositoryMessageProcessor quantOpenSourceRepositoryMessageProcessor;

        public DisconnectClientHandler(IMessageSerialization messageSerialization,IQuantOpenSourceRepositoryMessageProcessor quantOpenSourceRepositoryMessageProcessor, IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor)
        {
            this.quantOpenSourceRepositoryMessageProcessor = quantOpenSourceRepositoryMessageProcessor;
            this.quantRepositoryMessageProcessor = quantRepositoryMessageProcessor;
            this.messageSerialization = messageSerialization;
        }

        public string MessageKey => "msgwcdesktopdisconnected";

        public void ProcessMessage(string rawMessage)
        {
            var msgWcDesktopDisconnected = messageSerialization.Deserialize<MsgWcDesktopDisconnected>(rawMessage);
            // Runs before ClientDisconnect, and nothing catches its exceptions, so if this call
            // throws, ClientDisconnect is skipped for that message.
            quantRepositoryMessageProcessor.ProcessQuantDesktopDisconnectedMessage(msgWcDesktopDisconnected);
            quantOpenSourceRepositoryMessageProcessor.ClientDisconnect(msgWcDesktopDisconnected);
        }
    }
}
