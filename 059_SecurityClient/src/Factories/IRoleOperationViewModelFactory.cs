/*
 * Contract for building and refreshing the view models behind creating and editing roles, all
 * returned as tasks. An edit model can be built from a given role or with no role at all.
 */
using System.Threading.Tasks;
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;

namespace Security.Client.Factories
{
    public interface IRoleOperationViewModelFactory
    {
        Task<CreateRoleViewModel> CreateCreateRoleViewModel();
        Task<EditRoleViewModel> CreateEditRoleViewModel(SecurityRole roleToEdit);
        Task<CreateRoleViewModel> UpdateCreateRoleViewModel(CreateRoleViewModel createRoleViewModel);
        Task<EditRoleViewModel> CreateEditRoleViewModelNoRole();
    }
}
