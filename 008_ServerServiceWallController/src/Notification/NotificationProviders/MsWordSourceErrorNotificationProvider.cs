/*
 * Returns the MS Word error notification from the injected IProviderNotification for any
 * MsWordSourceErrorException, passing the exception's SourceAlias. Other exception types give
 * null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class MsWordSourceErrorNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public MsWordSourceErrorNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(MsWordSourceErrorException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The as-cast is the only filter, so a null exception or another type ends in null.
            var ex = exception as MsWordSourceErrorException;
            if (ex == null)
            {
                return null;
            }

            // No error code is checked, so every MsWordSourceErrorException gets this
            // notification, and a null errorcode does no harm here.
            return providerNotification.MsWordError(ex.SourceAlias);
        }
    }
}
