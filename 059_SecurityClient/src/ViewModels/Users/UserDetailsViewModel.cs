/*
 * Edits one security user's wall and role assignments. Construction splits all walls into assigned
 * ones (any wall one of the user's roles belongs to) and unassigned ones, and turns the user's
 * roles into one row per role. Commands then move a wall from unassigned to assigned, copy a role
 * onto an assigned wall, or apply changes. Applying turns walls and role rows into update records
 * and sends them to the user repository in one batch. If that succeeds, it clears the lists,
 * passes this view model to the factory's update method, and rebuilds both collections from the
 * user.
 */
namespace Security.Client.ViewModels.Users
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using global::Client.Mvvm;
    using global::Client.Mvvm.Commands;
    using Core.Utility;
    using Factories;
    using Repositories;
    using SecurityInfrastructure.Entities;

    public class UserDetailsViewModel : ViewModelBase
    {
        private readonly ClientSecurityRepositories clientSecurityRepositories;

        private readonly IUserDetailsViewModelFactory userDetailsViewModelFactory;

        private SecurityUser securityUser;

        private IEnumerable<SecurityUser> allUsers;

        private IEnumerable<SecurityWall> allWalls;

        private bool showUserDetails;

        private SecurityWall selectedWallToAssign;

        private SecurityWall copyFromSelectedWall;

        private bool canModifyAppliedToWalls;

        public UserDetailsViewModel(
            SecurityUser securityUser,
            IEnumerable<SecurityUser> allUsers,
            IEnumerable<SecurityWall> allWalls,
            ClientSecurityRepositories clientSecurityRepositories,
            IUserDetailsViewModelFactory userDetailsViewModelFactory)
        {
            ValueGuard.ThrowIfNull(securityUser, "securityUser");
            ValueGuard.ThrowIfNull(allUsers, "allUsers");
            ValueGuard.ThrowIfNull(allWalls, "allWalls");
            ValueGuard.ThrowIfNull(clientSecurityRepositories, "clientSecurityRepositories");
            ValueGuard.ThrowIfNull(userDetailsViewModelFactory, "userDetailsViewModelFactory");

            this.securityUser = securityUser;
            this.allUsers = allUsers;
            this.allWalls = allWalls;
            this.clientSecurityRepositories = clientSecurityRepositories;
            this.userDetailsViewModelFactory = userDetailsViewModelFactory;

            // Each command pairs an action with a can-execute check; ApplyChanges is only enabled
            // when walls or roles differ from the stored user.
            ApplyChangesCommand = new RelayCommand<UserDetailsViewModel>(ApplyChanges, CanApplyChanges);
            AssignWallCommand = new RelayCommand<SecurityWall>(AssignWallToUser, HasWallToAssignBeenSelected);
            CopyRolesFromWallCommand = new RelayCommand<SecurityWall>(CopyRolesFromWall, CanCopyRolesFromWall);

            AssignedWalls = new ObservableCollection<SecurityWall>();
            UnassignedWalls = new ObservableCollection<SecurityWall>();
            AssignedWallRoles = new ObservableCollection<UserWallRoleViewModel>();

            // The collections must exist before these calls, because both add into them.
            PopulateWallCollections();
            PopulateRolesCollection();

            CanModifyAppliedToWalls = true;
        }

        public string Name => securityUser.Name;

        public string Email => securityUser.Email;

        public string Guid => securityUser.Guid;

        public ObservableCollection<SecurityWall> AssignedWalls { get; }

        public ObservableCollection<SecurityWall> UnassignedWalls { get; }

        public ObservableCollection<UserWallRoleViewModel> AssignedWallRoles { get; }

        public SecurityUser SecurityUser
        {
            get => securityUser;
            set
            {
                // Replacing the user only raises a notification; the wall and role collections are
                // rebuilt only at the end of ApplyChanges.
                securityUser = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<SecurityUser> AllUsers
        {
            get => allUsers;
            set
            {
                allUsers = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<SecurityWall> AllWalls
        {
            get => allWalls;
            set
            {
                allWalls = value;
                OnPropertyChanged();
            }
        }

        public bool ShowUserDetails
        {
            get => showUserDetails;
            set
            {
                showUserDetails = value;
                OnPropertyChanged();
            }
        }

        public SecurityWall SelectedWallToAssign
        {
            get => selectedWallToAssign;
            set
            {
                selectedWallToAssign = value;
                OnPropertyChanged();
                // Re-raising CanExecuteChanged lets a bound assign button re-check
                // HasWallToAssignBeenSelected after the selection changes.
                AssignWallCommand.RaiseCanExecuteChangedEvent();
            }
        }

        public RelayCommand<SecurityWall> AssignWallCommand { get; }

        public SecurityWall CopyFromSelectedWall
        {
            get => copyFromSelectedWall;
            set
            {
                copyFromSelectedWall = value;
                OnPropertyChanged();
                // CanCopyRolesFromWall also depends on SelectedWallToAssign, but only this setter
                // re-raises the copy command's state.
                CopyRolesFromWallCommand.RaiseCanExecuteChangedEvent();
            }
        }

        public RelayCommand<SecurityWall> CopyRolesFromWallCommand { get; }

        public bool CanModifyAppliedToWalls
        {
            get => canModifyAppliedToWalls;
            set
            {
                canModifyAppliedToWalls = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand<UserDetailsViewModel> ApplyChangesCommand { get; }

        private void PopulateWallCollections()
        {
            // Distinct keeps one entry per wall when the user holds several roles on it. Marking
            // each wall selected matters because ApplyChanges treats a wall later unchecked in the
            // view as one to unassign.
            var assignedWalls = securityUser.Roles.Select(wallRole => wallRole.Wall).Distinct().ToList();

            foreach (var wall in assignedWalls)
            {
                wall.IsSelected = true;
                AssignedWalls.Add(wall);
            }

            // This adds without clearing either list, so callers must clear AssignedWalls and
            // UnassignedWalls first, as ApplyChanges does.
            foreach (var wall in allWalls.Where(wall => !assignedWalls.Contains(wall)))
            {
                UnassignedWalls.Add(wall);
            }
        }

        private void PopulateRolesCollection()
        {
            // Clearing first lets this run again after a copy or an apply without duplicating
            // rows.
            AssignedWallRoles.Clear();
            // Grouping by wall yields one row per role, each given its group's wall; roles A and B
            // on wall W1 and C on W2 give three rows.
            var assignedRoles = securityUser.Roles.GroupBy(role => role.Wall);

            foreach (var groupByWall in assignedRoles)
            {
                foreach (var role in groupByWall)
                {
                    var userWallRole = new UserWallRoleViewModel(groupByWall.Key, role);
                    AssignedWallRoles.Add(userWallRole);
                }
            }
        }

        private void AssignWallToUser(SecurityWall selectedWall)
        {
            // Only a wall still in the unassigned list is moved; an already assigned or unknown
            // wall leaves everything unchanged.
            var unassignedWall = UnassignedWalls.FirstOrDefault(wall => wall.Equals(selectedWall));
            if (unassignedWall is null)
            {
                return;
            }

            UnassignedWalls.Remove(unassignedWall);
            AssignedWalls.Add(unassignedWall);
            unassignedWall.IsSelected = true;

            // Adds a row for every role the wall itself defines, so the new wall's roles appear
            // before anything is applied.
            foreach (var role in selectedWall.Roles)
            {
                AssignedWallRoles.Add(new UserWallRoleViewModel(selectedWall, role));
            }
        }

        private void UnassignWallFromUser(SecurityWall wallToUnassign)
        {
            // Called only from ApplyChanges for walls unchecked in the view; the wall returns to
            // the unassigned list with IsSelected still false.
            var assignedWall = AssignedWalls.FirstOrDefault(wall => wall.Equals(wallToUnassign));
            if (assignedWall is null)
            {
                return;
            }

            AssignedWalls.Remove(assignedWall);
            UnassignedWalls.Add(assignedWall);
        }

        private bool HasWallToAssignBeenSelected(SecurityWall selectedWall) => selectedWall is not null;

        private void CopyRolesFromWall(SecurityWall selectedWall)
        {
            // The command parameter is the wall to copy from, and SelectedWallToAssign is the
            // target; CanCopyRolesFromWall normally keeps this from throwing.
            ValueGuard.ThrowIfNull(SelectedWallToAssign, "SelectedWallToAssign");

            // The target must already be assigned, otherwise nothing is copied.
            var addToWall = AssignedWalls.FirstOrDefault(wall => wall.Equals(SelectedWallToAssign));
            if (addToWall is null)
            {
                return;
            }

            // Only the first role the user holds on the source wall is copied. If the user holds
            // R1 and R2 on wall S, one new role named like R1 is created on the target; with none,
            // nothing happens.
            var existingWallRole = securityUser.Roles.FirstOrDefault(role => role.Wall.Equals(selectedWall));
            if (existingWallRole is null)
            {
                return;
            }

            // The copy takes the source role's name and description, with Id set to 0. The rows
            // are then rebuilt so it shows up.
            var newRole = new SecurityRole(existingWallRole.Name, existingWallRole.Description, addToWall)
                {
                    Id = 0
                };
            securityUser.AddRole(newRole);
            PopulateRolesCollection();
        }

        private bool CanCopyRolesFromWall(SecurityWall wallToCopyFrom)
        {
            return wallToCopyFrom is not null && SelectedWallToAssign is not null;
        }

        private async void ApplyChanges(UserDetailsViewModel userDetailsViewModel)
        {
            // Unchecked walls leave AssignedWalls first, so the wallsToUpdate query below sees
            // only walls still checked.
            var unassignWalls = AssignedWalls.Where(wall => wall.IsSelected.Equals(false)).ToList();
            unassignWalls.ForEach(UnassignWallFromUser);

            // Checked walls whose own Roles list is empty get a wall-level update with no role
            // ids.
            var wallsToUpdate = AssignedWalls.Where(wall => wall.IsSelected.Equals(true) && wall.Roles.Count.Equals(0)).ToList();
            var securityUserUpdates = new List<SecurityUserWallRoleUpdate>();

            // Each role row becomes its own update carrying one role id. Its AddOperation follows
            // the row's checkbox, so an unchecked row asks for removal. Grouping by wall id only
            // orders these updates.
            var allAssignedWallRolesByWallId = AssignedWallRoles.GroupBy(wallRole => wallRole.WallId).ToList();
            foreach (var wallRolesGroupedByWall in allAssignedWallRolesByWallId)
            {
                foreach (var wallRole in wallRolesGroupedByWall)
                {
                    var securityUserUpdateForRole = new SecurityUserWallRoleUpdate(securityUser.Id, wallRole.WallId, true)
                        {
                            RoleIds = new List<int> { wallRole.RoleId },
                            AddOperation = wallRole.IsSelected
                        };

                    securityUserUpdates.Add(securityUserUpdateForRole);
                }
            }

            // These walls were unchecked, so each update has AddOperation false and an empty role
            // list.
            foreach (var wall in unassignWalls)
            {
                var securityUserUpdateForWall = new SecurityUserWallRoleUpdate(securityUser.Id, wall.Id, true)
                    {
                        RoleIds = new List<int>(),
                        AddOperation = wall.IsSelected
                    };

                securityUserUpdates.Add(securityUserUpdateForWall);
            }

            foreach (var wall in wallsToUpdate)
            {
                var securityUserUpdateForWall = new SecurityUserWallRoleUpdate(securityUser.Id, wall.Id, true)
                    {
                        RoleIds = new List<int>(),
                        AddOperation = wall.IsSelected
                    };

                securityUserUpdates.Add(securityUserUpdateForWall);
            }

            try
            {
                // Exceptions from the repository are swallowed below, and the lists are then not
                // rebuilt.
                await clientSecurityRepositories.ClientUserRepository.UpdateUserRolesAsync(securityUserUpdates);
            }
            catch (Exception)
            {
                // A failed update leaves the details as they are rather than end the application.
                return;
            }

            // Both lists are cleared before the rebuild, because PopulateWallCollections only
            // adds.
            AssignedWalls.Clear();
            UnassignedWalls.Clear();
            await userDetailsViewModelFactory.UpdateUserDetailsViewModelAsync(this);
            PopulateWallCollections();
            PopulateRolesCollection();
        }

        private bool CanApplyChanges(UserDetailsViewModel userDetailsViewModel) => AreWallsDifferent() || AreRolesDifferent();

        private bool AreRolesDifferent()
        {
            // No rows means there is nothing to compare.
            if (AssignedWallRoles.Count.Equals(0))
            {
                return false;
            }

            // Only an unchecked row counts as a role change; checked rows, old or newly added, do
            // not.
            foreach (var assignedWall in AssignedWallRoles)
            {
                if (!assignedWall.IsSelected)
                {
                    return true;
                }
            }

            return false;
        }

        private bool AreWallsDifferent()
        {
            // This list is not made distinct, so a wall appears once per role; the comparisons
            // below go by Id, so repeats do not matter.
            var existingWalls = securityUser.Roles.Select(wallRole => wallRole.Wall).ToList();
            var allAssignedWalls = AssignedWalls.Count;
            // With no walls shown it falls back to the stored count, and returns false only when
            // the user also has no roles.
            if (allAssignedWalls.Equals(0))
            {
                allAssignedWalls = existingWalls.Count;
                if (allAssignedWalls.Equals(0))
                {
                    return false;
                }
            }

            var selectedViewModelWalls = AssignedWalls.Where(w => w.IsSelected).ToList();
            // A checked wall missing from the stored roles means a wall was added, and a stored
            // wall missing from the checked ones means one was unchecked. With stored walls {1,2}
            // and checked walls {1,3}, wall 3 returns true in this loop.
            foreach (var wall in selectedViewModelWalls)
            {
                if (existingWalls.FirstOrDefault(w => w.Id.Equals(wall.Id)) is null)
                {
                    return true;
                }
            }

            foreach (var wall in existingWalls)
            {
                if (selectedViewModelWalls.FirstOrDefault(w => w.Id.Equals(wall.Id)) is null)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
