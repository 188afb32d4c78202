namespace DesktopServer.ServerOverview.ViewModels
{
    internal interface IServerOverviewWindowViewModel
    {
        /// <summary>
        /// Window title
        /// </summary>
        string Title { get; }

        /// <summary>
        /// List of walls on the server
        /// </summary>
        IWallsListViewModel WallsListViewModel { get; }

        /// <summary>
        /// Initialises the view model
        /// </summary>
        void Initialise();
    }
}
