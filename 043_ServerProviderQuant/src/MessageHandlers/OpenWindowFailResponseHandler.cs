/*
 * Handles the failed source-window request by deserializing the raw text into
 * MsgWcRequestSourceWindowFailed and reporting it to the open-sources repository through
 * WindowFailedToOpen.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class OpenWindowFailResponseHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerializer;
        private readonly IQuantOpenSourcesRepository quantOpenSourcesRepository;

        public OpenWindowFailResponseHandler(IQuantOpenSourcesRepository quantOpenSourcesRepository, IMessageSerialization messageSerializer)
        {
            this.quantOpenSourcesRepository = quantOpenSourcesRepository;
            this.messageSerializer = messageSerializer;
        }

        public string MessageKey => "msgwcrequestsourcewindowfailed";
        public void ProcessMessage(string rawMessage) 
        {
            var msgWcRequestSourceWindowFailed = messageSerializer.Deserialize<MsgWcRequestSourceWindowFailed>(rawMessage);
            // Only forwards the failure, leaving any change to instance state to the repository;
            // an exception thrown here propagates uncaught.
            quantOpenSourcesRepository.WindowFailedToOpen(msgWcRequestSourceWindowFailed);
        }
    }
}
