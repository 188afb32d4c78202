/*
 * Contract that builds a wall-role grid view model from the role information model and a
 * selected-user model. That second argument is named as a role model.
 */
using Security.Client.Models;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface IWallRoleGridViewModelFactory
    {
        IWallRoleGridViewModel CreateWallRoleViewModel(
            IInformationRoleModel informationRoleModel, ISelectedUserModel currentlySelectedRoleModel );
    }
}
