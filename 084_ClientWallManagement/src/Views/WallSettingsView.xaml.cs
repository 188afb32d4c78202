/*
 * Code-behind for the wall settings view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Client.WallManagement.Views
{
    public partial class WallSettingsView : UserControl
    {
        public WallSettingsView()
        {
            InitializeComponent();
        }
    }
}
