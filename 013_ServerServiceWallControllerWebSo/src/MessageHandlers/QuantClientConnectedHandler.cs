/*
 * Handles desktop-connected messages from the wall-control socket. The raw text is deserialized
 * into a connect message. Its desktop id and UPN are wrapped in a QuantDesktopClient and handed to
 * the shared connection tracker, which records the desktop and sends it the current source list.
 */
using Core.Utility;
using Server.Domain.Models;
using Server.Service.WallController.WebSocketInterface.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Service.WallController.WebSocketInterface.MessageHandlers
{
    internal class QuantClientConnectedHandler :ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerializer;
        private readonly IQuantConnectionTracker quantConnectionTracker;


        public QuantClientConnectedHandler(IMessageSerialization messageSerializer, IQuantConnectionTracker quantConnectionTracker)
        {
            ValueGuard.ThrowIfNull(messageSerializer, nameof(messageSerializer));
            ValueGuard.ThrowIfNull(quantConnectionTracker, nameof(quantConnectionTracker));

            this.messageSerializer = messageSerializer;
            this.quantConnectionTracker = quantConnectionTracker;
        }

        /// <summary>
        /// Fixed lowercase key naming the connect message type this handler accepts; the disconnect
        /// handler uses the matching "disconnected" key.
        /// </summary>
        public string MessageKey => "msgwcdesktopconnected";

        public void ProcessMessage(string rawMessage)
        {
            // Deserialization errors are not caught here and propagate to whoever called
            // ProcessMessage.
            var message = messageSerializer.Deserialize<MsgWcDesktopConnected>(rawMessage);

            quantConnectionTracker.AddDesktop(new QuantDesktopClient(message.DesktopId, message.Upn));
        }
    }
}
