/*
 * Handles the update-source-window message by deserializing MsgWcUpdateSourceWindow and handing it
 * to the source repository processor's update step.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class UpdateSourceWindowHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerialization;
        private readonly IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor;

        public UpdateSourceWindowHandler(IMessageSerialization messageSerialization, IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor)
        {
            this.messageSerialization = messageSerialization;
            this.quantRepositoryMessageProcessor = quantRepositoryMessageProcessor;
        }

        public string MessageKey => "msgwcupdatesourcewindow";

        public void ProcessMessage(string rawMessage)
        {
            var msgWcUpdateSourceWindow = messageSerialization.Deserialize<MsgWcUpdateSourceWindow>(rawMessage);
            // Follows the same shape as the new-source and delete handlers: one deserialize, one
            // forward, no state kept between calls, and any exception from either call reaches the
            // caller.
            quantRepositoryMessageProcessor.ProcessQuantUpdateSourceMessage(msgWcUpdateSourceWindow);
        }
    }
}
