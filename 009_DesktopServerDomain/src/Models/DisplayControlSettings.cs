/*
 * Holds a wall's display power settings and tells listeners through INotifyPropertyChanged when
 * either power option changes. DisplayControlSupported is a plain property and raises no
 * notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DesktopServer.Domain.Annotations;

namespace DesktopServer.Domain.Models
{
    public class DisplayControlSettings : INotifyPropertyChanged, IDisplayControlSettings
    {
        private bool powerOnAtStartup;
        private bool powerOffAtShutdown;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool DisplayControlSupported { get; set; }

        public bool PowerOnAtStartup
        {
            get => powerOnAtStartup;
            set
            {
                // Returning early on an equal value means PropertyChanged fires only on a real
                // change. Setting true twice raises one event.
                if (value == powerOnAtStartup)
                {
                    return;
                }
                powerOnAtStartup = value;
                OnPropertyChanged(nameof(PowerOnAtStartup));
            }
        }

        public bool PowerOffAtShutdown
        {
            get => powerOffAtShutdown;
            set
            {
                if (value == powerOffAtShutdown)
                {
                    return;
                }
                powerOffAtShutdown = value;
                OnPropertyChanged(nameof(PowerOffAtShutdown));
            }
        }

        /// <summary>
        /// The null-conditional Invoke lets this run with no subscribers. Property setters pass
        /// their name explicitly rather than relying on CallerMemberName.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
