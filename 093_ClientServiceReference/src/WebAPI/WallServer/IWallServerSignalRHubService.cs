namespace Client.ServiceReference.WebAPI.WallServer
{
    using Microsoft.AspNetCore.SignalR.Client;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Client.ServiceReference.EventArgsModels;
    using Client.Domain.Asset;
    using Client.Domain.Models;

    /// <summary>
    /// A service for providing a realtime two way interface to the Wall Server
    /// </summary>
    public interface IWallServerSignalRHubService
    {
        /// <summary>
        /// Notified when all windows are closed
        /// </summary>
        event EventHandler AllWindowsClosed;

        /// <summary>
        /// Gets the id of the current connection to the server
        /// </summary>
        string ConnectionId { get; }

        /// <summary>
        /// Notified when a display region has been updated
        /// </summary>
        event EventHandler<DisplayRegionUpdatedEventArgs> DisplayRegionUpdated;

        /// <summary>
        /// Notified when a Layout is beginning it's initialisation
        /// </summary>
        event EventHandler<LayoutOpenedEventArgs> LayoutOpened;

        /// <summary>
        /// Notified when a new Layout becomes available on our Wall Server
        /// </summary>
        event EventHandler<ServerLayoutAddedEventArgs> ServerLayoutAdded;

        /// <summary>
        /// Notified when a Layout becomes deleted from our Wall Server
        /// </summary>
        event EventHandler<ServerLayoutDeletedEventArgs> ServerLayoutDeleted;

        /// <summary>
        /// Notified when a server-layout becomes updated from our Wall Server (e.g. through Shape or DisplayCanvas updates)
        /// </summary>
        event EventHandler<ServerLayoutUpdatedEventArgs> ServerLayoutUpdated;

        /// <summary>
        /// Notified when a SourceDefinition becomes added on our Wall Server
        /// </summary>
        event EventHandler<SourceDefinitionAddedEventArgs> SourceDefinitionAdded;

        /// <summary>
        /// Notified when a SourceDefinition becomes deleted from our Wall Server
        /// </summary>
        event EventHandler<SourceDefinitionDeletedEventArgs> SourceDefinitionDeleted;

        /// <summary>
        /// Notified when a SourceDefinition becomes updated from our Wall Server
        /// </summary>
        event EventHandler<SourceDefinitionUpdatedEventArgs> SourceDefinitionUpdated;

        /// <summary>
        /// Notified when a WallTemplate becomes assigned to a Wall on the Wall Server
        /// </summary>
        event EventHandler<WallTemplateChangedEventArgs> WallDesktopTemplateChanged;

        /// <summary>
        /// Notified when a Template becomes added on the Wall Server
        /// </summary>
        event EventHandler<WallTemplateAddedEventArgs> WallTemplateAdded;

        /// <summary>
        /// Notified when a Template becomes deleted on the Wall Server
        /// </summary>
        event EventHandler<WallTemplateDeletedEventArgs> WallTemplateDeleted;

        /// <summary>
        /// Notified when a Template becomes updated on the Wall Server
        /// </summary>
        event EventHandler<WallTemplateUpdatedEventArgs> WallTemplateUpdated;

        /// <summary>
        /// Notified when a Walls topology changes (e.g. new/removed joins, change to input pixel-resolution etc.)
        /// </summary>
        event EventHandler<WallTopologyChangedEventArgs> WallTopologyChanged;

        /// <summary>
        /// Notified when a Window on the wall has been closed (e.g. by being deleted from the Ui)
        /// </summary>
        event EventHandler<WindowClosedEventArgs> WindowClosed;

        /// <summary>
        /// Notified when a snapshot has been completed
        /// </summary>
        event EventHandler<SnapshotCompleteEventArgs> SnapshotComplete;

        /// <summary>
        /// Notifes when a wall frame has changed on the wall server level
        /// </summary>
        event EventHandler<WallFrameModel> WallFrameChanged;

        /// <summary>
        /// Occurs when SignalR connection has lost connection
        /// </summary>
        event EventHandler Disconnected;

        /// <summary>
        /// Occurs when SignalR connection has re-connected after being disconnected.
        /// </summary>
        event EventHandler Reconnected;

        /// <summary>
        /// Notified when all global banners have been closed
        /// </summary>
        event EventHandler AllBannersClosed;

        /// <summary>
        /// Notified when a global banner has been closed
        /// </summary>
        event EventHandler<Guid> BannerClosed;

        /// <summary>
        /// Notified when a banner has been opened
        /// </summary>
        event EventHandler<IBannerRegion> BannerOpened;

        /// <summary>
        /// Notified when a banner has been updated
        /// </summary>
        event EventHandler<IBannerRegion> BannerUpdated;

        /// <summary>
        /// Notified when a banner definition has been added
        /// </summary>
        event EventHandler<IBannerDefinition> BannerDefinitionAdded;

        /// <summary>
        /// Notified when a banner definition has been updated
        /// </summary>
        event EventHandler<IBannerDefinition> BannerDefinitionUpdated;

        /// <summary>
        /// Notified when a banner definition has been deleted
        /// </summary>
        event EventHandler<Guid> BannerDefinitionRemoved;

        /// <summary>
        /// Notified when banners have been closed
        /// </summary>
        event EventHandler<List<Guid>> BannersClosed;

        /// <summary>
        /// Notified when a favourite definition has been added
        /// </summary>
        event EventHandler<IFavouriteDefinition> FavouriteDefinitionAdded;

        /// <summary>
        /// Notified when a favourite definition has been removed
        /// </summary>
        event EventHandler<Guid> FavouriteDefinitionRemoved;

        /// <summary>
        /// Disconnects us from the server
        /// </summary>
        Task DisconnectAsync();

        /// <summary>
        /// Initialises the service and tries to connect to the SignalR service.
        /// </summary>
        Task InitialiseAsync(string baseUrl);
    }
}
