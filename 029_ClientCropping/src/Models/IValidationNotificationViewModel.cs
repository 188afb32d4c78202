namespace Client.Cropping.Models
{
    public interface IValidationNotificationViewModel
    {
        void DisplayMessage(string message);

        void ErrorOccured(string errorMessage);

        void Initialize();
    }
}
