/*
 * Produces one fixed licensing-failure notification for any LicensingException, whatever the error
 * code. The header and body ids and texts come from static fields, and the exception's message is
 * attached as extra body text. Any other exception type gives null.
 */
using Core.Utility;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;
using Shared.Licensing.Interface;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    /// <summary>
    /// Produces notifications for Device Driver licensing errors.
    /// </summary>
    public class LicensingNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// The ids and default texts are shared by every notification this class builds.
        /// </summary>
        private static readonly string LicensingHeaderId = "0018";
        private static readonly string LicensingHeaderDefaultText = "Licensing check failed";
        private static readonly string LicensingErrorBodyId = "0019";
        private static readonly string LicensingBodyDefaultText = "Licensing check failed. Un-authorized operation.";
        
        public string Key
        {
            get
            {
                return typeof(LicensingException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The error code and the strip flag are both ignored; the exception type alone decides
            // the result.
            var licensingException = exception as LicensingException;

            if (licensingException != null)
            {
                return LicensingError(licensingException);
            }

            return null;
        }

        /// <summary>
        /// Builds the DTO. Reached from HandleException only after the null check, so the guard
        /// below sees a non-null value on that path.
        /// </summary>
        private SystemNotificationInfoDto LicensingError(LicensingException licensingException)
        {
            ValueGuard.ThrowIfNull(licensingException, "licensingException");

            // ExtraBody holds exactly one entry, the exception's Message, next to the fixed
            // default body text.
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Error,
                HeaderId = LicensingHeaderId,
                HeaderDefaultText = LicensingHeaderDefaultText,
                BodyId = LicensingErrorBodyId,
                BodyDefaultText = LicensingBodyDefaultText,
                ExtraBody = new[] { licensingException.Message }
            };
        }
    }
}
