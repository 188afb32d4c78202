/*
 * Contract offering synchronous and task-based ways to build the wall-roles view model.
 */
using System.Threading.Tasks;
using Security.Client.ViewModels.Walls;

namespace Security.Client.Factories
{
    public interface IWallRoleViewModelFactory
    {
        WallRolesViewModel Create();
        Task<WallRolesViewModel> CreateAsync();
    }
}
