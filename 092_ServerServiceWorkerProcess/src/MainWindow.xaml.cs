/*
 * Code-behind for a window that stays out of sight. Once loaded, it hides itself and leaves the
 * taskbar. On close, it hides the tray icon declared in its XAML.
 */
using System.ComponentModel;
using System.Windows;
using Core.Utility;

namespace Server.Service.WorkerProcess
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : IMainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            myNotifyIcon.Visibility = Visibility.Hidden;
            base.OnClosing(e);
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Any sender other than a MainWindow is ignored.
            var mainWindow = sender as MainWindow;
            if (mainWindow == null)
                return;

            mainWindow.ShowInTaskbar = false;
            mainWindow.Visibility = Visibility.Hidden;
        }
    }
}
