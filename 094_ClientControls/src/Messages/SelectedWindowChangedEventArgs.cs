using System;

namespace Client.Controls.Messages
{
    /// <summary>
    /// Provides information on any change to a window's selection.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class SelectedWindowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// initializes a new instance of the <see cref="SelectedWindowChangedEventArgs"/> class.
        /// </summary>
        /// <param name="windowHandle">The window handle.</param>
        public SelectedWindowChangedEventArgs(string windowHandle)
        {
            WindowHandle = windowHandle;
        }

        /// <summary>
        /// Gets the window handle.
        /// </summary>
        /// <value>
        /// The window handle.
        /// </value>
        public string WindowHandle { get; }
    }
}
