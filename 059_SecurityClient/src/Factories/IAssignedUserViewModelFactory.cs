/*
 * Contract for building an assigned-user view model from a selected-user model.
 */
using Security.Client.Models;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface IAssignedUserViewModelFactory
    {
        IAssignedUserViewModel CreateAssignedUserViewModel(ISelectedUserModel model);
    }
}
