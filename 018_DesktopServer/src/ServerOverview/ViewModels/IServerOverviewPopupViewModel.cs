using GalaSoft.MvvmLight.CommandWpf;

namespace DesktopServer.ServerOverview.ViewModels
{
    internal interface IServerOverviewPopupViewModel
    {
        /// <summary>
        /// Window title
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The Overview view model (license and server status)
        /// </summary>
        IServerOverviewPopupStatusViewModel ServerOverviewPopupStatusViewModel { get; }

        /// <summary>
        /// List of walls on the server
        /// </summary>
        IWallsListViewModel WallsListViewModel { get; }

        /// <summary>
        /// Controls visibility of views based on completion of initialisation
        /// </summary>
        bool InitialisationComplete { get; set; }

        /// <summary>
        /// Controls visibility of shutdown page
        /// </summary>
        bool ShutdownPageVisible { get; set; }

        /// <summary>
        /// Command to open global media source library folder in explorer
        /// </summary>
        RelayCommand OpenGlobalSourceLibraryFolderCommand { get; }

        /// <summary>
        /// Command to begin the shutdown process
        /// </summary>
        RelayCommand ShutdownCommand { get; }

        /// <summary>
        /// Command to toggle the visibility of the shutdown page
        /// </summary>
        RelayCommand ToggleShutdownVisibilityCommand { get; }

        /// <summary>
        /// Controls enabled state of shutdown button, to prevent multiple clicks and reentrancy
        /// </summary>
        bool ShutdownButtonEnabled { get; set; }
    }
}
