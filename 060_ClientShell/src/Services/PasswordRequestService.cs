/*
 * Asks the user for a password through a dialog from the factory and keeps what was entered. Ask
 * creates a new dialog each time, shows it, then copies its PasswordEntered and Answer into these
 * properties.
 */
using Client.Shell.RemoteConnection;

namespace Client.Shell.Services
{
    public class PasswordRequestService : IPasswordRequestService
    {
        private readonly IInputDialogFactory inputDialogFactory;

        public PasswordRequestService(IInputDialogFactory inputDialogFactory)
        {
            this.inputDialogFactory = inputDialogFactory;
        }

        public string Answer { get; set; }

        public bool PasswordEntered { get; private set; }

        public void Ask()
        {
            var instance = inputDialogFactory.Create();
            instance.Show();
            PasswordEntered = instance.PasswordEntered;
            Answer = instance.Answer;
        }
    }
}
