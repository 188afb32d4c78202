/*
 * Contract for the state shared across the wall editor. It holds the server connection and
 * identity, the server topology and its walls, the design-mode wall being edited, the snapping
 * helpers, the command manager and several view models. Its events cover changes to the topology
 * and the edited wall, plus per-screen changes to power, brightness, contrast, display memory and
 * the screen itself. SnapField.Initialise reads ServerTopology and Walls from this contract, and
 * SnapsOverlaysManager.Initialise takes its SnapField, so those members are needed by the snapping
 * code.
 */
using Client.Common.Commands;
using Client.Common.Interfaces;
using Client.Core.Interface.Models;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.Enums;
using Client.ServiceReference.EventArgsModels;
using Client.WallManagement.Enums;
using Client.WallManagement.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;

namespace Client.WallManagement.Models
{
    public interface IEditorContext : INotifyPropertyChanged, ICommonContext
    {
        event EventHandler DesignModeWallChanged;
        event EventHandler ServerTopologyChanged;
        event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;
        event EventHandler<PowerLevelChangedEventArgs> PowerLevelChanged;
        event EventHandler<DisplayMemoryChangedEventArgs> DisplayMemoryChanged;
        event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;
        event EventHandler<ContrastChangedEventArgs> ContrastChanged;
        event EventHandler<ScreenChangedEventArgs> ScreenChanged;

        ServerTopology ServerTopology { get; }
        CallbackClientConnectionState ConnectionState { get; }
        IDesktopServerClient DesktopServerClient { get; }
        bool CanCreateWalls { get; }
        /// <summary>
        /// Write-only here; implementations may add a getter, as DesignTimeEditorContext does.
        /// </summary>
        bool IsActive { set; }
        IMainEditorViewModel MainEditorViewModel { get; }
        IWallsListViewModel WallsListViewModel { get; }
        /// <summary>
        /// Settable, with DesignModeWallChanged declared for reporting a replacement.
        /// </summary>
        IDesignModeWall DesignModeWall { get; set; }
        ISnapsOverlaysManager SnapsOverlaysManager { get; }
        string ServerAddress { get; }
        string ServerName { get; }
        ushort ServerPort { get; }
        bool IsWebUiSupported { get; }
        /// <summary>
        /// SnapField uses this list as wall snap targets, skipping the wall being edited.
        /// </summary>
        ReadOnlyObservableCollection<Wall> Walls { get; }
        ICommandManager CommandManager { get; }
        ISnapField SnapField { get; }
        IServerDetailsViewModel ServerDetailsViewModel { get; }
        DesktopServerInformation DesktopServerInformation { get; }
        bool IsEditMode { get; }
        Wall ViewSelectedWall { get; }
        bool DisplayScreenControlsForEditableWall { get; }

        /// <summary>
        /// Returns a bool result, unlike the other async members.
        /// </summary>
        Task<bool> Initialise(IServerConnectionInformation serverConnectionInformation);
        Task BeginCreateNewWall();
        void CancelEditingWall();
        bool SetSelectedWall(Wall wall, WallEditMode wallEditMode);
        Task SaveChangesAsync();
        Task CleanUpAsync();
        void SetSelectedWallToView(Wall wall);
        /// <summary>
        /// These four calculators return a warning string, working either from a selected desktop
        /// rectangle or from a wall, and either for all screens or in general.
        /// </summary>
        string CalculateDisplaySettingWarningAllScreensFromServerTopology(Rectangle selectedArea);
        string CalculateDisplaySettingWarningAllScreensFromWall(Wall currentWall);
        string CalculateDisplaySettingWarningFromServerTopology(Rectangle selectedArea);
        string CalculateDisplaySettingWarningFromWall(Wall currentWall);
    }
}
