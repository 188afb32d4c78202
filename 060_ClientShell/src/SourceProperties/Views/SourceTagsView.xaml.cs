/*
 * Code-behind for a XAML user control; construction only loads markup.
 */
using System.Windows.Controls;

namespace Client.Shell.SourceProperties.Views
{
    public partial class SourceTagsView : UserControl
    {
        public SourceTagsView()
        {
            InitializeComponent();
        }
    }
}
