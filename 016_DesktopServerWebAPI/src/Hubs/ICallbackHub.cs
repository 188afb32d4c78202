namespace DesktopServer.WebAPI.Hubs
{
    /// <summary>
    /// The hub that the desktop server's clients connect to for its callbacks
    /// </summary>
    public interface ICallbackHub
    {
    }
}
