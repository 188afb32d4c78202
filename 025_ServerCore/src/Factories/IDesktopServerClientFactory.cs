using Server.ServiceReference;

namespace Server.Core.Factories
{
    /// <summary>
    /// Windsor typed factory (registered AsFactory) of the desktop server's client.
    /// </summary>
    public interface IDesktopServerClientFactory
    {
        IDesktopServerClient Create();
    }
}
