/*
 * Contract for the list of known servers. It covers selection state, a sortable view for binding
 * and whether the list is empty. It also offers lookups for the first connectible server, for a
 * server by address and for every server's connection information.
 */
namespace Client.Shell.ConnectionTab.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Client.Core.Interface.Models;
    using Client.Mvvm.Commands;

    public interface IServerListViewModel
    {
        bool HasNoServers { get; }

        RelayCommand<IServerViewModel> ServerSelectedCommand { get; }

        IServerViewModel SelectedServer { get; set; }

        ICollectionView ServersView { get; }

        bool ShowFavouritesButton { get; }

        bool HasSelectedServer { get; }

        List<IServerConnectionInformation> GetServerConnectionModels();

        /// <summary>
        /// Returns a server view model the client can connect to straight away, or null if there is
        /// none.
        /// </summary>
        IServerViewModel GetFirstConnectibleServerViewModel();

        IServerViewModel GetServerViewModelByAddress(string address);
    }
}
