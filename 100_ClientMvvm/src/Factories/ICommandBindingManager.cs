using System.Windows.Input;

namespace Client.Mvvm.Factories
{
    /// <summary>
    /// Holds the command bindings that the main window takes over.
    /// </summary>
    public interface ICommandBindingManager
    {
        CommandBindingCollection CommandBindings { get; }
    }
}
