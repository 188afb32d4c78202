// Stand-in for Microsoft.Expression.Interactivity.Core.ActionCommand (Blend SDK, not served here):
// a command that runs the action it was made with (given the parameter, if it takes one) and can always execute.
using System;
using System.Windows.Input;

namespace Microsoft.Expression.Interactivity.Core
{
    public sealed class ActionCommand : ICommand
    {
        private readonly Action<object> action;

        public ActionCommand(Action action)
        {
            this.action = parameter => action();
        }

        public ActionCommand(Action<object> action)
        {
            this.action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => action?.Invoke(parameter);
    }
}
