/*
 * Code-behind for the main window; its controls are declared in the XAML.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;



namespace Server.Service.WebSocketServer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
           
        }
    }
}
