/*
 * Produces one fixed "incompatible server" notification for any OemMismatchException, whatever the
 * error code. The header and body ids and default texts come from static fields, and the
 * exception's message is attached as extra body text. Any other exception gives null.
 */
using Core.Utility;
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class OemNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// Ids and default texts shared by every notification this class returns.
        /// </summary>
        private static readonly string OemMismatchHeaderId = "0072";
        private static readonly string OemMismatchHeaderDefaultText = "Failed to Connect";
        private static readonly string OemMismatchBodyId = "0073";
        private static readonly string OemMismatchBodyDefaultText = "Incompatible server.";

        public string Key
        {
            get
            {
                return typeof(OemMismatchException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // Only the exception type matters; errorcode and the strip flag are not read.
            var deviceMismatchException = exception as OemMismatchException;

            if (deviceMismatchException != null)
            {
                return OemError(deviceMismatchException);
            }

            return null;
        }

        /// <summary>
        /// Builds the DTO for a non-null OemMismatchException. HandleException calls it only after
        /// its own null check.
        /// </summary>
        private SystemNotificationInfoDto OemError(OemMismatchException licensingException)
        {
            ValueGuard.ThrowIfNull(licensingException, "licensingException");

                
            // ExtraBody carries the exception's Message as its only entry, alongside the fixed
            // body text.
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Error,
                HeaderId = OemMismatchHeaderId,
                HeaderDefaultText = OemMismatchHeaderDefaultText,
                BodyId = OemMismatchBodyId,
                BodyDefaultText = OemMismatchBodyDefaultText,
                ExtraBody = new[] { licensingException.Message }
            };
        }
    }
}
