/*
 * A window for a remote connection tab. It takes its view model through Initialize and is
 * displayed by ShowWindow.
 */
namespace Client.Shell.RemoteConnection
{
    using Client.Shell.ViewModels.RemoteConnection;

    public interface IRemoteConnectionTabView
    {
        void Initialize(IRemoteConnectionTabViewModel remoteConnectionViewModel);

        void ShowWindow();
    }
}
