// Stand-in for the GlavSoft RemoteCore SDK (VNC viewer engine, not served here): the viewer control
// as a plain WPF control. It connects to nothing and draws no remote desktop; its stop command ends
// the (absent) session.
using System.Windows.Controls;
using System.Windows.Input;

namespace GlavSoft.RemoteCoreSDK.Viewer.WPF
{
    public class RemoteDesktopControl : Control
    {
        public RemoteDesktopControl()
        {
            this.StopCommand = new StopSessionCommand();
        }

        public ICommand StopCommand { get; }

        private sealed class StopSessionCommand : ICommand
        {
            public event System.EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter) => true;

            public void Execute(object parameter)
            {
            }
        }
    }
}
