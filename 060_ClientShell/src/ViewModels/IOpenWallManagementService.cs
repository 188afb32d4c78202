/*
 * Opens wall management, asynchronously, for a server chosen from the given server list view
 * model.
 */
namespace Client.Shell.ViewModels
{
    using System.Threading.Tasks;
    using Client.Shell.ConnectionTab.ViewModels;

    public interface IOpenWallManagementService
    {
        Task OpenWallManagementAsync(IServerListViewModel serverListViewModel);
    }
}
