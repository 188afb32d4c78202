/*
 * Maps a StreamingOperationException with code "100068" to the stream-operation error notification
 * from the injected IProviderNotification, passing the exception's SourceName. Any other code or
 * exception type returns null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class StreamOperationNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public StreamOperationNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(StreamingOperationException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The typed reference is kept to read SourceName for the notification.
            var ex = exception as StreamingOperationException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must be non-null because Equals is called on it; only an exact, ordinal
            // match selects the notification.
            if (errorcode.Equals("100068"))
            {
                return providerNotification.StreamOperationError(ex.SourceName);
            }

            return null;
        }
    }
}
