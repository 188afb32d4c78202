/*
 * Builds favourite error notifications inline from a FavouritesException. A switch on the error
 * code returns a new error-type DTO for each of four codes; all share header id "0177" and the
 * header text "Favourite Error" and differ only in the body. Other exception types and codes
 * return null.
 */
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    /// <summary>
    /// Handles all the notifications relating to Favourites
    /// </summary>
    public class FavouriteExceptionNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// The namespace-qualified name of FavouritesException, the type this provider accepts.
        /// </summary>
        public string Key
        {
            get
            {
                return typeof(FavouritesException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorCode, bool stripErrorCodeFromMessage)
        {

            // Gives null for a null exception or any other type, and that leads straight to the
            // null return.
            var favouritesException = exception as FavouritesException;

            if (favouritesException == null)
            {
                return null;
            }

            // The switch compares strings by value, and a null errorCode matches no label, so it
            // falls through to null without an exception.
            switch (errorCode)
            {
                case "100063":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0177",
                        HeaderDefaultText = "Favourite Error",
                        BodyId = "0178",
                        BodyDefaultText = "Favourite not found."
                    };
                // A duplicate-name failure on add, body id "0179". It is a different case from
                // "100064", where the selected window could not be found.
                case "100062":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0177",
                        HeaderDefaultText = "Favourite Error",
                        BodyId = "0179",
                        BodyDefaultText = "Failed to add Favourite as a Favourite already exists with that name."
                    };
                case "100064":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0177",
                        HeaderDefaultText = "Favourite Error",
                        BodyId = "0180",
                        BodyDefaultText = "Failed to add Favourite, could not find selected Window."
                    };
                // The only favourite message that tells the user how to recover: close a window or
                // remove the template and try again.
                case "100067":
                    return new SystemNotificationInfoDto
                    {
                        Type = SystemNotificationType.Error,
                        HeaderId = "0177",
                        HeaderDefaultText = "Favourite Error",
                        BodyId = "0181",
                        BodyDefaultText = "Favourite failed to open at saved location as there are no desktop template cells available. Please close a window or remove the template before trying again."
                    };
            }

            // Reached for any code that has no case, including a null errorCode.
            return null;
        }
    }
}
