/*
 * Builds banner error notifications inline, with no injected factory. A BannersException is
 * matched on its error code in a switch, and each recognised code returns a new error-type
 * SystemNotificationInfoDto. Every case shares header id "0170" and the header text "Banner
 * Error"; only the body id and the default body text differ. An unrecognised code, or an exception
 * that is not a BannersException, returns null.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{ 
    /// <summary>
    /// Handles all the notifications relating to Banners in Banners
    /// </summary>
    public class BannerExceptionNotificationProvider : INotificationProvider
    {
        public string Key
        {
            get
            {
                // The namespace-qualified name of BannersException, the type this provider
                // accepts.
                return typeof(BannersException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorCode, bool stripErrorCodeFromMessage)
        {

            // Gives null for a null exception and for any other type, and that leads to the null
            // return below.
            var bannersException = exception as BannersException;

            if (bannersException == null)
            {
                return null;
            }

            // A null errorCode matches no case label and falls through to the null return instead
            // of throwing. Each case builds a new DTO, so no two calls share an instance.
            switch (errorCode)
            {
                // Case labels are not in numeric order. A new banner code needs its own case with
                // a distinct body id, reusing the shared header id and header text.
                case "100069":
                    return  new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0187",
                        BodyDefaultText = "Banner closed as changes to the definition have exceeded the maximum font size in the banners area."
                    };
                case "100058":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0188",
                        BodyDefaultText = "Unable to switch banner, the starting font size of the replacement banner exceeds current banner area. Make the banner taller and try again."
                    };
                // The general add failure. A failed add because of a duplicate name has its own
                // code, "100057", with body id "0175".
                case "100053":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0169",
                        BodyDefaultText = "Failed to add banner."
                    };
                // The general switch failure. "100058" covers the narrower case where the
                // replacement banner's starting font size is too large for the banner area.
                case "100059":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0176",
                        BodyDefaultText = "Failed to switch banner."
                    };
                case "100054":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0171",
                        BodyDefaultText = "Banner not found."
                    };
                case "100055":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0172",
                        BodyDefaultText = "Error reading banner RSS URL."
                    };
                case "100057":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0170",
                        HeaderDefaultText = "Banner Error",
                        BodyId = "0175",
                        BodyDefaultText = "Failed to add Banner as a Banner already exists with that name."
                    };
            }

            // Reached for a null errorCode or for any code without a case.
            return null;
        }
    }
}
