/*
 * Declares three parameterless, synchronous calls for closing, launching and refreshing discovery.
 */
namespace DesktopServer.Service.Interface.Services
{
    public interface IDiscoveryServiceController
    {
        void CloseService();
        void LaunchService();
        void RefreshDiscovery();
    }
}
