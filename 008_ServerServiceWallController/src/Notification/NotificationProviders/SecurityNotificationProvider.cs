/*
 * Turns an authorisation failure into a system notification for the web API. HandleException
 * accepts only UnauthorisedActivityException and copies that exception's header and body ids into
 * an error-type notification DTO.
 */
using System;

using Server.Service.WallController.Interface.Authorisation.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class SecurityNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// The key is the full type name of the one exception type this provider handles.
        /// </summary>
        public string Key => typeof(UnauthorisedActivityException).ToString();

        private static readonly string DefaultHeaderText = "Access Denied";

        /// <summary>
        /// Any other exception, including null, yields null. The error code and the strip flag are
        /// not used. Only the header gets fallback text; the body has empty default text and no
        /// extra lines.
        /// </summary>
        public SystemNotificationInfoDto HandleException(Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            if (!(exception is UnauthorisedActivityException unauthorisedException))
            {
                return null;
            }

            return new SystemNotificationInfoDto
            {
                Type = SystemNotificationType.Error,
                HeaderId = unauthorisedException.NotificationHeaderId,
                HeaderDefaultText = DefaultHeaderText,
                BodyId = unauthorisedException.NotificationBodyId,
                BodyDefaultText = string.Empty,
                ExtraBody = new string[0],
            };
        }
    }
}
