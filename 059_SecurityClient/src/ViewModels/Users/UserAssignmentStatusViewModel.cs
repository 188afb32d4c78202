/*
 * Saves changes to which users hold a role on a wall and reports progress through a status
 * message. The save sends one batch to the user repository, all for the model's single wall and
 * role. The batch holds an update flagged true for each selected-list entry that is ticked, and
 * one flagged false for each already assigned user that is unticked. It then asks both models to
 * reload the current role and clears the message. The save command stays disabled until the
 * selected-user model has raised RoleChanged at least once and some change exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.Models;
using Security.Client.Repositories;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels.Users
{
    public class UserAssignmentStatusViewModel : ViewModelBase, IUserAssignmentStatusViewModel
    {
        /// <summary>
        /// Translator section for status texts; each key below is passed together with the fallback
        /// text that follows it.
        /// </summary>
        private static readonly string StatusBarKey = "SecurityStatusBar";
        private static readonly string SavingKey = "0001";
        private static readonly string SavingText = "Saving.....";
        private static readonly string RefreshingKey = "0002";
        private static readonly string RefreshingText = "Refreshing Role....";

        private readonly ClientSecurityRepositories clientSecurityRepositories;
        private readonly ISelectedUserModel selectedUsersModel;
        private readonly IInformationRoleModel informationRoleModel;
        private readonly ITranslate translate;

        private bool roleSelected;
        private string updatedMessage;

        public UserAssignmentStatusViewModel(ClientSecurityRepositories clientSecurityRepositories,
            ISelectedUserModel selectedUsersModel,
            IInformationRoleModel informationRoleModel,
            ITranslate translate)
        {
            ValueGuard.ThrowIfNull(clientSecurityRepositories, nameof(clientSecurityRepositories));
            ValueGuard.ThrowIfNull(selectedUsersModel, nameof(selectedUsersModel));
            ValueGuard.ThrowIfNull(informationRoleModel, nameof(informationRoleModel));
            ValueGuard.ThrowIfNull(translate, nameof(translate));

            this.selectedUsersModel = selectedUsersModel;
            this.clientSecurityRepositories = clientSecurityRepositories;
            this.informationRoleModel = informationRoleModel;
            this.selectedUsersModel.RoleChanged += AssignedUsersOnCollectionChanged;
            this.translate = translate;

            roleSelected = false;
            UpdateSelectedUsersCommand = new RelayCommand(UpdateSelectedUsers, CanUpdate);
            UpdatedMessage = string.Empty;
        }

        public ICommand UpdateSelectedUsersCommand { get; }

        public string UpdatedMessage { get => updatedMessage;
            private set
            {
                updatedMessage = value;
                OnPropertyChanged(nameof(UpdatedMessage));
            }
        }

        private void UpdateSelectedUsers()
        {
            // The message goes through the saving and refreshing texts and ends empty, all within
            // this one synchronous call.
            UpdatedMessage = translate.Element(StatusBarKey, SavingKey, SavingText);
            var updatedList = new List<SecurityUserWallRoleUpdate>();

            var selectedUsers = selectedUsersModel.SelectedUsers;
            var existingUsers = selectedUsersModel.AssignedUsers;
            var wallId = selectedUsersModel.WallId;
            var roleId = selectedUsersModel.RoleId;

            // Example: selected entries A ticked and B unticked, and assigned entries C ticked and
            // D unticked, give two updates, A flagged true and D flagged false, each with RoleIds
            // holding only roleId.
            foreach (var user in selectedUsers)
            {
                if (user.IsSelected)
                {
                    var temporaryUpdate = new SecurityUserWallRoleUpdate(user.DatabaseId, wallId, true)
                                          {
                                              RoleIds = new List<int>{roleId}
                                          };
                    updatedList.Add(temporaryUpdate);
                }
            }

            // Assigned users that are still ticked produce no update.
            foreach (var user in existingUsers)
            {
                if (!user.IsSelected)
                {
                    var temporaryUpdate = new SecurityUserWallRoleUpdate(user.DatabaseId, wallId, false)
                                          {
                                              RoleIds = new List<int>{roleId}
                                          };
                    updatedList.Add(temporaryUpdate);
                }
            }

            clientSecurityRepositories.ClientUserRepository.UpdateUserRoles(updatedList);

            UpdatedMessage = translate.Element(StatusBarKey, RefreshingKey, RefreshingText);
            // The refreshes follow the repository call so both models reread the role after the
            // batch is sent.
            selectedUsersModel.RefreshCurrentRole();
            informationRoleModel.RefreshCurrentRole();

            UpdatedMessage = string.Empty;

        }

        private bool CanUpdate()
        {
            if (roleSelected)
            {
                // Mirrors the two loops in UpdateSelectedUsers: it is true exactly when that
                // method would send at least one update.
                var atLeastOneUserSelected = selectedUsersModel.SelectedUsers.Any(x => x.IsSelected);
                var atLeastOneUserDeselected = selectedUsersModel.AssignedUsers.Any(y => !y.IsSelected);
                var atLeastOneChange = atLeastOneUserSelected || atLeastOneUserDeselected;
                return atLeastOneChange;
            }
            return false;
        }

        private void AssignedUsersOnCollectionChanged(object sender, bool b)
        {
            // Once set, roleSelected stays true for the life of this instance; the bool argument
            // is not used.
            roleSelected = true;
        }

    }
}
