/*
 * Carries no data; only its type identifies it as a message.
 */
namespace Client.WallController.Messages
{
    public class ClearSourcePropertiesMessage
    {
        public ClearSourcePropertiesMessage()
        {
            
        }
    }
}
