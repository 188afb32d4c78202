/*
 * View model for the edit-role tab. It shows the role selected on the shared role model, tracks
 * edits to its name, description, permissions and assigned users, and saves them. DisplayName and
 * Description hold the values captured when the role was selected, while RoleName and
 * RoleDescription read and write the model directly, so comparing the two pairs detects renames.
 * Model PropertyChanged events reseed those baselines and the permissions view model when the role
 * changes, and switch to the create tab once no roles remain. Saving checks that the name is
 * unique on the wall, copies permission grants onto the role, updates it, removes deselected
 * users, then reloads the edit view.
 */
using Security.Client.Factories;
using Security.Client.Models.RoleModels;
using Security.Client.Repositories;
using Security.Client.ViewModels.Roles;
using Security.Client.ViewModels.Users;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Client.Mvvm.Commands;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels
{
    public class EditRoleViewModel : RoleOperationViewModel
    {
        /// <summary>
        /// Translation group and key pairs, each paired with the default English text passed
        /// alongside it. EditRoleKey supplies both the tab title and the duplicate-name dialog
        /// title.
        /// </summary>
        private static readonly string Group = "WallPermissionsTab";
        private static readonly string ExitTextKey = "0005";
        private static readonly string ExitText = "Switching to create.";
        private static readonly string NoRoleKey = "0004";
        private static readonly string NoRole = "Select a role.";
        private static readonly string StatusbarKey = "SecurityStatusBar";
        private static readonly string ClearKey = "0007";
        private static readonly string ClearText = "CLEAR PERMISSIONS";
        private static readonly string EditRoleKey = "0006";
        private static readonly string EditRoleHeader = "Edit Role";
        private static readonly string EditRoleFailedMessageKey = "0040";
        private static readonly string EditRoleFailedMessage = "Failed to edit role, as role name is not unique.";
        private static readonly string AdministrationGroupName = "RoleAdministration";
        private readonly ISecurityRepository<SecurityRole> roleRepository;
        private readonly IRoleOperationSwitcher roleOperationSwitcher;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly ClientSecurityRepositories clientSecurityRepositories;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private bool isBusy;
        private string overlayText;
        /// <summary>
        /// Set when switching to create starts; it forces NoRoleSelected to true.
        /// </summary>
        private bool isClosing = false;
        private bool canModifyAppliedToWalls = true;
        private bool canModifyAssignedToUsers = true;

        public EditRoleViewModel(ITranslate translation,
            ISecurityRepository<SecurityRole> roleRepository,
            IRoleOperationSwitcher roleOperationSwitcher,
            IWallPermissionsViewModelFactory wallPermissionsFactory,
            IWpfUiThreadService wpfUiThreadService, 
            IRoleToEditModel roleModel, 
            IPermissionCopy permissionCopy, 
            ClientSecurityRepositories clientSecurityRepositories,
            IRoleStatusBarViewModel statusBarVm,
            IMessageBoxWrapper messageBoxWrapper) : base(translation, wallPermissionsFactory, roleModel, permissionCopy, statusBarVm)
        {
            ValueGuard.ThrowIfNull(clientSecurityRepositories, nameof(clientSecurityRepositories));
            ValueGuard.ThrowIfNull(roleRepository, nameof(roleRepository));
            ValueGuard.ThrowIfNull(roleOperationSwitcher, nameof(roleOperationSwitcher));
            ValueGuard.ThrowIfNull(wpfUiThreadService, nameof(wpfUiThreadService));
            ValueGuard.ThrowIfNull(roleModel, nameof(roleModel));

            this.roleRepository = roleRepository;
            this.roleOperationSwitcher = roleOperationSwitcher;
            this.wpfUiThreadService = wpfUiThreadService;
            this.clientSecurityRepositories = clientSecurityRepositories;
            this.messageBoxWrapper = messageBoxWrapper;

            // The view model listens only to a model that raises notifications;
            // SwitchToCreateRoleEvent detaches the handler.
            if (roleModel is INotifyPropertyChanged notifyingModel)
            {
                notifyingModel.PropertyChanged += ModelOnPropertyChanged;
            }
            Title = translation.Element(RoleAdministrationSection, EditRoleKey, EditRoleHeader);
            OverlayText = translation.Element(Group, NoRoleKey, NoRole);
            // Clear wipes permission grants and is enabled while any grant is set. Reset reloads
            // the role from the model and shares CanCommitChanges, so it is enabled only when
            // something has changed.
            StatusBarViewModel.ClearCommand = new RelayCommand(ResetProperties, IsPermissionSet);
            StatusBarViewModel.ResetCommand = new RelayCommand(ResetRoleProperties, CanCommitChanges);
            StatusBarViewModel.ClearButtonText = translation.Element(StatusbarKey, ClearKey, ClearText);
            SwitchToCreateRoleCommand = new RelayCommand(async () => await SwitchToCreateRoleEvent(translation));
            // If a role is already selected at construction, its current name and description
            // become the baseline for change detection.
            if(RoleModel.IsRoleSelected())
            {
                DisplayName = RoleName;
                Description = RoleDescription;
            }
            // Marks the shared role model as being on the edit tab.
            RoleModel.SetIsEditTab();
        }

        /// <summary>
        /// Audit properties read straight from the model; ModelOnPropertyChanged raises their
        /// notifications when the role changes.
        /// </summary>
        public string CreatedBy
        {
            get => RoleModel.CreatedBy;
        }

        public string CreatedByDate
        {
            get => RoleModel.CreatedByDate;
        }

        public string ModifiedBy
        {
            get => RoleModel.ModifiedBy;
        }

        public string ModifiedByDate
        {
            get => RoleModel.ModifiedByDate;
        }

        /// <summary>
        /// The overlay shows when nothing is selected or a switch to create is under way.
        /// </summary>
        public bool NoRoleSelected
        {
            get => !RoleModel.IsRoleSelected() || isClosing;
        }

        public string OverlayText
        {
            get => overlayText;
            set
            {
                overlayText = value;
                OnPropertyChanged(nameof(OverlayText));
            }
        }

        /// <summary>
        /// Writes go straight to the shared model, and CommitChanges later copies this value onto
        /// RoleToEdit.
        /// </summary>
        public string RoleName
        {
            get => RoleModel.RoleName;
            set
            {
                RoleModel.RoleName = value;
                OnPropertyChanged(nameof(RoleName));
            }
        }

        public ObservableCollection<SortedListItemViewModel> Users
        {
            get => RoleModel.Users;
            set
            {
                RoleModel.Users = value;
                OnPropertyChanged(nameof(Users));
            }
        }

        public string RoleDescription
        {
            get => RoleModel.RoleDescription;
            set
            {
                RoleModel.RoleDescription = value;
                OnPropertyChanged(nameof(RoleDescription));
            }
        }

        public ICommand SwitchToCreateRoleCommand { get; private set; }

        public bool CanModifyAppliedToWalls
        {
            get => canModifyAppliedToWalls;
            set
            {
                canModifyAppliedToWalls = value;
                OnPropertyChanged(nameof(CanModifyAppliedToWalls));
            }
        }

        public bool CanModifyAssignedToUsers
        {
            get => canModifyAssignedToUsers;
            set
            {
                canModifyAssignedToUsers = value;
                OnPropertyChanged(nameof(CanModifyAssignedToUsers));
            }
        }

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        protected override void CommitChanges()
        {
            if (DoesRoleAlreadyExist())
            {
                DisplayWarningThatRoleExists();
                return;
            }

            // For each permission on the role that also appears among SelectedPermissions, grant
            // flags are copied activity by activity, matched by position. This relies on both
            // activity lists being in the same order, with the selected one at least as long.
            foreach (var permission in RoleModel.RoleToEdit.PermissionGroups.SelectMany(group => group.GroupPermissions))
            {
                var selectedPermission = SelectedPermissions.Find(p => p.Equals(permission));
                if (selectedPermission == null)
                {
                    continue;
                }

                foreach (var activity in permission.PermissionActivities)
                {
                    // IndexOf gives the activity's position in its own list, which picks the
                    // activity at the same position in the selected permission.
                    var index = permission.PermissionActivities.IndexOf(activity);
                    activity.PermissionGranted = selectedPermission.PermissionActivities[index]
                        .PermissionGranted;
                }
            }
          

            // The role entity is updated and saved before user assignments change. The model is
            // then refreshed and the edit view reloaded for the saved role.
            RoleModel.RoleToEdit.Name = RoleName;
            RoleModel.RoleToEdit.Description = RoleDescription;
            roleRepository.Update(RoleModel.RoleToEdit);
            RemoveUnselectedUsers();
            RoleModel.RefreshRole();
            RoleModel.RefreshRoleCollection();
            roleOperationSwitcher.SwitchToEditRole(RoleModel.RoleToEdit);
        }

        protected override bool CanCommitChanges()
        {
            // With no role to edit, the dirty flag is cleared so nothing counts as pending, and
            // commit stays disabled.
            if (RoleModel.RoleToEdit == null)
            {
                RoleModel.ClearRoleIsDirty();
                return false;
            }
            // A blank name or description disables commit; this also ensures AreDifferent below
            // gets a non-null first argument.
            if (string.IsNullOrWhiteSpace(RoleName) || string.IsNullOrWhiteSpace(RoleDescription))
            {
                return false;
            }
            // Any rename, description change, permission change or deselected user counts as a
            // change. For example, RoleName "Auditors" against baseline DisplayName "Auditor"
            // differs and enables commit. Each evaluation also updates the dirty flag.
            var changesHaveBeenMade =
                AreDifferent(RoleName, DisplayName) || 
                AreDifferent(RoleDescription, Description) ||
                PermissionsViewModel.CanCommitChanges(RoleModel.RoleToEdit.PermissionGroups) ||
                HasUsersBeenDeselected();
            UpdateTheDirtyFlag(changesHaveBeenMade);
            return changesHaveBeenMade;
        }

        private void DisplayWarningThatRoleExists()
        {
            var failedToEditRoleTitle =
                Translate.Element(AdministrationGroupName, EditRoleKey, EditRoleHeader);

            var failedToEditRoleMessage =
                Translate.Element(AdministrationGroupName, EditRoleFailedMessageKey, EditRoleFailedMessage);

            messageBoxWrapper.Show(failedToEditRoleMessage, failedToEditRoleTitle, MessageBoxButton.OK);
        }

        private bool DoesRoleAlreadyExist()
        {
            // Names are compared ignoring case, but the role being edited is excluded by Id. So
            // renaming role 5 from "Admin" to "ADMIN" passes, while a name matching another role
            // on the wall is rejected.
            return RoleModel.SelectedWall.Roles.Any(existingRole => existingRole.Name.Equals(RoleName, System.StringComparison.OrdinalIgnoreCase) && !existingRole.Id.Equals(RoleModel.RoleToEdit.Id));
        }

        private bool AreDifferent(string firstString, string secondString)
        {
            // Ordinal comparison, so a change of case alone counts as a difference.
            return !firstString.Equals(secondString, System.StringComparison.Ordinal);
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // When the role changes, the baseline and permissions are reseeded only if a role is
            // selected. The notifications are raised in either case so that bindings reading from
            // the model refresh.
            if (propertyChangedEventArgs.PropertyName == nameof(IRoleToEditModel.RoleToEdit))
            {
                if (RoleModel.IsRoleSelected())
                {
                    DisplayName = RoleName;
                    Description = RoleDescription;
                    PermissionsViewModel = WallPermissionsFactory.CreateWallPermissionsViewModel(RoleModel.RoleToEdit);
                }
                OnPropertyChanged("CreatedBy");
                OnPropertyChanged("CreatedByDate");
                OnPropertyChanged("ModifiedBy");
                OnPropertyChanged("ModifiedByDate");
                OnPropertyChanged(nameof(RoleName));
                OnPropertyChanged(nameof(RoleDescription));
                OnPropertyChanged(nameof(Users));
                OnPropertyChanged(nameof(NoRoleSelected));
            }

            // Once the model has no roles left, the tab switches to create through the command,
            // which still asks for confirmation.
            if (propertyChangedEventArgs.PropertyName == nameof(RoleModel.HasAvailableRoles) && !RoleModel.HasAvailableRoles)
            {
                SwitchToCreateRoleCommand.Execute(new object());
            }
        }

        private void RemoveUnselectedUsers()
        {
            // Each user left unselected gets an update that unassigns this role on the selected
            // wall. All updates go out in one call, which is skipped when there are none.
            var unSelectedUsers = Users.Where(user => !user.IsSelected);
            var userRoleUpdates = new List<SecurityUserWallRoleUpdate>();
            foreach (var user in unSelectedUsers)
            {
                var userRoleUpdate = new SecurityUserWallRoleUpdate(user.DatabaseId, RoleModel.SelectedWall.Id, false)
                {
                    RoleIds = new List<int> {RoleModel.RoleToEdit.Id}
                };
                userRoleUpdates.Add(userRoleUpdate);
            }

            if(userRoleUpdates.Any())
            {
                this.clientSecurityRepositories.ClientUserRepository.UpdateUserRoles(userRoleUpdates);
            }
        }

        /// <summary>
        /// After confirmation, clears the base role and every permission grant but keeps the name
        /// and description.
        /// </summary>
        private void ResetProperties()
        {
            if (!RoleModel.ConfirmAction(SecurityActionType.Reset))
            {
                return;
            }

            BasedOnSelectedRole = null;
            PermissionsViewModel.ResetPermissions();
        }

        /// <summary>
        /// After confirmation, reloads the role from the model, discarding unsaved edits.
        /// </summary>
        private void ResetRoleProperties()
        {
            if (!RoleModel.ConfirmAction(SecurityActionType.Reset))
            {
                return;
            }

            RoleModel.RefreshRole();
        }

        private bool HasUsersBeenDeselected()
        {
            // Any user with IsSelected cleared counts as a pending change.
            return Users.Any(user => !user.IsSelected);
        }

        private async Task SwitchToCreateRoleEvent(ITranslate translation)
        {
            // A declined confirmation leaves the tab and its subscription untouched.
            if (!RoleModel.ConfirmAction(SecurityActionType.RoleChange))
            {
                return;
            }

            OverlayText = translation.Element(Group, ExitTextKey, ExitText);
            isClosing = true;
            OnPropertyChanged(nameof(NoRoleSelected));

            // Detaching before UnselectRole means any PropertyChanged raised from here on,
            // including by that call, is no longer handled here.
            if (RoleModel is INotifyPropertyChanged notifyingModel)
            {
                notifyingModel.PropertyChanged -= ModelOnPropertyChanged;
            }
            RoleModel.UnselectRole();
            // IsBusy is set on the UI thread before the switch to create is awaited.
            wpfUiThreadService.RunOnUiThread(() => { IsBusy = true; });

            await roleOperationSwitcher.SwitchToCreateRole();
        }

        private bool IsPermissionSet()
        {
            return PermissionsViewModel.IsAPermissionSet();
        }
    }
}
