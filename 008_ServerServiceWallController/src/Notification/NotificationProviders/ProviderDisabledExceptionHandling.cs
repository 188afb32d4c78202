/*
 * Produces one provider-disabled notification for any ProviderDisabledException, whatever the
 * error code. The exception's Provider is formatted into the default body text with the current
 * culture, and the ids and templates come from static fields. Any other exception gives null.
 */
using System.Globalization;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class ProviderDisabledExceptionHandling : INotificationProvider
    {
        private static readonly string ProviderDisabledHeaderId = "0058";
        private static readonly string ProviderDisabledBodyId = "0059";
        private static readonly string ProviderDisabledHeaderText = "Provider is disabled.";
        /// <summary>
        /// Format template whose {0} is filled with the exception's Provider in
        /// ProviderDisabledError.
        /// </summary>
        private static readonly string ProviderDisabledBodyText = "{0} has been disabled, failed to preform operation.";

        public string Key
        {
            get
            {
                return typeof(ProviderDisabledException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The error code and the strip flag are not read; the exception type alone decides.
            var providerException = exception as ProviderDisabledException;
            if (providerException == null)
            {
                return null;
            }
            return ProviderDisabledError(providerException);
        }

        /// <summary>
        /// Builds the DTO for a non-null exception. HandleException reaches it only after its own
        /// null check.
        /// </summary>
        private SystemNotificationInfoDto ProviderDisabledError(ProviderDisabledException providerException)
        {
            ValueGuard.ThrowIfNull(providerException, "providerException");
            var provider = providerException.Provider;

                
            // Unlike the layout-file provider, the placeholder is filled here, e.g. a Provider
            // that formats as "Web" gives "Web has been disabled, failed to preform operation.".
            // ExtraBody is a single empty string.
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Error,
                HeaderId = ProviderDisabledHeaderId,
                HeaderDefaultText = ProviderDisabledHeaderText,
                BodyId = ProviderDisabledBodyId,
                BodyDefaultText = string.Format(CultureInfo.CurrentCulture, ProviderDisabledBodyText, provider),
                ExtraBody = new[] { string.Empty }
            };
        }
    }
}
