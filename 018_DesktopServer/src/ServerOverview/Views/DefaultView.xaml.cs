/*
 * Code-behind whose constructor loads this control's XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace DesktopServer.ServerOverview.Views
{
    public partial class DefaultView : UserControl
    {
        public DefaultView()
        {
            InitializeComponent();
        }
    }
}
