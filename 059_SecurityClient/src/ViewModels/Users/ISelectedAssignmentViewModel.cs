/*
 * Exposes selected users as an observable list, and declares PropertyChanged so consumers can
 * subscribe through this interface without casting.
 */
namespace Security.Client.ViewModels.Users {
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface ISelectedAssignmentViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;

        ObservableCollection<SortedListItemViewModel> SelectedUsers { get; }
    }
}
