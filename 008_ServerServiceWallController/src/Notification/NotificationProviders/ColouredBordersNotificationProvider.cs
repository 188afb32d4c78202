/*
 * Produces coloured-border error notifications inline for a ColouredBorderException. It chooses
 * between two fixed messages by error code; both use header id "0154" and the header text
 * "Coloured Border Error". Any other exception type or code returns null.
 */
using System;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class ColouredBordersNotificationProvider : INotificationProvider
    {
        public string Key
        {
            get
            {
                return typeof(ColouredBorderException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(Exception exception, string errorCode, bool stripErrorCodeFromMessage)
        {
            // Only the type is checked, because neither message uses data from the exception.
            if (!(exception is ColouredBorderException))
            {
                return null;
            }

            // The == operator means a null errorCode matches nothing and ends in the null return
            // rather than throwing.
            if (errorCode == "100044")
            {
                return new SystemNotificationInfoDto
                {
                    Type = SystemNotificationType.Error,
                    HeaderId = "0154",
                    HeaderDefaultText = "Coloured Border Error",
                    BodyId = "0155",
                    BodyDefaultText = "Can not find Source to apply coloured border to."
                };
            }
            // The general add failure, body id "0157", as distinct from "100044", where the target
            // source could not be found.
            if (errorCode == "100045")
            {
                return new SystemNotificationInfoDto
                {
                    Type = SystemNotificationType.Error ,
                    HeaderId = "0154",
                    HeaderDefaultText = "Coloured Border Error",
                    BodyId = "0157",
                    BodyDefaultText = "Failed to add coloured border."
                };
            }

            return null;
        }
    }
}
