/*
 * Code-behind for the VNC source initialiser view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Shell.Views.SourceInitialisers
{
    public partial class VncSourceInitialiserView : UserControl
    {
        public VncSourceInitialiserView()
        {
            InitializeComponent();
        }
    }
}
