/*
 * The hidden main window's view model: the tray icon's menu closes the application through it.
 */
using System.Windows.Input;

namespace Security.Server.WorkerProcess
{
    public interface IMainWindowViewModel
    {
        ICommand CloseCommand { get; }
    }
}
