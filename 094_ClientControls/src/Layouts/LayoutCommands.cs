/*
 * Declares one shared routed UI command, whose name and text are both DeleteLayoutCommand.
 */
using System.Windows.Input;

namespace Client.Controls.Layouts
{
    public static class LayoutCommands
    {
        public static readonly RoutedUICommand DeleteTemplateCommand = new RoutedUICommand("DeleteLayoutCommand",
            "DeleteLayoutCommand", typeof(LayoutCommands));
    }
}
