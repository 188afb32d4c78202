/*
 * Handles the new-source-window socket message by deserializing the raw text into
 * MsgWcNewSourceWindow and handing it to the source repository processor's new-source step.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class NewSourceAvailableHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerialization;
        private readonly IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor;

        public NewSourceAvailableHandler(IMessageSerialization messageSerialization, IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor)
        {
            this.quantRepositoryMessageProcessor = quantRepositoryMessageProcessor;
            this.messageSerialization = messageSerialization;
        }

        public string MessageKey => "msgwcnewsourcewindow";

        public void ProcessMessage(string rawMessage)
        {
            var msgWcNewSourceWindow = messageSerialization.Deserialize<MsgWcNewSourceWindow>(rawMessage);
            // Nothing is filtered or validated here: every message that deserializes is forwarded,
            // and an exception from either call propagates to the caller.
            quantRepositoryMessageProcessor.ProcessQuantNewSourceMessage(msgWcNewSourceWindow);
        }
    }
}
