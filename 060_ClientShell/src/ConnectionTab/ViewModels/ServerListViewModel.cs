/*
 * Keeps one server view model for each entry added to the connection management service's server
 * collection and shows them through a live-sorted view. Changes to that collection arrive in
 * ServersOnCollectionChanged. Each new entry gets a view model from the injected factory,
 * initialised before it is added. Removed entries have their view models dropped, matched by
 * reference. Selection lives in one field and ServerSelectedCommand toggles it, keeping each view
 * model's IsSelected flag in step. The two count-based flags are re-announced after every
 * collection change, because they have no notification of their own.
 */
namespace Client.Shell.ConnectionTab.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using Client.Core.Interface.Models;
    using Client.Core.Interface.Services;
    using Client.Mvvm;
    using Client.Mvvm.Commands;
    using global::Core.Utility;

    public class ServerListViewModel : ViewModelBase, IServerListViewModel
    {
        private readonly ObservableCollection<IServerViewModel> serverViewModels;
        /// <summary>
        /// Factory that returns a fresh server view model each time the list needs one for a newly
        /// added server.
        /// </summary>
        private readonly Func<IServerViewModel> serverViewModelFunc;
        private IServerViewModel selectedServer;

        public ServerListViewModel(
            IServerConnectionManagementService serverConnectionManagementService,
            Func<IServerViewModel> serverViewModelFunc)
        {
            this.serverViewModelFunc = serverViewModelFunc;

            ((INotifyCollectionChanged)serverConnectionManagementService.Servers).CollectionChanged += ServersOnCollectionChanged;

            ServerSelectedCommand = new RelayCommand<IServerViewModel>(OnServerSelectedCommand);

            this.serverViewModels = new ObservableCollection<IServerViewModel>();
            // The default view wraps serverViewModels, so adds and removes show up in the bound
            // list without copying.
            this.ServersView = CollectionViewSource.GetDefaultView(this.serverViewModels);

            // Live sorting makes the view re-sort an item when IsFavourited or ServerName changes
            // on it, not only when items are added. It is switched on only if the view supports
            // it.
            if (this.ServersView is ICollectionViewLiveShaping collectionViewLiveShaping)
            {
                collectionViewLiveShaping.IsLiveSorting = true;
            }

            // Descending on a bool puts true first, so favourites come before the rest. Within
            // each group, names sort A to Z, so a favourite Zeta precedes a non-favourite Alpha.
            this.ServersView.SortDescriptions.Add(new SortDescription(nameof(IServerViewModel.IsFavourited), ListSortDirection.Descending));
            this.ServersView.SortDescriptions.Add(new SortDescription(nameof(IServerViewModel.ServerName), ListSortDirection.Ascending));
        }

        public ICollectionView ServersView { get; }

        public bool HasSelectedServer => this.SelectedServer != null;

        public RelayCommand<IServerViewModel> ServerSelectedCommand { get; }

        /// <summary>
        /// The setter always raises change notifications for both SelectedServer and the derived
        /// HasSelectedServer, because the latter has no backing field.
        /// </summary>
        public IServerViewModel SelectedServer
        {
            get => this.selectedServer;
            set
            {
                this.selectedServer = value;
                this.OnPropertyChanged(nameof(this.SelectedServer));
                this.OnPropertyChanged(nameof(this.HasSelectedServer));
            }
        }

        /// <summary>
        /// This flag and HasNoServers are computed from the count, so ServersOnCollectionChanged
        /// raises their change notifications by hand.
        /// </summary>
        public bool ShowFavouritesButton => this.serverViewModels.Count > 0;

        public bool HasNoServers => this.serverViewModels.Count == 0;

        public List<IServerConnectionInformation> GetServerConnectionModels()
        {
            return this.serverViewModels.Select(s => s.ServerConnectionInformation).ToList();
        }

        public IServerViewModel GetFirstConnectibleServerViewModel()
        {
            // Orders by name, then takes the first server that reports a version match and has at
            // least one wall that is not manually added or legacy. All() is true on an empty wall
            // list, so a server with no walls never qualifies. Example: A has a match and only a
            // legacy wall, B has a match and walls [legacy, normal], so B is returned. The result
            // is null when no server qualifies.
            return this.serverViewModels.OrderBy(x => x.ServerName)
                .FirstOrDefault(x => x.ServerConnectionInformation.IsVersionMatch && !x.ConnectableWalls.All(y => y.IsManuallyAddedOrLegacy));
        }

        public IServerViewModel GetServerViewModelByAddress(string address)
        {
            // Throws for a null, empty or whitespace address. Otherwise the match is an exact,
            // case-sensitive string comparison, and the method returns the first match or null.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(address, nameof(address));
            return this.serverViewModels.FirstOrDefault(x => x.ServerAddress == address);
        }

        /// <summary>
        /// New items are handled before old ones, so a Replace adds the new server's view model and
        /// then removes the old one. A Reset carries no item lists, so the list is cleared and the
        /// selection dropped.
        /// </summary>
        private void ServersOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                foreach (var serverConnectionInformation in e.NewItems.Cast<IServerConnectionInformation>())
                {
                    this.AddWallFromServerConnectionInformation(serverConnectionInformation);
                }
            }

            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                foreach (var serverConnectionInformation in e.OldItems.Cast<IServerConnectionInformation>())
                {
                    this.RemoveWallForServerConnectionInformation(serverConnectionInformation);
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.SelectedServer = null;
                this.serverViewModels.Clear();
            }

            this.OnPropertyChanged(nameof(this.ShowFavouritesButton));
            this.OnPropertyChanged(nameof(this.HasNoServers));
        }

        /// <summary>
        /// The view model is initialised before it is added, so the sorted view already sees its
        /// ServerName and IsFavourited when it is inserted.
        /// </summary>
        private void AddWallFromServerConnectionInformation(IServerConnectionInformation serverConnectionInformation)
        {
            var serverViewModel = this.serverViewModelFunc.Invoke();
            serverViewModel.Initialise(serverConnectionInformation);
            this.serverViewModels.Add(serverViewModel);
        }

        private void RemoveWallForServerConnectionInformation(IServerConnectionInformation serverConnectionInformation)
        {
            // ToList takes a snapshot because Remove changes serverViewModels during the loop.
            // Matching uses reference equality on the connection information. The selection is
            // cleared first, so SelectedServer never points at a removed entry.
            foreach (var wallViewModel in this.serverViewModels.ToList().Where(s => s.ServerConnectionInformation == serverConnectionInformation))
            {
                if (this.SelectedServer == wallViewModel)
                {
                    this.SelectedServer = null;
                }
                
                this.serverViewModels.Remove(wallViewModel);
            }
        }

        /// <summary>
        /// Toggles the selection. If the clicked server is already selected, it is deselected and
        /// SelectedServer becomes null. Otherwise the previous server's IsSelected is cleared and
        /// the clicked one is selected. Example: selecting A and then B leaves only B selected, and
        /// selecting B again leaves nothing selected.
        /// </summary>
        private void OnServerSelectedCommand(IServerViewModel serverViewModel)
        {
            if (this.selectedServer != null)
            {
                this.SelectedServer.IsSelected = false;
            }

            if (this.selectedServer == serverViewModel)
            {
                this.SelectedServer.IsSelected = false;
                this.SelectedServer = null;

                return;
            }

            serverViewModel.IsSelected = true;
            this.SelectedServer = serverViewModel;
        }
    }
}
