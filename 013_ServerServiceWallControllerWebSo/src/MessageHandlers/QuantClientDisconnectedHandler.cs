/*
 * Handles desktop-disconnected messages. The raw text is deserialized, and a QuantDesktopClient is
 * rebuilt from the message's desktop id and UPN. The shared tracker then drops the matching entry,
 * so later source-list updates skip that desktop.
 */
using Core.Utility;
using Server.Domain.Models;
using Server.Service.WallController.WebSocketInterface.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Service.WallController.WebSocketInterface.MessageHandlers
{
    internal class QuantClientDisconnectedHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerializer;
        private readonly IQuantConnectionTracker quantConnectionTracker;

        
        public QuantClientDisconnectedHandler(IMessageSerialization messageSerializer, IQuantConnectionTracker quantConnectionTracker)
        {
            ValueGuard.ThrowIfNull(messageSerializer, nameof(messageSerializer));
            ValueGuard.ThrowIfNull(quantConnectionTracker, nameof(quantConnectionTracker));

            this.messageSerializer = messageSerializer;
            this.quantConnectionTracker = quantConnectionTracker;
        }

        public string MessageKey => "msgwcdesktopdisconnected";

        public void ProcessMessage(string rawMessage)
        {
            var message = messageSerializer.Deserialize<MsgWcDesktopDisconnected>(rawMessage);

            // A fresh instance is passed, so the tracker's list removal finds the stored entry
            // only through QuantDesktopClient's default equality; an unknown desktop is just
            // logged and otherwise ignored.
            quantConnectionTracker.RemoveDesktop(new QuantDesktopClient(message.DesktopId, message.Upn));
        }
    }
}
