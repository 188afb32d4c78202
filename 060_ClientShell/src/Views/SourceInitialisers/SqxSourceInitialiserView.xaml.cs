/*
 * Code-behind for the SQX source initialiser view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.Views.SourceInitialisers
{
    public partial class SqxSourceInitialiserView : UserControl
    {
        public SqxSourceInitialiserView()
        {
            InitializeComponent();
        }
    }
}
