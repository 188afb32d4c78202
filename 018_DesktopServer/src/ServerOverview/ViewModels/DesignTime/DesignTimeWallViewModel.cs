/*
 * Provides designer sample data for the walls list and a property-only wall view model. The list
 * view model builds three sample walls on each read. The wall view model stores whatever is
 * assigned to it and does no work of its own. No events are raised, commands run or services
 * called, so views can render wall rows without a running server.
 */
using System;
using System.Collections.Generic;
using DesktopServer.Domain.Models;
using Shared.Data.Enums;

namespace DesktopServer.ServerOverview.ViewModels.DesignTime
{
    /// <summary>
    /// Exposes sample walls to the designer.
    /// </summary>
    public class DesignTimeWallsListViewModel
    {
        /// <summary>
        /// Guid.NewGuid and DateTime.Now run on each read, so ids and timestamps differ between
        /// reads. The first two entries fill every assigned property and differ in state, partition
        /// flag and config state.
        /// </summary>
        public List<IWallViewModel> WallViewModels => new List<IWallViewModel>
        {
            new DesignTimeWallViewModel
            {
                // The third entry sets only a long name and leaves every other property at its
                // default: Guid.Empty, zero ports and null strings.
                WallName = @"Blueprint",
                WallId = Guid.NewGuid(),
                WallOperationalState = WallOperationalState.Running,
                IsPartition = false,
                CLIPort = 8099,
                WallPort = 8081,
                CollaborationPort = 10500,
                DisplayGroupName = string.Empty,
                LastUpdated = DateTime.Now,
                AutoStart = true,
                WallStorageDirectory = @"C:\ProgramData\WallControl 10\Blueprint",
                ProcessId = "32432",
                WallConfigState = WallConfigState.Valid
            },
            new DesignTimeWallViewModel
            {
                WallName = @"Test Wall 1",
                WallId = Guid.NewGuid(),
                WallOperationalState = WallOperationalState.Stopped,
                IsPartition = true,
                CLIPort = 8199,
                WallPort = 8077,
                CollaborationPort = 10532,
                DisplayGroupName = @"Display Group 1",
                LastUpdated = DateTime.Now.Subtract(TimeSpan.FromDays(23)),
                AutoStart = false,
                WallStorageDirectory = @"C:\ProgramData\WallControl 10\Test Wall 1",
                ProcessId = "23322",
                WallConfigState = WallConfigState.Error
            },
            new DesignTimeWallViewModel { WallName = @"This is a really long wall name it's really long" }
        };
    }

    /// <summary>
    /// Plain auto-properties stand in for the live read-through properties of the real wall view
    /// model.
    /// </summary>
    public class DesignTimeWallViewModel : IWallViewModel
    {
        /// <summary>
        /// Declared to meet the interface; nothing in this class raises it.
        /// </summary>
        public event EventHandler WallOperationalStateChanged;
        /// <summary>
        /// Never assigned, so it is always null here.
        /// </summary>
        public GalaSoft.MvvmLight.CommandWpf.RelayCommand OpenWallMediaFolderCommand { get; }

        public IWall Wall { get; set; }

        public Guid WallId { get; set; }

        public WallOperationalState WallOperationalState { get; set; }

        public string ProcessId { get; set; }

        public string WallName { get; set; }

        public ushort WallPort { get; set; }

        public ushort CLIPort { get; set; }

        public ushort CollaborationPort { get; set; }

        public bool AutoStart { get; set; }

        public bool IsPartition { get; set; }

        public string DisplayGroupName { get; set; }

        public string WallStorageDirectory { get; set; }

        public DateTime LastUpdated { get; set; }

        public WallConfigState WallConfigState { get; set; }

        public WallConfigType WallConfigType { get; set; }

        public GalaSoft.MvvmLight.CommandWpf.RelayCommand ToggleWallStateCommand { get; set; }

        public bool WallStateToggleIsChecked { get; set; }

        public bool WallStateToggleIsEnabled { get; set; }

        public bool DisplayErrorIcons { get; set; }

        /// <summary>
        /// The get-only properties from here on are never assigned, so they always read false, null
        /// or the enum default.
        /// </summary>
        public bool ConfigIsErrored { get; }

        public string WarningValidationFailures { get; }

        public string ErrorValidationFailures { get; }

        public bool PowerOnAtStartup { get; }

        public bool PowerOffAtShutdown { get; }

        public LayoutOnStartup OpenLayoutOnStart { get; }

        /// <summary>
        /// Ignores its argument, so Wall stays unchanged and no handlers are attached.
        /// </summary>
        public void Initialise(IWall wall)
        {

        }
    }
}
