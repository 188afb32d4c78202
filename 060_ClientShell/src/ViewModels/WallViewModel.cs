/*
 * Backs a wall editing view by mirroring an IWall's display regions and banner regions as
 * observable view model collections and forwarding user commands to the wall or its service
 * connection. InitialiseAsync must run first: it initialises the child view models, fills Windows
 * and Banners, subscribes to wall and Messenger events, and builds the WallRep control that shares
 * those same collections. Wall events then keep Windows and Banners in step, queuing each
 * collection change on the WPF dispatcher. Messenger messages that carry the wall as token let
 * window, banner and source selection clear one another, and the registrations are dropped when
 * the wall closes.
 */
using Client.Controls;
using Client.Controls.Canvas;
using Client.Controls.Factory;
using Client.Controls.Messages;
using Client.Controls.Templates;
using Client.Domain.Models;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm.Commands;
using Client.ServiceReference;
using Client.WallController;
using Client.WallController.Asset.StatusBar;
using Client.WallController.Messages;
using Client.WallController.Models;
using Client.WallController.Sources.Tags;
using Client.WallController.ViewModels.Frames;
using Client.WallController.Windows;
using Client.WallController.Windows.Interfaces;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Diagnostics.Logging;
using GalaSoft.MvvmLight.Messaging;
using Shared.Data.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Client.Domain.Asset;
using Core.Language.Interface;
using Client.Themes.Models;
using Size = System.Windows.Size;
using Point = System.Drawing.Point;
using Brush = System.Windows.Media.Brush;

namespace Client.Shell.ViewModels
{
    public class WallViewModel : Client.Mvvm.ViewModelBase, IWallViewModel
    {
        private readonly IDisplayRegionViewModelFactory displayRegionViewModelFactory;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IWindowPropertiesModel windowPropertiesModel;
        private readonly IWindowPropertiesViewModel windowPropertiesViewModel;
        private readonly ITranslate translate;
        private readonly IUserSettings userSettings;
        private readonly IBannerPropertiesModel bannerPropertiesModel;
        private readonly IBannerPropertiesViewModel bannerPropertiesViewModel;
        private readonly IBannerRegionViewModelFactory bannerRegionViewModelFactory;
        /// <summary>
        /// Replaced by a new WallRep on every topology change; the old instance is unhooked before
        /// the swap.
        /// </summary>
        private WallRep wallRepControl;
        private ITemplateListViewModel templateListViewModel;
        private IWall wall;
        private ClientTemplate wallTemplate;
        /// <summary>
        /// Created once in the constructor and handed by reference to every WallRep, so regions are
        /// added and removed in place rather than the collection being replaced.
        /// </summary>
        private ObservableCollection<DisplayRegionViewModel> windows;
        private ObservableCollection<IBannerRegionViewModel> banners;
        private bool desktopCaptureDisabled;
        /// <summary>
        /// Stays null until the WallRep first reports a desktop capture size; until then
        /// ToggleDesktopCaptureAsync will not enable capture.
        /// </summary>
        private NordeviaSize? canvasSize;
        /// <summary>
        /// False while a pin or unpin request is in flight; PinSourceCommand reads it as its
        /// CanExecute.
        /// </summary>
        private bool canBePinned;
        private bool canToggleWireframe;
        private bool isScreenPowerControlVisible;
        private bool openPowerOptions;
        private bool isDisplayPowerOnEnable;
        private bool isDisplayPowerOffEnable;
        private string currentDisplayState;
        private string currentDisplayStateTooltip;
        private bool isFramePopUpOpen;

        /// <summary>
        /// Assigns the injected services, creates empty region collections and builds the commands;
        /// nothing touches a wall yet, which is only supplied later by InitialiseAsync.
        /// </summary>
        public WallViewModel(IBannerPropertiesModel bannerPropertiesModel,
            IBannerPropertiesViewModel bannerPropertiesViewModel,
            IBannerRegionViewModelFactory bannerRegionViewModelFactory,
            ITemplateListViewModel templateListViewModel,
            MultiSelectedItemsModel multiSelectedItemsModel,
            IDisplayRegionViewModelFactory displayRegionViewModelFactory,
            IUserSettings userSettings,
            IWpfUiThreadService wpfUiThreadService,
            IWallSideBarViewModel wallSideBarViewModel,
            IWallStatusBarViewModel wallStatusBarViewModel,
            IWindowPropertiesModel windowPropertiesModel,
            IWindowPropertiesViewModel windowPropertiesViewModel,
            IWallRepControlSelectorViewModel wallRepControlSelector,
            ITranslate translate,
            IWallFrameSettingsViewModel wallFrameSettingsViewModel,
            ISaveAssetViewModel saveAssetViewModel)
        {
            this.bannerPropertiesModel = bannerPropertiesModel;
            this.bannerPropertiesViewModel = bannerPropertiesViewModel;
            this.bannerRegionViewModelFactory = bannerRegionViewModelFactory;
            this.templateListViewModel = templateListViewModel;
            SourceSelectionModel = multiSelectedItemsModel;
            WallSideBarViewModel = wallSideBarViewModel;
            WallStatusBarViewModel = wallStatusBarViewModel;
            WallRepControlSelector = wallRepControlSelector;
            WallFrameSettingsViewModel = wallFrameSettingsViewModel;
            SaveAssetViewModel = saveAssetViewModel;
            this.displayRegionViewModelFactory = displayRegionViewModelFactory;
            this.wpfUiThreadService = wpfUiThreadService;
            this.windowPropertiesModel = windowPropertiesModel;
            this.windowPropertiesViewModel = windowPropertiesViewModel;
            this.translate = translate;
            this.userSettings = userSettings;
            Windows = new ObservableCollection<DisplayRegionViewModel>();
            Banners = new ObservableCollection<IBannerRegionViewModel>();
            CanToggleWireframe = true;
            // Set on the field directly because nothing binds to it; only PinSourceCommand's
            // CanExecute reads it.
            canBePinned = true;

            PinSourceCommand = new RelayCommand<ISourceDefinition>(async s => await OnPinSourceCommandAsync(s), x => canBePinned);
            UnpinSourceCommand = new RelayCommand<ISourceDefinition>(async s => await OnUnpinSourceCommandAsync(s));

            PowerDisplaysOnCommand = new RelayCommand(async () => await PowerDisplaysOnAsync(), () => IsDisplayPowerOnEnable);
            PowerDisplaysOffCommand = new RelayCommand(async () => await PowerDisplaysOffAsync(), () => IsDisplayPowerOffEnable);
            // Enabled when anything could be cleared. For example, no windows and no banners but
            // one application source with IsOpen true still enables it. Handlers that change
            // Windows, Banners or application state raise CanExecuteChanged so this gets
            // re-evaluated.
            ClearWallCommand = new RelayCommand(async () => await OnClearWallCommandAsync(),
                () => Windows.Any() || Banners.Any() || Wall.Sources.OfType<IApplicationSourceDefinition>().Any(a => a.IsOpen));

            RemoveWallTemplateCommand = new RelayCommand(async () => await OnRemoveWallTemplateCommandAsync(),
                () => IsRemoveWallTemplateMenuEnabled);
            SetWallTemplateCommand = new RelayCommand<ClientTemplate>(async t => await OnSetWallTemplateCommandAsync(t));
            ToggleSelectionCommand = new RelayCommand<ISourceDefinition>(ToggleSelectionOperation);
            DeleteSelectionCommand = new RelayCommand<IServiceProxy>(DeleteSelectionOperation);

            // Selection can change outside this class, so the two derived selection properties are
            // re-notified on every collection change.
            SourceSelectionModel.SelectedItems.CollectionChanged += SelectedItemsOnCollectionChanged;
        }

        public RelayCommand<ISourceDefinition> PinSourceCommand { get; }

        public RelayCommand<ISourceDefinition> UnpinSourceCommand { get; }

        public RelayCommand RemoveWallTemplateCommand { get; }

        public RelayCommand<ClientTemplate> SetWallTemplateCommand { get; set; }

        public MultiSelectedItemsModel SourceSelectionModel { get; set; }

        public IWallSideBarViewModel WallSideBarViewModel { get; }

        public IWallStatusBarViewModel WallStatusBarViewModel { get; }

        public IWallRepControlSelectorViewModel WallRepControlSelector { get; }

        public IWallFrameSettingsViewModel WallFrameSettingsViewModel { get; }

        public ISaveAssetViewModel SaveAssetViewModel { get; }

        public IWall Wall => wall;

        public ClientTemplate WallTemplate => wallTemplate;

        /// <summary>
        /// The null-conditional compares null against false, so a missing template disables the
        /// menu just as a blank one does.
        /// </summary>
        public bool IsRemoveWallTemplateMenuEnabled => WallTemplate?.IsBlank == false;

        public RelayCommand<ISourceDefinition> ToggleSelectionCommand { get; }

        public RelayCommand<IServiceProxy> DeleteSelectionCommand { get; }

        /// <summary>
        /// True as soon as a single item is selected, not only when there are several.
        /// </summary>
        public bool MultipleSourcesSelected => SourceSelectionModel.SelectedItems.Any();

        /// <summary>
        /// True when the selection holds at least one deletable item; a selection containing only
        /// non-deletable items gives false.
        /// </summary>
        public bool DeletingMultipleSources => MultipleSourcesSelected && SourceSelectionModel.SelectedItems.Any(x => x.IsDeletable);

        public ITemplateListViewModel TemplateListViewModel
        {
            get => templateListViewModel;
            set
            {
                templateListViewModel = value;
                OnPropertyChanged("TemplateListViewModel");
            }
        }

        public bool CanToggleWireframe
        {
            get => canToggleWireframe;
            set
            {
                canToggleWireframe = value;
                OnPropertyChanged("CanToggleWireframe");
            }
        }

        /// <summary>
        /// Setting the same value does nothing. A new value queues ToggleDesktopCaptureAsync on the
        /// UI thread instead of applying it inline.
        /// </summary>
        public bool DesktopCaptureDisabled
        {
            get => desktopCaptureDisabled;
            set
            {
                if (desktopCaptureDisabled == value)
                    return;
                desktopCaptureDisabled = value;
                wpfUiThreadService.RunOnUiThread(ToggleDesktopCaptureAsync);
            }
        }

        public WallRep WallRepControl
        {
            get => wallRepControl;
            set
            {
                wallRepControl = value;
                OnPropertyChanged("WallRepControl");
            }
        }

        public ObservableCollection<DisplayRegionViewModel> Windows
        {
            get => windows;
            private set
            {
                windows = value;
                OnPropertyChanged("Windows");
            }
        }

        public ObservableCollection<IBannerRegionViewModel> Banners
        {
            get => banners;
            private set
            {
                banners = value;
                OnPropertyChanged("Banners");
            }
        }

        public bool IsScreenPowerControlVisible
        {
            get => isScreenPowerControlVisible;
            set
            {
                isScreenPowerControlVisible = value;
                OnPropertyChanged("IsScreenPowerControlVisible");
            }
        }

        /// <summary>
        /// Setting true starts a background query of the current power state; the change
        /// notification fires at once, before that query completes and updates the power buttons.
        /// </summary>
        public bool OpenPowerOptions
        {
            get => openPowerOptions;
            set
            {
                openPowerOptions = value;
                if (value)
                    Task.Run(async () => await SetUpPowerStates());
                OnPropertyChanged("OpenPowerOptions");
            }
        }

        public bool IsDisplayPowerOnEnable
        {
            get => isDisplayPowerOnEnable;
            set
            {
                if (isDisplayPowerOnEnable == value) return;
                isDisplayPowerOnEnable = value;
                OnPropertyChanged("IsDisplayPowerOnEnable");
            }
        }

        public bool IsDisplayPowerOffEnable
        {
            get => isDisplayPowerOffEnable;
            set
            {
                if (isDisplayPowerOffEnable == value) return;
                isDisplayPowerOffEnable = value;
                OnPropertyChanged("IsDisplayPowerOffEnable");
            }
        }

        public RelayCommand PowerDisplaysOnCommand { get; }

        public RelayCommand PowerDisplaysOffCommand { get; }

        public RelayCommand ClearWallCommand { get; }

        public bool IsFramePopUpOpen
        {
            get => isFramePopUpOpen;
            set
            {
                if (isFramePopUpOpen == value)
                    return;
                isFramePopUpOpen = value;
                OnPropertyChanged("IsFramePopUpOpen");
            }
        }

        public string CurrentDisplayState
        {
            get => currentDisplayState;
            set
            {
                currentDisplayState = value;
                OnPropertyChanged("CurrentDisplayState");
            }
        }

        public string CurrentDisplayStateTooltip
        {
            get => currentDisplayStateTooltip;
            set
            {
                currentDisplayStateTooltip = value;
                OnPropertyChanged("CurrentDisplayStateTooltip");
            }
        }

        /// <summary>
        /// Order matters here. Each properties model is initialised before the view model that
        /// wraps it, and both wrappers are given to the status bar afterwards. The wall field is
        /// assigned before DesktopCaptureDisabled, because that setter can queue
        /// ToggleDesktopCaptureAsync, which returns early without a wall connection.
        /// </summary>
        public async Task InitialiseAsync(IWall wall)
        {
            SourceSelectionModel.Initialise(wall);
            await WallSideBarViewModel.InitialiseAsync(wall);
            windowPropertiesModel.Initialise(wall, WallFrameSettingsViewModel, SaveAssetViewModel);
            windowPropertiesViewModel.Initialise(windowPropertiesModel, SaveAssetViewModel);
            bannerPropertiesModel.Initialise(wall);
            bannerPropertiesViewModel.Initialise(bannerPropertiesModel);
            WallStatusBarViewModel.Initialise(bannerPropertiesViewModel, wall, windowPropertiesViewModel);
            WallRepControlSelector.Initialise(wall);
            this.wall = wall;
            // With capture enabled on the wall this sets false, which matches the field default
            // and so triggers nothing. With it disabled, the value becomes true and capture is
            // turned off on the UI thread.
            DesktopCaptureDisabled = !wall.IsDesktopCaptureEnabled;
            // Cast throws if any region is not a ClientDisplayRegion. ToList snapshots the regions
            // before new view models are built. These initial view models are hooked to
            // SelectedWindowChanged later, in InitialiseExistingDisplayRegions.
            foreach (ClientDisplayRegion d in wall.Windows.Cast<ClientDisplayRegion>().ToList())
                Windows.Add(displayRegionViewModelFactory.Create(d, SourceSelectionModel, wall.Connection.ServiceInstance, windowPropertiesModel, wall));

            // Banner view models are hooked to selection changes here as they are created, unlike
            // display regions, which are hooked afterwards.
            foreach (var banner in wall.BannerRepository.BannerRegions)
            {
                var bannerRegionViewModel = bannerRegionViewModelFactory.Create();
                bannerRegionViewModel.Initialise(bannerPropertiesModel, banner, wall);
                bannerRegionViewModel.SelectedBannerChanged += BannerRegionViewModelOnSelectedBannerChanged;
                Banners.Add(bannerRegionViewModel);
            }

            WallFrameSettingsViewModel.Initialise(wall);

            Wall.ApplicationStateChanged += Wall_ApplicationStateChanged;
            wall.DesktopTemplateUpdated += Wall_DesktopTemplateUpdated;
            wall.DisplayRegionAdded += Wall_DisplayRegionAdded;
            wall.DisplayRegionRemoved += Wall_DisplayRegionRemoved;
            wall.AllDisplayRegionsRemoved += Wall_AllDisplayRegionsRemoved;
            wall.WallTopologyChanged += Wall_WallTopologyChanged;
            wall.WallClosing += WallOnWallClosing;
            wall.BannerRepository.BannerRegionAdded += BannerRepositoryOnBannerRegionAdded;
            wall.BannerRepository.BannerRegionRemoved += BannerRepositoryOnBannerRegionRemoved;
            // Must follow the collection fills and the wall assignment, since the new WallRep
            // binds to Windows and Banners and reads Wall.WallTopology.
            InitialiseWallRep();
            InitialiseExistingDisplayRegions();
            SubscribeWindowEvents();
            SetPowerControlEnabled();
            // The template is fetched last and has no property setter, so both dependent
            // notifications are raised by hand.
            wallTemplate = await wall.Connection.ServiceInstance.GetWallTemplateAsync();
            OnPropertyChanged("WallTemplate");
            OnPropertyChanged("IsRemoveWallTemplateMenuEnabled");
        }

        /// <summary>
        /// Can be raised off the UI thread, so the lookup and removal run through the dispatcher
        /// because Banners is bound to the view. An id with no matching view model is ignored. The
        /// view model is cleared, deselected, unhooked and released to the factory before it leaves
        /// the collection.
        /// </summary>
        private void BannerRepositoryOnBannerRegionRemoved(object sender, IBannerRegion e)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                var regionVm = Banners.FirstOrDefault(x => x.BannerRegionId == e.BannerRegionId);
                if (regionVm == null)
                {
                    return;
                }

                regionVm.ClearRegion();
                regionVm.IsSelected = false;
                regionVm.SelectedBannerChanged -= BannerRegionViewModelOnSelectedBannerChanged;
                bannerRegionViewModelFactory.Release(regionVm);
                Banners.Remove(regionVm);
                ClearWallCommand.RaiseCanExecuteChangedEvent();
            }));
        }

        /// <summary>
        /// The view model is created, initialised and hooked on the calling thread; only the
        /// collection add and the CanExecute refresh are queued on the dispatcher.
        /// </summary>
        private void BannerRepositoryOnBannerRegionAdded(object sender, IBannerRegion e)
        {
            IBannerRegionViewModel bannerRegionViewModel = bannerRegionViewModelFactory.Create();
            bannerRegionViewModel.Initialise(bannerPropertiesModel, e, wall);
            bannerRegionViewModel.SelectedBannerChanged += BannerRegionViewModelOnSelectedBannerChanged;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                banners.Add(bannerRegionViewModel);
                ClearWallCommand.RaiseCanExecuteChangedEvent();
            }));
        }

        /// <summary>
        /// Keeps banner selection exclusive. With banners A and B and an event carrying B's id, A
        /// becomes unselected and B selected.
        /// </summary>
        private void BannerRegionViewModelOnSelectedBannerChanged(object sender, Guid e)
        {
            foreach (var banner in Banners)
            {
                banner.IsSelected = banner.BannerRegionId == e;
            }
        }

        /// <summary>
        /// Drops every Messenger registration this instance holds, including all those made in
        /// SubscribeWindowEvents.
        /// </summary>
        private void WallOnWallClosing(object sender, EventArgs e)
        {
            Messenger.Default.Unregister(this);
        }

        /// <summary>
        /// Sets the power control to hidden on every call; it runs at initialisation and again on
        /// each topology change.
        /// </summary>
        private void SetPowerControlEnabled()
        {
            IsScreenPowerControlVisible = false;
        }

        public async Task OnClearWallCommandAsync()
        {
            await wall.ClearWallAsync();
        }

        public async Task CloseApplicationAsync(Guid applicationId)
        {
            await wall.CloseApplicationAsync(applicationId);
        }

        /// <summary>
        /// Centres the default window size on the drop point. With a 960x540 default and a drop at
        /// (1000, 600), the open area becomes (520, 330, 960, 540). Checked items, when present,
        /// are opened instead of the dragged definition, which is used only when nothing is
        /// checked.
        /// </summary>
        public async Task OpenFloatingWindowAsync(DependencyObject sender, SourceDefinition sourceDefinition, double x, double y)
        {
            var windowSize = GetDefaultWindowSize();
            x -= windowSize.Width / 2;
            y -= windowSize.Height / 2;

            List<ISourceDefinition> sourceDefinitions = SourceSelectionModel.GetListOfDroppedItems();
            if (sourceDefinitions.Count == 0)
            {
                sourceDefinitions.Add(sourceDefinition);
            }

            // Checkboxes are reset after the dropped items have been read, so the next drop starts
            // from an empty selection.
            SourceSelectionModel.ResetAllCheckboxes();
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value,
            // so fractional drop coordinates are rounded rather than truncated.
            Rectangle openArea = new Rectangle(Convert.ToInt32(x), Convert.ToInt32(y),
                Convert.ToInt32(windowSize.Width), Convert.ToInt32(windowSize.Height));
            await Wall.OpenFloatingWindowAsync(sourceDefinitions.Select(s => s.SourceDefinitionId).ToList(), openArea);
        }

        public async Task OpenBanner(Guid bannerId, Point dropPoint)
        {
            await wall.OpenBanner(bannerId, dropPoint);
        }

        /// <summary>
        /// Uses the same centring as OpenFloatingWindowAsync. It returns silently when the wall or
        /// its connection is missing.
        /// </summary>
        public async Task OpenFloatingFavourite(Guid id, double x, double y)
        {
            var windowSize = GetDefaultWindowSize();
            x -= windowSize.Width / 2;
            y -= windowSize.Height / 2;
            var openArea = new Rectangle(Convert.ToInt32(x), Convert.ToInt32(y),
                Convert.ToInt32(windowSize.Width), Convert.ToInt32(windowSize.Height));
            var serviceProxy = wall?.Connection?.ServiceInstance;
            if (serviceProxy == null)
            {
                return;
            }

            // An explicit open area is sent, and the favourite is not locked to a region, so it
            // opens where it was dropped.
            var request = new Client.ServiceReference.WebAPI.WallServer.NewFavouriteRequest()
            {
                FavouriteDefinitionId = id,
                OpenArea = new Client.ServiceReference.WebAPI.WallServer.RectangleDto()
                {
                    X = openArea.X,
                    Y = openArea.Y,
                    Width = openArea.Width,
                    Height = openArea.Height
                },
                LockToRegion = false,
                RegionName = string.Empty,
                UseFavouriteInternalArea = false
            };
            await serviceProxy.OpenFavouriteDefinitionsAsync(request);
        }

        /// <summary>
        /// Applies the same checked-items-over-dragged-item rule as OpenFloatingWindowAsync, but
        /// targets a named region instead of a rectangle.
        /// </summary>
        public async Task OpenRegionWindowAsync(DependencyObject sender, SourceDefinition sourceDefinition, string regionName)
        {
            List<ISourceDefinition> sourceDefinitions = SourceSelectionModel.GetListOfDroppedItems();
            if (sourceDefinitions.Count == 0)
            {
                sourceDefinitions.Add(sourceDefinition);
            }

            SourceSelectionModel.ResetAllCheckboxes();

            await Wall.OpenRegionWindowAsync(sourceDefinitions.Select(x => x.SourceDefinitionId).ToList(),
                regionName);
        }

        public async Task OpenRegionFavouriteAsync(Guid id, string regionName)
        {
            var serviceProxy = wall?.Connection?.ServiceInstance;
            if (serviceProxy == null)
            {
                return;
            }

            // No area is sent; the favourite is locked to the named region instead.
            var request = new Client.ServiceReference.WebAPI.WallServer.NewFavouriteRequest()
            {
                FavouriteDefinitionId = id,
                OpenArea = null,
                LockToRegion = true,
                RegionName = regionName,
                UseFavouriteInternalArea = false
            };

            await serviceProxy.OpenFavouriteDefinitionsAsync(request);
        }

        private async Task OnPinSourceCommandAsync(ISourceDefinition definition)
        {
            await ChangePinState(definition, true);
        }

        private async Task OnUnpinSourceCommandAsync(ISourceDefinition definition)
        {
            await ChangePinState(definition, false);
        }

        /// <summary>
        /// The flag is lowered only after the connection check, so a missing connection leaves
        /// pinning available and sends nothing.
        /// </summary>
        private async Task ChangePinState(ISourceDefinition definition, bool isPinned)
        {
            var request = new Client.ServiceReference.WebAPI.WallServer.ChangePinStateRequest()
            {
                IsPinned = isPinned
            };

            if (wall.Connection?.ServiceInstance == null)
            {
                return;
            }

            canBePinned = false;
            await wall.Connection.ServiceInstance.ChangePinStateAsync(definition.SourceDefinitionId, request);
            canBePinned = true;
        }

        /// <summary>
        /// Handlers are detached on the calling thread straight away, while the clear itself is
        /// queued on the dispatcher because Windows is bound to the view.
        /// </summary>
        private void Wall_AllDisplayRegionsRemoved(object sender, EventArgs e)
        {
            foreach (var region in Windows)
            {
                region.SelectedWindowChanged -= DisplayRegionViewModelOnSelectedWindowChanged;
            }

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                Windows.Clear();
                ClearWallCommand.RaiseCanExecuteChangedEvent();
            }));
        }

        /// <summary>
        /// Opening or closing applications changes whether ClearWallCommand has anything to clear.
        /// </summary>
        private void Wall_ApplicationStateChanged(object sender, EventArgs e)
        {
            ClearWallCommand.RaiseCanExecuteChangedEvent();
        }

        /// <summary>
        /// The WallRep holds the wall topology it was built with, so a topology change rebuilds it
        /// rather than updating it.
        /// </summary>
        private void Wall_WallTopologyChanged(object sender, EventArgs e)
        {
            InitialiseWallRep();
            SetPowerControlEnabled();
        }

        /// <summary>
        /// Regions are matched by WindowHandle. A null region or a handle with no matching view
        /// model changes nothing.
        /// </summary>
        private void Wall_DisplayRegionRemoved(object sender, IClientDisplayRegion clientRegion)
        {
            if (clientRegion == null) return;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                DisplayRegionViewModel displayRegionViewModel = Windows.FirstOrDefault(x => x.WindowHandle == clientRegion.WindowHandle);
                if (displayRegionViewModel != null)
                {
                    displayRegionViewModel.SelectedWindowChanged -= DisplayRegionViewModelOnSelectedWindowChanged;
                    Windows.Remove(displayRegionViewModel);
                    ClearWallCommand.RaiseCanExecuteChangedEvent();
                }
            }));
        }

        /// <summary>
        /// The view model is built with the connection's current service instance and hooked on the
        /// calling thread; only the collection add is queued on the UI dispatcher.
        /// </summary>
        private void Wall_DisplayRegionAdded(object sender, ClientDisplayRegion clientRegion)
        {
            DisplayRegionViewModel displayRegionViewModel = displayRegionViewModelFactory.Create(clientRegion, SourceSelectionModel,
                wall.Connection.ServiceInstance, windowPropertiesModel, wall);
            displayRegionViewModel.SelectedWindowChanged += DisplayRegionViewModelOnSelectedWindowChanged;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                windows.Add(displayRegionViewModel);
                ClearWallCommand.RaiseCanExecuteChangedEvent();
            }));
        }

        /// <summary>
        /// A template equal to the current one is ignored. Otherwise the selected window is
        /// refreshed through its template-changed command before the bindings are notified.
        /// </summary>
        private void Wall_DesktopTemplateUpdated(object sender, ClientTemplate template)
        {
            if (wallTemplate != null && wallTemplate.Equals(template)) return;
            wallTemplate = template;
            UpdateIsSelected(true);
            OnPropertyChanged("WallTemplate");
            OnPropertyChanged("IsRemoveWallTemplateMenuEnabled");
        }

        /// <summary>
        /// The WallRep is a WPF control, so it is built through the UI thread service. The old
        /// control's size handler is removed so that only the current control drives desktop
        /// capture.
        /// </summary>
        private void InitialiseWallRep()
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                if (WallRepControl != null)
                {
                    WallRepControl.DesktopCaptureSizeChanged -= WallRepControlOnDesktopCaptureSizeChanged;
                }

                WallRepControl = new WallRep
                {
                    ControlScreenLineColor = GetBrush("RedBrush"),
                    NordeviaScreenLineColor = GetBrush("BlackBrush"),
                    ControlScreenFillColor = GetBrush("GrayBrush7"),
                    NordeviaScreenFillColor = GetBrush("GrayBrush7"),
                    Windows = Windows,
                    Banners = Banners,
                    WallTopology = Wall.WallTopology,
                    DataContext = this
                };
                WallRepControl.DesktopCaptureSizeChanged += WallRepControlOnDesktopCaptureSizeChanged;
                WallRepControl.Initialise(wall, WallFrameSettingsViewModel);
            });
        }

        /// <summary>
        /// Covers only the view models created in InitialiseAsync; regions added later are hooked
        /// in Wall_DisplayRegionAdded.
        /// </summary>
        private void InitialiseExistingDisplayRegions()
        {
            foreach (var region in Windows)
            {
                region.SelectedWindowChanged += DisplayRegionViewModelOnSelectedWindowChanged;
            }
        }

        /// <summary>
        /// Only the first reported size can enable capture; later reports just update canvasSize.
        /// For example, if capture was wanted before any size was known, the first event stores the
        /// size and then calls the toggle, which can now enable capture.
        /// </summary>
        private void WallRepControlOnDesktopCaptureSizeChanged(object sender, DesktopCaptureSizeChangedEventArgs e)
        {
            bool hadPreviousSize = canvasSize.HasValue;
            canvasSize = e.DesktopCaptureSize;
            if (hadPreviousSize || DesktopCaptureDisabled || wall == null) return;
            ToggleDesktopCaptureAsync();
        }

        /// <summary>
        /// Returns null when there is no current Application or the resource is not a Brush.
        /// </summary>
        private Brush GetBrush(string brushName)
        {
            return Application.Current?.FindResource(brushName) as Brush;
        }
        
        /// <summary>
        /// Runs synchronously. CanToggleWireframe is lowered for the duration and restored in the
        /// finally block even if the wall call throws. Enabling is skipped until canvasSize is
        /// known; the first size event then retries.
        /// </summary>
        private void ToggleDesktopCaptureAsync()
        {
            if (Wall?.Connection?.ServiceInstance == null) return;
            CanToggleWireframe = false;
            try
            {
                if (desktopCaptureDisabled)
                {
                    wall.DisableDesktopCapture();
                    SetRepScreenFillColour(GetBrush("GrayBrush7"));
                }
                else if (canvasSize.HasValue)
                    wall.EnableDesktopCapture();
            }
            finally
            {
                CanToggleWireframe = true;
            }
        }

        /// <summary>
        /// Dispatcher.Invoke waits for the UI thread to apply the brush before returning.
        /// </summary>
        private void SetRepScreenFillColour(Brush brush)
        {
            if (WallRepControl == null)
                return;
            Application.Current.Dispatcher.Invoke(() => WallRepControl.NordeviaScreenFillColor = brush);
        }

        /// <summary>
        /// Returns without clearing anything or sending any messages when no WallRep exists yet.
        /// Otherwise it clears and deselects every selected region, then broadcasts close requests
        /// to the open flyouts without the wall token.
        /// </summary>
        private void ClearSelectedWindows()
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                if (wallRepControl?.Windows == null)
                {
                    return;
                }

                foreach (var region in Windows.Where(x => x.IsSelected))
                {
                    region.ClearRegion();
                    region.IsSelected = false;
                }

                Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });
                Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) { DisplayWarning = true });
                Messenger.Default.Send(new CloseBannerFlyoutMessage()
                {
                    DisplayWarning = true
                });
            });
        }

        /// <summary>
        /// When isFeedBackCall is true, the return inside the lambda stops after the first selected
        /// region. With two regions selected, a feedback call runs the template-changed command on
        /// the first only, while a normal call runs WindowSelectedCommand on both.
        /// </summary>
        private void UpdateIsSelected(bool isFeedBackCall)
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                if (wallRepControl?.Windows == null)
                {
                    return;
                }

                foreach (var region in Windows.Where(x => x.IsSelected))
                {
                    if (isFeedBackCall)
                    {
                        region.TemplateChangedUpdateWindowSelectedCommand.Execute(null);
                        return;
                    }

                    region.WindowSelectedCommand.Execute(null);
                }
            });
        }

        /// <summary>
        /// Settings are stored as strings. If either value fails to parse, both fall back: height
        /// "720" with width "abc" yields 960x540, and the valid height is discarded.
        /// </summary>
        private Size GetDefaultWindowSize()
        {
            var h = userSettings.Get<string>(UserSettingKeys.DefaultWindowHeight);
            var w = userSettings.Get<string>(UserSettingKeys.DefaultWindowWidth);
            if (!double.TryParse(h, out double height) || !double.TryParse(w, out double width))
            {
                height = 540;
                width = 960;
            }

            return new Size(width, height);
        }

        /// <summary>
        /// Only the theme message is registered without a token. The others use the wall as token,
        /// so they react only to messages sent for this wall. The handlers read WallRepControl each
        /// time, so they reach whichever control is current after a topology rebuild.
        /// </summary>
        public void SubscribeWindowEvents()
        {
            Messenger.Default.Register<LightDarkThemeChangeEventArg>(this, message =>
            {
                WallRepControl.ControlScreenFillColor = GetBrush("GrayBrush7");
                // The screen fill is reset only when there is no service connection.
                if (wall.Connection.ServiceInstance == null)
                {
                    WallRepControl.NordeviaScreenFillColor = GetBrush("GrayBrush7");
                }
            });

            Messenger.Default.Register<RefreshSelectedWindowEventArgs>(this, wall, message =>
            {
                UpdateIsSelected(false);
            });

            Messenger.Default.Register<ClearSelectedWindowEventArgs>(this, wall, message =>
            {
                ClearSelectedWindows();
            });

            Messenger.Default.Register<ClearSelectedBannerEventArgs>(this, wall, message =>
            {
                ClearSelectedBanner();
            });
        }

        /// <summary>
        /// Mirrors ClearSelectedWindows for banners: nothing happens until a WallRep exists, then
        /// selected banners are cleared and deselected and the banner flyout is asked to close.
        /// </summary>
        private void ClearSelectedBanner()
        {
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                if (wallRepControl?.Banners == null)
                {
                    return;
                }

                foreach (IBannerRegionViewModel banner in Banners.Where(x => x.IsSelected))
                {
                    banner.ClearRegion();
                    banner.IsSelected = false;
                }

                Messenger.Default.Send(new CloseBannerFlyoutMessage()
                {
                    DisplayWarning = true
                });
            });
        }

        /// <summary>
        /// Keeps window selection exclusive by handle, then sends wall-scoped messages to clear
        /// source and banner selections. The banner message reaches this instance's own
        /// registration and runs ClearSelectedBanner.
        /// </summary>
        private void DisplayRegionViewModelOnSelectedWindowChanged(object sender, SelectedWindowChangedEventArgs e)
        {
            foreach (var region in Windows)
            {
                region.IsSelected = region.WindowHandle == e.WindowHandle;
            }

            Messenger.Default.Send(new ClearSelectedSourceEventArgs(), wall);
            Messenger.Default.Send(new ClearSelectedBannerEventArgs(), wall);
        }

        private async Task OnRemoveWallTemplateCommandAsync()
        {
            await wall.Connection.ServiceInstance.ClearWallTemplateAsync();
        }

        /// <summary>
        /// Open flyouts are asked to close before the template is applied, so their editors are not
        /// left open while the template changes.
        /// </summary>
        private async Task OnSetWallTemplateCommandAsync(ClientTemplate template)
        {
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseBannerFlyoutMessage()
            {
                DisplayWarning = true
            });
            await wall.Connection.ServiceInstance.SetWallTemplateAsync(template);
        }

        private async Task PowerDisplaysOnAsync() => await SetPowerStateAsync(PowerState.On);

        private async Task PowerDisplaysOffAsync() => await SetPowerStateAsync(PowerState.Standby);

        /// <summary>
        /// Closing the power options sets OpenPowerOptions to false, which does not start another
        /// power state query.
        /// </summary>
        private async Task SetPowerStateAsync(PowerState state)
        {
            var request = new Client.ServiceReference.WebAPI.WallServer.SetPowerStateRequest
            {
                PowerState = state
            };
            await wall.Connection.ServiceInstance.SetPowerStateAsync(request);
            OpenPowerOptions = false;
        }

        /// <summary>
        /// Called from Task.Run, so the query runs off the UI thread; the flag and text updates are
        /// then marshalled back. A transition disables both buttons and Mixed enables both. On
        /// enables only power off, and any other state is shown as standby with only power on
        /// enabled.
        /// </summary>
        private async Task SetUpPowerStates()
        {
            var powerState = await wall.Connection.ServiceInstance.GetPowerStateAsync();
            //Run on UI Thread
            wpfUiThreadService.RunOnUiThread(() =>
            {
                if (powerState.IsTransition)
                {
                    IsDisplayPowerOnEnable = false;
                    IsDisplayPowerOffEnable = false;
                    CurrentDisplayState = translate.Element("DisplayControls", "transition", "Transitioning power state.").ToUpper();
                    CurrentDisplayStateTooltip = translate.Element("DisplayControls", "transitionTooltip", "Transitioning power state, please wait for screen to finishes and try again.");
                }
                else if (powerState.CurrentPowerState == PowerState.Mixed)
                {
                    IsDisplayPowerOnEnable = true;
                    IsDisplayPowerOffEnable = true;
                    CurrentDisplayState = translate.Element("DisplayControls", "Mixed", "Mixed State").ToUpper();
                    CurrentDisplayStateTooltip = translate.Element("DisplayControls", "0018", "Some displays are On and some displays are in Standby");
                }
                else if (powerState.CurrentPowerState == PowerState.On)
                {
                    IsDisplayPowerOnEnable = false;
                    IsDisplayPowerOffEnable = true;
                    CurrentDisplayState = translate.Element("DisplayControls", "On", "On").ToUpper();
                    CurrentDisplayStateTooltip = translate.Element("DisplayControls", "On", "On");
                }
                else
                {
                    IsDisplayPowerOnEnable = true;
                    IsDisplayPowerOffEnable = false;
                    CurrentDisplayState = translate.Element("DisplayControls", "Standby", "Standby").ToUpper();
                    CurrentDisplayStateTooltip = translate.Element("DisplayControls", "Standby", "Standby");
                }

                // Both commands read these flags as their CanExecute, so they are re-queried after
                // the flags change.
                PowerDisplaysOffCommand.RaiseCanExecuteChangedEvent();
                PowerDisplaysOnCommand.RaiseCanExecuteChangedEvent();
            });
        }

        /// <summary>
        /// The toggle can change the selection, so both derived properties are re-notified after
        /// delegating.
        /// </summary>
        private void ToggleSelectionOperation(ISourceDefinition sourceDefinition)
        {
            SourceSelectionModel.ToggleSelectionCommand.Execute(sourceDefinition);
            OnPropertyChanged("DeletingMultipleSources");
            OnPropertyChanged("MultipleSourcesSelected");
        }

        /// <summary>
        /// Deleting alters the selection, so the same two derived properties are re-notified
        /// afterwards.
        /// </summary>
        private void DeleteSelectionOperation(IServiceProxy serviceProxy)
        {
            SourceSelectionModel.DeleteSelectionCommand.Execute(serviceProxy);
            OnPropertyChanged("DeletingMultipleSources");
            OnPropertyChanged("MultipleSourcesSelected");
        }

        private void SelectedItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("DeletingMultipleSources");
            OnPropertyChanged("MultipleSourcesSelected");
        }
    }
}
