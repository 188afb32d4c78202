using System.ComponentModel;

namespace Client.Common.Commands
{
    /// <summary>
    /// Interface for command manager.  This will be separate to the view-model to allow commands
    /// to be implemented across the system, such as managing a large command stack.
    /// </summary>
    public interface ICommandManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Is an Undo command available.
        /// Must support notifications for changes
        /// </summary>
        bool UndoAvailable { get; }

        /// <summary>
        /// Is a Redo command available.
        /// Must support notifications for changes
        /// </summary>
        bool RedoAvailable { get; }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="command">Command to execute</param>
        void ExecuteCommand(ICommand command);

        /// <summary>
        /// Initialise the Undo/Redo history.  Typically used when a new document is created
        /// </summary>
        void Initialise();

        /// <summary>
        /// Undo a command from the undo stack
        /// </summary>
        /// <param name="undoLevels">Number of undo levels required</param>
        void Undo(int undoLevels = 1);

        /// <summary>
        /// Redo a command from the redo stack
        /// </summary>
        /// <param name="redoLevels">Number of redo levels required</param>
        void Redo(int redoLevels = 1);

        /// <summary>
        /// Reset the command manager.  All undo/redo will be removed and any command bindings removed
        /// </summary>
        void Reset();
    }
}
