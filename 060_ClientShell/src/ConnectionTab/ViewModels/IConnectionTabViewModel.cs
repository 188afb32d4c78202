/*
 * A tab document that holds the add-server and server-list view models and offers a command to
 * open wall management.
 */
namespace Client.Shell.ConnectionTab.ViewModels
{
    using Client.Controls;
    using Client.Mvvm.Commands;

    public interface IConnectionTabViewModel : ITabDocument
    {
        IAddNewServerViewModel AddNewServerViewModel { get; }

        IServerListViewModel ServerListViewModel { get; }

        RelayCommand OpenWallManagementCommand { get; }
    }
}
