/*
 * Maps a SourceMissingFromRepositoryException to a missing-source notification from the injected
 * IProviderNotification. Three codes cover web, SQX and RGB sources, and each notification
 * receives the exception's Location. Other codes and types give null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class MissingSourceNotificationProvider : INotificationProvider
    {
        private readonly IProviderNotification providerNotification;

        public MissingSourceNotificationProvider(IProviderNotification providerNotification)
        {
            ValueGuard.ThrowIfNull(providerNotification, "providerNotification");
            this.providerNotification = providerNotification;
        }

        public string Key
        {
            get
            {
                return typeof(SourceMissingFromRepositoryException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The typed reference gives access to Location, which every recognised code passes on.
            var ex = exception as SourceMissingFromRepositoryException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must be non-null, since Equals is called on it. The comparison is exact
            // and ordinal.
            if (errorcode.Equals("100005"))
            {
                return providerNotification.WebLocationMissingOnOpen(ex.Location);
            }

            if (errorcode.Equals("100006"))
            {
                return providerNotification.SQXLocationMissingOnOpen(ex.Location);
            }

            if (errorcode.Equals("100030"))
            {
                // The RGB case passes Location to an invalid-input notification rather than a
                // missing-location one.
                return providerNotification.RgbInvalidInputOnOpen(ex.Location);
            }

            // A SourceMissingFromRepositoryException with any other code gets no notification.
            return null;
        }
    }
}
