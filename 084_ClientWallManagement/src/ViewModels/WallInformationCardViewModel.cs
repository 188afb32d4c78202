/*
 * Drives one wall's information card: it exposes the wall's settings and state as display
 * properties, translated status strings, and commands to start, stop, delete or edit the wall.
 * Initialise binds the card to a wall and an editor context and subscribes to both.
 * WallOnPropertyChanged then turns each wall property change into notifications for the card
 * properties derived from it, and it re-evaluates whether start or stop is allowed. Selecting or
 * expanding the card starts a background refresh of its screen controls. Dispose removes the
 * subscriptions that Initialise added.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Client.ServiceReference.Exceptions;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using Shared.Data.Enums;
using Shared.WallIcons.Models;

namespace Client.WallManagement.ViewModels
{
    internal sealed class WallInformationCardViewModel : ViewModelBase, IWallInformationCardViewModel
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;
        private Wall wall;
        private IEditorContext editorContext;
        private bool isSelected;
        /// <summary>
        /// Created in Initialise, so EditModeCommand is null until the card has been initialised.
        /// </summary>
        private RelayCommand editModeCommand;
        /// <summary>
        /// Command supplied by the owner and executed with this card as its parameter to turn on
        /// edit mode for this wall.
        /// </summary>
        private ICommand enableEditModeCommand;
        private bool isExpanded;
        private bool startStopWallCommandEnable;

        public WallInformationCardViewModel(IMessageBoxWrapper messageBoxWrapper, ITranslate translate, IScreenControlViewModel screenControlViewModel)
        {
            ScreenControlViewModel = screenControlViewModel;
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
        }

        /// <summary>
        /// Each read returns a new command; the enabled state is exposed separately through
        /// StartStopWallCommandEnable instead of through the command.
        /// </summary>
        public RelayCommand StartStopWallCommand => new RelayCommand(async () => await OnStartStopWallCommandAsync());

        public bool StartStopWallCommandEnable
        {
            get => startStopWallCommandEnable;
            set
            {
                // The early return prevents redundant notifications when the state is re-checked
                // after each wall change.
                if (startStopWallCommandEnable == value) return;

                startStopWallCommandEnable = value;
                OnPropertyChanged(nameof(StartStopWallCommandEnable));
            }
        }

        public RelayCommand DeleteWallCommand => new RelayCommand(async () => await OnDeleteWallCommandAsync());

        public RelayCommand EditModeCommand => editModeCommand;

        /// <summary>
        /// The setter only re-raises the two state properties; other card properties are refreshed
        /// one at a time through WallOnPropertyChanged.
        /// </summary>
        public Wall Wall
        {
            get => wall;

            set
            {
                wall = value;
                OnPropertyChanged(nameof(OperationalState));
                OnPropertyChanged(nameof(ConfigState));
            }
        }

        public bool AutoStart => wall.AutoStart;

        public ushort CLIPort => Wall.CLIPort;

        public ushort CollaborationPort => Wall.CollaborationPort;

        public WallConfigState ConfigState => wall.ConfigState;

        /// <summary>
        /// Expanding starts an unawaited refresh of the screen controls on the thread pool;
        /// collapsing does nothing, and no change notification is raised.
        /// </summary>
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                if (isExpanded)
                {
                    var loadTask = Task.Run(async () => await ScreenControlViewModel.RefreshDisplayControlsAsync());
                }
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // Setting the same value again is ignored, so re-selecting the card does not start
                // another refresh.
                if (isSelected == value) return;

                isSelected = value;
                var loadTask = Task.Run(async () => await ScreenControlViewModel.RefreshDisplayControlsAsync());
                OnPropertyChanged(nameof(IsSelected));
                OnPropertyChanged(nameof(EditModeEnabled));
                OnPropertyChanged(nameof(IsEditMode));
            }
        }

        public bool IsNoneBlueprintWall => !wall.IsBlueprintWall;

        public LayoutOnStartup OpenLayoutOnStartup => wall.LayoutSettings.OpenLayoutOnStartup;

        public System.Guid SpecifiedLayoutId => wall.LayoutSettings.SpecifiedLayoutId;

        public bool ShowInWebUi => wall.ShowInWebUi;

        public WallOperationalState OperationalState => Wall.OperationalState;

        /// <summary>
        /// Unknown colour or icon names fall back to defaults, so these bindings always get a value
        /// as long as the fallback entry exists.
        /// </summary>
        public Color WallColor => TryGetWallColour(Wall.WallColorName).Color;

        public WallIcon WallIcon => TryGetWallIcon(Wall.WallIconName);

        public string WallName
        {
            get
            {
                // Only the exact name "Blueprint" is translated; any other wall name is shown as
                // stored.
                return Wall.WallName == "Blueprint"
                    ? translate.Element("WallNameDefault", "Blueprint", Wall.WallName)
                    : Wall.WallName;
            }
        }

        public ushort WallPort => Wall.WallPort;

        /// <summary>
        /// Combines the operational and configuration states into one string, for example a running
        /// wall with a config error reads "Running, Error" in the current language. Config states
        /// other than Error and BlueprintWall add nothing, so the string is only the operational
        /// state, and an operational state outside the four cases leaves it empty.
        /// </summary>
        public string WallStatus
        {
            get
            {
                var configState = string.Empty;
                var operationalState = string.Empty;
                switch (ConfigState)
                {
                    case WallConfigState.Error:
                        configState = translate.Element("WallManagement", "0011", WallConfigState.Error.ToString());
                        break;
                    case WallConfigState.BlueprintWall:
                        configState = translate.Element("WallManagement", "0012", WallConfigState.BlueprintWall.ToString());
                        break;
                }

                switch (OperationalState)
                {
                    case WallOperationalState.Running:
                        operationalState = translate.Element("WallManagement", "0014", WallOperationalState.Running.ToString());
                        break;
                    case WallOperationalState.Stopped:
                        operationalState = translate.Element("WallManagement", "0016", WallOperationalState.Stopped.ToString());
                        break;
                    case WallOperationalState.Partial:
                        operationalState = translate.Element("WallManagement", "0015", WallOperationalState.Partial.ToString());
                        break;
                    case WallOperationalState.Unknown:
                        operationalState = translate.Element("WallManagement", "0017", WallOperationalState.Unknown.ToString());
                        break;
                }

                return configState == string.Empty ? $"{operationalState}" : $"{operationalState}, {configState}";
            }
        }

        public string AutoStartStatus => AutoStart ? translate.Element("WallManagement", "0075", "Enabled") : translate.Element("WallManagement", "0076", "Disabled");

        public string OpenLayoutOnStartupStatus
        {
            get
            {
                switch (OpenLayoutOnStartup)
                {
                    case LayoutOnStartup.None:
                        return translate.Element("LayoutOnStartup", "None", "No layout");
                    case LayoutOnStartup.Last:
                        return translate.Element("LayoutOnStartup", "Last", "Last open layout");
                    case LayoutOnStartup.Specified:
                        return translate.Element("LayoutOnStartup", "Specified", "Specified layout");
                    default:
                        return string.Empty;
                }
            }
        }

        public string ShowInWebUiStatus => ShowInWebUi ? translate.Element("WallManagement", "0075", "Enabled") : translate.Element("WallManagement", "0076", "Disabled");

        public bool EditButtonPressed { get; set; }

        public bool IsEditMode => editorContext.IsEditMode;

        /// <summary>
        /// This is true whenever no wall is being edited, and while editing only for the selected
        /// card. Example: in edit mode, only the selected card keeps its edit button active.
        /// </summary>
        public bool EditModeEnabled => !editorContext.IsEditMode || (editorContext.IsEditMode && IsSelected);

        public IScreenControlViewModel ScreenControlViewModel { get; }

        /// <summary>
        /// The context is stored before Wall is assigned, because the Wall setter raises
        /// notifications that bindings may read through properties which use the context.
        /// </summary>
        public void Initialise(Wall wall, IEditorContext editorContext, ICommand enableEditModeCommand)
        {
            this.editorContext = editorContext;
            this.editorContext.PropertyChanged += EditorContextOnPropertyChanged;
            Wall = wall;
            wall.PropertyChanged += WallOnPropertyChanged;
            this.enableEditModeCommand = enableEditModeCommand;
            editModeCommand = new RelayCommand(EnableEditMode);
            ScreenControlViewModel?.Initialise(wall, editorContext);

            // Sets the start/stop state from the wall's initial state, since no wall change event
            // has fired yet.
            ValidateStartStopButtonEnableState();
        }

        /// <summary>
        /// Uses the context and wall set in Initialise, so calling it before Initialise fails.
        /// </summary>
        public void Dispose()
        {
            editorContext.PropertyChanged -= EditorContextOnPropertyChanged;
            wall.PropertyChanged -= WallOnPropertyChanged;
            ScreenControlViewModel?.Dispose();
        }

        private void EditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IEditorContext.IsEditMode))
            {
                OnPropertyChanged(nameof(EditModeEnabled));
            }
        }

        /// <summary>
        /// The edit button toggles: while any wall is being edited, pressing it cancels that
        /// editing. Otherwise an unselected card is only selected by this press, and the owner's
        /// command runs only when the card is already selected.
        /// </summary>
        private void EnableEditMode()
        {
            if (editorContext.IsEditMode)
            {
                editorContext.CancelEditingWall();
                return;
            }
            EditButtonPressed = true;

            if (isSelected)
            {
                enableEditModeCommand?.Execute(this);
                // Re-raised here because the owner's command can change the context's edit mode,
                // which these properties reflect.
                OnPropertyChanged(nameof(IsEditMode));
                OnPropertyChanged(nameof(IsSelected));
            }
            else
            {
                IsSelected = true;
            }
        }

        private async Task OnStartStopWallCommandAsync()
        {
            try
            {
                // A stopped wall is started without asking; a running wall is stopped only after a
                // Yes answer, because stopping closes all its windows. Other states, such as
                // Partial, do nothing.
                if (OperationalState == WallOperationalState.Stopped)// start wall
                {
                    await editorContext.DesktopServerClient.StartWallAsync(wall.WallId);
                }
                else if (OperationalState == WallOperationalState.Running)// stop wall
                {
                    if (messageBoxWrapper.Show(translate.Element("WallManagement", "0020", "Are you sure you wish to stop  {0}?\n\nThis will result in all windows being closed and unsaved arrangements lost.", WallName),
                                               translate.Element("WallManagement", "0021", "Stop Wall"), MessageBoxButton.YesNo, MessageBoxImage.Question) ==
                        MessageBoxResult.No)
                    {
                        return;
                    }

                    await editorContext.DesktopServerClient.StopWallAsync(wall.WallId);
                }
            }
            catch (DesktopServerServiceException exception)
            {
                // Service errors are shown as a local notification and not rethrown, so the async
                // command ends normally.
                editorContext.DesktopServerClient.ShowLocalNotificationForServiceException(exception);
            }
        }

        private async Task OnDeleteWallCommandAsync()
        {
            // The delete is only sent after the user confirms; a No answer returns before any
            // server call.
            if (messageBoxWrapper.Show(translate.Element("WallManagement", "0018", "Are you sure you wish to delete {0}?\n\nThis will result in wall being stopped and all assets will be unassociated.", WallName),
                                       translate.Element("WallManagement", "0019", "Delete Wall"), MessageBoxButton.YesNo, MessageBoxImage.Exclamation) ==
                MessageBoxResult.No) return;

            try
            {
                await editorContext.DesktopServerClient.DeleteWallAsync(wall.WallId);
            }
            catch (DesktopServerServiceException exception)
            {
                editorContext.DesktopServerClient.ShowLocalNotificationForServiceException(exception);
            }
        }

        /// <summary>
        /// If the stored name matches no known icon, the "Grid" icon is used, and null is returned
        /// if that entry is also missing.
        /// </summary>
        private static WallIcon TryGetWallIcon(string name)
        {
            var icon = WallIcons.GetIcon(name);
            if (icon == null)
            {
                // Check the icon info saved in DB at first, If not exist, return default grid icon to display.
                icon = WallIcons.Icons.FirstOrDefault(a => a.Name == "Grid");
            }

            return icon;
        }

        /// <summary>
        /// Unknown colour names fall back to "Violet" in the same way.
        /// </summary>
        private static WallColor TryGetWallColour(string name)
        {
            var color = WallColors.GetColor(name);
            if (color == null)
            {
                // Check the color info saved in DB at first, If not exist, return default Violet color to display.
                color = WallColors.Colors.FirstOrDefault(a => a.Name == "Violet");
            }

            return color;
        }

        private void WallOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Wall.WallName):
                    OnPropertyChanged(nameof(WallName));
                    break;
                case nameof(Wall.WallPort):
                    OnPropertyChanged(nameof(WallPort));
                    break;
                case nameof(Wall.CLIPort):
                    OnPropertyChanged(nameof(CLIPort));
                    break;
                case nameof(Wall.CollaborationPort):
                    OnPropertyChanged(nameof(CollaborationPort));
                    break;
                // Config and operational state both feed WallStatus and the start/stop rule, so
                // each of them re-raises the status and re-checks the button.
                case nameof(Wall.ConfigState):
                    OnPropertyChanged(nameof(ConfigState));
                    OnPropertyChanged(nameof(WallStatus));
                    ValidateStartStopButtonEnableState();
                    break;
                case nameof(Wall.OperationalState):
                    OnPropertyChanged(nameof(OperationalState));
                    OnPropertyChanged(nameof(WallStatus));
                    ValidateStartStopButtonEnableState();
                    break;
                case nameof(Wall.AutoStart):
                    OnPropertyChanged(nameof(AutoStart));
                    OnPropertyChanged(nameof(AutoStartStatus));
                    break;
                case nameof(Wall.ShowInWebUi):
                    OnPropertyChanged(nameof(ShowInWebUi));
                    OnPropertyChanged(nameof(ShowInWebUiStatus));
                    break;
                case nameof(Wall.WallColorName):
                    OnPropertyChanged(nameof(WallColor));
                    break;
                case nameof(Wall.WallIconName):
                    OnPropertyChanged(nameof(WallIcon));
                    break;
                // A LayoutSettings change replaces all three layout-derived properties together.
                case nameof(Wall.LayoutSettings):
                    OnPropertyChanged(nameof(OpenLayoutOnStartup));
                    OnPropertyChanged(nameof(SpecifiedLayoutId));
                    OnPropertyChanged(nameof(OpenLayoutOnStartupStatus));
                    break;
            }
        }

        /// <summary>
        /// Start/stop is only enabled for a Stopped or Running wall that has no config error, which
        /// matches the only two states OnStartStopWallCommandAsync acts on; for example, a Partial
        /// wall or a wall whose config state is Error is disabled.
        /// </summary>
        private void ValidateStartStopButtonEnableState()
        {
            StartStopWallCommandEnable = (OperationalState == WallOperationalState.Stopped || OperationalState == WallOperationalState.Running)
                                         && ConfigState != WallConfigState.Error;
        }
    }
}
