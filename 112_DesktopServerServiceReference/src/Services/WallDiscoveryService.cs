namespace DesktopServer.ServiceReference.Services
{
    /// <summary>
    /// Finds the walls on the network; the desktop server only holds it, no member is called
    /// </summary>
    internal sealed class WallDiscoveryService : IWallDiscoveryService
    {
    }
}
