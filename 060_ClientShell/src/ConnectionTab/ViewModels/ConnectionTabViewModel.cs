/*
 * Backs the fixed connection tab, which has an empty title and cannot be closed. It exposes the
 * add-server and server-list child view models it is given. Its one command hands the server list
 * to the wall management service.
 */
using System.Threading.Tasks;
using Client.Controls;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.Shell.ViewModels;

namespace Client.Shell.ConnectionTab.ViewModels
{
    public class ConnectionTabViewModel : ViewModelBase, IConnectionTabViewModel, ITabDocument
    {
        private readonly IOpenWallManagementService openWallManagementService;

        public ConnectionTabViewModel(
            IAddNewServerViewModel addNewServerViewModel,
            IServerListViewModel serverListViewModel,
            IOpenWallManagementService openWallManagementService)
        {
            this.openWallManagementService = openWallManagementService;

            this.AddNewServerViewModel = addNewServerViewModel;
            this.ServerListViewModel = serverListViewModel;

            this.OpenWallManagementCommand = new RelayCommand(async () => { await OpenWallManagement(); });
        }

        #region ITabDocument Members

        public string Title => string.Empty;
        /// <summary>
        /// Together with IsConnectionTab, this marks the tab as permanent; OnTabClosedByUser
        /// accordingly does nothing.
        /// </summary>
        public bool CanBeClosed => false;

        public bool IsConnectionTab => true;

        public System.Action CloseOwnTab { private get; set; }

        #endregion

        public IAddNewServerViewModel AddNewServerViewModel { get; }
        public IServerListViewModel ServerListViewModel { get; }

        public RelayCommand OpenWallManagementCommand { get; }

        private async Task OpenWallManagement()
        {
            // The server list view model is passed as the argument, so the service reads its
            // connection details from it.
            await this.openWallManagementService.OpenWallManagementAsync(this.ServerListViewModel);
        }

        public void OnTabClosedByUser() { }
    }
}
