namespace Client.Common.Commands
{
    /// <summary>
    /// Command that can be undone
    /// </summary>
    public interface IUndoableCommand : ICommand
    {
        /// <summary>
        /// Undo the command
        /// </summary>
        void Undo();

        /// <summary>
        /// Redo a previously undone command
        /// </summary>
        void Redo();
    }
}
