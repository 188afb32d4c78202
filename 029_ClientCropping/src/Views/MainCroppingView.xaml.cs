using System.Windows.Controls;

namespace Client.Cropping.Views
{
    /// <summary>
    /// Interaction logic for MainCroppingView.xaml
    /// </summary>
    public partial class MainCroppingView : UserControl
    {
        public MainCroppingView()
        {
            InitializeComponent();
        }
    }
}
