/*
 * Exposes a single read-only command for updating the selected users.
 */
namespace Security.Client.ViewModels.Users {
    using System.Windows.Input;

    public interface IUserAssignmentStatusViewModel
    {
        ICommand UpdateSelectedUsersCommand { get; }
    }
}
