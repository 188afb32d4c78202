/*
 * Contract for one server entry in the connection tab. It exposes the server's name, address,
 * port, web link, favourite and expanded flags, its walls and commands to connect to a wall or
 * open management.
 */
namespace Client.Shell.ConnectionTab.ViewModels
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Client.Core.Interface.Models;
    using Client.Mvvm.Commands;

    public interface IServerViewModel
    {
        RelayCommand OpenManagementTabCommand { get; }

        RelayCommand LaunchHyperlink { get; }

        ICollectionView WallsView { get; }

        bool IsSelected { get; set; }

        bool IsFavourited { get; set; }

        int NumberOfWalls { get; }

        string ServerName { get; }

        ObservableCollection<WallInformation> ConnectableWalls { get; }

        IServerConnectionInformation ServerConnectionInformation { get; }

        bool ServerIsExpanded { get; set; }

        RelayCommand<WallInformation> ConnectToWallCommand { get; }

        string ServerAddress { get; }

        ushort DesktopServerPort { get; }

        string WebUiLink { get; }

        /// <summary>
        /// In ServerViewModel, this call fills every value from the given information and
        /// subscribes to its later changes, so the other members depend on it having run.
        /// </summary>
        void Initialise(IServerConnectionInformation serverConnectionInformation);
    }
}
