/*
 * Presents one server to the connection tab, built from the IServerConnectionInformation passed to
 * Initialise. Initialise copies the name, address, port, flags and walls, then subscribes to the
 * information's wall collection and property changes so later updates flow into this object. Walls
 * are shown through a ListCollectionView sorted by WallsComparer, which places blueprint walls
 * before the others and otherwise orders by name. The commands forward to the wall connection,
 * wall management and server removal services, passing the wall or the connection information.
 * IsFavourited is the one value this class writes back to the information object.
 */
namespace Client.Shell.ConnectionTab.ViewModels
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Data;
    using Client.Core.Interface.Models;
    using Client.Core.Interface.Services;
    using Client.Mvvm;
    using Client.Mvvm.Commands;
    using Client.Shell.ConnectionTab.Comparers;
    using Client.Shell.Services;

    public class ServerViewModel : ViewModelBase, IServerViewModel
    {
        private readonly IServerConnectionManagementService serverConnectionManagementService;
        private readonly IWallConnectionService wallConnectionService;
        private readonly IWallManagementConnectionService wallManagementConnectionService;
        /// <summary>
        /// The view's own list of walls, kept in step with the information's ConnectableWalls by
        /// AddWall and RemoveWall. It is typed as object to back the ListCollectionView.
        /// </summary>
        private readonly ObservableCollection<object> displayWalls;
        private bool isSelected;
        private bool isFavourited;
        private bool serverIsExpanded;
        /// <summary>
        /// After Initialise this holds the same collection instance as the information's
        /// ConnectableWalls.
        /// </summary>
        private ObservableCollection<WallInformation> connectableWalls;
        private bool isWebUiSupported;
        private string serverName;
        private string serverAddress;

        public ServerViewModel(
            IServerConnectionManagementService serverConnectionManagementService,
            IWallConnectionService wallConnectionService,
            IWallManagementConnectionService wallManagementConnectionService)
        {
            this.serverConnectionManagementService = serverConnectionManagementService;
            this.wallConnectionService = wallConnectionService;
            this.wallManagementConnectionService = wallManagementConnectionService;

            ConnectToWallCommand = new RelayCommand<WallInformation>(
                async w => await OnConnectToWallCommandAsync(w));

            // The command is enabled only while the server reports a version match. Its
            // can-execute state is re-queried when the information raises a change for
            // IsVersionMatch.
            OpenManagementTabCommand = new RelayCommand(
                async () => await OpenManagementTabAsync(),
                () => ServerConnectionInformation.IsVersionMatch);

            RemoveServerCommand = new RelayCommand(
                async () => await RemoveServerAsync());

            // New entries start expanded.
            this.ServerIsExpanded = true;

            this.displayWalls = new ObservableCollection<object>();

            // CustomSort takes an IComparer, so WallsComparer alone decides the displayed order,
            // whatever order items were inserted into displayWalls.
            this.WallsView = new ListCollectionView(this.displayWalls) { CustomSort = new WallsComparer() };

            // Initialise overwrites this with the information's value.
            this.isWebUiSupported = false;
        }

        public RelayCommand RemoveServerCommand { get; }

        public RelayCommand OpenManagementTabCommand { get; }

        /// <summary>
        /// Each read of this property builds a new command, which starts a process with WebUiLink
        /// as its target.
        /// </summary>
        public RelayCommand LaunchHyperlink =>
            new RelayCommand(() => { Process.Start(this.WebUiLink); });
        
        public RelayCommand<WallInformation> ConnectToWallCommand { get; }

        public ICollectionView WallsView { get; }

        public bool IsSelected
        {
            get => this.isSelected;
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged(nameof(this.IsSelected));
            }
        }

        public bool IsFavourited
        {
            get => this.isFavourited;
            set
            {
                // The guard skips both the write-back to the information and the notification when
                // the value is unchanged.
                if (this.isFavourited == value)
                {
                    return;
                }

                this.isFavourited = value;
                // Writing back lets other users of the same information object see the favourite
                // flag.
                this.ServerConnectionInformation.IsFavourited = value;
                this.OnPropertyChanged(nameof(this.IsFavourited));
            }
        }

        /// <summary>
        /// This value is read straight from the information and raises no change notification of
        /// its own.
        /// </summary>
        public int NumberOfWalls => this.ServerConnectionInformation.NumberOfWalls;

        public string ServerName
        {
            get => this.serverName;
            set
            {
                if (this.serverName == value)
                {
                    return;
                }

                this.serverName = value;
                this.OnPropertyChanged(nameof(this.ServerName));
            }
        }

        public string ServerAddress
        {
            get => this.serverAddress;
            set
            {
                if (this.serverAddress == value)
                {
                    return;
                }

                this.serverAddress = value;
                this.OnPropertyChanged(nameof(this.ServerAddress));
            }
        }

        public ushort DesktopServerPort { get; private set; }

        /// <summary>
        /// Built from ServerAddress and DesktopServerPort over plain http with a /web path. For
        /// example, a server named server1 on port 8080 gives that name, a colon, 8080 and then
        /// /web.
        /// </summary>
        public string WebUiLink => $"http://{this.ServerAddress}:{this.DesktopServerPort}/web";

        public bool TransportSecurityRequired { get; private set; }

        public IServerConnectionInformation ServerConnectionInformation { get; private set; }

        public ObservableCollection<WallInformation> ConnectableWalls
        {
            get => this.connectableWalls;
            private set
            {
                this.connectableWalls = value;
                this.OnPropertyChanged(nameof(this.ConnectableWalls));
            }
        }

        public bool ServerIsExpanded
        {
            get => this.serverIsExpanded;
            set
            {
                this.serverIsExpanded = value;
                this.OnPropertyChanged(nameof(this.ServerIsExpanded));
            }
        }

        public bool IsWebUiSupported
        {
            get => this.isWebUiSupported;
            set
            {
                if (this.isWebUiSupported == value)
                {
                    return;
                }

                this.isWebUiSupported = value;
                this.OnPropertyChanged(nameof(this.IsWebUiSupported));
            }
        }

        /// <summary>
        /// The address and name go through their setters, so they raise notifications. isFavourited
        /// is written to the field directly, which skips the setter's write-back into the same
        /// information. The existing walls are copied before the subscription, so each wall present
        /// now is added once by the loop, and later walls arrive through the handler.
        /// </summary>
        public void Initialise(IServerConnectionInformation serverConnectionInformation)
        {
            this.IsWebUiSupported = serverConnectionInformation.IsWebUiSupported;

            this.ServerConnectionInformation = serverConnectionInformation;

            this.ConnectableWalls = serverConnectionInformation.ConnectableWalls;

            this.ServerAddress = serverConnectionInformation.ServerAddress;

            this.ServerName = serverConnectionInformation.ServerName;

            this.DesktopServerPort = serverConnectionInformation.ServerPort;

            this.TransportSecurityRequired = serverConnectionInformation.TransportSecurityRequired;

            this.isFavourited = serverConnectionInformation.IsFavourited;

            foreach (var wallInformation in serverConnectionInformation.ConnectableWalls)
            {
                this.AddWall(wallInformation);
            }

            serverConnectionInformation.ConnectableWalls.CollectionChanged += ConnectableWallsOnCollectionChanged;

            serverConnectionInformation.PropertyChanged += ServerConnectionInformationOnPropertyChanged;
        }

        /// <summary>
        /// Events whose sender is not connection information are ignored. Property names are
        /// compared using this class's member names, which works because they match the
        /// information's property names.
        /// </summary>
        private void ServerConnectionInformationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IServerConnectionInformation serverConnectionInformation = sender as IServerConnectionInformation;
            if (serverConnectionInformation == null)
            {
                return;
            }

            if (e.PropertyName == nameof(this.IsWebUiSupported))
            {
                this.IsWebUiSupported = serverConnectionInformation.IsWebUiSupported;
            }

            if (e.PropertyName == nameof(this.ServerAddress))
            {
                this.ServerAddress = serverConnectionInformation.ServerAddress;
            }

            if (e.PropertyName == nameof(this.ServerName))
            {
                this.ServerName = serverConnectionInformation.ServerName;
            }

            // Re-evaluates whether OpenManagementTabCommand may run after the version match
            // changes.
            if (e.PropertyName == nameof(this.ServerConnectionInformation.IsVersionMatch))
            {
                this.OpenManagementTabCommand.RaiseCanExecuteChangedEvent();
            }
        }

        /// <summary>
        /// Adds new walls first, then removes old ones. A Reset carries no item lists, so the
        /// display list is cleared outright.
        /// </summary>
        private void ConnectableWallsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var newWallInformation in e.NewItems.Cast<WallInformation>())
                {
                    this.AddWall(newWallInformation);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var oldWallInformation in e.OldItems.Cast<WallInformation>())
                {
                    this.RemoveWall(oldWallInformation);
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.displayWalls.Clear();
            }
        }

        private void AddWall(WallInformation wallInformation)
        {
            // A blueprint wall goes to index 0 and any other wall is appended. The displayed order
            // still comes from WallsComparer on WallsView.
            this.displayWalls.Insert(wallInformation.IsBlueprintwall ? 0 : this.displayWalls.Count, wallInformation);
        }

        private void RemoveWall(WallInformation wallInformation)
        {
            // Removal uses the item's equality and does nothing if the wall is not present.
            this.displayWalls.Remove(wallInformation);
        }

        /// <summary>
        /// Connecting is delegated to the wall connection service with the clicked wall.
        /// </summary>
        private async Task OnConnectToWallCommandAsync(WallInformation wallInformation)
        {
            await this.wallConnectionService.AddWallConnectionAsync(wallInformation);
        }

        private async Task OpenManagementTabAsync()
        {
            await this.wallManagementConnectionService.OpenWallManagementAsync(this.ServerConnectionInformation);
        }

        /// <summary>
        /// Removal is delegated to the connection management service. The list view model then
        /// drops this entry when the server collection reports the removal.
        /// </summary>
        private async Task RemoveServerAsync()
        {
            await this.serverConnectionManagementService.RemoveServerAsync(this.ServerConnectionInformation);
        }
    }
}
