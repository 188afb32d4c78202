using System.ComponentModel;

namespace DesktopServer.ServerOverview.ViewModels
{
    internal interface IWallsListViewModel
    {
        /// <summary>
        /// List of wall view models
        /// </summary>
        ICollectionView WallViewModels { get; }

        event PropertyChangedEventHandler PropertyChanged;
    }
}
