/*
 * Handles the close-window message by deserializing MsgWcCloseWindow and telling the open-sources
 * repository through WindowHasBeenClosed.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class QuantClosedWindowHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerializer;
        private readonly IQuantOpenSourcesRepository quantOpenSourcesRepository;

        public QuantClosedWindowHandler(IQuantOpenSourcesRepository quantOpenSourcesRepository, IMessageSerialization messageSerializer)
        {
            this.quantOpenSourcesRepository = quantOpenSourcesRepository;
            this.messageSerializer = messageSerializer;
        }
        public string MessageKey => "msgwcclosewindow";
        public void ProcessMessage(string rawMessage)
        {
            var closeWindow = messageSerializer.Deserialize<MsgWcCloseWindow>(rawMessage);
            // Forwarded as is, with no check here that the window is known; what happens for an
            // unknown window is up to the repository, and its exceptions propagate.
            quantOpenSourcesRepository.WindowHasBeenClosed(closeWindow);
        }
    }
}
