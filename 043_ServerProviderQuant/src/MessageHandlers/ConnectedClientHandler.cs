/*
 * Handles the desktop-connected socket message by deserializing the raw text into
 * MsgWcDesktopConnected and passing it to the open-sources repository's ClientConnect.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class ConnectedClientHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerializer;
        private readonly IQuantOpenSourcesRepository quantOpenSourcesRepository;

        public ConnectedClientHandler(IQuantOpenSourcesRepository quantOpenSourcesRepository, IMessageSerialization messageSerializer)
        {
            this.quantOpenSourcesRepository = quantOpenSourcesRepository;
            this.messageSerializer = messageSerializer;
        }

        public string MessageKey => "msgwcdesktopconnected";

        /// <summary>
        /// Does no checking of its own, and nothing is caught, so an exception from Deserialize or
        /// from ClientConnect propagates to whoever called ProcessMessage.
        /// </summary>
        public void ProcessMessage(string rawMessage)
        {
            var msgWcDesktopConnected = messageSerializer.Deserialize<MsgWcDesktopConnected>(rawMessage);
            quantOpenSourcesRepository.ClientConnect(msgWcDesktopConnected);
        }
    }
}
