/*
 * Contract that builds a role-properties view model around a given role information model.
 */
using Security.Client.Models;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface IRolePropertiesViewModelFactory
    {
        IRolePropertiesViewModel CreateRolePropertiesViewModel( IInformationRoleModel informationRoleModel );
    }
}
