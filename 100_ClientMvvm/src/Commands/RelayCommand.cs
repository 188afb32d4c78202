using System;
using System.Windows.Input;

namespace Client.Mvvm.Commands
{
    /// <summary>
    /// A command that runs the action it is given while the optional predicate allows it. Bound sources are told to
    /// ask <see cref="CanExecute"/> again on WPF's requery and whenever <see cref="RaiseCanExecuteChangedEvent"/> is called.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;
        private EventHandler canExecuteChanged;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        /// <summary>
        /// The command holds its delegates, and so their targets, for as long as it lives, whatever
        /// <paramref name="keepTargetAlive"/> says.
        /// </summary>
        public RelayCommand(Action execute, bool keepTargetAlive)
            : this(execute)
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
                this.canExecuteChanged += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
                this.canExecuteChanged -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return this.canExecute == null || this.canExecute();
        }

        public void Execute(object parameter)
        {
            this.execute();
        }

        public void RaiseCanExecuteChangedEvent()
        {
            this.canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
