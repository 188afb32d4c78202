/*
 * Gives the hidden main window a close command, built on first access, that shuts down the whole
 * WPF application and not just the window.
 */
using System.Windows;
using System.Windows.Input;
using Client.Mvvm.Commands;

namespace Security.Server.WorkerProcess
{
    public class MainWindowViewModel : IMainWindowViewModel
    {
        private ICommand closeCommand;

        public ICommand CloseCommand
        {
            get { return closeCommand ?? (closeCommand = new RelayCommand(HandleCloseClick)); }
        }

        private void HandleCloseClick()
        {
            Application.Current.Shutdown();
        }
    }
}
