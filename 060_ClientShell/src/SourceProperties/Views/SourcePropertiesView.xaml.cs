/*
 * Code-behind for a XAML user control; it only loads its markup.
 */
using System.Windows.Controls;

namespace Client.Shell.SourceProperties.Views
{
    public partial class SourcePropertiesView : UserControl
    {
        public SourcePropertiesView()
        {
            InitializeComponent();
        }
    }
}
