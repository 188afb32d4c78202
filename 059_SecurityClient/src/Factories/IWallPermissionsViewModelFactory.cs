/*
 * Contract for building a wall-permissions view model from a wall, a role or a wall id. Only the
 * role overload is synchronous.
 */
using System.Threading.Tasks;
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;

namespace Security.Client.Factories
{
    public interface IWallPermissionsViewModelFactory
    {
        Task<WallPermissionsViewModel> CreateWallPermissionsViewModel(SecurityWall wall);
        WallPermissionsViewModel CreateWallPermissionsViewModel(SecurityRole role);
        Task<WallPermissionsViewModel> CreateWallPermissionsViewModelAsync(int wallId);
    }
}
