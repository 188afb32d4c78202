/*
 * Contract that builds a selected-assignment view model from a selected-user model.
 */
using Security.Client.Models;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface ISelectedAssignmentFactory
    {
        ISelectedAssignmentViewModel CreateSelectedAssignmentViewModel( ISelectedUserModel model );
    }
}
