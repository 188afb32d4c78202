/*
 * Shows WPF message boxes and returns the user's MessageBoxResult.
 */
using System.Windows;

namespace Core.Utility.Interfaces
{
    public interface IMessageBoxWrapper
    {
        MessageBoxResult Show(string message);
        /// <summary>
        /// Adds a header and a button set to the plain message.
        /// </summary>
        MessageBoxResult Show(string message, string header, MessageBoxButton button);
        MessageBoxResult Show(string message, string header, MessageBoxButton button, MessageBoxImage image);
        /// <summary>
        /// Parents the box to an owner window and sets caption, buttons and icon in one call.
        /// </summary>
        MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}
