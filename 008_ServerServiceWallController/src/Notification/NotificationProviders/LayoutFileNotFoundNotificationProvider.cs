/*
 * Creates the layout-file-not-found notification for a LayoutFileNotFoundException with code
 * "100029". The missing file's name goes into the DTO; other codes and exception types give null.
 */
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class LayoutFileNotFoundNotificationProvider : INotificationProvider
    {
        public string Key
        {
            get
            {
                return typeof(LayoutFileNotFoundException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            // The typed reference is kept because the notification needs the exception's Filename.
            var ex = exception as LayoutFileNotFoundException;
            if (ex == null)
            {
                return null;
            }

            // The == comparison lets a null errorcode fall through to null rather than throw.
            if(errorcode == "100029")
            {
                // BodyDefaultText keeps its {0} placeholder unformatted. The filename is passed
                // separately as the single ExtraBody entry.
                return new SystemNotificationInfoDto
                {
                    Type = SystemNotificationType.Error,
                    HeaderId = "0108",
                    HeaderDefaultText = "Layout File Not Found",
                    BodyId = "0109",
                    BodyDefaultText = "{0} - Layout file not found or corrupted.",
                    ExtraBody = new[] { ex.Filename }
                };
            }

            return null;
        }
    }
}
