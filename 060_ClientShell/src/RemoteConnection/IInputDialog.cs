/*
 * A dialog that asks the user for text and reports the answer and whether a password was entered.
 */
namespace Client.Shell.RemoteConnection
{
    public interface IInputDialog
    {
        string Answer { get; }

        bool PasswordEntered { get; }

        void Show();
    }
}
