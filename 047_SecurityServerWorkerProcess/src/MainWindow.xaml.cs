/*
 * Hosts the taskbar notification icon declared in the XAML inside a window that leaves the taskbar
 * and hides once loaded, while IMainWindow exposes its DataContext, Show and Activate.
 */
using System.Windows;
using Core.Utility;

namespace Security.Server.WorkerProcess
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

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Any sender that is not a MainWindow is ignored.
            if (!(sender is MainWindow mainWindow)) return;
            mainWindow.ShowInTaskbar = false;
            mainWindow.Visibility = Visibility.Hidden;
        }

        object IMainWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        void IMainWindow.Show() => this.Show();
        bool IMainWindow.Activate() => Activate();
    }
}
