using System;
using System.Windows.Input;

namespace Client.Mvvm.Commands
{
    /// <summary>
    /// A command that hands its parameter, as <typeparamref name="T"/>, to the action it is given while the optional
    /// predicate allows it. A missing parameter, or one of another type, reaches both as the default of
    /// <typeparamref name="T"/>.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Func<T, bool> canExecute;
        private EventHandler canExecuteChanged;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        /// <summary>
        /// The command holds its delegates, and so their targets, for as long as it lives, whatever
        /// <paramref name="keepTargetAlive"/> says.
        /// </summary>
        public RelayCommand(Action<T> execute, bool keepTargetAlive)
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
            return this.canExecute == null || this.canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            this.execute(Cast(parameter));
        }

        public void RaiseCanExecuteChangedEvent()
        {
            this.canExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private static T Cast(object parameter)
        {
            return parameter is T value ? value : default(T);
        }
    }
}
