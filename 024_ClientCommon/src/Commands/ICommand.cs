namespace Client.Common.Commands
{
    /// <summary>
    /// Command interface
    /// </summary>
    public interface ICommand
    {
        void Execute();
    }
}
