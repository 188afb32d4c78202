/*
 * IEditorContext implementation that makes its own populated design-mode wall, with no server
 * connection involved. Its constructor creates a DesignModeWall from a new WallResourcesService
 * and a null second argument, creates a new ServerTopology, and then initialises the wall in
 * FullEdit mode with a 1920x1080 wall at (860, 540). Apart from DesignModeWall, ServerTopology and
 * the work-area sizes read from that topology, this class assigns no property. Properties with
 * public setters hold whatever callers store in them, and every other property keeps its default
 * value.
 */
using Client.Common.Commands;
using Client.Core.Interface.Models;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.Enums;
using Client.ServiceReference.EventArgsModels;
using Client.WallManagement.Enums;
using Client.WallManagement.Services;
using Client.WallManagement.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;

namespace Client.WallManagement.Models.DesignTime
{
    internal class DesignTimeEditorContext : IEditorContext
    {
        /// <summary>
        /// The only wall this context hands out; it is fixed at construction.
        /// </summary>
        private readonly IDesignModeWall designModeWall;

        public DesignTimeEditorContext()
        {
            // The wall is created before the topology, but it is not initialised until the
            // topology exists.
            designModeWall = new DesignModeWall(new WallResourcesService(), null);
            ServerTopology = new ServerTopology();
            // Initialise receives the same ServerTopology instance that the property exposes, so
            // the wall and the context share one topology.
            designModeWall.Initialise(ServerTopology, new Wall { DesktopRelativeBounds = new Rectangle(860, 540, 1920, 1080) }, WallEditMode.FullEdit);
        }

        /// <summary>
        /// The events exist to satisfy the interface; this class raises none of them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler DesignModeWallChanged;
        public event EventHandler ServerTopologyChanged;
        public event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;
        public event EventHandler<PowerLevelChangedEventArgs> PowerLevelChanged;
        public event EventHandler<DisplayMemoryChangedEventArgs> DisplayMemoryChanged;
        public event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;
        public event EventHandler<ContrastChangedEventArgs> ContrastChanged;
        public event EventHandler<ScreenChangedEventArgs> ScreenChanged;
        public ServerTopology ServerTopology { get; }
        public CallbackClientConnectionState ConnectionState { get; }
        public IDesktopServerClient DesktopServerClient { get; }
        public bool CanCreateWalls { get; }
        public bool IsVisible { get; set; }
        public bool IsActive { get; set; }
        public string ServerAddress { get; private set; }
        public string ServerName { get; private set; }
        public ushort ServerPort { get; private set; }
        public bool IsWebUiSupported { get; private set; }
        public IMainEditorViewModel MainEditorViewModel { get; }
        public IWallsListViewModel WallsListViewModel { get; }

        /// <summary>
        /// Reads always return the wall built in the constructor.
        /// </summary>
        public IDesignModeWall DesignModeWall
        {
            get => designModeWall;
            set {}
        }

        public ISnapsOverlaysManager SnapsOverlaysManager { get; }
        /// <summary>
        /// Work-area size is read from the topology's DesktopSize on every access, so it follows
        /// any later change to that topology.
        /// </summary>
        public int WorkAreaWidth => ServerTopology.DesktopSize.Width;
        public int WorkAreaHeight => ServerTopology.DesktopSize.Height;
        public Action ZoomToFit { get; set; }
        public ReadOnlyObservableCollection<Wall> Walls { get; }
        public ICommandManager CommandManager { get; }
        public ISnapField SnapField { get; }
        public IServerDetailsViewModel ServerDetailsViewModel { get; }
        public DesktopServerInformation DesktopServerInformation { get; }
        public IDiagnosticSuiteViewModel DiagnosticSuiteViewModel { get; set; }

        public Task<bool> Initialise(IServerConnectionInformation desktopServerConnectionInfo)
        {
            throw new NotImplementedException();
        }

        public Task BeginCreateNewWall()
        {
            throw new NotImplementedException();
        }

        public void CancelEditingWall()
        {
            throw new NotImplementedException();
        }

        public bool SetSelectedWall(Wall wall, WallEditMode wallEditMode)
        {
            throw new NotImplementedException();
        }

        public Task SaveChangesAsync()
        {
            throw new NotImplementedException();
        }

        public Task CleanUpAsync()
        {
            throw new NotImplementedException();
        }

        public void SetSelectedWallToView(Wall wall)
        {
            throw new NotImplementedException();
        }

        public bool IsEditMode { get; }
        public Wall ViewSelectedWall { get; }
        public bool DisplayScreenControlsForEditableWall { get; }

        public string CalculateDisplaySettingWarningAllScreensFromServerTopology(Rectangle selectedArea)
        {
            throw new NotImplementedException();
        }

        public string CalculateDisplaySettingWarningAllScreensFromWall(Wall currentWall)
        {
            throw new NotImplementedException();
        }

        public string CalculateDisplaySettingWarningFromServerTopology(Rectangle selectedArea)
        {
            throw new NotImplementedException();
        }

        public string CalculateDisplaySettingWarningFromWall(Wall currentWall)
        {
            throw new NotImplementedException();
        }
    }
}
