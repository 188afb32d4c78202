namespace Server.WebAPI.InternalInterface.Hubs
{
    /// <summary>
    /// The hub that the wall server's clients connect to for its callbacks
    /// </summary>
    public interface ICallbackHub
    {
    }
}
