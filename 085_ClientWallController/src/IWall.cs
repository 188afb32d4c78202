namespace Client.WallController
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading.Tasks;

    using Asset;
    using DesktopCapture.Interfaces;

    using Domain.Asset;
    using Domain.Models;
    using Domain.Sources.Interfaces;

    using Models;

    using ServiceReference.ServerConnections;
    using ServiceReference.WebAPI.WallServer;

    using Sources.Tags.Interfaces;

    using Windows;

    using Client.Core.Repositories;

    /// <summary>
    /// Handles an update of a wall.
    /// </summary>
    public delegate void WallEventHandler(object sender, WallUpdateArgs args);

    /// <summary>
    /// Provides client wall functionalities
    /// </summary>
    public interface IWall : INotifyPropertyChanged
    {
        /// <summary>
        /// The Desktop Capture is Enabled
        /// </summary>
        bool IsDesktopCaptureEnabled { get; }

        /// <summary>
        /// The computer that capture desktops on wall generates screenshots
        /// </summary>
        IDesktopCaptureHandler DesktopCaptureHandler { get; }

        /// <summary>
        /// Gets the server connection for this client wall
        /// </summary>
        IServerConnection Connection { get; }

        /// <summary>
        /// Gets or sets the wall topology for this client wall
        /// </summary>
        WallTopology WallTopology { get; set; }

        /// <summary>
        /// Gets the model which describes the wall's frame
        /// </summary>
        WallFrameModel WallFrameModel { get; }

        /// <summary>
        /// Gets a view of all available client layouts on the server.
        /// </summary>
        ReadOnlyObservableCollection<ILayout> ServerLayouts { get; }

        /// <summary>
        /// Gets a view of all available source definitions.
        /// </summary>
        ReadOnlyObservableCollection<ISourceDefinition> Sources { get; }

        /// <summary>
        /// Gets a view of all available banners on the server.
        /// </summary>
        ReadOnlyObservableCollection<IBannerDefinition> BannerDefinitions { get; }

        /// <summary>
        /// Gets a view of all available favourites on the server
        /// </summary>
        ReadOnlyObservableCollection<IFavouriteDefinition> FavouriteDefinitions { get; }

        /// <summary>
        /// Gets a view of the display regions of the wall.
        /// </summary>
        ReadOnlyObservableCollection<IClientDisplayRegion> Windows { get; }

        /// <summary>
        /// Gets or sets the templates.
        /// </summary>
        /// <value>The templates.</value>
        ObservableCollection<ClientTemplate> Templates { get; set; }

        /// <summary>
        /// The source tree model for the wall source pane
        /// </summary>
        ISourceTreeModel SourceTreeModel { get; set; }

        /// <summary>
        /// The source definition service
        /// </summary>
        ISourceDefinitionRepository SourceDefinitionRepository { get; }

        /// <summary>
        /// Gets a value indicating whether the desktop capture is active
        /// </summary>
        bool IsDesktopCaptureActive { get; }

        /// <summary>
        /// Gets the information about the previously opened layout.
        /// </summary>
        OpenLayoutInfo OpenLayoutInfo { get; }

        /// <summary>
        /// Gets the id of the opened wall. This id is unique on the instance of running wall application
        /// </summary>
        Guid ClientWallInstanceId { get; }

        /// <summary>
        /// Gets the server name.
        /// </summary>
        /// <value>The server name.</value>
        string ServerName { get; }

        /// <summary>
        /// Gets the wall name.
        /// </summary>
        /// <value>The name of the wall.</value>
        string WallName { get; }

        /// <summary>
        /// Gets the license of the server, this value is set by the server.
        /// </summary>
        DongleType LicenseType { get; set; }

        /// <summary>
        /// Gets a flag indicating if the server license type is a Pro version.
        /// </summary>
        bool LicenseTypeIsPro { get; }

        /// <summary>
        /// Gets a flag indicating if the server license type is a Basic version.
        /// </summary>
        bool LicenseTypeIsBasic { get; }

        /// <summary>
        /// Gets a flag indicating if the server license type is a Standard version.
        /// </summary>
        bool LicenseTypeIsStandard { get; }

        /// <summary>
        /// A collection of existing locations.
        /// </summary>
        IEnumerable<ITag> ExistingLocationTags { get; }

        /// <summary>
        /// A collection of existing non-empty template regions including 'ExistingLocationTags' containing currently
        /// mapped ENV locations.
        /// </summary>
        IEnumerable<ITag> ExistingTags { get; }

        /// <summary>
        /// Gets the repository which contains the banner objects.
        /// </summary>
        IBannerRepository BannerRepository { get; }

        /// <summary>
        /// The repository which contains the banner definitions.
        /// </summary>
        IBannerDefinitionRepository BannerDefinitionRepository { get;  }

        /// <summary>
        /// The repository which contains the favourite definitions
        /// </summary>
        IFavouriteDefinitionRepository FavouriteDefinitionRepository { get;  }

        /// <summary>
        /// Gets or sets a flag indicating if the server supports banners and favorites, false in all
        /// situations accept when newly introduced server methods are successful.
        /// </summary>
        bool AssetsSupported { get; set; }

        /// <summary>
        /// Event triggered when the source of the window updates
        /// </summary>
        event EventHandler<ClientTemplate> DesktopTemplateUpdated;

        /// <summary>
        /// Event triggered when the wall is being closed
        /// </summary>
        event EventHandler WallClosing;

        /// <summary>
        /// Event triggered when a display region is added
        /// </summary>
        event EventHandler<ClientDisplayRegion> DisplayRegionAdded;

        /// <summary>
        /// Event triggered when a display region is removed
        /// </summary>
        event EventHandler<IClientDisplayRegion> DisplayRegionRemoved;

        /// <summary>
        /// Event triggered when all of the display regions are removed
        /// </summary>
        event EventHandler AllDisplayRegionsRemoved;

        /// <summary>
        /// Event triggered when the application state is changed
        /// </summary>
        event EventHandler ApplicationStateChanged;

        /// <summary>
        /// Event triggered when the wall topology is changed
        /// </summary>
        event EventHandler WallTopologyChanged;

        /// <summary>
        /// Event triggered when the wall name is changed
        /// </summary>
        event EventHandler WallNameChanged;

        /// <summary>
        /// Event triggered when the wall frame is changed
        /// </summary>
        event EventHandler WallFrameChanged;

        /// <summary>
        /// Event to uncheck the source list when container is closed
        /// </summary>
        event EventHandler UncheckSourceList;

        /// <summary>
        /// Event triggered when layout is opened.
        /// </summary>
        event EventHandler<OpenLayoutChangedEventArgs> OpenLayoutChanged;

        /// <summary>
        /// Tells the server to close everything it has open/running.
        /// </summary>
        void Close();

        /// <summary>
        /// Open floating window for list of source region ids
        /// </summary>
        /// <param name="sourceIds">List of sources guids to be opened in the window</param>
        /// <param name="windowRect">The rectangle to draw the window</param>
        Task OpenFloatingWindowAsync(List<Guid> sourceIds, Rectangle windowRect);

        /// <summary>
        /// Open region window to the server based on source region guid
        /// </summary>
        /// <param name="sourceIds">List of sources guids to be opened in the window</param>
        /// <param name="templateSectionName">Name of the template section.</param>
        Task OpenRegionWindowAsync(List<Guid> sourceIds, string templateSectionName);

        /// <summary>
        /// Clears all windows associated with client
        /// </summary>
        Task ClearWallAsync();

        /// <summary>
        /// Clears the window regions.
        /// </summary>
        void ClearWindowRegions();

        /// <summary>
        /// Adds the display region.
        /// </summary>
        /// <param name="region">The region.</param>
        void AddDisplayRegion(IDisplayRegion region);

        /// <summary>
        /// Enables the desktop capture.
        /// </summary>
        void EnableDesktopCapture();

        /// <summary>
        /// Disables the desktop capture.
        /// </summary>
        void DisableDesktopCapture();

        /// <summary>
        /// Close all the application in the wall
        /// </summary>
        /// <param name="applicationId">The application identifier.</param>
        Task CloseApplicationAsync(Guid applicationId);

        /// <summary>
        /// Start the application in the wall
        /// </summary>
        /// <param name="applicationId">The application identifier.</param>
        Task StartApplicationAsync(Guid applicationId);

        /// <summary>
        /// Gets the source definition by identifier.
        /// </summary>
        /// <param name="sourceGuid">The source unique identifier.</param>
        /// <returns>Returns an <see cref="ISourceDefinition"/></returns>
        ISourceDefinition GetSourceDefinitionById(Guid sourceGuid);

        /// <summary>
        /// Uncheck Folder and Source
        /// </summary>
        void UncheckSources();

        /// <summary>
        /// Opens a Banner region based on a banner ID.
        /// </summary>
        /// <param name="bannerId">The banner id.</param>
        /// <param name="dropPoint">The drag point.</param>
        Task OpenBanner(Guid bannerId, Point dropPoint);

        /// <summary>
        /// A method to handle switching to a different banner within a region.
        /// </summary>
        /// <param name="currentBannerRegionId">The current banner id to be switched.</param>
        /// <param name="newBannerDefinitionId">The banner definition id to use.</param>
        /// <param name="dropPoint">The drag point.</param>
        Task SwitchBannerAsync(Guid currentBannerRegionId, Guid newBannerDefinitionId, Point dropPoint);

        /// <summary>
        /// Moves and/or resizes an existing banner.
        /// </summary>
        /// <param name="region">The new region details.</param>
        Task MoveResizeBanner(IBannerRegion region);

        /// <summary>
        /// Closes a banner with the given region id.
        /// </summary>
        /// <param name="bannerRegionId">The banner id.</param>
        Task CloseBanner(Guid bannerRegionId);
    }
}
