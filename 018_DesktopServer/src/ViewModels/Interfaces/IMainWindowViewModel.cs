/*
 * Main window view model contract: a title, an exit command and Initialise.
 */
using System.Windows.Input;

namespace DesktopServer.ViewModels.Interfaces
{
    public interface IMainWindowViewModel
    {
        ICommand ExitCommand { get; }

        string Title { get; }

        void Initialise();
    }
}
