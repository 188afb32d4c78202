/*
 * Models a window-backed source: its title, desktop name, pinned state and icon. Title, pin state
 * and icon raise PropertyChanged through the base class only when the value really changes, while
 * DesktopName is a plain property with no notification. The icon arrives as base64 text and is
 * decoded into a bitmap frame, and it is the frame's private setter that raises the icon's
 * notification.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Sources
{
    /// <summary>
    /// A quant source definition
    /// </summary>
    /// <seealso cref="SourceDefinition" />
    public class QuantSourceDefinition : SourceDefinition, IQuantSourceDefinition
    {
        /// <summary>
        /// Last accepted icon text; new input is compared with it so the same string is not decoded
        /// twice.
        /// </summary>
        private string windowIconBase64;
        private BitmapFrame windowIcon;
        private string windowTitle;
        private bool isPinned;

        /// <summary>
        /// Gets or sets the name of the desktop.
        /// </summary>
        /// <value>
        /// The name of the desktop.
        /// </value>
        public string DesktopName { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is pinned.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is pinned; otherwise, <c>false</c>.
        /// </value>
        public bool IsPinned
        {
            get => isPinned;
            set
            {
                if (value == isPinned)
                {
                    return;
                }

                isPinned = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the window icon.
        /// </summary>
        public BitmapFrame WindowIcon
        {
            get => windowIcon;
            private set
            {
                // Equals here is object.Equals, which treats two nulls as equal and otherwise
                // defers to the frames' own equality.
                if (Equals(value, windowIcon))
                {
                    return;
                }

                windowIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the window icon base64.
        /// </summary>
        public string WindowIconBase64
        {
            get => windowIconBase64;
            set
            {
                if (windowIconBase64 == value)
                {
                    return;
                }

                windowIconBase64 = value;

                // Null or empty text clears WindowIcon; malformed text
                // throws from Convert.FromBase64String after the field is updated, so setting the
                // same string again returns early at the guard above.
                if (!string.IsNullOrEmpty(windowIconBase64))
                {
                    using (var stream = new MemoryStream(Convert.FromBase64String(windowIconBase64)))
                    {
                        WindowIcon = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    }
                }
                else
                {
                    WindowIcon = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the window title.
        /// </summary>
        /// <value>
        /// The name of the window title.
        /// </value>
        public string WindowTitle
        {
            get => windowTitle;
            set
            {
                if (value == windowTitle)
                {
                    return;
                }

                windowTitle = value;
                OnPropertyChanged();
            }
        }
    }
}
