namespace Client.Core.Interface.Services
{
    using System;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;

    using Client.Core.Interface.Models;

    public interface IServerConnectionManagementService
    {
        event EventHandler<ServerCacheClearedEventArgs> ServerCacheCleared;

        ReadOnlyObservableCollection<ServerConnectionInformation> Servers { get; }

        Task ProcessDiscoveredServerAsync(DiscoveredServer discoveredServer);

        Task AddManualServer(string serverAddress);

        void Initialise();

        Task ClearAllServersAsync();

        /// <summary>
        /// Triggers a manual discovery server event.
        /// </summary>
        void RefreshServerDiscovery();

        /// <summary>
        /// Removes a server from the collection.
        /// </summary>
        /// <param name="serverConnectionInformation">The server to be removed.</param>
        /// <returns>An awaitable task.</returns>
        Task RemoveServerAsync(IServerConnectionInformation serverConnectionInformation);

        void SaveServersToUserSettings();
    }
}
