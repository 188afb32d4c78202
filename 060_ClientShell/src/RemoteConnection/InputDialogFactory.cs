namespace Client.Shell.RemoteConnection
{
    /// <summary>
    /// Creates a new InputDialog for each request.
    /// </summary>
    public class InputDialogFactory : IInputDialogFactory
    {
        public IInputDialog Create() => new InputDialog();
    }
}
