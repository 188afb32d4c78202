/*
 * Contract for copying permission state from a chosen role into an existing role-operation view
 * model; the method is void, so its result can only show in that view model.
 */
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;

namespace Security.Client.Factories
{
    public interface IPermissionCopy
    {
        void CopyPermissionViewModelFromSelectedRole(SecurityRole roleToCopyFrom, RoleOperationViewModel veiwModel);
    }
}
