/*
 * Server discovery service with a start and stop pair, Initialise and Shutdown.
 */
namespace Client.Shell.Services
{
    using Client.Core.Interface.Services;

    public interface IDiscoveryService 
    {
        void Initialise();

        void Shutdown();
    }
}
