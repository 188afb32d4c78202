/*
 * Handles the delete-source-window message by deserializing MsgWcDeleteSourceWindow and passing it
 * to the source repository processor's delete step.
 */
using Server.Provider.Quant.Services;
using Server.Service.WebSocketServer;
using WallControlMessaging;
using WallControlMessaging.Messages;

namespace Server.Provider.Quant.MessageHandlers
{
    public class SourceDeletedHandler : ISocketMessageHandler
    {
        private readonly IMessageSerialization messageSerialization;
        private readonly IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor;

        public SourceDeletedHandler(IMessageSerialization messageSerialization, IQuantRepositoryMessageProcessor quantRepositoryMessageProcessor)
        {
            this.messageSerialization = messageSerialization;
            this.quantRepositoryMessageProcessor = quantRepositoryMessageProcessor;
        }

        public string MessageKey => "msgwcdeletesourcewindow";

        public void ProcessMessage(string rawMessage)
        {
            var deletedSource = messageSerialization.Deserialize<MsgWcDeleteSourceWindow>(rawMessage);
            // Goes to the source repository processor rather than the open-sources repository, so
            // this handler touches no open instance directly; any effect on them depends on that
            // processor.
            quantRepositoryMessageProcessor.ProcessQuantDeleteSourceMessage(deletedSource);
        }
    }
}
