// Stand-in for the Hardcodet.NotifyIcon.Wpf package (not served here): the XAML namespace that the
// package maps its tray icon to, as the wall server's and desktop server's main windows declare it.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]
