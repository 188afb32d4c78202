/*
 * Converts a ChildWallFailureException into one of three child-wall notifications from the
 * injected IProviderNotification. Each notification receives the exception's WallName. The error
 * code picks the notification; an unlisted code, or any other exception type, returns null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class ChildWallFailureNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public ChildWallFailureNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(ChildWallFailureException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The as-cast gives null for a null exception or another type, and that is reported as
            // no notification.
            var ex = exception as ChildWallFailureException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must be non-null because Equals is invoked on it. Matching is exact and
            // ordinal, e.g. "100022" picks the copy-failed notification.
            if (errorcode.Equals("100021"))
            {
                return providerNotification.ChildWallDuplicateName(ex.WallName);
            }

            if (errorcode.Equals("100022"))
            {
                return providerNotification.ChildWallCopyFailed(ex.WallName);
            }

            if (errorcode.Equals("100023"))
            {
                return providerNotification.ChildWallUnknownFailure(ex.WallName);
            }

            // A ChildWallFailureException with a code other than "100021", "100022" or "100023"
            // gets no notification.
            return null;
        }
    }
}
