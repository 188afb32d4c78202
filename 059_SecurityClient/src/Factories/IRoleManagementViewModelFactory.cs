/*
 * Contract for building the role-management view model, with no input arguments.
 */
using Security.Client.ViewModels;

namespace Security.Client.Factories
{
    public interface IRoleManagementViewModelFactory
    {
        RoleManagementViewModel CreateRoleManagementViewModel();
    }
}
