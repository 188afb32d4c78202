/*
 * Contract that builds a user-assignment-status view model from the client repositories, the
 * selected-user model and the role information model.
 */
using Security.Client.Models;
using Security.Client.Repositories;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface IUserAssignmentStatusVMFactory
    {
        IUserAssignmentStatusViewModel CreateUserAssignmentStatusViewModel(
            ClientSecurityRepositories clientSecurityRepositories,
            ISelectedUserModel selectedUsersModel,
            IInformationRoleModel informationRoleModel
        );
    }
}
