/*
 * Composes the user-and-roles screen from the child view models passed in: user selection, the
 * wall-role grid, selected assignment, assigned user, role properties and assignment status. It
 * hands the selected-user model to the user selection view model and takes its display name from
 * the translator. UpdateAsync refreshes the children in a fixed order, giving the factory this
 * instance between the user list and the grid.
 */
namespace Security.Client.ViewModels.Users
{
    using global::Client.Mvvm;
    using Core.Language.Interface.Language;
    using Factories;
    using SecurityInfrastructure.Entities;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading.Tasks;
    using global::Client.Mvvm.Commands;
    using Models;

    public class UserRolesViewModel : ViewModelBase, ISecurityViewModel
    {
        private readonly IUserRolesViewModelFactory userRolesViewModelFactory;
        private UserDetailsViewModel userDetails;
        private WallRoleAssignmentViewModel wallRoleAssignment;
        private WallRoleAssignmentViewModel singleWallRoleAssignment;
        private UserSelectionViewModel userSelectionViewModel;
        private ISelectedAssignmentViewModel selectedAssignmentVM;
        private IWallRoleGridViewModel wallRoleGridVM;
        /// <summary>
        /// Translator section, key and default text used to build DisplayName; the default passed
        /// is "Users".
        /// </summary>
        private static readonly string RoleAdminString = "RoleAdministration";
        private static readonly string UserKey = "0015";
        private static readonly string UserDefault = "Users";

        public UserRolesViewModel(
            ITranslate translate,
            IUserRolesViewModelFactory userRolesViewModelFactory,
            ISelectedUserModel selectedUserModel,
            UserSelectionViewModel userSelection,
            ISelectedAssignmentViewModel selectedAssignmentVM, 
            IWallRoleGridViewModel wallRoleGridVM, 
            IAssignedUserViewModel assignedUserVM, 
            IRolePropertiesViewModel rolePropertiesViewModel, 
            IUserAssignmentStatusViewModel userAssignmentStatusViewModel)
        {
            this.SelectedAssignmentVM = selectedAssignmentVM;
            this.userRolesViewModelFactory = userRolesViewModelFactory;
            this.WallRoleGridVM = wallRoleGridVM;
            this.AssignedUserVM = assignedUserVM;
            this.RolePropertiesVM = rolePropertiesViewModel;
            this.UserAssignmentStatusViewModel = userAssignmentStatusViewModel;

            // userSelection must not be null, because its SelectedUsersModel is set straight away
            // to the selected-user model passed in here.
            this.UserSelectionViewModel = userSelection;
            this.UserSelectionViewModel.SelectedUsersModel = selectedUserModel;

            this.DisplayName = translate.Element(RoleAdminString, UserKey, UserDefault);
        }

        public bool IsBusy { get; set; }
        public string DisplayName { get; }

        /// <summary>
        /// Roles, Servers, AssignedUserVM, RolePropertiesVM and UserAssignmentStatusViewModel are
        /// auto-properties that raise no change notification, so a binding will not see a later
        /// replacement; the properties backed by fields do raise it.
        /// </summary>
        public ReadOnlyCollection<SecurityRole> Roles
        {
            get;
            set;
        }
        public ReadOnlyCollection<SecurityServer> Servers
        {
            get;
            set;
        }
        public WallRoleAssignmentViewModel WallRoleAssignment
        {
            get
            {
                return this.wallRoleAssignment;
            }
            set
            {
                this.wallRoleAssignment = value;
                this.OnPropertyChanged("WallRoleAssignment");
            }
        }

        public UserSelectionViewModel UserSelectionViewModel
        {
            get
            {
                return this.userSelectionViewModel;
            }
            set
            {
                this.userSelectionViewModel = value;
                this.OnPropertyChanged("UserSelectionViewModel");
            }
        }

        public ISelectedAssignmentViewModel SelectedAssignmentVM
        {
            get
            {
                return this.selectedAssignmentVM;
            }
            set
            {
                this.selectedAssignmentVM = value;
                this.OnPropertyChanged("SelectedAssignmentVM");
            }
        }

        public IAssignedUserViewModel AssignedUserVM
        {
            get;
            set;
        }

        public IWallRoleGridViewModel WallRoleGridVM
        {
            get
            {
                return this.wallRoleGridVM;
            }
            set
            {
                this.wallRoleGridVM = value;
                this.OnPropertyChanged("WallRoleGridVM");
            }
        }

        public IRolePropertiesViewModel RolePropertiesVM
        {
            get;
            set;
        }


        public IUserAssignmentStatusViewModel UserAssignmentStatusViewModel
        {
            get;
            set;
        }

        public WallRoleAssignmentViewModel SingleWallRoleAssignment
        {
            get
            {
                return this.singleWallRoleAssignment;
            }
            set
            {
                this.singleWallRoleAssignment = value;
                this.OnPropertyChanged("SingleWallRoleAssignment");
            }
        }

        public UserDetailsViewModel UserDetails
        {
            get
            {
                return this.userDetails;
            }
            set
            {
                this.userDetails = value;
                this.OnPropertyChanged("UserDetails");
            }
        }

        public RelayCommand ImportUsersCommand { get; private set; }

        /// <summary>
        /// The children are awaited one after another rather than in parallel: user selection
        /// first, then the factory with this view model, then the grid. The instance itself is
        /// returned.
        /// </summary>
        public async Task<ISecurityViewModel> UpdateAsync()
        {
            await this.UserSelectionViewModel.UpdateAsync();
            await this.userRolesViewModelFactory.UpdateAsync(this);
            await this.WallRoleGridVM.UpdateAsync();
            return this;
        }

        /// <summary>
        /// Flattens the letter-grouped list and keeps the items whose IsSelected is set; groups
        /// A:[x selected, y] and B:[z selected] yield x and then z, in key order. A null list gives
        /// an empty list. The query is deferred, so IsSelected is read when the result is
        /// enumerated, not when this method returns.
        /// </summary>
        private IEnumerable<SortedListItemViewModel> GetSelectedUsers(
            SortedList<string, IEnumerable<SortedListItemViewModel>> sortedList)
        {
            return sortedList == null
                ? new List<SortedListItemViewModel>()
                : sortedList.Values.Cast<IEnumerable<SortedListItemViewModel>>()
                    .SelectMany(userViewModelList =>
                        userViewModelList.Cast<SortedListItemViewModel>(),
                        (userViewModelList, userViewModel) => new {userViewModelList, userViewModel})
                    .Where(a => a.userViewModel.IsSelected)
                    .Select(a => a.userViewModel);
        }
    }
}
