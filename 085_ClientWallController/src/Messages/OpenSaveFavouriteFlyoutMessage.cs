/*
 * Carries no data; only its type identifies the message.
 */
namespace Client.WallController.Messages
{
    public class OpenSaveFavouriteFlyoutMessage
    {
    }
}
