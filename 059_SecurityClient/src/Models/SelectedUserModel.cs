using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Security.Client.Repositories;
using Security.Client.Factories;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;

namespace Security.Client.Models
{
    /// <summary>
    /// SelectedUserModel is the implementation of <see cref="ISelectedUserModel"/>. This is the model that contains operations relating to the selected user data.
    /// </summary>
    public class SelectedUserModel : ISelectedUserModel
    {
        //finals
        #region finals
        /// <summary>
        /// <inheritdoc cref="ISelectedUserModel"/>
        /// </summary>
        private readonly List<SortedListItemViewModel> selectedUsers;

        /// <summary>
        /// A factory to convert <see cref="SecurityUser"/> to sorted lists.
        /// </summary>
        private readonly ISortedListItemViewModelFactory sortedConvertFactory;

        /// <summary>
        /// A repository that can resolve <see cref="SecurityRole"/> objects from the database.
        /// </summary>
        private readonly ISecurityRepository<SecurityRole> roleRepo;
        #endregion

        // lesser mutated items
        #region lesser mutated items
        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.SelectedUserModel"/>
        /// </summary>
        private List<SortedListItemViewModel> assignedUsers;

        /// <summary>
        ///  The role object defining what role is currently being edited. must not be accessed internally. Use currently selected role's getter for a null assertion.
        /// </summary>
        private SecurityRole currentlySelectedRole;
        #endregion

        //constructor
        #region constructor
        /// <summary>
        /// The default constructor for <see cref="SelectedUserModel"/>.
        /// </summary>
        /// <param name="sortedConvertFactory"><see cref="sortedConvertFactory"/></param>
        /// <param name="roleRepo"><see cref="roleRepo"/></param>
        /// <exception cref="ArgumentNullException">Throws if any parameter is null</exception>
        public SelectedUserModel(ISortedListItemViewModelFactory sortedConvertFactory,
            ISecurityRepository<SecurityRole> roleRepo)
        {
            ValueGuard.ThrowIfNull(sortedConvertFactory, nameof(sortedConvertFactory));
            ValueGuard.ThrowIfNull(roleRepo, nameof(roleRepo));

            this.sortedConvertFactory = sortedConvertFactory;
            this.roleRepo = roleRepo;

            selectedUsers = new List<SortedListItemViewModel>();
            assignedUsers = new List<SortedListItemViewModel>();
        }
        #endregion

        #region data
        /// <summary>
        /// <inheritdoc cref="ISelectedUserModel.SelectListUpdated"/>
        /// </summary>
        public EventHandler<bool> SelectListUpdated { get; set; }

        /// <summary>
        /// <inheritdoc cref="ISelectedUserModel.RoleChanged"/>
        /// </summary>
        public EventHandler<bool> RoleChanged { get; set; }
        
        /// <summary>
        /// The wall id associated with the current role
        /// </summary>
        public int WallId => currentlySelectedRole.Wall.Id;
        
        /// <summary>
        /// the role id associated with the current role
        /// </summary>
        public int RoleId => currentlySelectedRole.Id;

        /// <summary>
        /// Gets if the object has a currently selected role. if null, will return false.
        /// </summary>
        public bool HasSelectedRole => currentlySelectedRole != null;

        /// <summary>
        /// <inheritdoc cref="selectedUsers"/>
        /// </summary>
        public List<SortedListItemViewModel> SelectedUsers => selectedUsers;

        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.SelectedUserModel"/>
        /// </summary>
        public List<SortedListItemViewModel> AssignedUsers => assignedUsers;
        #endregion

        #region data manipulation functions
        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.AddUser"/>
        /// </summary>
        public void AddUser(List<SortedListItemViewModel> users)
        {
            if (users == null)
            {
                return;
            }

            foreach (SortedListItemViewModel user in users)
            {
                SortedListItemViewModel newUserEntry = new SortedListItemViewModel(user.DisplayName, user.Guid)
                {
                    DatabaseId = user.DatabaseId,
                    ToggleSelectionCommand = null,
                    IsSelected = user.IsSelected
                };

                selectedUsers.Add(newUserEntry);
            }

            FlagDuplicateUsers();

            SelectListUpdated?.Invoke(this, true);
        }

        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.RemoveUser"/>
        /// </summary>
        public void RemoveUser(List<SortedListItemViewModel> users)
        {
            if (users == null)
            {
                return;
            }

            foreach (SortedListItemViewModel user in users)
            {
                selectedUsers?.Remove(user);
            }

            SelectListUpdated?.Invoke(this, true);
        }

        /// <summary>
        /// <inheritdoc cref="ISharedUserTabModels.ClearUser"/>
        /// </summary>
        public void ClearUser()
        {
            selectedUsers?.Clear();

            SelectListUpdated?.Invoke(this, true);
        }
        
        /// <summary>
        /// <inheritdoc cref="ISelectedUserModel.RefreshCurrentRole"/>
        /// </summary>
        public void RefreshCurrentRole()
        {
            if (HasSelectedRole == false)
            {
                return;
            }

            SecurityRole refreshedRole = roleRepo.GetById(RoleId);

            SetSelectedRole(refreshedRole);
        }

        /// <summary>
        /// <inheritdoc cref="ISelectedUserModel.SetSelectedRole"/>
        /// </summary>
        public void SetSelectedRole(SecurityRole selectedRole)
        {
            if (selectedRole == null)
            {
                ClearSelectedRole();
                return;
            }

            currentlySelectedRole = selectedRole;

            assignedUsers = sortedConvertFactory.CreateListFrom(currentlySelectedRole.Users, null).ToList();

            foreach (SortedListItemViewModel user in assignedUsers)
            {
                user.IsSelected = true;
            }

            if (selectedUsers.Any())
            {
                FlagDuplicateUsers();

                SelectListUpdated?.Invoke(this, true);
            }

            RoleChanged?.Invoke(this, true);
        }

        /// <summary>
        /// <inheritdoc cref="ISelectedUserModel.ClearSelectedRole"/>
        /// </summary>
        public void ClearSelectedRole()
        {
            currentlySelectedRole = null;
            assignedUsers.Clear();

            FlagDuplicateUsers();

            SelectListUpdated?.Invoke(this, true);
            RoleChanged?.Invoke(this, true);
        }
        
        /// <summary>
        /// A function responsible for assigning disablement values for duplicated users.
        /// </summary>
        private void FlagDuplicateUsers()
        {
            if (selectedUsers.Any() == false)
            {
                return;
            }

            if (assignedUsers.Any())
            {
                foreach (SortedListItemViewModel user in selectedUsers)
                {
                    user.IsDuplicated = assignedUsers.Any(x => x.DatabaseId == user.DatabaseId);
                    user.IsSelected = !user.IsDuplicated;
                }
            }
            else
            {
                foreach (SortedListItemViewModel user in selectedUsers)
                {
                    user.IsDuplicated = false;
                    user.IsSelected = !user.IsDuplicated;
                }
            }
        }
        #endregion
    }
}
