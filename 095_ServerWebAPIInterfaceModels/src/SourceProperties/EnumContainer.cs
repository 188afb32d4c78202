/*
 * Name-value pair that raises PropertyChanged whenever Name or Value is set, so listeners see each
 * change.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class EnumContainer : INotifyPropertyChanged
    {
        private string name;

        private int value;

        public EnumContainer()
        {

        }

        /// <summary>
        /// Writes the fields directly, so building an instance with values raises no
        /// PropertyChanged.
        /// </summary>
        public EnumContainer(string name, int value)
        {
            this.name = name;
            this.value = value;
        }

        [DataMember]
        public int Value
        {
            get { return this.value; }
            // Raises the event on every set, even when the new value equals the old one.
            set 
            { 
                this.value = value; 
                OnPropertyChanged(nameof(Value)); 
            }
        }

        [DataMember]
        public string Name
        {
            get { return this.name; }
            set 
            {
                this.name = value; 
                OnPropertyChanged(nameof(Name)); 
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invoke is null-conditional, so with no subscribers the call does nothing; the setters
        /// pass nameof explicitly rather than relying on CallerMemberName.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
