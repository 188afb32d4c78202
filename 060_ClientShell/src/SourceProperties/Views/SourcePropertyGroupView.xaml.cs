/*
 * Code-behind for a XAML user control that only loads its markup.
 */
using System.Windows.Controls;

namespace Client.Shell.SourceProperties.Views
{
    public partial class SourcePropertyGroupView : UserControl
    {
        public SourcePropertyGroupView()
        {
            InitializeComponent();
        }
    }
}
