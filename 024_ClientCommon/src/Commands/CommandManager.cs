using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Client.Domain.Annotations;

namespace Client.Common.Commands
{
    /// <summary>
    /// Manaing an Undo/Redo command stack and commands that need to be performed.
    /// </summary>
    public sealed class CommandManager : ICommandManager
    {
        private readonly Stack<IUndoableCommand> undoCommandStack = new Stack<IUndoableCommand>();
        private readonly Stack<IUndoableCommand> redoCommandStack = new Stack<IUndoableCommand>();

        /// <summary>
        /// Is Undo available?
        /// Must be a support service not part-of the view-model
        /// </summary>
        public bool UndoAvailable => undoCommandStack.Count > 0;

        /// <summary>
        /// Is Redo available?
        /// Must be a support service not part-of the view-model
        /// </summary>
        public bool RedoAvailable => redoCommandStack.Count > 0;

        /// <summary>
        /// Initialise the system
        /// </summary>
        public void Initialise()
        {
            Reset();
        }

        /// <summary>
        /// Reset the Undo/Redo history.  Typically used when a new document is created.
        /// </summary>
        public void Reset()
        {
            undoCommandStack.Clear();
            redoCommandStack.Clear();
            OnPropertyChanged(nameof(UndoAvailable));
            OnPropertyChanged(nameof(RedoAvailable));
        }

        /// <summary>
        /// Execute a command
        /// </summary>
        /// <param name="command">Command to execute</param>
        public void ExecuteCommand(ICommand command)
        {
            command.Execute();
            if (command is IUndoableCommand undo)
            {
                undoCommandStack.Push(undo);
                redoCommandStack.Clear();
                OnPropertyChanged(nameof(UndoAvailable));
                OnPropertyChanged(nameof(RedoAvailable));
            }
        }

        /// <summary>
        /// Undo a command
        /// </summary>
        /// <param name="undoLevels">Number of undo levels required</param>
        public void Undo(int undoLevels = 1)
        {
            for (var i = undoLevels; undoCommandStack.Count > 0 && i > 0; i--)
            {
                var command = undoCommandStack.Pop();
                command.Undo();
                redoCommandStack.Push(command);
                OnPropertyChanged(nameof(UndoAvailable));
                OnPropertyChanged(nameof(RedoAvailable));
            }
        }

        /// <summary>
        /// Redo a command
        /// </summary>
        /// <param name="redoLevels">Number of redo levels required</param>
        public void Redo(int redoLevels = 1)
        {
            for (var i = redoLevels; redoCommandStack.Count > 0 && i > 0; i--)
            {
                var command = redoCommandStack.Pop();
                command.Redo();
                undoCommandStack.Push(command);
                OnPropertyChanged(nameof(UndoAvailable));
                OnPropertyChanged(nameof(RedoAvailable));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
