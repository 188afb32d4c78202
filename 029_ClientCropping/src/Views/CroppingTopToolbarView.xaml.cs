/*
 * Code-behind for the cropping top toolbar that turns mouse-wheel input on its scroll viewer into
 * horizontal scrolling.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Cropping.Views
{
    /// <summary>
    /// Interaction logic for CroppingTopToolbarView.xaml
    /// </summary>
    public partial class CroppingTopToolbarView : UserControl
    {
        public CroppingTopToolbarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A positive wheel delta scrolls one line left, otherwise right. Marking the event handled
        /// blocks the default vertical scroll. The sender must be a ScrollViewer.
        /// </summary>
        private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer sv = sender as ScrollViewer;
            if (e.Delta > 0)
            {
                sv.LineLeft();
            }
            else
            {
                sv.LineRight();
            }

            e.Handled = true;
        }
    }
}
