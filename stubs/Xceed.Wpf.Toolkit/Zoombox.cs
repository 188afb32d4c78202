// Stand-in for the Xceed.Wpf.Toolkit package (not served here): the zoom box as a plain content
// control that shows its content unscaled, so fitting it to its bounds leaves the view as it is.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit.Zoombox
{
    public class Zoombox : ContentControl
    {
        public event EventHandler<ZoomboxViewChangedEventArgs> CurrentViewChanged;

        public void FitToBounds()
        {
            CurrentViewChanged?.Invoke(this, new ZoomboxViewChangedEventArgs());
        }
    }

    public class ZoomboxViewChangedEventArgs : RoutedEventArgs
    {
    }
}
