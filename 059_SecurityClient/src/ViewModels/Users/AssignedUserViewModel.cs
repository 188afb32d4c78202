/*
 * Exposes the selected-user model's assigned users as a list sorted by DisplayName. It raises a
 * change for that list whenever the model reports RoleChanged.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Client.Mvvm;
using Core.Utility;
using Security.Client.Models;

namespace Security.Client.ViewModels.Users
{
    public class AssignedUserViewModel : ViewModelBase, IAssignedUserViewModel
    {
        private readonly ISelectedUserModel selectedUsersModel;
        
        public AssignedUserViewModel(ISelectedUserModel selectedUsersModel)
        {
            ValueGuard.ThrowIfNull(selectedUsersModel, nameof(selectedUsersModel));

            this.selectedUsersModel = selectedUsersModel;
            this.selectedUsersModel.RoleChanged += AssignedUsersOnCollectionChanged;
        }
        
        /// <summary>
        /// Each read builds a new collection from the model's current users, so bindings pick up
        /// changes only when the property-changed notification makes them read again.
        /// </summary>
        public ObservableCollection<SortedListItemViewModel> AssignedUsers => new ObservableCollection<SortedListItemViewModel>(
            this.selectedUsersModel.AssignedUsers.OrderBy(user => user.DisplayName));

        /// <summary>
        /// The bool argument is ignored; any RoleChanged call refreshes the list.
        /// </summary>
        private void AssignedUsersOnCollectionChanged(object sender, bool b)
        {
            OnPropertyChanged(nameof(AssignedUsers));
        }
    }
}
