/*
 * Code-behind for the wall management view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Client.WallManagement.Views
{
    public partial class WallManagementView : UserControl
    {
        public WallManagementView()
        {
            InitializeComponent();
        }
    }
}
