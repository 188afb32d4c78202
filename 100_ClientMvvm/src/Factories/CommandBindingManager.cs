using System.Windows.Input;

namespace Client.Mvvm.Factories
{
    public class CommandBindingManager : ICommandBindingManager
    {
        public CommandBindingCollection CommandBindings { get; } = new CommandBindingCollection();
    }
}
