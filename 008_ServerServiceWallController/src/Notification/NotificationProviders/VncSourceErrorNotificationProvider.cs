/*
 * Maps a VncSourceErrorException to a general VNC error or a VNC password error, built by the
 * injected IProviderNotification from the exception's SourceAlias. The error code picks which one;
 * other codes and types give null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class VncSourceErrorNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public VncSourceErrorNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(VncSourceErrorException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The typed reference is kept so both notifications can receive SourceAlias.
            var ex = exception as VncSourceErrorException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must be non-null because Equals is called on it. "100038" gives the
            // general error and "100039" the password error.
            if (errorcode.Equals("100038"))
            {
                return providerNotification.VncError(ex.SourceAlias);
            }

            if (errorcode.Equals("100039"))
            {
                return providerNotification.VncPasswordError(ex.SourceAlias);
            }

            // A VncSourceErrorException with any other code produces no notification.
            return null;
        }
    }
}
