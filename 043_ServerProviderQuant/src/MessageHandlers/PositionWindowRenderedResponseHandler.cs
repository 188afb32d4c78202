/*
 * Handles the position-window-rendered response by turning the raw message into
 * MsgWcResponsePositionWindowRendered and passing it to the open-sources repository's
 * ProcessPositionWindowRenderedResponse.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class PositionWindowRenderedResponseHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerializer;
        private readonly IQuantOpenSourcesRepository quantOpenSourcesRepository;

        public PositionWindowRenderedResponseHandler(IQuantOpenSourcesRepository quantOpenSourcesRepository, IMessageSerialization messageSerializer)
        {
            this.quantOpenSourcesRepository = quantOpenSourcesRepository;
            this.messageSerializer = messageSerializer;
        }
        public string MessageKey => "msgwcresponsepositionwindowrendered";
        public void ProcessMessage(string rawMessage)
        {
            var msgWcResponsePositionWindowRendered = messageSerializer.Deserialize<MsgWcResponsePositionWindowRendered>(rawMessage);
            // The handler keeps no state beyond its two dependencies, so each call stands alone
            // and one instance can process any number of responses in turn.
            quantOpenSourcesRepository.ProcessPositionWindowRenderedResponse(msgWcResponsePositionWindowRendered);
        }
    }
}
