/*
 * Creates input dialog instances when a prompt is needed.
 */
namespace Client.Shell.RemoteConnection
{
    public interface IInputDialogFactory
    {
        IInputDialog Create();
    }
}
