/*
 * Code-behind for the main OSD flyout view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.Views.OSD
{
    public partial class MainOsdFlyoutView : UserControl
    {
        public MainOsdFlyoutView()
        {
            InitializeComponent();
        }
    }
}
