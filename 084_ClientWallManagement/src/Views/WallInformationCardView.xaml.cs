/*
 * Code-behind for the wall information card view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Client.WallManagement.Views
{
    public partial class WallInformationCardView : UserControl
    {
        public WallInformationCardView()
        {
            InitializeComponent();
        }
    }
}
