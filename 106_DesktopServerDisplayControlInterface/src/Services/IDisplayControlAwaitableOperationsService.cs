namespace DesktopServer.DisplayControl.Interface.Services
{
    /// <summary>
    /// A display control service whose operations the display control service waits for
    /// </summary>
    public interface IDisplayControlAwaitableOperationsService
    {
    }
}
