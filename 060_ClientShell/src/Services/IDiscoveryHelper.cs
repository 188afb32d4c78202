/*
 * Contract for finding servers. It is set up with a service contract type and an auto-discovery
 * interval, reports found servers through a callback and can be aborted or shut down.
 */
namespace Client.Shell.Services
{
    using System;
    using Client.Core.Interface.Models;

    public interface IDiscoveryHelper
    {
        void Initialize(Type serviceContractType,
            int autoDiscoveryInterval);

        void Shutdown();

        void BeginDiscovery(Action<DiscoveredServer> discoveredServerCallback);

        void AbortDiscovery();
    }
}
