using System.Windows.Controls;

namespace Client.Cropping.Views
{
    /// <summary>
    /// Interaction logic for CommonTopToolbar.xaml
    /// </summary>
    public partial class CommonTopToolbar : UserControl
    {
        public CommonTopToolbar()
        {
            InitializeComponent();
        }
    }
}
