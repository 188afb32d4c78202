/*
 * Exposes assigned users as an observable list of sorted-list items.
 */
namespace Security.Client.ViewModels.Users {
    using System.Collections.ObjectModel;

    public interface IAssignedUserViewModel {
        ObservableCollection<SortedListItemViewModel> AssignedUsers { get; }
    }
}
