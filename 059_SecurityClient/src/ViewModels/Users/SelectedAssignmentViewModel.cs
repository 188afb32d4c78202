/*
 * Exposes the selected-user model's users ordered by DisplayName, and notifies the view again
 * whenever the model reports that its selection list was updated.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Client.Mvvm;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.Models;

namespace Security.Client.ViewModels.Users
{
    public class SelectedAssignmentViewModel : ViewModelBase, ISelectedAssignmentViewModel
    {
        private ISelectedUserModel selectedUsersModel;

        public SelectedAssignmentViewModel(ISelectedUserModel selectedUsersModel)
        {
            ValueGuard.ThrowIfNull(selectedUsersModel, nameof(selectedUsersModel));

            this.selectedUsersModel = selectedUsersModel;
            this.selectedUsersModel.SelectListUpdated += SelectedUsersOnCollectionChanged;
        }

        /// <summary>
        /// Each read builds a new collection, so edits to it never reach the model and each
        /// notification yields a fresh sorted snapshot.
        /// </summary>
        public ObservableCollection<SortedListItemViewModel> SelectedUsers =>
            new ObservableCollection<SortedListItemViewModel>(
                selectedUsersModel.SelectedUsers.OrderBy(user => user.DisplayName));

        public ICommand SelectionChanged { get; private set; }

        /// <summary>
        /// The bool argument is not used.
        /// </summary>
        private void SelectedUsersOnCollectionChanged(object sender, bool b)
        {
            OnPropertyChanged(nameof(SelectedUsers));
        }
    }
}
