/*
 * Bindable pair of a name and an integer value, e.g. an enum member's name with its numeric value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DesktopServer.Models
{
    public class EnumContainer : INotifyPropertyChanged
    {
        private string name;
        private int value;

        /// <summary>
        /// Writes the fields directly, so construction raises no PropertyChanged.
        /// </summary>
        public EnumContainer(string name, int value)
        {
            this.name = name;
            this.value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Value
        {
            get
            {
                return value;
            }
            set
            {
                // Unlike CommandLineArgument, both setters notify even when the new value equals
                // the old one.
                this.value = value;

                OnPropertyChanged(nameof(Value));
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;

                OnPropertyChanged(nameof(Name));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
