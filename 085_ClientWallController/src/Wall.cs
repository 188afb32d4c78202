/*
 * Keeps a client-side model of one connected wall in step with its server. Initialise pulls the
 * wall frame, licence, sources, windows, banners, favourites, layouts, topology and open layout
 * through the connection's service instance. The constructor has already attached the server push
 * events through SetupCallbackActions, so later changes flow into the same repositories and
 * collections. Window state lives in a private windows collection exposed read-only as Windows,
 * and server window callbacks take callbackLock before lock(windows) so bulk closes and updates do
 * not interleave. Opening windows or banners only sends requests out through windowOperations or
 * the service and does not add anything to Windows here. Changes are reported to the UI through
 * the public events and INotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.Core.Repositories;
using Client.ServiceReference;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.ServerConnections;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Asset;
using Client.WallController.DesktopCapture.Interfaces;
using Client.WallController.Messages;
using Client.WallController.Models;
using Client.WallController.Sources;
using Client.WallController.Sources.Interfaces;
using Client.WallController.Sources.Tags.Interfaces;
using Client.WallController.Windows;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Interfaces;
using GalaSoft.MvvmLight.Messaging;
using Client.Domain.Annotations;
using Client.Domain.Asset;
using Client.Domain.Models;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Diagnostics.Logging;

namespace Client.WallController
{
    /// <summary>
    /// Represents a connected Wall.
    /// </summary>
    public class Wall : IWall, INotifyPropertyChanged
    {
        /// <summary>
        /// Source of ServerName and WallName; its PropertyChanged is watched so that a WallName
        /// change is raised again from this object, and Close drops that subscription.
        /// </summary>
        private readonly WallInformation wallInformation;
        /// <summary>
        /// Backing store for Windows. Every add, remove, clear and search in this class happens
        /// inside lock(windows), because both server callbacks and UI calls reach it.
        /// </summary>
        private readonly ObservableCollection<IClientDisplayRegion> windows;
        /// <summary>
        /// Outer lock for the server window callbacks (window closed, all windows closed, region
        /// updated). Wherever both locks are held it is taken before lock(windows), so the two
        /// locks are always acquired in the same order.
        /// </summary>
        private readonly object callbackLock = new object();
        private readonly IWindowOperations windowOperations;
        private readonly IClientDisplayRegionFactory clientDisplayRegionFactory;
        private readonly IDesktopCaptureHandler desktopCaptureHandler;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly ISourceDefinitionFactory sourceDefinitionFactory;
        private readonly IDisplayRegionDtoTranslator displayRegionDtoTranslator;
        private readonly ISourceDefinitionUpdateService sourceDefinitionUpdateService;
        /// <summary>
        /// Backing store for ServerLayouts. It is filled by InitialiseServerLayouts and changed
        /// only by the layout added and deleted callbacks; the updated callback edits items in
        /// place.
        /// </summary>
        private readonly ObservableCollection<ILayout> serverLayouts = new ObservableCollection<ILayout>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Wall"/> class and sets up callback actions for client side wall events.
        /// </summary>
        /// <param name="bannerDefinitionRepository">Used to access the client wall's banner definitions.</param>
        /// <param name="bannerRepository">Used to access the client wall's active banners.</param>
        /// <param name="favouriteDefinitionRepository">Used to access the client wall's favourite definitions.</param>
        /// <param name="connection">Used to access the methods on the wall server.</param>
        /// <param name="wallInformation">Used to hold the details of wall and server.</param>
        /// <param name="windowOperations">Used for opening up floating and region windows.</param>
        /// <param name="clientDisplayRegionFactory">Used for <see cref="ClientDisplayRegion"/> creation.</param>
        /// <param name="desktopCaptureHandler">Used for the DesktopCapture Commands.</param>
        /// <param name="sourceTreeModel">Used for storing a location and ip tree.</param>
        /// <param name="guidGenerator">Used for wall id.</param>
        /// <param name="wpfUiThreadService">Used to marshal actions to wpf thread.</param>
        /// <param name="sourceDefinitionRepository">Used to access the client wall's source definitions.</param>
        /// <param name="sourceDefinitionFactory">Used for <see cref="SourceDefinition"/> creation</param>
        /// <param name="displayRegionDtoTranslator">Used to translate display region from dtos</param>
        /// <param name="sourceDefinitionUpdateService">Used to update the source definitions</param>
        public Wall(
            IBannerDefinitionRepository bannerDefinitionRepository,
            IBannerRepository bannerRepository,
            IFavouriteDefinitionRepository favouriteDefinitionRepository,
            IServerConnection connection,
            WallInformation wallInformation,
            IWindowOperations windowOperations,
            IClientDisplayRegionFactory clientDisplayRegionFactory,
            IDesktopCaptureHandler desktopCaptureHandler,
            ISourceTreeModel sourceTreeModel,
            IGuidGenerator guidGenerator,
            IWpfUiThreadService wpfUiThreadService,
            ISourceDefinitionRepository sourceDefinitionRepository,
            ISourceDefinitionFactory sourceDefinitionFactory,
            IDisplayRegionDtoTranslator displayRegionDtoTranslator,
            ISourceDefinitionUpdateService sourceDefinitionUpdateService)
        {
            // A null here throws before any field is set or any event is subscribed, so no
            // half-wired instance is left listening.
            ValueGuard.ThrowIfNull(connection, nameof(connection));
            ValueGuard.ThrowIfNull(windowOperations, nameof(windowOperations));
            ValueGuard.ThrowIfNull(clientDisplayRegionFactory, nameof(clientDisplayRegionFactory));
            ValueGuard.ThrowIfNull(wpfUiThreadService, nameof(wpfUiThreadService));
            ValueGuard.ThrowIfNull(sourceDefinitionRepository, nameof(sourceDefinitionRepository));
            ValueGuard.ThrowIfNull(sourceDefinitionFactory, nameof(sourceDefinitionFactory));
            ValueGuard.ThrowIfNull(displayRegionDtoTranslator, nameof(displayRegionDtoTranslator));
            ValueGuard.ThrowIfNull(sourceDefinitionUpdateService, nameof(sourceDefinitionUpdateService));

            this.wallInformation = wallInformation;
            this.windowOperations = windowOperations;
            this.clientDisplayRegionFactory = clientDisplayRegionFactory;
            this.desktopCaptureHandler = desktopCaptureHandler;
            this.wpfUiThreadService = wpfUiThreadService;
            this.sourceDefinitionFactory = sourceDefinitionFactory;
            this.displayRegionDtoTranslator = displayRegionDtoTranslator;
            this.sourceDefinitionUpdateService = sourceDefinitionUpdateService;

            BannerDefinitionRepository = bannerDefinitionRepository;
            BannerRepository = bannerRepository;
            FavouriteDefinitionRepository = favouriteDefinitionRepository;
            SourceTreeModel = sourceTreeModel;
            SourceDefinitionRepository = sourceDefinitionRepository;
            // Subscribed before any source exists, so the relay to ApplicationStateChanged is
            // already in place when Initialise later calls
            // sourceDefinitionUpdateService.Initialise.
            sourceDefinitionUpdateService.ApplicationStateChanged += SourceDefinitionUpdateServiceOnApplicationStateChanged;
            // Only WallName changes are acted on by the handler; see
            // WallInformationOnPropertyChanged.
            wallInformation.PropertyChanged += WallInformationOnPropertyChanged;
            windows = new ObservableCollection<IClientDisplayRegion>();
            // Windows is a read-only view over the private collection. Callers see adds and
            // removes but cannot make them, so every change goes through the locked methods in
            // this class.
            Windows = new ReadOnlyObservableCollection<IClientDisplayRegion>(windows);
            Templates = new ObservableCollection<ClientTemplate>();
            // Same read-only pattern as Windows: outside code observes serverLayouts but cannot
            // change it.
            ServerLayouts = new ReadOnlyObservableCollection<ILayout>(serverLayouts);
            Connection = connection;
            // Callbacks are attached here, before Initialise loads anything, so they are already
            // live while the initial load runs. If the connection has no service instance, no
            // callback is attached at all.
            SetupCallbackActions(Connection.ServiceInstance);
            // Registers this wall with the capture handler. Initialise, EnableDesktopCapture,
            // DisableDesktopCapture and Close then drive the handler.
            desktopCaptureHandler.RegisterDesktopCapture(this);
            // ClientWallInstanceId identifies this client instance, and SetOpenLayout stamps it
            // onto local layouts. Sources is a view of the repository's collection; the
            // subscription that follows hooks each added source so that ExistingTags and
            // ExistingLocationTags notifications fire.
            ClientWallInstanceId = guidGenerator.GetGuid();
            ((System.Collections.Specialized.INotifyCollectionChanged)Sources).CollectionChanged += OnSourcesCollectionChanged;
        }

        /// <summary>
        /// Occurs when wall is closing.
        /// </summary>
        public event EventHandler WallClosing;

        /// <summary>
        /// Raised when the desktop template is updated
        /// </summary>
        public event EventHandler<ClientTemplate> DesktopTemplateUpdated;

        /// <summary>
        /// Raised when floating or region windows are added.
        /// </summary>
        public event EventHandler<ClientDisplayRegion> DisplayRegionAdded;

        /// <summary>
        /// Raised when floating or region windows are removed.
        /// </summary>
        public event EventHandler<IClientDisplayRegion> DisplayRegionRemoved;

        /// <summary>
        /// Raised when the open layout is about to change.
        /// </summary>
        public event EventHandler<OpenLayoutChangedEventArgs> OpenLayoutChanged;

        /// <summary>
        /// Raised when all floating and region windows are removed.
        /// </summary>
        public event EventHandler AllDisplayRegionsRemoved;

        /// <summary>
        /// Raised when the application state changes e.g Source Created
        /// </summary>
        public event EventHandler ApplicationStateChanged;

        /// <summary>
        /// Raised when the wall topology changes.
        /// </summary>
        public event EventHandler WallTopologyChanged;

        /// <summary>
        /// Raised when the wall frame properties have been updated.
        /// </summary>
        public event EventHandler WallFrameChanged;

        /// <summary>
        /// Raised when the wall name is changed.
        /// </summary>
        public event EventHandler WallNameChanged;

        /// <summary>
        /// Raised when Desktop Capture is complete, to uncheck sources
        /// </summary>
        public event EventHandler UncheckSourceList;

        /// <summary>
        /// Occurs when the value for a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public bool IsDesktopCaptureEnabled => desktopCaptureHandler.IsDesktopCaptureEnabled;

        /// <inheritdoc />
        public IServerConnection Connection { get; }

        /// <inheritdoc/>
        public WallTopology WallTopology { get; set; }

        /// <inheritdoc/>
        public WallFrameModel WallFrameModel { get; private set; }

        /// <inheritdoc />
        public ReadOnlyObservableCollection<ISourceDefinition> Sources => SourceDefinitionRepository.SourceDefinitions;

        /// <inheritdoc />
        public ReadOnlyObservableCollection<IBannerDefinition> BannerDefinitions => BannerDefinitionRepository.BannerDefinitions;

        /// <inheritdoc />
        public ReadOnlyObservableCollection<IFavouriteDefinition> FavouriteDefinitions => FavouriteDefinitionRepository.FavouriteDefinitions;

        /// <inheritdoc />
        public ReadOnlyObservableCollection<IClientDisplayRegion> Windows { get; }

        /// <inheritdoc />
        public ReadOnlyObservableCollection<ILayout> ServerLayouts { get; }

        /// <inheritdoc />
        public ObservableCollection<ClientTemplate> Templates { get; set; }

        /// <inheritdoc />
        public OpenLayoutInfo OpenLayoutInfo { get; private set; }

        /// <inheritdoc />
        public IBannerDefinitionRepository BannerDefinitionRepository { get; }

        /// <inheritdoc />
        public IBannerRepository BannerRepository { get; }

        /// <inheritdoc />
        public IFavouriteDefinitionRepository FavouriteDefinitionRepository { get; }

        /// <inheritdoc />
        public ISourceTreeModel SourceTreeModel { get; set; }

        /// <inheritdoc />
        public ISourceDefinitionRepository SourceDefinitionRepository { get; }

        /// <inheritdoc />
        public Guid ClientWallInstanceId { get; }

        /// <inheritdoc />
        public bool IsDesktopCaptureActive => desktopCaptureHandler.IsDesktopCaptureActive;

        /// <inheritdoc />
        public IDesktopCaptureHandler DesktopCaptureHandler => desktopCaptureHandler;

        /// <inheritdoc />
        public string ServerName => wallInformation.ServerName;

        /// <inheritdoc />
        public string WallName => wallInformation.WallName;

        /// <inheritdoc />
        public DongleType LicenseType { get; set; }

        /// <inheritdoc />
        public bool LicenseTypeIsPro => LicenseType == DongleType.GaliaPlus || LicenseType == DongleType.GaliaPlusHdr || LicenseType == DongleType.GaliaPro || LicenseType == DongleType.GaliaProHdr;

        /// <inheritdoc />
        public bool LicenseTypeIsBasic => LicenseType == DongleType.GaliaBasic;

        /// <inheritdoc />
        public bool LicenseTypeIsStandard => LicenseType == DongleType.GaliaStandard;

        /// <inheritdoc />
        public bool AssetsSupported { get; set; }

        /// <inheritdoc />
        public IEnumerable<ITag> ExistingLocationTags => Sources.Where(s => s.LocationTag != null).Select(s => s.LocationTag).Distinct().OrderBy(s => s.Name);

        /// <inheritdoc />
        public IEnumerable<ITag> ExistingTags => Sources.SelectMany(s => s.Tags).Distinct().OrderBy(s => s.Name);

        /// <inheritdoc />
        public async Task Initialise()
        {
            NativeDiagnostics.TraceEnter();
            // Without a service instance nothing is loaded. The collections stay empty and
            // WallFrameModel, WallTopology and LicenseType keep their defaults.
            var service = Connection?.ServiceInstance;
            if (service == null)
            {
                return;
            }

            desktopCaptureHandler.Initialise();

            // Initialise Wall Frame System before sources assigned so any source refresh knows about
            // Wall Frame status.
            WallFrameModel = await service.GetWallFrameModelAsync();

            // LicenseType feeds LicenseTypeIsPro, LicenseTypeIsBasic and LicenseTypeIsStandard,
            // which compare it with fixed dongle types.
            LicenseType = await service.GetLicense();

            // AssetsSupported gates banner and favourite loading below. It also gates every banner
            // and favourite definition callback later, so it must be set before those are loaded.
            AssetsSupported = await service.IsBannerSupportedAsync();

            // Sort the sources by their parent reference so that sources are created in the tree.
            foreach (SourceDefinitionDto sourceDefinitionDto in (await service.GetSourcesAsync())
                .OrderBy(x => x.ParentSourceDefinitionId))
            {
                // Each definition is added to the repository right after it is created. The
                // factory receives the repository, so a DTO later in the sorted sequence can find
                // definitions created before it.
                var newSourceDefinition = sourceDefinitionFactory.CreateFromDto(SourceDefinitionRepository, sourceDefinitionDto, this);
                SourceDefinitionRepository.Add(newSourceDefinition);
            }

            // Needs to set up created windows, if any.
            foreach (IDisplayRegion windowRegionModel in await service.GetWindowsAsync())
            {
                // Windows are loaded after sources because AddDisplayRegion resolves each
                // schedule's Definition from SourceDefinitionRepository by id.
                AddDisplayRegion(windowRegionModel);
            }

            // Starts empty so that BannerRepository.Initialise always receives a list, even when
            // assets are unsupported and nothing is fetched.
            var banners = new List<IBannerRegion>();
            if (AssetsSupported)
            {
                foreach (IBannerDefinition bannerDefinition in await service.GetBannerDefinitionsAsync())
                {
                    BannerDefinitionRepository.Add(bannerDefinition);
                }

                // Replaces the empty list only on the supported path; favourites are loaded on
                // that path too.
                banners = await service.GetBannerRegions();
                var favs = await service.GetFavouriteDefinitionsAsync();
                FavouriteDefinitionRepository.AddRange(favs);
            }

            // Called on both paths, together with the support flag.
            BannerRepository.Initialise(banners, AssetsSupported);

            var layouts = await service.GetServerLayoutsAsync();
            // Layouts are appended to whatever serverLayouts already holds; nothing is cleared
            // first.
            InitialiseServerLayouts(layouts);

            // The tree model is built only after the repository holds every source, and it reads
            // them through this wall.
            await SourceTreeModel.InitialiseAsync(this);

            // Initialised after the sources, windows and tree exist. Its ApplicationStateChanged
            // is already relayed from the constructor.
            sourceDefinitionUpdateService.Initialise(this);

            // AdjustPositionToScreenBounds reads WallTopology.WallBounds, so
            // OpenFloatingWindowAsync depends on Initialise having reached this point.
            WallTopology = await service.GetWallTopologyAsync();

            OpenLayoutInfo openLayoutInfo = await service.GetOpenLayoutInfoAsync();
            // A null result means no layout is open. SetOpenLayout reads IsLocalLayout on its
            // argument, so it is only called with a real value.
            if (openLayoutInfo != null)
            {
                SetOpenLayout(openLayoutInfo);
            }
        }

        /// <inheritdoc />
        public async Task OpenFloatingWindowAsync(List<Guid> sourceIds, Rectangle windowRect)
        {
            NativeDiagnostics.TraceEnter();
            // The rectangle is clamped to the wall bounds first. This method does not add to
            // Windows; Windows is changed only by AddDisplayRegion and the server callbacks.
            await windowOperations.OpenFloatingWindowAsync(sourceIds, AdjustPositionToScreenBounds(windowRect), Connection.ServiceInstance);
        }

        /// <inheritdoc />
        public async Task OpenRegionWindowAsync(List<Guid> sourceIds, string templateSectionName)
        {
            NativeDiagnostics.TraceEnter();
            // No rectangle is involved in a region window, so nothing is clamped before the
            // request goes out.
            await windowOperations.OpenRegionWindowAsync(sourceIds, templateSectionName, Connection.ServiceInstance);
        }

        /// <inheritdoc />
        public async Task ClearWallAsync()
        {
            NativeDiagnostics.TraceEnter();
            // Only the server-side windows are closed here; the local Windows collection is
            // emptied by ClearWindowRegions or by the close callbacks. Banners are closed only
            // when assets are supported and a service instance exists.
            await windowOperations.CloseAllWindowsAsync(Connection.ServiceInstance);
            if (AssetsSupported)
            {
                if (Connection?.ServiceInstance != null)
                {
                    await Connection?.ServiceInstance.CloseAllBannerAsync();
                }
            }
        }

        /// <inheritdoc />
        public void ClearWindowRegions()
        {
            NativeDiagnostics.TraceEnter();
            lock (windows)
            {
                foreach (var window in windows)
                {
                    // A flyout close message is sent only for a kind the window supports: OSD for
                    // SupportsOsd and carousel for IsCarousel. Sub-regions are not visited here,
                    // unlike in RemoveDisplayRegion.
                    if (window.SupportsOsd)
                    {
                        Messenger.Default.Send(new CloseOsdFlyoutMessage(window.DisplayRegionId, Guid.Empty));
                    }

                    if (window.IsCarousel)
                    {
                        Messenger.Default.Send(new CloseCarouselFlyoutMessage(window.DisplayRegionId, Guid.Empty));
                    }
                }

                // Everything is cleared in one step, so DisplayRegionRemoved is not raised per
                // window. Listeners get the single AllDisplayRegionsRemoved below instead.
                windows.Clear();
            }

            // Raised outside the lock, once the collection is already empty.
            AllDisplayRegionsRemoved?.Invoke(this, new EventArgs());
        }

        /// <inheritdoc />
        public async Task CloseApplicationAsync(Guid applicationId)
        {
            // Needs both Connection and its ServiceInstance to be non-null; unlike the banner
            // methods, this method does not check them first.
            await Connection.ServiceInstance.CloseApplicationAsync(applicationId);
        }

        /// <inheritdoc />
        public async Task StartApplicationAsync(Guid applicationId)
        {
            await Connection.ServiceInstance.StartApplicationAsync(applicationId);
        }

        /// <inheritdoc />
        public void AddDisplayRegion(IDisplayRegion region)
        {
            NativeDiagnostics.TraceEnter();
            ValueGuard.ThrowIfNull(region, nameof(region));

            // Assign source definitions for main window
            foreach (ISourceSchedule source in region.Sources)
            {
                // Definitions are attached before the duplicate check, so the passed region's
                // schedules are filled in even when the region itself is not added.
                source.Definition = SourceDefinitionRepository.GetSourceDefinitionById(source.SourceDefinitionId);
            }

            // Assigns source definitions for the regions if any exist.
            foreach (ISourceSchedule source in region.Regions.SelectMany(s => s.Sources))
            {
                // Only one level of sub-regions is walked. A definition that the repository lookup
                // does not find is stored as whatever the lookup returns.
                source.Definition = SourceDefinitionRepository.GetSourceDefinitionById(source.SourceDefinitionId);
            }

            // Guards against multiple copies of the same window being created in very
            // specific circumstances. 
            lock (windows)
            {
                // Duplicates are found by DisplayRegionId on a snapshot of the list. For example,
                // the same id arriving twice adds one window and raises DisplayRegionAdded once.
                bool exists = windows.ToList().Exists(r => r.DisplayRegionId == region.DisplayRegionId);

                if (!exists)
                {
                    // Only the wrapper built by the factory goes into windows. DisplayRegionAdded
                    // is raised while lock(windows) is still held.
                    var newDisplayRegion = clientDisplayRegionFactory.Create(region, Connection.ServiceInstance, this);
                    windows.Add(newDisplayRegion);
                    DisplayRegionAdded?.Invoke(this, newDisplayRegion);
                }
            }
        }

        /// <summary>
        /// Removes a DisplayRegion from the Wall.
        /// </summary>    
        /// <param name="windowHandle">Handle of the window to remove.</param>
        private void RemoveDisplayRegion(string windowHandle)
        {
            NativeDiagnostics.TraceEnter();

            lock (windows)
            {
                if (windows.Count > 0)
                {
                    // finds the window with the given handle.
                    var displayRegion = windows.FirstOrDefault(w => w.WindowHandle == windowHandle);

                    // A handle that matches no window removes nothing, raises no event and sends
                    // no messages.
                    if (displayRegion == null)
                    {
                        return;
                    }

                    // The window is removed and announced before its flyout close messages. All
                    // three close messages go out whatever the window supports, unlike in
                    // ClearWindowRegions.
                    windows.Remove(displayRegion);
                    DisplayRegionRemoved?.Invoke(this, displayRegion);
                    Messenger.Default.Send(new CloseCarouselFlyoutMessage(displayRegion.DisplayRegionId, Guid.Empty));
                    Messenger.Default.Send(new CloseOsdFlyoutMessage(displayRegion.DisplayRegionId, Guid.Empty));
                    Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(displayRegion.DisplayRegionId, Guid.Empty));

                    // Each sub-region gets the same three messages under its own DisplayRegionId.
                    foreach (IDisplayRegion r in displayRegion.Regions)
                    {
                        Messenger.Default.Send(new CloseCarouselFlyoutMessage(r.DisplayRegionId, Guid.Empty));
                        Messenger.Default.Send(new CloseOsdFlyoutMessage(r.DisplayRegionId, Guid.Empty));
                        Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(r.DisplayRegionId, Guid.Empty));
                    }
                }
            }
        }

        /// <inheritdoc />
        public void InitialiseServerLayouts(IEnumerable<ILayout> layouts)
        {
            // Appends without checking LayoutId, so calling it twice with the same layouts lists
            // them twice.
            foreach (ILayout layout in layouts)
            {
                serverLayouts.Add(layout);
            }
        }

        /// <inheritdoc />
        public void EnableDesktopCapture()
        {
            // Starting and stopping are left to the handler; IsDesktopCaptureActive reads its
            // state back.
            desktopCaptureHandler.StartDesktopCapture();
        }

        /// <inheritdoc />
        public void DisableDesktopCapture()
        {
            desktopCaptureHandler.StopDesktopCapture();
        }

        /// <inheritdoc />
        public ISourceDefinition GetSourceDefinitionById(Guid sourceGuid)
        {
            return SourceDefinitionRepository.GetSourceDefinitionById(sourceGuid);
        }

        /// <inheritdoc />
        public void Close()
        {
            // Name updates stop first. WallClosing is raised while desktop capture is still
            // running, and only then is capture stopped and the handler disposed.
            wallInformation.PropertyChanged -= WallInformationOnPropertyChanged;
            WallClosing?.Invoke(this, EventArgs.Empty);
            DisableDesktopCapture();
            desktopCaptureHandler.Dispose();
        }

        /// <inheritdoc />
        public void UncheckSources()
        {
            // Passes null in place of EventArgs, so handlers must not read the args.
            UncheckSourceList?.Invoke(this, null);
        }

        private void WallInformationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only WallName is relayed; a ServerName change raises nothing from this object.
            if (e.PropertyName == nameof(WallInformation.WallName))
            {
                WallNameChanged?.Invoke(this, EventArgs.Empty);
                // The name is passed explicitly because CallerMemberName would otherwise supply
                // this handler's own name.
                OnPropertyChanged(nameof(WallName));
            }
        }

        private void SetupCallbackActions(IServiceProxy serviceProxy)
        {
            NativeDiagnostics.TraceEnter();
            // With no proxy, no callback is attached and the wall changes only through explicit
            // calls.
            if (serviceProxy == null)
            {
                return;
            }

            // Window events go to handlers that take callbackLock. Layout, source, template,
            // topology and frame events update the matching state. Banner open, close and update
            // events go straight to BannerRepository, and definition events go through handlers
            // that check AssetsSupported.
            serviceProxy.WallServerSignalRHubService.AllWindowsClosed += OnAllWindowsClosed;
            serviceProxy.WallServerSignalRHubService.DisplayRegionUpdated += OnDisplayRegionUpdated;
            serviceProxy.WallServerSignalRHubService.LayoutOpened += OnLayoutOpened;
            serviceProxy.WallServerSignalRHubService.ServerLayoutAdded += OnServerLayoutAdded;
            serviceProxy.WallServerSignalRHubService.ServerLayoutDeleted += OnServerLayoutDeleted;
            serviceProxy.WallServerSignalRHubService.ServerLayoutUpdated += OnServerLayoutUpdated;
            serviceProxy.WallServerSignalRHubService.SourceDefinitionAdded += OnSourceDefinitionAdded;
            serviceProxy.WallServerSignalRHubService.SourceDefinitionDeleted += OnSourceDefinitionDeleted;
            // The async lambda fits the Task-returning handler to the event delegate. Because the
            // delegate returns void, whoever raises the event does not wait for the update to
            // finish.
            serviceProxy.WallServerSignalRHubService.SourceDefinitionUpdated += async (s, e) => await OnSourceDefinitionUpdated(s, e);
            serviceProxy.WallServerSignalRHubService.WallDesktopTemplateChanged += OnWallDesktopTemplateChanged;
            serviceProxy.WallServerSignalRHubService.WallTopologyChanged += OnWallTopologyChanged;
            serviceProxy.WallServerSignalRHubService.WallFrameChanged += WallServerSignalRHubServiceOnWallFrameChanged;
            serviceProxy.WallServerSignalRHubService.WindowClosed += OnWindowClosed;
            serviceProxy.WallServerSignalRHubService.AllBannersClosed += BannerRepository.OnAllBannersClosedCallback;
            // BannerClosed and BannersClosed share the same repository handler.
            serviceProxy.WallServerSignalRHubService.BannerClosed += BannerRepository.OnBannersClosedCallback;
            serviceProxy.WallServerSignalRHubService.BannersClosed += BannerRepository.OnBannersClosedCallback;
            serviceProxy.WallServerSignalRHubService.BannerOpened += BannerRepository.OnBannerOpenedCallback;
            serviceProxy.WallServerSignalRHubService.BannerUpdated += BannerRepository.OnBannerUpdatedCallback;
            serviceProxy.WallServerSignalRHubService.BannerDefinitionAdded += OnBannerDefinitionAdded;
            serviceProxy.WallServerSignalRHubService.BannerDefinitionUpdated += OnBannerDefinitionUpdated;
            serviceProxy.WallServerSignalRHubService.BannerDefinitionRemoved += OnBannerDefinitionRemoved;
            serviceProxy.WallServerSignalRHubService.FavouriteDefinitionAdded += OnFavouriteDefinitionAdded;
            serviceProxy.WallServerSignalRHubService.FavouriteDefinitionRemoved += OnFavouriteDefinitionRemoved;
        }

        private void OnAllWindowsClosed(object sender, EventArgs e)
        {
            // Need to lock the callback here as close requires the callbacklock in the window remove method.
            // This is to ensure we have a full clean up of the wall, once calls are retrieved.
            lock (callbackLock)
            {
                // OnWindowClosed takes callbackLock again and RemoveDisplayRegion takes
                // lock(windows) again. This works because a C# lock can be re-entered by the
                // thread that already holds it.
                lock (windows)
                {
                    // Each pass removes the first window through the normal close path, so each
                    // window raises DisplayRegionRemoved and gets its close messages. For example,
                    // three windows take three passes and raise three events.
                    while (windows.Any())
                    {
                        var window = windows.FirstOrDefault();

                        // Any() was just true, so this triggers only for a null entry in the
                        // collection, which ends the loop.
                        if (window == null)
                        {
                            return;
                        }

                        OnWindowClosed(this, new WindowClosedEventArgs(window.WindowHandle));
                    }
                }
            }
        }

        private void OnDisplayRegionUpdated(object sender, DisplayRegionUpdatedEventArgs e)
        {
            IDisplayRegion displayRegion;
            IClientDisplayRegion region;
            lock (callbackLock)
            {
                // Note: callbackLock deliberately covers creation of windows to
                // allow OnAllWindowsClosed to lock it.
                DisplayRegionDto displayRegionDto = e.DisplayRegionDto;
                // A null result from the translator throws out of the callback before any window
                // is touched.
                displayRegion = displayRegionDtoTranslator.TranslateDisplayRegionDtoToDisplayRegion(displayRegionDto);

                ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

                // An update with an empty WindowRect is dropped: nothing is updated or added, and
                // the debugger breaks only when one is attached.
                if (displayRegion.WindowRect.IsEmpty)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break(); // Shouldn't happen.
                    }

                    return;
                }

                lock (windows)
                {
                    // try to find matching region by window.
                    region = windows.FirstOrDefault(w => w.InternalRegionEqualTo(displayRegion));

                    // avoids the reentrant case for a DisplayRegionUpdated API call.
                    if (region?.CallbacksEnabled == false)
                    {
                        // CallbacksEnabled is false from DisableCallbacks in UpdateDisplayRegion
                        // until EnableCallbacks below. An update for that region arriving in that
                        // span is ignored.
                        return;
                    }
                }

                // The match comes from InternalRegionEqualTo, not from DisplayRegionId. Callbacks
                // for the region are re-enabled only after the UI-thread call has returned.
                if (region != null)
                {
                    // ensure we update the external states on the UI thread.
                    wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
                    {
                        UpdateDisplayRegion(region, displayRegion);
                    });
                    region.EnableCallbacks();

                    // A region that is no longer a carousel has its carousel flyout closed; a
                    // region that still is one keeps it.
                    if (!displayRegion.IsCarousel)
                    {
                        Messenger.Default.Send(new CloseCarouselFlyoutMessage(region.DisplayRegionId, Guid.Empty));
                    }

                    return;
                }

                // Ensure old regions are not left over.
                lock (windows)
                {
                    // An id that already belongs to a sub-region of some window is not added as a
                    // top-level window. For example, an update for sub-region S of window W
                    // returns here without changes.
                    foreach (IClientDisplayRegion window in windows)
                    {
                        // Returns param if found in the regions.
                        if (window.Regions.FirstOrDefault(x => x.DisplayRegionId.Equals(displayRegion.DisplayRegionId)) != null)
                        {
                            return;
                        }
                    }
                }

                // Otherwise the region becomes a new window. AddDisplayRegion takes lock(windows)
                // while callbackLock is held, which keeps the usual lock order.
                AddDisplayRegion(displayRegion);
            }
        }

        private List<ISourceSchedule> GenerateSourceList(IDisplayRegion region)
        {
            // Fills Definition on each top-level schedule in place, so the region's own schedules
            // change too, and returns them in a new list. Sub-region schedules are not included.
            var sourceSchedules = new List<ISourceSchedule>();

            foreach (ISourceSchedule source in region.Sources)
            {
                source.Definition = SourceDefinitionRepository.GetSourceDefinitionById(source.SourceDefinitionId);
                sourceSchedules.Add(source);
            }

            return sourceSchedules;
        }

        private void UpdateDisplayRegion(IClientDisplayRegion region, IDisplayRegion displayRegion)
        {
            // Disabled first, so an update for this region that arrives before the caller's
            // EnableCallbacks is skipped by OnDisplayRegionUpdated.
            region.DisableCallbacks();

            region.UpdateRegionCallback(displayRegion, GenerateSourceList(displayRegion));

            // Finished if there aren't any regions.
            if (!displayRegion.Regions.Any())
            {
                // An update with no sub-regions returns before the removal pass, so the window
                // keeps the sub-regions it already has.
                return;
            }

            // Remove old regions.
            var itemsToRemove = new List<IDisplayRegion>();
            // Sub-regions are compared by DisplayRegionId. For example, with existing A and B and
            // incoming B and C, A is removed, B is updated in place and C is added.
            foreach (var subDisplayRegion in region.Regions)
            {
                if (displayRegion.Regions.All(x => x.DisplayRegionId != subDisplayRegion.DisplayRegionId))
                {
                    itemsToRemove.Add(subDisplayRegion);
                }
            }

            // Removals are collected first and applied afterwards, so region.Regions is not
            // changed while it is being enumerated.
            foreach (var subDisplayRegion in itemsToRemove)
            {
                region.Regions.Remove(subDisplayRegion);
            }

            foreach (var subDisplayRegion in displayRegion.Regions)
            {
                // Update any regions the window has.
                var match = region.Regions.FirstOrDefault(x => x.DisplayRegionId == subDisplayRegion.DisplayRegionId);
                if (match != null)
                {
                    // The matched sub-region keeps its object identity and receives its freshly
                    // resolved schedules.
                    match.UpdateRegionCallback(subDisplayRegion, GenerateSourceList(subDisplayRegion));
                }
                else
                {
                    // A new sub-region is added as the received object; its schedules get their
                    // definitions in the loop below.
                    region.Regions.Add(subDisplayRegion);
                }
            }

            // Assigns source definitions for the regions if any exist.
            foreach (ISourceSchedule source in displayRegion.Regions.SelectMany(s => s.Sources))
            {
                // Runs over every incoming sub-region, including those already resolved through
                // GenerateSourceList above.
                source.Definition = SourceDefinitionRepository.GetSourceDefinitionById(source.SourceDefinitionId);
            }
        }

        private void OnLayoutOpened(object sender, LayoutOpenedEventArgs e)
        {
            // Takes the same path as Initialise: a local layout is stamped with this wall's id and
            // OpenLayoutChanged is raised.
            SetOpenLayout(e.OpenLayoutInfo);
        }

        private void OnServerLayoutAdded(object sender, ServerLayoutAddedEventArgs e)
        {
            // Added with no check for an existing LayoutId.
            serverLayouts.Add(e.Layout);
        }

        private void OnServerLayoutDeleted(object sender, ServerLayoutDeletedEventArgs e)
        {
            // Looked up by LayoutId; an unknown id is ignored.
            ILayout layoutToDelete = ServerLayouts.FirstOrDefault(l => l.LayoutId == e.LayoutId);
            if (layoutToDelete != null)
            {
                serverLayouts.Remove(layoutToDelete);
            }
        }

        private void OnServerLayoutUpdated(object sender, ServerLayoutUpdatedEventArgs e)
        {
            // Matched by LayoutId. Only Name and LayoutTemplate are copied, and an unknown id is
            // turned into an add.
            ILayout existingLayout = ServerLayouts.FirstOrDefault(l => l.LayoutId == e.Layout.LayoutId);
            if (existingLayout != null)
            {
                existingLayout.Name = e.Layout.Name;   // Update Layout object, keep existing refs.
                existingLayout.LayoutTemplate = e.Layout.LayoutTemplate;
            }
            else
            {
                OnServerLayoutAdded(this, new ServerLayoutAddedEventArgs(e.Layout));   // Not found, just add it.
            }
        }

        private void OnSourceDefinitionAdded(object sender, SourceDefinitionAddedEventArgs e)
        {
            // Takes the same factory path as Initialise, but one DTO at a time in arrival order
            // rather than sorted.
            var newSourceDefinition = sourceDefinitionFactory.CreateFromDto(SourceDefinitionRepository, e.SourceDefinitionDto, this);
            SourceDefinitionRepository.Add(newSourceDefinition);
        }

        private void OnSourceDefinitionDeleted(object sender, SourceDefinitionDeletedEventArgs e)
        {
            // If the repository's collection reports the removal, OnSourcesCollectionChanged
            // unhooks the definition's tag and property handlers.
            SourceDefinitionRepository.Remove(e.SourceDefinitionId);
        }

        private async Task OnSourceDefinitionUpdated(object sender, SourceDefinitionUpdatedEventArgs e)
        {
            // The update service applies the DTO; this class does not touch the repository
            // directly for updates.
            await sourceDefinitionUpdateService.UpdateSourceDefinitionFromDtoAsync(e.SourceDefinitionDto);
        }

        private void OnSourcesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Handlers are hooked on Add and unhooked on Remove. For example, after a definition
            // is added, a change to its Tags raises ExistingTags and a change to its LocationTag
            // raises ExistingLocationTags.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                {
                    foreach (ISourceDefinition sourceDefinition in e.NewItems.Cast<ISourceDefinition>())
                    {
                        sourceDefinition.Tags.CollectionChanged += TagsOnCollectionChanged;
                        sourceDefinition.PropertyChanged += SourceOnPropertyChanged;
                    }

                    break;
                }

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                {
                    foreach (ISourceDefinition sourceDefinition in e.OldItems.Cast<ISourceDefinition>())
                    {
                        sourceDefinition.Tags.CollectionChanged -= TagsOnCollectionChanged;
                        sourceDefinition.PropertyChanged -= SourceOnPropertyChanged;
                    }

                    break;
                }
            }
        }

        private void OnWallDesktopTemplateChanged(object sender, WallTemplateChangedEventArgs e)
        {
            // The template is forwarded unchanged, with this wall as the sender.
            DesktopTemplateUpdated?.Invoke(this, e.Template);
        }

        private void WallServerSignalRHubServiceOnWallFrameChanged(object sender, WallFrameModel e)
        {
            // Update WallFrameModel data in client but continue to use callback to update any other client walls listening.
            if (WallFrameModel.Thickness != e.Thickness)
            {
                // Only differing fields are written, into the same WallFrameModel object, so code
                // that holds that object sees the new values. The callback is only attached when a
                // service exists, and in that case Initialise also sets WallFrameModel.
                WallFrameModel.Thickness = e.Thickness;
            }

            if (WallFrameModel.FramesEnabled != e.FramesEnabled)
            {
                WallFrameModel.FramesEnabled = e.FramesEnabled;
            }

            if (WallFrameModel.WallFrameColour != e.WallFrameColour)
            {
                WallFrameModel.WallFrameColour = e.WallFrameColour;
            }

            // Raised on every callback, even when no field differed. The args wrap the incoming
            // model, not WallFrameModel.
            WallFrameChanged?.Invoke(this, new WallFrameChangeEventArgs(e));
        }

        private void OnWallTopologyChanged(object sender, WallTopologyChangedEventArgs e)
        {
            // The whole topology is replaced, and the next floating-window clamp uses the new
            // bounds.
            WallTopology = e.WallTopology;
            WallTopologyChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnWindowClosed(object sender, WindowClosedEventArgs e)
        {
            // Serialised with the other window callbacks, so a single close cannot interleave with
            // a bulk close or an update.
            lock (callbackLock)
            {
                RemoveDisplayRegion(e.WindowHandle);
            }
        }

        private Rectangle AdjustPositionToScreenBounds(Rectangle windowRect)
        {
            NativeDiagnostics.TraceEnter();
            // Clamps a window rectangle into the wall. For example, with bounds (0,0,1920,1080)
            // and a window at X=1800 with Width=400, the right edge gives X=1920-400=1520.
            Rectangle bounds = WallTopology.WallBounds;

            if (bounds.Right - windowRect.X < windowRect.Width)
            {
                windowRect.X = bounds.Right - windowRect.Width;
            }

            // Same rule for the bottom edge: a window at Y=900 with Height=300 in a 1080-high wall
            // moves to Y=780.
            if (bounds.Bottom - windowRect.Y < windowRect.Height)
            {
                windowRect.Y = bounds.Bottom - windowRect.Height;
            }

            // Ensure window is not pushed partially off-screen to the left/top
            if (bounds.Left > windowRect.X)
            {
                windowRect.X = bounds.Left;
            }

            if (bounds.Top > windowRect.Y)
            {
                windowRect.Y = bounds.Top;
            }

            // Rectangle is a struct, so the edits were made to the copy passed in and the caller's
            // value stays unchanged.
            return windowRect;
        }

        private void SourceDefinitionUpdateServiceOnApplicationStateChanged(object sender, EventArgs e)
        {
            // Relayed with this wall as the sender instead of the update service.
            ApplicationStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc />
        public void SetOpenLayout(OpenLayoutInfo layoutInfo)
        {
            OpenLayoutInfo = layoutInfo;
            if (OpenLayoutInfo.IsLocalLayout)
            {
                // Only local layouts are stamped, before OpenLayoutChanged fires, so handlers
                // already see the owner. A null layoutInfo throws here.
                OpenLayoutInfo.SetLocallyOwned(ClientWallInstanceId);
            }

            OpenLayoutChanged?.Invoke(this, new OpenLayoutChangedEventArgs(layoutInfo));
        }

        private void SourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only LocationTag affects ExistingLocationTags; other property changes are ignored.
            if (e.PropertyName == nameof(ISourceDefinition.LocationTag))
            {
                OnPropertyChanged(nameof(ExistingLocationTags));
            }
        }

        private void TagsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {          
            // Any change to any source's tag collection invalidates ExistingTags, which is
            // recomputed each time it is enumerated.
            OnPropertyChanged(nameof(ExistingTags));
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <inheritdoc />
        public async Task OpenBanner(Guid bannerId, Point dropPoint)
        {
            var service = Connection?.ServiceInstance;
            if (service == null)
            {
                return;
            }

            // The drop point is sent as a SizeDto, with X in Width and Y in Height.
            // OverrideDimensions is false.
            await service.OpenBannerAsync(new NewBannerRequest
            {
                BannerDropPoint = new SizeDto { Width = dropPoint.X, Height = dropPoint.Y },
                BannerDefinitionId = bannerId,
                OverrideDimensions = false
            });

            // After the request completes, open flyouts of every kind are closed through broadcast
            // messages, and the banner flyout is asked to show its warning.
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true));
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true));
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true));
            Messenger.Default.Send(new CloseBannerFlyoutMessage { DisplayWarning = true });
        }

        /// <inheritdoc />
        public async Task SwitchBannerAsync(Guid currentBannerRegionId, Guid newBannerDefinitionId, Point dropPoint)
        {
            // Like the other banner calls, this returns quietly when there is no connection or
            // service instance.
            var service = Connection?.ServiceInstance;
            if (service == null)
            {
                return;
            }

            await service.SwitchBannerAsync(new SwitchBannerRequest
            {
                CurrentBannerRegionId = currentBannerRegionId,
                NewBannerDefinitionId = newBannerDefinitionId
            });
        }

        /// <inheritdoc />
        public async Task MoveResizeBanner(IBannerRegion region)
        {
            var service = Connection?.ServiceInstance;
            if (service == null)
            {
                return;
            }

            // The casts truncate toward zero, so a BannerArea X of 10.9 is sent as 10 and -0.5 as
            // 0.
            await service.MoveResizeBannerAsync(new MoveBannerRequest
            {
                BannerRegionId = region.BannerRegionId,
                AreaMoveTo = new RectangleDto
                {
                    X = (int)region.BannerArea.X,
                    Y = (int)region.BannerArea.Y,
                    Width = (int)region.BannerArea.Width,
                    Height = (int)region.BannerArea.Height
                }
            });
        }

        /// <inheritdoc />
        public async Task CloseBanner(Guid bannerRegionId)
        {
            var service = Connection?.ServiceInstance;
            if (service == null)
            {
                return;
            }

            await service.CloseBannerAsync(bannerRegionId);
        }

        private void OnBannerDefinitionAdded(object sender, IBannerDefinition bannerDefinition)
        {
            // A null definition is ignored, and so is any definition pushed while assets are
            // unsupported, so the repository then stays as Initialise left it.
            if (bannerDefinition == null || !AssetsSupported)
            {
                return;
            }

            BannerDefinitionRepository.Add(bannerDefinition);
        }

        private void OnBannerDefinitionUpdated(object sender, IBannerDefinition bannerDefinition)
        {
            if (bannerDefinition == null || !AssetsSupported)
            {
                return;
            }

            // Which stored definition is replaced is decided by the repository's Update.
            BannerDefinitionRepository.Update(bannerDefinition);
        }

        private void OnBannerDefinitionRemoved(object sender, Guid definitionId)
        {
            if (!AssetsSupported)
            {
                return;
            }

            // Removal by id happens only when assets are supported.
            BannerDefinitionRepository.Remove(definitionId);
        }

        private void OnFavouriteDefinitionRemoved(object sender, Guid definitionId)
        {
            if (!AssetsSupported)
            {
                return;
            }

            // Same gate as the banner callbacks; the removal is done by the favourite repository.
            FavouriteDefinitionRepository.Remove(definitionId);
        }

        private void OnFavouriteDefinitionAdded(object sender, IFavouriteDefinition favouriteDefinition)
        {
            if (favouriteDefinition == null || !AssetsSupported)
            {
                return;
            }

            // The favourite is stored only if it is non-null and assets are supported.
            FavouriteDefinitionRepository.Add(favouriteDefinition);
        }
    }
}
