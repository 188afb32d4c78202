using System;
using DesktopServer.Domain.Models;
using GalaSoft.MvvmLight.CommandWpf;
using Shared.Data.Enums;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface IWallViewModel
    {
        /// <summary>
        /// Fires when the operational state of a wall changes. Used to update the summary markup.
        /// </summary>
        event EventHandler WallOperationalStateChanged;

        /// <summary>
        /// Command to open the source library folder in explorer
        /// </summary>
        RelayCommand OpenWallMediaFolderCommand { get; }

        /// <summary>
        /// Core model
        /// </summary>
        IWall Wall { get; }

        /// <summary>
        /// Unique identifier
        /// </summary>
        Guid WallId { get; }

        /// <summary>
        /// Running state
        /// </summary>
        WallOperationalState WallOperationalState { get; }

        /// <summary>
        /// Process identifier
        /// </summary>
        string ProcessId { get; }

        /// <summary>
        /// Name
        /// </summary>
        string WallName { get; }

        /// <summary>
        /// Port for RON connection and displays
        /// </summary>
        ushort WallPort { get; }

        /// <summary>
        /// Port for command line interface commands
        /// </summary>
        ushort CLIPort { get; }

        /// <summary>
        /// Port for collaboration connections
        /// </summary>
        ushort CollaborationPort { get; }

        /// <summary>
        /// If the wall server should automatically restart on failures
        /// </summary>
        bool AutoStart { get; }

        /// <summary>
        /// If server is a partition
        /// </summary>
        bool IsPartition { get; }

        /// <summary>
        /// Display group watchdog name
        /// </summary>
        string DisplayGroupName { get; }

        /// <summary>
        /// The directory associated with the wall.
        /// </summary>
        string WallStorageDirectory { get; }

        /// <summary>
        /// The last time the view model was updated
        /// </summary>
        DateTime LastUpdated { get; }

        /// <summary>
        /// Server configuration state
        /// </summary>
        WallConfigState WallConfigState { get; }

        /// <summary>
        /// Wall config type
        /// </summary>
        WallConfigType WallConfigType { get; }

        /// <summary>
        /// Toggle the wall's running state
        /// </summary>
        bool WallStateToggleIsChecked { get; set; }

        /// <summary>
        /// Toggle the enabled state of the wall toggle.
        /// </summary>
        bool WallStateToggleIsEnabled { get; }

        /// <summary>
        /// Display config error icons
        /// </summary>
        bool DisplayErrorIcons { get; }

        /// <summary>
        /// If the config has errors
        /// </summary>
        bool ConfigIsErrored { get; }

        /// <summary>
        /// Validation warning error text
        /// </summary>
        string WarningValidationFailures { get; }

        /// <summary>
        /// Validation failure error text
        /// </summary>
        string ErrorValidationFailures { get; }

        bool PowerOnAtStartup { get; }

        bool PowerOffAtShutdown { get; }

        /// <summary>
        /// Open a built-in layout on start
        /// </summary>
        LayoutOnStartup OpenLayoutOnStart { get; }

        /// <summary>
        /// Initialise the object
        /// </summary>
        void Initialise(IWall wall);
    }
}
