// Stand-in for the Hardcodet.NotifyIcon.Wpf package (not served here): the tray icon is a plain
// element that holds its context menu and tool tip; no icon is shown in a notification area.
using System.Windows;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public class TaskbarIcon : FrameworkElement
    {
        public UIElement TrayToolTip { get; set; }
    }
}
