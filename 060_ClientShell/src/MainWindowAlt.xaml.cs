using System.Windows;
using Core.Utility;

namespace Client.Shell
{
    /// <summary>
    /// The main window of the client.
    /// </summary>
    public partial class MainWindowAlt : Window, IMainWindow
    {
        public MainWindowAlt()
        {
            InitializeComponent();
        }
    }
}
