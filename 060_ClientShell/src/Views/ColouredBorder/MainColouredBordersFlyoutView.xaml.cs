/*
 * Code-behind for the main coloured borders flyout; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.Views.ColouredBorder
{
    public partial class MainColouredBordersFlyoutView : UserControl
    {
        public MainColouredBordersFlyoutView()
        {
            InitializeComponent();
        }
    }
}
