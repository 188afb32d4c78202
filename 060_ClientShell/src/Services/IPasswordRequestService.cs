/*
 * Asks the user for a password through Ask and exposes the answer and whether one was entered.
 */
namespace Client.Shell.Services
{
    public interface IPasswordRequestService
    {
        string Answer { get; set; }

        bool PasswordEntered { get; }

        void Ask();
    }
}
