/*
 * Produces on-screen-display error notifications inline for an OnScreenDisplayException. It
 * chooses between two fixed messages by error code; both share header id "0139" and the header
 * text "OSD Error". Any other exception type or code returns null.
 */
using System;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class OsdExceptionNotificationProvider : INotificationProvider
    {
        public string Key
        {
            get
            {
                return typeof(OnScreenDisplayException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(Exception exception, string errorCode, bool stripErrorCodeFromMessage)
        {
            // Only the type is tested, because neither message uses data from the exception.
            if (!(exception is OnScreenDisplayException))
            {
                return null;
            }

            // The == comparison means a null errorCode matches nothing and reaches the null return
            // without throwing.
            if (errorCode == "100037")
            {
                return new SystemNotificationInfoDto
                {
                    Type = SystemNotificationType.Error ,
                    HeaderId = "0139",
                    HeaderDefaultText = "OSD Error",
                    BodyId = "0140",
                    BodyDefaultText = "Can not find Source to apply OSD to."
                };
            }
            // The general add failure, body id "0143", as distinct from "100037", where the target
            // source was not found.
            if (errorCode == "100040")
            {
                return new SystemNotificationInfoDto
                {
                    Type = SystemNotificationType.Error,
                    HeaderId = "0139",
                    HeaderDefaultText = "OSD Error",
                    BodyId = "0143",
                    BodyDefaultText = "Failed to add OSD."
                };
            }

            return null;
        }
    }
}
