/*
 * Builds an error notification for an UnauthorisedActivityException whose header and body ids come
 * from the exception itself. A fixed default header text is added, the body text is empty and
 * there is no extra body. The error code is not examined, and other exception types give null.
 */
using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class UnlicencedUrmOperationNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// The only fixed text in the DTO. Everything else is either read from the exception or
        /// left empty.
        /// </summary>
        private static readonly string DefaultHeaderText = "UnlicencedUrmOperation";

        public string Key
        {
            get
            {
                // The namespace-qualified name of UnlicensedUrmOperationException, reported as
                // this provider's key.
                return typeof(UnlicensedUrmOperationException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(
            System.Exception exception,
            string errorcode,
            bool stripErrorCodeFromMessage)
        {
            // The cast targets UnauthorisedActivityException, so any exception of that type
            // qualifies, and a null or different exception gives null.
            var ex = exception as UnauthorisedActivityException;
            if (ex == null)
            {
                return null;
            }

            // NotificationHeaderId and NotificationBodyId are copied from the exception.
            // BodyDefaultText is empty and ExtraBody is a zero-length array.
            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Error,
                HeaderId = ex.NotificationHeaderId,
                HeaderDefaultText = DefaultHeaderText,
                BodyId = ex.NotificationBodyId,
                BodyDefaultText = string.Empty,
                ExtraBody = new string[0]
            };
        }
    }
}
