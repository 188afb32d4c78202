/*
 * Holds the editing session for the video walls of one desktop server connection, keeping the
 * local wall list, server topology and the wall being edited in step with the server. Initialise
 * builds a server client, checks that the server's OEM matches the branding, loads the topology
 * and walls, initialises the view models with this context, and only then subscribes to the
 * SignalR hub events. Hub callbacks then change the shared wall list, topology and edit state, or
 * are forwarded as this object's own events. Editing goes through DesignModeWall: selecting or
 * creating a wall replaces it, and SaveChangesAsync sends it back as a create or an update.
 * CleanUpAsync disconnects the hub and removes the handlers that Initialise added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Client.Common.Commands;
using Client.Common.Interfaces;
using Client.Core.Interface.Models;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.Enums;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.Factory;
using Client.ServiceReference.WebAPI.DesktopServer;
using Client.WallManagement.Annotations;
using Client.WallManagement.Enums;
using Client.WallManagement.Factory;
using Client.WallManagement.ViewModels;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Shared.Branding.Infrastructure;
using Shared.Data.Enums;
using Shared.WallIcons.Models;
using Color = System.Windows.Media.Color;
using DisplayControlState = Shared.Data.Enums.DisplayControlState;

namespace Client.WallManagement.Models
{
    internal sealed class EditorContext : IEditorContext
    {
        private readonly IBrandingBootstrapper brandingBootstrapper;
        private readonly IDesignModeWallFactory designModeWallFactory;
        private readonly IDesktopServerClientFactory desktopServerClientFactory;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;

        /// <summary>
        /// Backing list for the read-only Walls view. Only this class adds or removes entries, from
        /// topology reloads and from the wall added, updated and deleted callbacks.
        /// </summary>
        private readonly ObservableCollection<Wall> walls = new ObservableCollection<Wall>();

        /// <summary>
        /// The user-facing texts below are looked up once in the constructor, each with an English
        /// fallback passed to translate.Element.
        /// </summary>
        private readonly string serverTopologyChangedMessage;
        private readonly string saveChangesMessageTitle;
        private readonly string saveChangesMessageBody;

        private readonly string defaultNewWallName;
        private readonly string wallUpdatedChangesLostMessage;

        /// <summary>
        /// Obtained in Initialise. It stays null if Initialise returns early, and CleanUpAsync
        /// relies on it being set.
        /// </summary>
        private IDesktopServerSignalRHubService desktopServerSignalRHubService;

        private CallbackClientConnectionState connectionState;

        /// <summary>
        /// The wall currently open for editing. Null means view mode, which is why IsEditMode only
        /// checks it against null.
        /// </summary>
        private IDesignModeWall designModeWall;

        private DesktopServerInformation desktopServerInformation;
        private ServerTopology serverTopology;
        private Wall viewSelectedWall;

        public EditorContext(
            IBrandingBootstrapper brandingBootstrapper,
            ICommandManager commandManager,
            IDesignModeWallFactory designModeWallFactory,
            IDesktopServerClientFactory desktopServerClientFactory,
            IMainEditorViewModel mainEditorViewModel,
            IMessageBoxWrapper messageBoxWrapper,
            ISnapsOverlaysManager snapsOverlaysManager,
            IWallsListViewModel wallsListViewModel,
            IServerDetailsViewModel serverDetailsViewModel,
            ITranslate translate,
            IWpfUiThreadService wpfUiThreadService)
        {
            CommandManager = commandManager;
            this.brandingBootstrapper = brandingBootstrapper;
            this.designModeWallFactory = designModeWallFactory;
            this.desktopServerClientFactory = desktopServerClientFactory;
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;
            MainEditorViewModel = mainEditorViewModel;
            SnapsOverlaysManager = snapsOverlaysManager;

            WallsListViewModel = wallsListViewModel;
            ServerDetailsViewModel = serverDetailsViewModel;

            SnapsOverlaysManager = snapsOverlaysManager;
            SnapField = new SnapField();

            // Callers get a read-only wrapper that still reports changes made to the private walls
            // list.
            Walls = new ReadOnlyObservableCollection<Wall>(walls);

            serverTopologyChangedMessage = translate.Element("WallManagement", "0042", "The topology of the server has changed - any unsaved changes to the previously selected wall have been lost");
            wallUpdatedChangesLostMessage = translate.Element("WallManagement", "0041", "The wall that was being edited has been updated externally, any unsaved changes have been lost");

            saveChangesMessageTitle = translate.Element("WallManagement", "0043", "Unsaved Changes");
            saveChangesMessageBody = translate.Element("WallManagement", "0044", "There are unsaved changes to the current wall - switching wall will result in these changes being lost. Do you wish to continue?");

            defaultNewWallName = translate.Element("WallManagement", "0045", "New Wall");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler DesignModeWallChanged;

        public event EventHandler ServerTopologyChanged;

        public event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;

        public event EventHandler<PowerLevelChangedEventArgs> PowerLevelChanged;

        public event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;

        public event EventHandler<ContrastChangedEventArgs> ContrastChanged;

        public event EventHandler<DisplayMemoryChangedEventArgs> DisplayMemoryChanged;

        public event EventHandler<ScreenChangedEventArgs> ScreenChanged;

        public bool CanCreateWalls { get; private set; }

        public bool IsActive { get; set; }

        public string ServerAddress { get; private set; }

        public string ServerName { get; private set; }

        public ushort ServerPort { get; private set; }

        public bool IsWebUiSupported { get; private set; }

        /// <summary>
        /// Set to Connected at the end of Initialise, then updated from the hub's connection state
        /// callback.
        /// </summary>
        public CallbackClientConnectionState ConnectionState
        {
            get => connectionState;
            private set
            {
                connectionState = value;
                OnPropertyChanged(nameof(ConnectionState));
            }
        }

        public IDesktopServerClient DesktopServerClient { get; private set; }

        public IMainEditorViewModel MainEditorViewModel { get; }

        public IServerDetailsViewModel ServerDetailsViewModel { get; }

        public IWallsListViewModel WallsListViewModel { get; }

        public ReadOnlyObservableCollection<Wall> Walls { get; }

        public Color WallBorderColor { get; private set; }

        public ICommandManager CommandManager { get; }

        public ISnapField SnapField { get; }

        public ISnapsOverlaysManager SnapsOverlaysManager { get; }

        public Action ZoomToFit { get; set; }

        public DesktopServerInformation DesktopServerInformation
        {
            get => desktopServerInformation;
            private set
            {
                desktopServerInformation = value;
                OnPropertyChanged(nameof(DesktopServerInformation));
            }
        }

        public ServerTopology ServerTopology
        {
            get => serverTopology;
            // Does nothing when the new value equals the current one under ==. When it differs,
            // ServerTopologyChanged is raised before PropertyChanged, so the event's handlers
            // already see the new topology.
            internal set
            {
                if (serverTopology == value)
                {
                    return;
                }

                serverTopology = value;
                ServerTopologyChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged(nameof(ServerTopology));
            }
        }

        public IDesignModeWall DesignModeWall
        {
            get => designModeWall;
            // Three cases. When both the old and new values are null, it returns without raising
            // anything. When the new value IsEquals the current one, it only re-raises the two
            // dependent properties. Otherwise it stores the value, prepares the command manager
            // and snap field for a non-null wall (the snap field only once a topology is known),
            // or cleans up the snap field when the value is null, and then announces the change.
            set
            {
                if (designModeWall.IsNull())
                {
                    if (value.IsNull())
                    {
                        return;
                    }
                }
                else if (designModeWall.IsEquals(value))
                {
                    OnPropertyChanged(nameof(IsEditMode));
                    OnPropertyChanged(nameof(DisplayScreenControlsForEditableWall));
                    return;
                }

                designModeWall = value;
                OnPropertyChanged(nameof(IsEditMode));
                OnPropertyChanged(nameof(DisplayScreenControlsForEditableWall));
                if (designModeWall.IsNotNull())
                {
                    CommandManager.Initialise();
                    if (ServerTopology.IsNotNull())
                    {
                        SnapField.Initialise(this, designModeWall.Wall);
                    }
                }
                else
                {
                    SnapField.Cleanup();
                }

                DesignModeWallChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged(nameof(DesignModeWall));
            }
        }

        public Wall ViewSelectedWall
        {
            get => viewSelectedWall;
            // A null value always gets through the guard and raises PropertyChanged, even when the
            // selection is already null. A non-null value equal to the current one is ignored.
            private set
            {
                if (value.IsNotNull() && value.Equals(viewSelectedWall))
                {
                    return;
                }

                viewSelectedWall = value;
                OnPropertyChanged(nameof(ViewSelectedWall));
            }
        }

        public bool IsEditMode => DesignModeWall.IsNotNull();

        /// <summary>
        /// Both work area sizes read ServerTopology directly, so they need a loaded topology.
        /// </summary>
        public int WorkAreaWidth => ServerTopology.DesktopSize.Width;

        public int WorkAreaHeight => ServerTopology.DesktopSize.Height;

        /// <summary>
        /// False when the topology or its screens are null, and also when every screen reports
        /// NotSupported. One screen in any other state makes it true.
        /// </summary>
        public bool DisplayScreenControlsForEditableWall =>
            ServerTopology?.Screens?.Any(x => x.DisplayControlState != DisplayControlState.NotSupported) == true;

        /// <summary>
        /// Returns false when the OEM check or the topology load fails, or when no hub service can
        /// be obtained. In those cases nothing is subscribed and the view models are left
        /// uninitialised. A 403 from the server comes out as a
        /// DesktopServerServiceAuthorisationException instead of false.
        /// </summary>
        public async Task<bool> Initialise(IServerConnectionInformation serverConnectionInformation)
        {
            DesktopServerClient = desktopServerClientFactory.GetDesktopServerClient(serverConnectionInformation);
            if (!await UpdateServerInformationAsync())
            {
                return false;
            }

            // The connection details are stored only after the server information has loaded
            // successfully.
            ServerAddress = serverConnectionInformation.ServerAddress;
            ServerName = serverConnectionInformation.ServerName;
            ServerPort = serverConnectionInformation.ServerPort;
            IsWebUiSupported = serverConnectionInformation.IsWebUiSupported;

            desktopServerSignalRHubService =
                await desktopServerClientFactory.GetDesktopServerSignalRHubServiceAsync(serverConnectionInformation);

            if (desktopServerSignalRHubService.IsNull())
            {
                return false;
            }

            // Any wall left from a previous session is dropped before the view models are
            // initialised against this context.
            DesignModeWall = null;

            WallsListViewModel.Initialise(this);
            MainEditorViewModel.Initialise(this);
            SnapsOverlaysManager.Initialise(this);
            ServerDetailsViewModel.Initialise(this);

            await DesktopServerClient.CheckForActiveAlarms();

            // The state becomes Connected and the handlers are attached only after every set-up
            // step has finished, so hub events that arrive earlier are not seen.
            ConnectionState = CallbackClientConnectionState.Connected;
            desktopServerSignalRHubService.ConnectionStateChanged += DesktopServerCallbackClientOnConnectionStateChanged;
            desktopServerSignalRHubService.ServerTopologyChanged += DesktopServerCallbackClientOnServerTopologyChanged;
            desktopServerSignalRHubService.ScreenChanged += DesktopServerCallbackClient_ScreenChanged;
            desktopServerSignalRHubService.DisplayMemoryChanged += DesktopServerCallbackClientOnDisplayMemoryChanged;
            desktopServerSignalRHubService.PowerLevelChanged += SignalRHubOnPowerLevelChanged;
            desktopServerSignalRHubService.PowerStateChanged += SignalRHubOnPowerStateChanged;
            desktopServerSignalRHubService.BrightnessChanged += SignalRHubServiceOnBrightnessChanged;
            desktopServerSignalRHubService.ContrastChanged += SignalRHubServiceOnContrastChanged;
            desktopServerSignalRHubService.WallAdded += SignalRHubOnWallAdded;
            desktopServerSignalRHubService.WallUpdated += SignalRHubOnWallUpdated;
            desktopServerSignalRHubService.WallDeleted += SignalRHubOnWallDeleted;

            return true;
        }

        /// <summary>
        /// Also called again after a reconnect. It returns false when the server's OEM name differs
        /// from the branded one, or on any failure other than authorisation.
        /// </summary>
        private async Task<bool> UpdateServerInformationAsync()
        {
            try
            {
                var oem = await DesktopServerClient.GetOemAsync(false);
                var brandedOem = brandingBootstrapper.GetOEMName();

                if (oem != brandedOem)
                {
                    return false;
                }

                DesktopServerInformation = await DesktopServerClient.GetDesktopServerInformationAsync();
                CanCreateWalls = DesktopServerInformation.IsMultiWallSupported;
                // The walls are rebuilt before ServerTopology is assigned, so handlers of
                // ServerTopologyChanged already find the matching wall list.
                UpdateWallsFromServerTopology(DesktopServerInformation.ServerTopology);
                ServerTopology = DesktopServerInformation.ServerTopology;

                return true;
            }
            catch (Exception exception)
            {
                NativeDiagnostics.Exception(exception, nameof(UpdateServerInformationAsync));

                // Only a service exception that wraps a Swagger 403 becomes an authorisation
                // exception for the caller. Every other exception has already been logged and
                // yields false.
                if (exception is DesktopServerServiceException && exception.InnerException is SwaggerException swaggerException && swaggerException.StatusCode == 403)
                {
                    throw new DesktopServerServiceAuthorisationException();
                }

                return false;
            }
        }

        /// <summary>
        /// Builds an unsaved wall from defaults plus two server lookups, then opens it in Create
        /// mode. It uses the first display group with a non-empty Id. With no such group,
        /// DisplayGroup is null and the bounds default to 0,0,1920,1080.
        /// </summary>
        public async Task BeginCreateNewWall()
        {
            var displayGroup = ServerTopology.DisplayGroups.FirstOrDefault(d => d.Id != Guid.Empty);
            var wall = new Wall
            {
                ShowInWebUi = true,
                AutoStart = true,
                WallName = defaultNewWallName,
                DisplayGroup = displayGroup,
                DesktopRelativeBounds = displayGroup?.RelativeDesktopLocation ?? new Rectangle(0, 0, 1920, 1080),
                WallId = Guid.Empty,
                WallIconName = "Grid",
                WallColorName = "Violet",
                ValidationFailures = new List<WallValidationFailure>()
            };

            FreePortsDto freePorts;
            int wallColorIndex;

            try
            {
                // If either lookup throws a service exception, a local notification is shown and
                // no wall is opened. The current edit state stays as it was.
                freePorts = await DesktopServerClient.GetFreePortsAsync();
                wallColorIndex = await DesktopServerClient.GetNextWallColorIndexAsync();
            }
            catch (DesktopServerServiceException exception)
            {
                DesktopServerClient.ShowLocalNotificationForServiceException(exception);
                return;
            }

            // The server-chosen index replaces the "Violet" placeholder. The ports are narrowed to
            // ushort for the wall.
            wall.WallColorName = WallColors.Colors[wallColorIndex].Name;
            wall.WallPort = (ushort)freePorts.WallPort;
            wall.CollaborationPort = (ushort)freePorts.CollaborationPort;
            // SetSelectedWall can still refuse if the current wall has unsaved changes and the
            // user answers No. The new wall is then discarded.
            SetSelectedWall(wall, WallEditMode.Create);
        }

        /// <summary>
        /// Assigning null runs the setter's cleanup of the snap field and raises
        /// DesignModeWallChanged. Unsaved changes are not checked.
        /// </summary>
        public void CancelEditingWall()
        {
            DesignModeWall = null;
        }

        /// <summary>
        /// Does nothing outside edit mode. Create mode goes to the create call, and every other
        /// edit mode goes to the update call.
        /// </summary>
        public async Task SaveChangesAsync()
        {
            if (DesignModeWall.IsNull())
            {
                return;
            }

            if (DesignModeWall.WallEditMode == WallEditMode.Create)
            {
                await CreateNewWallAsync();
            }
            else
            {
                await UpdateWallAsync();
            }
        }

        /// <summary>
        /// Only screens whose desktop rectangle strictly overlaps selectedArea are counted.
        /// Rectangle.IntersectsWith treats shared edges as no overlap, so a screen at 0,0,1920,1080
        /// does not count for an area starting at x 1920.
        /// </summary>
        public string CalculateDisplaySettingWarningAllScreensFromServerTopology(Rectangle selectedArea)
        {
            var listOfScreenStates = new List<DisplayControlState>();
            // This reads the serverTopology field directly, so a topology must already be loaded.
            foreach (var screen in serverTopology.Screens)
            {
                if (screen.RelativeDesktopLocation.IntersectsWith(selectedArea))
                {
                    listOfScreenStates.Add(screen.DisplayControlState);
                }
            }

            return CalculateDisplaySettingWarningAllScreens(listOfScreenStates);
        }

        /// <summary>
        /// Uses the wall's own screen list, so no geometry test is needed here.
        /// </summary>
        public string CalculateDisplaySettingWarningAllScreensFromWall(Wall currentWall)
        {
            var listOfScreenStates = new List<DisplayControlState>();
            foreach (var screen in currentWall.WallScreens)
            {
                listOfScreenStates.Add(screen.DisplayControlState);
            }

            return CalculateDisplaySettingWarningAllScreens(listOfScreenStates);
        }

        public string CalculateDisplaySettingWarningFromServerTopology(Rectangle selectedArea)
        {
            var listOfScreenStates = new List<DisplayControlState>();
            foreach (var screen in serverTopology.Screens)
            {
                if (screen.RelativeDesktopLocation.IntersectsWith(selectedArea))
                {
                    listOfScreenStates.Add(screen.DisplayControlState);
                }
            }

            return CalculateDisplaySettingWarning(listOfScreenStates);
        }

        public string CalculateDisplaySettingWarningFromWall(Wall currentWall)
        {
            var listOfScreenStates = new List<DisplayControlState>();
            foreach (var screen in currentWall.WallScreens)
            {
                listOfScreenStates.Add(screen.DisplayControlState);
            }

            return CalculateDisplaySettingWarning(listOfScreenStates);
        }

        /// <summary>
        /// Each sentence is added only when every state in the list matches, and each is followed
        /// by a space. For an empty list, All returns true for both checks, so both sentences are
        /// added. For a mixed list such as {SupportedAndNotConfigured, NotSupported}, neither is
        /// added.
        /// </summary>
        private string CalculateDisplaySettingWarningAllScreens(List<DisplayControlState> listOfScreenStates)
        {
            string warning = string.Empty;
            if (listOfScreenStates.All(x => x == DisplayControlState.SupportedAndNotConfigured))
            {
                warning += translate.Element("DisplayControls", "0005", "None of the displays used by this wall are not configured.") + " ";
            }

            if (listOfScreenStates.All(x => x == DisplayControlState.SupportedConfiguredAndNotConnected))
            {
                warning += translate.Element("DisplayControls", "0006", "None of the displays used by this wall are not connected.") + " ";
            }

            return warning;
        }

        /// <summary>
        /// Adds one sentence for each problem state present, in the order NotSupported, not
        /// configured, not connected, separated by "\n" and with no trailing separator. For
        /// example, {NotSupported, SupportedConfiguredAndNotConnected} gives two lines. A list of
        /// only fully usable states gives an empty string.
        /// </summary>
        private string CalculateDisplaySettingWarning(List<DisplayControlState> listOfScreenStates)
        {
            string warning = string.Empty;

            if (listOfScreenStates.Any(x => x == DisplayControlState.NotSupported))
            {
                warning += translate.Element("DisplayControls", "0008", "Some of the displays used by this wall cannot be configured to support these settings.");
            }

            if (listOfScreenStates.Any(x => x == DisplayControlState.SupportedAndNotConfigured))
            {
                if (warning != string.Empty)
                {
                    warning += "\n";
                }

                warning += translate.Element("DisplayControls", "0009", "Some of the displays used by this wall are not configured to support these settings.");
            }

            if (listOfScreenStates.Any(x => x == DisplayControlState.SupportedConfiguredAndNotConnected))
            {
                if (warning != string.Empty)
                {
                    warning += "\n";
                }

                warning += translate.Element("DisplayControls", "0010", "Some of the displays used by this wall are not connected, settings cannot be applied to those displays.");
            }

            return warning;
        }

        private async Task UpdateWallAsync()
        {
            // The DTO is captured and the dirty flag cleared before the request is sent. The catch
            // path does not set the flag back.
            var updateWallDto = DesignModeWall.GetUpdateWallDto();
            DesignModeWall.ClearIsDirty();

            try
            {
                // Only DesktopServerServiceException is caught here. Any other exception reaches
                // the awaiting caller.
                await DesktopServerClient.UpdateWallAsync(DesignModeWall.Wall.WallId, updateWallDto);
            }
            catch (DesktopServerServiceException exception)
            {
                DesktopServerClient.ShowLocalNotificationForServiceException(exception);
            }
        }

        /// <summary>
        /// Edit mode is cleared while the create request is in flight. If the service rejects it,
        /// the same design-mode wall instance is restored, so the user's edits are kept.
        /// </summary>
        private async Task CreateNewWallAsync()
        {
            var updateWallDto = DesignModeWall.GetUpdateWallDto();
            var designModeWallBackup = DesignModeWall;
            DesignModeWall = null;
            try
            {
                await DesktopServerClient.CreateWallAsync(updateWallDto);
                designModeWallBackup = null;
            }
            catch (DesktopServerServiceException exception)
            {
                DesktopServerClient.ShowLocalNotificationForServiceException(exception);
                DesignModeWall = designModeWallBackup;
            }
        }

        /// <summary>
        /// wall must be non-null, because its colour name is read to resolve the border colour
        /// through WallColors.GetColor.
        /// </summary>
        public void SetSelectedWallToView(Wall wall)
        {
            ViewSelectedWall = wall;
            WallBorderColor = WallColors.GetColor(wall.WallColorName).Color;
            OnPropertyChanged(nameof(ViewSelectedWall));
            OnPropertyChanged(nameof(WallBorderColor));
        }

        /// <summary>
        /// Returns false only when a dirty wall is being edited and the user answers No to the
        /// prompt. A clean wall or no wall switches without asking.
        /// </summary>
        public bool SetSelectedWall(Wall wall, WallEditMode wallEditMode)
        {
            if (DesignModeWall.IsNotNull() && DesignModeWall.IsDirty &&
                messageBoxWrapper.Show(saveChangesMessageBody, saveChangesMessageTitle, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                return false;
            }

            ViewSelectedWall = null;
            // A default Color has every channel at zero, which clears the border colour of the
            // view selection.
            WallBorderColor = new Color();
            OnPropertyChanged(nameof(ViewSelectedWall));
            OnPropertyChanged(nameof(WallBorderColor));

            InitialiseDesignModeWall(wall, wallEditMode);

            return true;
        }

        /// <summary>
        /// The replacement is created and initialised against the current topology before the old
        /// instance goes back to the factory. The old value handed to Release may be null when
        /// nothing was being edited.
        /// </summary>
        private void InitialiseDesignModeWall(Wall wall, WallEditMode wallEditMode)
        {
            var designModeWall = designModeWallFactory.Create();
            designModeWall.Initialise(ServerTopology, wall, wallEditMode);
            designModeWallFactory.Release(DesignModeWall);

            DesignModeWall = designModeWall;
            OnPropertyChanged(nameof(DesignModeWall));
            CommandManager.Initialise();
        }

        /// <summary>
        /// Disconnects first and then detaches exactly the handlers that Initialise attached. It
        /// assumes Initialise got as far as obtaining the hub service.
        /// </summary>
        public async Task CleanUpAsync()
        {
            await desktopServerSignalRHubService.DisconnectAsync();
            desktopServerSignalRHubService.ConnectionStateChanged -= DesktopServerCallbackClientOnConnectionStateChanged;
            desktopServerSignalRHubService.ServerTopologyChanged -= DesktopServerCallbackClientOnServerTopologyChanged;
            desktopServerSignalRHubService.ScreenChanged -= DesktopServerCallbackClient_ScreenChanged;
            desktopServerSignalRHubService.DisplayMemoryChanged -= DesktopServerCallbackClientOnDisplayMemoryChanged;
            desktopServerSignalRHubService.PowerLevelChanged -= SignalRHubOnPowerLevelChanged;
            desktopServerSignalRHubService.PowerStateChanged -= SignalRHubOnPowerStateChanged;
            desktopServerSignalRHubService.BrightnessChanged -= SignalRHubServiceOnBrightnessChanged;
            desktopServerSignalRHubService.ContrastChanged -= SignalRHubServiceOnContrastChanged;
            desktopServerSignalRHubService.WallAdded -= SignalRHubOnWallAdded;
            desktopServerSignalRHubService.WallUpdated -= SignalRHubOnWallUpdated;
            desktopServerSignalRHubService.WallDeleted -= SignalRHubOnWallDeleted;
        }

        /// <summary>
        /// Discards the whole list and refills it from the given topology. Each wall is shifted by
        /// that topology's desktop offset before it is added, so walls end up in the same
        /// coordinate space as the screens.
        /// </summary>
        private void UpdateWallsFromServerTopology(ServerTopology serverTopology)
        {
            walls.Clear();
            foreach (var wall in serverTopology.Walls)
            {
                wall.AdjustForDesktopOffset(serverTopology.DesktopOffset);
                walls.Add(wall);
            }
        }

        /// <summary>
        /// The screen's new display control state is copied into every matching wall screen and
        /// into the topology. The event is then forwarded with the hub's original sender.
        /// </summary>
        private void DesktopServerCallbackClient_ScreenChanged(object sender, ScreenChangedEventArgs e)
        {
            UpdateWallsFromScreen(e.Screen);
            UpdateServerTopologyFromScreen(e.Screen);

            ScreenChanged?.Invoke(sender, e);
        }

        private void UpdateWallsFromScreen(ScreenDto screen)
        {
            foreach (var wall in Walls)
            {
                // A screen can belong to several walls, so every wall is scanned rather than
                // stopping at the first match.
                foreach (var wallScreen in wall.WallScreens.Where(w => w.Id == screen.Id))
                {
                    wallScreen.DisplayControlState = screen.DisplayControlState;
                }
            }
        }

        private void UpdateServerTopologyFromScreen(ScreenDto updatedScreen)
        {
            var originalScreen = ServerTopology.Screens.FirstOrDefault(x => x.Id.Equals(updatedScreen.Id));
            // A screen id that is not in the current topology is only logged. The walls have
            // already been updated by then.
            if (originalScreen.IsNull())
            {
                NativeDiagnostics.Log($"Received call for unexpected screen with id {updatedScreen.Id}");
                return;
            }

            originalScreen.DisplayControlState = updatedScreen.DisplayControlState;
        }

        /// <summary>
        /// A topology change always ends edit mode, even for a wall that did not change. The user
        /// is warned only if a wall had been open.
        /// </summary>
        private void DesktopServerCallbackClientOnServerTopologyChanged(object sender, ServerTopologyChangedEventArgs e)
        {
            var wasEditingWall = DesignModeWall.IsNotNull();
            DesignModeWall = null;
            UpdateWallsFromServerTopology(e.ServerTopology);
            ServerTopology = e.ServerTopology;

            if (wasEditingWall)
            {
                MainEditorViewModel.InfoBarViewModel.AddInfoBarItem(serverTopologyChangedMessage, InfoBarSeverity.Warning);
            }

            // ZoomToFit is invoked through the UI thread service only while the context is active,
            // and it must have been assigned by then.
            if (IsActive)
            {
                wpfUiThreadService.RunOnUiThreadBlockingClient(() => { ZoomToFit(); });
            }
        }

        /// <summary>
        /// An id not yet in the list is handled as an addition. Otherwise the incoming wall is
        /// shifted by the desktop offset and copied into the existing instance, so the collection
        /// keeps the same object.
        /// </summary>
        private void SignalRHubOnWallUpdated(object sender, WallCallbackEventArgs e)
        {
            var originalWall = walls.FirstOrDefault(w => w.WallId == e.Wall.WallId);
            if (originalWall.IsNull())
            {
                SignalRHubOnWallAdded(sender, e);
                return;
            }

            e.Wall.AdjustForDesktopOffset(ServerTopology.DesktopOffset);
            originalWall.UpdateFromWall(e.Wall);

            // If the updated wall is the one being edited, unsaved changes are dropped with a
            // warning and no prompt. A clean wall is reopened from the refreshed data, in
            // PartialEdit for a blueprint wall and FullEdit otherwise.
            if (DesignModeWall.IsNotNull() && originalWall.Equals(DesignModeWall.Wall))
            {
                if (DesignModeWall.IsDirty)
                {
                    DesignModeWall = null;
                    MainEditorViewModel.InfoBarViewModel.AddInfoBarItem(wallUpdatedChangesLostMessage, InfoBarSeverity.Warning);
                }
                else
                {
                    InitialiseDesignModeWall(originalWall, originalWall.IsBlueprintWall ? WallEditMode.PartialEdit : WallEditMode.FullEdit);
                }
            }
        }

        /// <summary>
        /// An unknown id is ignored. Otherwise the wall is removed, and any edit or view selection
        /// that pointed at it is cleared.
        /// </summary>
        private void SignalRHubOnWallDeleted(object sender, WallDeletedEventArgs e)
        {
            var originalWall = walls.FirstOrDefault(w => w.WallId == e.WallId);

            if (originalWall.IsNull())
            {
                return;
            }

            walls.Remove(originalWall);

            if (DesignModeWall?.Wall.Equals(originalWall) == true)
            {
                DesignModeWall = null;
            }

            if (ViewSelectedWall?.Equals(originalWall) == true)
            {
                ViewSelectedWall = null;
            }
        }

        private void SignalRHubOnWallAdded(object sender, WallCallbackEventArgs e)
        {
            // Contains uses the wall's equality, so a wall that is already listed is neither added
            // again nor shifted a second time.
            if (walls.Contains(e.Wall))
            {
                return;
            }

            e.Wall.AdjustForDesktopOffset(ServerTopology.DesktopOffset);
            walls.Add(e.Wall);
        }

        /// <summary>
        /// The state is recorded for every change. On reconnection the server information is
        /// reloaded, and its false result is ignored. UpdateServerInformationAsync turns every
        /// other failure into false, so the authorisation exception is the only one that can reach
        /// here, and it is logged rather than escaping this async void handler.
        /// </summary>
        private async void DesktopServerCallbackClientOnConnectionStateChanged(object sender, CallbackClientConnectionStateChangedEventArgs e)
        {
            ConnectionState = e.CallbackClientConnectionState;
            if (e.CallbackClientConnectionState == CallbackClientConnectionState.Connected)
            {
                try
                {
                    await UpdateServerInformationAsync();
                }
                catch (DesktopServerServiceAuthorisationException exception)
                {
                    NativeDiagnostics.Exception(exception, nameof(DesktopServerCallbackClientOnConnectionStateChanged));
                }
            }
        }

        /// <summary>
        /// This handler and the four below it pass hub events straight to this context's events,
        /// keeping the original sender and arguments.
        /// </summary>
        private void SignalRHubOnPowerStateChanged(object sender, PowerStateChangedEventArgs e)
        {
            PowerStateChanged?.Invoke(sender, e);
        }

        private void SignalRHubOnPowerLevelChanged(object sender, PowerLevelChangedEventArgs e)
        {
            PowerLevelChanged?.Invoke(sender, e);
        }

        private void SignalRHubServiceOnContrastChanged(object sender, ContrastChangedEventArgs e)
        {
            ContrastChanged?.Invoke(sender, e);
        }

        private void SignalRHubServiceOnBrightnessChanged(object sender, BrightnessChangedEventArgs e)
        {
            BrightnessChanged?.Invoke(sender, e);
        }

        private void DesktopServerCallbackClientOnDisplayMemoryChanged(object sender, DisplayMemoryChangedEventArgs e)
        {
            DisplayMemoryChanged?.Invoke(sender, e);
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
