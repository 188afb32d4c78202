/*
 * Bindable pair of a command-line argument and its parameters that raises PropertyChanged only
 * when a value actually changes.
 */
using System.ComponentModel;
using Core.Utility;
using DesktopServer.Domain.Annotations;

namespace DesktopServer.Models
{
    public class CommandLineArgument : INotifyPropertyChanged
    {
        private string argument;
        private string parameters;

        /// <summary>
        /// Leaves both properties null.
        /// </summary>
        public CommandLineArgument()
        {
        }

        public CommandLineArgument(string argument, string parameters)
        {
            // Only argument is checked with ValueGuard.ThrowIfNull; parameters may be null.
            ValueGuard.ThrowIfNull(argument, nameof(argument));

            // Assigned through the properties, but no handler can be attached during construction,
            // so no notification is seen.
            Argument = argument;
            Parameters = parameters;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Argument
        {
            get
            {
                return argument;
            }
            set
            {
                // Uses ordinal string equality, so setting the same text again returns early
                // without a notification.
                if (value == argument)
                {
                    return;
                }

                argument = value;
                OnPropertyChanged(nameof(Argument));
            }
        }

        public string Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                if (value == parameters)
                {
                    return;
                }

                parameters = value;

                OnPropertyChanged(nameof(Parameters));
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
