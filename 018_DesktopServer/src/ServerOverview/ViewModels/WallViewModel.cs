/*
 * Exposes one wall and its configuration to WPF bindings, reading every value through the wrapped
 * IWall. Change notifications from four sources are relayed under this view model's property
 * names: the wall, its config, the config's display control settings and its layout settings.
 * Derived flags are raised alongside the values they depend on. The toggle starts or stops the
 * wall through the management service on a background task. Initialise must run after construction
 * and before any binding reads, because almost every getter dereferences Wall.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Core.Utility.Interfaces;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.Domain.Validation.ValidationCodes;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using NLog;
using Shared.Data.Enums;

namespace DesktopServer.ServerOverview.ViewModels
{
    public class WallViewModel : ViewModelBase, IWallViewModel
    {
        /// <summary>
        /// Raised after the WallOperationalState notification and before the toggle state is
        /// resynchronised.
        /// </summary>
        public event EventHandler WallOperationalStateChanged;

        public RelayCommand OpenWallMediaFolderCommand { get; }

        /// <summary>
        /// The setter handles user input from the toggle. The equality guard stops a binding that
        /// writes back the same value from starting or stopping the wall again. The change
        /// notification is raised before the service call, so the UI updates at once.
        /// </summary>
        public bool WallStateToggleIsChecked
        {
            get => wallStateToggleIsChecked;
            set
            {
                if (wallStateToggleIsChecked == value) { return; }
                wallStateToggleIsChecked = value;
                RaisePropertyChanged(nameof(WallStateToggleIsChecked));
                if (wallStateToggleIsChecked)
                {
                    Logger.Info($"Starting wall {Wall.WallConfig.WallName} - toggled from server tray icon popup");
                    // Run on the thread pool so the UI thread does not wait for the wall to start.
                    Task.Run(() => wallManagementService.StartWall(Wall));
                    return;
                }
                Logger.Info($"Stopping wall {Wall.WallConfig.WallName} - toggled from server tray icon popup");
                // Stop is asynchronous, so the task awaits it rather than returning as soon as it
                // begins.
                Task.Run(async () => await wallManagementService.StopWallAsync(Wall));
            }
        }
            
        /// <summary>
        /// Enabled only in the settled Running or Stopped states and only when the config is not in
        /// error. For example, a Starting wall cannot be toggled.
        /// </summary>
        public bool WallStateToggleIsEnabled
        {
            get => (WallOperationalState == WallOperationalState.Running || WallOperationalState == WallOperationalState.Stopped) && WallConfigState != WallConfigState.Error;
        }

        /// <summary>
        /// True for any config state other than Valid, except while the wall is starting.
        /// </summary>
        public bool DisplayErrorIcons => WallConfigState != WallConfigState.Valid && WallOperationalState != WallOperationalState.Starting;

        public bool ConfigIsErrored => WallConfigState == WallConfigState.Error;

        public IWall Wall { get; private set; }

        public Guid WallId => Wall.Id;

        public WallOperationalState WallOperationalState => Wall.OperationalState;

        /// <summary>
        /// A process id of 0 means no process and shows as an empty string, while 32432 shows as
        /// "32432".
        /// </summary>
        public string ProcessId => Wall.WallProcessId == 0 ? string.Empty : $"{Wall.WallProcessId}";

        public string WallName => Wall.WallConfig.WallName;

        public ushort WallPort => Wall.WallConfig.WallPort;

        public ushort CLIPort => Wall.WallConfig.CLIPort;

        public ushort CollaborationPort => Wall.WallConfig.CollaborationPort;

        public bool AutoStart => Wall.WallConfig.AutoStart;

        public bool ShowInWebUi => Wall.WallConfig.ShowInWebUi;

        public bool IsPartition => Wall.WallConfig.IsPartition;

        /// <summary>
        /// Null when the config has no display group.
        /// </summary>
        public string DisplayGroupName => Wall.WallConfig.DisplayGroup?.Name;

        public string WallStorageDirectory => Wall.WallConfig.WallStorageDirectory.FullName;

        public DateTime LastUpdated => Wall.WallConfig.LastUpdated;

        public WallConfigState WallConfigState => Wall.WallConfig.State;

        public WallConfigType WallConfigType => Wall.WallConfig.WallConfigType;

        /// <summary>
        /// Recomputed from the config's current failures on every read; there is no cached copy.
        /// </summary>
        public string ErrorValidationFailures => GetValidationFailures(ValidationFailureSeverity.Error);

        public string WarningValidationFailures => GetValidationFailures(ValidationFailureSeverity.Warning);

        public bool PowerOnAtStartup => Wall.WallConfig.DisplayControlSettings.PowerOnAtStartup;

        public bool PowerOffAtShutdown => Wall.WallConfig.DisplayControlSettings.PowerOffAtShutdown;

        public LayoutOnStartup OpenLayoutOnStart => Wall.WallConfig.LayoutSettings.OpenLayoutOnStartup;

        /// <summary>
        /// Call once per instance with a wall whose config, display control settings and layout
        /// settings are not null. Each call attaches another set of the four handlers.
        /// </summary>
        public void Initialise(IWall wall)
        {
            Wall = wall;
            wall.PropertyChanged += WallOnPropertyChanged;
            wall.WallConfig.PropertyChanged += WallConfigOnPropertyChanged;
            wall.WallConfig.DisplayControlSettings.PropertyChanged += DisplayControlSettingsOnPropertyChanged;
            wall.WallConfig.LayoutSettings.PropertyChanged += LayoutSettingsOnPropertyChanged;
        }

        /// <summary>
        /// Wall stays null until Initialise, so properties must not be read before then.
        /// </summary>
        public WallViewModel(IMessageBoxWrapper messageBoxWrapper, IWallManagementService wallManagementService)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.wallManagementService = wallManagementService;
            OpenWallMediaFolderCommand = new RelayCommand(OnOpenWallMediaFolderCommand);
        }

        /// <summary>
        /// Any failure to open the storage directory is reported in a message box instead of
        /// propagating from the command.
        /// </summary>
        private void OnOpenWallMediaFolderCommand()
        {
            try
            {
                Process.Start(WallStorageDirectory);
            }
            catch (Exception)
            {
                messageBoxWrapper.Show("Error", "Failed to open the Wall Media directory - " + WallStorageDirectory,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Maps config property names to the names this view model exposes, and ignores names it
        /// does not know. A State change fans out to four properties because ConfigIsErrored,
        /// DisplayErrorIcons and WallStateToggleIsEnabled are all derived from it.
        /// </summary>
        private void WallConfigOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IWallConfig.State):
                    RaisePropertyChanged(nameof(WallConfigState));
                    RaisePropertyChanged(nameof(ConfigIsErrored));
                    RaisePropertyChanged(nameof(DisplayErrorIcons));
                    RaisePropertyChanged(nameof(WallStateToggleIsEnabled));
                    break;
                case nameof(IWallConfig.WallPort):
                    RaisePropertyChanged(nameof(WallPort));
                    break;
                case nameof(IWallConfig.CLIPort):
                    RaisePropertyChanged(nameof(CLIPort));
                    break;
                case nameof(IWallConfig.CollaborationPort):
                    RaisePropertyChanged(nameof(CollaborationPort));
                    break;
                case nameof(IWallConfig.AutoStart):
                    RaisePropertyChanged(nameof(AutoStart));
                    break;
                case nameof(IWallConfig.ShowInWebUi):
                    RaisePropertyChanged(nameof(ShowInWebUi));
                    break;
                case nameof(IWallConfig.IsPartition):
                    RaisePropertyChanged(nameof(IsPartition));
                    break;
                case nameof(IWallConfig.DisplayGroup):
                    RaisePropertyChanged(nameof(DisplayGroupName));
                    break;
                // One list change refreshes both strings, since each filters the same list by
                // severity.
                case nameof(IWallConfig.ValidationFailures):
                    RaisePropertyChanged(nameof(WarningValidationFailures));
                    RaisePropertyChanged(nameof(ErrorValidationFailures));
                    break;
                case nameof(IWallConfig.WallName):
                    RaisePropertyChanged(nameof(WallName));
                    break;
                case nameof(IWallConfig.LastUpdated):
                    RaisePropertyChanged(nameof(LastUpdated));
                    break;
            }
        }

        private void LayoutSettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ILayoutSettingsConfig.OpenLayoutOnStartup):
                    RaisePropertyChanged(nameof(OpenLayoutOnStart));
                    break;
            }
        }

        private void DisplayControlSettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IDisplayControlSettings.PowerOffAtShutdown):
                    RaisePropertyChanged(nameof(PowerOffAtShutdown));
                    break;
                case nameof(IDisplayControlSettings.PowerOnAtStartup):
                    RaisePropertyChanged(nameof(PowerOnAtStartup));
                    break;
            }
        }

        /// <summary>
        /// Only the operational state and the process id are relayed from the wall itself.
        /// </summary>
        private void WallOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Wall.OperationalState):
                    RaisePropertyChanged(nameof(WallOperationalState));
                    WallOperationalStateChanged?.Invoke(this, EventArgs.Empty);
                    // The backing field is written directly rather than through the property
                    // setter, so reflecting the new state does not start or stop the wall again.
                    // Starting counts as checked, so the toggle stays on during start-up.
                    wallStateToggleIsChecked = (Wall.OperationalState == WallOperationalState.Running || Wall.OperationalState == WallOperationalState.Starting);
                    RaisePropertyChanged(nameof(WallStateToggleIsChecked));
                    RaisePropertyChanged(nameof(WallStateToggleIsEnabled));
                    RaisePropertyChanged(nameof(DisplayErrorIcons));
                    break;
                case nameof(Wall.WallProcessId):
                    RaisePropertyChanged(nameof(ProcessId));
                    break;
            }
        }

        /// <summary>
        /// Joins the descriptions that match the severity, each followed by Environment.NewLine,
        /// then trims the trailing line break. For example, "A" and "B" give "A\r\nB\r\n", which
        /// trims to "A\r\nB". With no matches the result is an empty string.
        /// </summary>
        private string GetValidationFailures(ValidationFailureSeverity severity)
        {
            var returnString = string.Empty;
            foreach (var validationFailure in Wall.WallConfig.ValidationFailures.Where(v => v.Severity == severity))
            {
                returnString += $"{validationFailure.Description}{Environment.NewLine}";
            }
            return returnString.TrimEnd('\n').TrimEnd('\r');
        }

        private readonly IMessageBoxWrapper messageBoxWrapper;

        private readonly IWallManagementService wallManagementService;

        /// <summary>
        /// Shared by all instances; it logs which wall is being started or stopped from the toggle.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Written both by the user-facing setter and by the wall state handler, which keeps the
        /// toggle in step with the real state.
        /// </summary>
        private bool wallStateToggleIsChecked;
    }
}
