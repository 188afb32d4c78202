// Stand-in for the Xceed.Wpf.Toolkit package (not served here): the zoom box as a plain content
// control that shows its content unscaled.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit.Zoombox
{
    public class Zoombox : ContentControl
    {
    }
}
