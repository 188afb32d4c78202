/*
 * Code-behind for the asset flyout base view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.Views.Asset
{
    public partial class AssetFlyoutBaseView : UserControl
    {
        public AssetFlyoutBaseView()
        {
            InitializeComponent();
        }
    }
}
