/*
 * Holds whether an application source is open and its icon, turning an icon supplied as base64
 * text into a WPF bitmap frame. Only IsOpen reports changes through the base class's
 * PropertyChanged event; setting the icon text updates ApplicationIcon without any notification.
 */
using System;
using System.IO;
using System.Windows.Media.Imaging;
using Client.Domain.Sources.Interfaces;

namespace Client.Domain.Sources
{
    /// <summary>
    /// An application source definition
    /// </summary>
    /// <seealso cref="SourceDefinition" />
    public class ApplicationSourceDefinition : SourceDefinition, IApplicationSourceDefinition
    {
        private bool isOpen;
        private string applicationIconBase64;

        /// <summary>
        /// Gets a value indicating whether this <see cref="ApplicationSourceDefinition"/> is open.
        /// </summary>
        public bool IsOpen
        {
            get => isOpen;
            set
            {
                // Assigning the current value returns early, so bindings are not told about a
                // change that did not happen.
                if (isOpen == value)
                {
                    return;
                }

                isOpen = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the applications icon base64.
        /// </summary>
        public string ApplicationIconBase64
        {
            get => applicationIconBase64;
            set
            {
                applicationIconBase64 = value;

                // A null or empty string clears ApplicationIcon; malformed text makes
                // Convert.FromBase64String throw after the field has already been replaced.
                if (!string.IsNullOrEmpty(ApplicationIconBase64))
                {
                    using (var stream = new MemoryStream(Convert.FromBase64String(ApplicationIconBase64)))
                    {
                        ApplicationIcon = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    }
                }
                else
                {
                    ApplicationIcon = null;
                }
            }
        }

        /// <summary>
        /// Gets the application icon.
        /// </summary>
        public BitmapFrame ApplicationIcon { get; private set; }
    }
}
