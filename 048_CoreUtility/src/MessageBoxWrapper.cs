/*
 * Forwards message box calls to the WPF MessageBox behind an interface, so code that shows dialogs
 * can be tested with a substitute. Each overload checks that its text arguments are not null
 * before showing the box, and returns the button the user chose.
 */
using System.Windows;
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public class MessageBoxWrapper : IMessageBoxWrapper
    {
        public MessageBoxResult Show(string message)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));

            return MessageBox.Show(message);
        }

        public MessageBoxResult Show(string message, string header, MessageBoxButton button)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));
            ValueGuard.ThrowIfNull(header, nameof(header));

            return MessageBox.Show(message, header, button);
        }

        public MessageBoxResult Show(string message, string header, MessageBoxButton button, MessageBoxImage image)
        {
            ValueGuard.ThrowIfNull(message, nameof(message));
            ValueGuard.ThrowIfNull(header, nameof(header));

            return MessageBox.Show(message, header, button, image);
        }

        public MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            ValueGuard.ThrowIfNull(messageBoxText, nameof(messageBoxText));
            ValueGuard.ThrowIfNull(caption, nameof(caption));

            // The owner window is not checked and is passed through as given.
            return MessageBox.Show(owner, messageBoxText, caption, button, icon);
        }
    }
}
