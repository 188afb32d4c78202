/*
 * Contract that builds a permission view model from one security permission entity.
 */
using SecurityInfrastructure.Entities;
using Security.Client.ViewModels;

namespace Security.Client.Factories
{
    public interface IPermissionViewModelFactory
    {
        PermissionViewModel Create(SecurityPermission permission);
    }
}
