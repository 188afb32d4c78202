/*
 * Code-behind whose constructor loads this view's XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace DesktopServer.ServerOverview.Views
{
    public partial class DiagnosticsView : UserControl
    {
        public DiagnosticsView()
        {
            InitializeComponent();
        }
    }
}
