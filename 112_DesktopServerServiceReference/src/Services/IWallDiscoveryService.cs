namespace DesktopServer.ServiceReference.Services
{
    public interface IWallDiscoveryService
    {
    }
}
