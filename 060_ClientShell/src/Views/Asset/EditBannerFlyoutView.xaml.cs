/*
 * Code-behind for the edit banner flyout; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.Views.Asset
{
    public partial class EditBannerFlyoutView : UserControl
    {
        public EditBannerFlyoutView()
        {
            InitializeComponent();
        }
    }
}
