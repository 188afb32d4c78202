/*
 * Turns mouse-wheel movement over the toolbar's ScrollViewer into horizontal scrolling.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.WallManagement.Views.Toolbars
{
    public partial class WallEditorTopToolbarView : UserControl
    {
        public WallEditorTopToolbarView()
        {
            InitializeComponent();
        }
        private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            // Wheel up (positive Delta) scrolls one line left; wheel down or zero scrolls one line
            // right, whatever the size of Delta.
            if (e.Delta > 0)
            {
                scrollViewer.LineLeft();
            }
            else
            {
                scrollViewer.LineRight();
            }
            // Marking the event handled stops the ScrollViewer from also scrolling vertically.
            e.Handled = true;
        }
    }
}
