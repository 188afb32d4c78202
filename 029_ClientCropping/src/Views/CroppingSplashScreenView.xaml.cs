/*
 * Code-behind for the cropping splash screen view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace Client.Cropping.Views
{
    /// <summary>
    /// Interaction logic for CroppingSplashScreenView.xaml
    /// </summary>
    public partial class CroppingSplashScreenView : UserControl
    {
        public CroppingSplashScreenView()
        {
            InitializeComponent();
        }
    }
}
