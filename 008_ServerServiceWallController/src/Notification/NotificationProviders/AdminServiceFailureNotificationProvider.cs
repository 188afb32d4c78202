/*
 * Maps an AdminServiceFailureException that carries code "100027" to the admin-service
 * connection-failure notification built by the injected IProviderNotification. Every other
 * exception type and code returns null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class AdminServiceFailureNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public AdminServiceFailureNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(AdminServiceFailureException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {

            // Only the runtime type is tested. No member of the exception is read, so the
            // notification is built without arguments.
            if (!(exception is AdminServiceFailureException))
            {
                return null;
            }

            // Equals is called on errorcode, so it must be non-null once the exception has passed
            // the type test.
            if (errorcode.Equals("100027"))
            {
                return providerNotification.AdminServiceConnectionFailure();
            }

            return null;
        }
    }
}
