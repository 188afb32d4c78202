// Run-time stand-in for WPF's window, window-style and message-box types under Mono, which has no WPF: only their names,
// so that the signatures naming them load; nothing here is shown or run.
namespace System.Windows
{
    public class Window
    {
    }

    public enum MessageBoxButton
    {
    }

    public enum MessageBoxImage
    {
    }

    public enum MessageBoxResult
    {
    }

    public enum WindowStyle
    {
    }
}
