/*
 * Maps an InvalidSourceOperationException to one of five notifications from the injected
 * IProviderNotification, all built without arguments from the exception. Six codes are recognised,
 * because two of them share a notification. The first matching code wins; other codes and types
 * give null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class InvalidSourceOperationNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public InvalidSourceOperationNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(InvalidSourceOperationException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // Only the runtime type matters. None of the exception's data reaches the
            // notification.
            if (!(exception is InvalidSourceOperationException))
            {
                return null;
            }

            // errorcode must not be null, since Equals is called on it.
            if (errorcode.Equals("100034"))
            {
                return providerNotification.SourceInstanceNotFoundFailure();
            }

            if (errorcode.Equals("100048"))
            {
                return providerNotification.FrameCourseResizeToSmallNotification();
            }

            // Same notification as "100048": both codes produce the frame resize-too-small
            // message.
            if (errorcode.Equals("100050"))
            {
                return providerNotification.FrameCourseResizeToSmallNotification();
            }

            if (errorcode.Equals("100049"))
            {
                return providerNotification.FrameLargerThanWallNotification();
            }

            if (errorcode.Equals("100051"))
            {
                return providerNotification.LayoutIsOpeningNotification();
            }

            if (errorcode.Equals("100056"))
            {
                return providerNotification.InvalidWindowIdNotification();
            }

            // Reached for any code not listed above.
            return null;
        }
    }
}
