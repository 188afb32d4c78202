/*
 * Code-behind for the main editor view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Client.WallManagement.Views
{
    public partial class MainEditorView : UserControl
    {
        public MainEditorView()
        {
            InitializeComponent();
        }
    }
}
