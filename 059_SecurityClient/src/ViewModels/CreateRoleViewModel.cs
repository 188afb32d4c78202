/*
 * View model for the create-role tab. It collects a name, description and wall permissions,
 * rejects names already used on the selected wall, and builds and stores the new role. It listens
 * to the shared role model's PropertyChanged events: selecting a role there triggers a switch to
 * the edit tab, and changing the wall rebuilds the permissions view model. When the switch begins,
 * the handler is detached, NoRoleSelected turns true and IsBusy is raised on the UI thread before
 * the switcher runs on a background task. Commit, clear and dirty-flag behaviour plug into the
 * base class and the status bar commands.
 */
using Security.Client.Factories;
using Security.Client.Models;
using Security.Client.Models.RoleModels;
using Security.Client.Repositories;
using Security.Client.ViewModels.Roles;
using System.Collections.Generic;
using System.ComponentModel;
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
    public class CreateRoleViewModel : RoleOperationViewModel
    {
        private readonly IRoleBuilder roleBuilder;
        private readonly IRoleOperationSwitcher roleOperationSwitcher;
        private readonly ISecurityRepository<SecurityRole> roleRepository;
        private readonly IRoleOperationViewModelFactory roleOperationViewModelFactory;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IRoleToEditModel roleModel;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private ICommand switchToEditControl;
        /// <summary>
        /// Translation group and key pairs, each paired with the default English text passed
        /// alongside it to Translate.Element. CreateRoleIndex supplies both the tab title and the
        /// duplicate-name dialog title.
        /// </summary>
        private static readonly string GroupName = "RoleAdministration";
        private static readonly string CreateRoleIndex = "0001";
        private static readonly string CreateRoleMessage = "Create Role";
        private static readonly string CreateFailedMessageIndex = "0033";
        private static readonly string CreateFailedMessage = "Failed to create role, as role name is not unique.";
        private static readonly string Group = "WallPermissionsTab";
        private static readonly string NoRoleKey = "0006";
        private static readonly string NoRole = "Switching to edit.";
        private static readonly string StatusbarKey = "SecurityStatusBar";
        private static readonly string ClearKey = "0004";
        private static readonly string ClearText = "CLEAR";
        private bool isBusy;
        private string overlayText;
        /// <summary>
        /// Set once the switch to editing starts; NoRoleSelected reports it.
        /// </summary>
        private bool isClosing = false;

        public CreateRoleViewModel(ITranslate translation,
            IRoleBuilder roleBuilder, 
            IRoleOperationSwitcher roleOperationSwitcher,
            ISecurityRepository<SecurityRole> roleRepository,
            IWallPermissionsViewModelFactory wallPermissionsFactory,
            IRoleOperationViewModelFactory roleOperationViewModelFactory,
            IWpfUiThreadService wpfUiThreadService,
            IRoleToEditModel roleModel,
            IMessageBoxWrapper messageBoxWrapper,
            IPermissionCopy permissionCopy, 
            IRoleStatusBarViewModel statusBarVm) : base(translation, wallPermissionsFactory, roleModel, permissionCopy, statusBarVm)
        {
            ValueGuard.ThrowIfNull(roleBuilder, "roleBuilder");
            ValueGuard.ThrowIfNull(roleOperationSwitcher, nameof(roleOperationSwitcher));
            ValueGuard.ThrowIfNull(roleRepository, nameof(roleRepository));
            ValueGuard.ThrowIfNull(wallPermissionsFactory, nameof(wallPermissionsFactory));
            ValueGuard.ThrowIfNull(roleOperationViewModelFactory, nameof(roleOperationViewModelFactory));
            ValueGuard.ThrowIfNull(wpfUiThreadService, nameof(wpfUiThreadService));
            ValueGuard.ThrowIfNull(roleModel, nameof(roleModel));
            ValueGuard.ThrowIfNull(messageBoxWrapper, nameof(messageBoxWrapper));
            ValueGuard.ThrowIfNull(statusBarVm, nameof(statusBarVm));

            this.roleBuilder = roleBuilder;
            this.roleOperationSwitcher = roleOperationSwitcher;
            this.roleRepository = roleRepository;
            this.roleOperationViewModelFactory = roleOperationViewModelFactory;
            this.wpfUiThreadService = wpfUiThreadService;
            this.roleModel = roleModel;
            this.messageBoxWrapper = messageBoxWrapper;
            this.Title = this.Translate.Element(RoleAdministrationSection, CreateRoleIndex, CreateRoleMessage);
            // Clear asks for confirmation before wiping input and is enabled only while something
            // has been entered; see CanClearChanges.
            this.StatusBarViewModel.ClearCommand = new RelayCommand(this.ResetPropertiesWithCheck,this.CanClearChanges);
            StatusBarViewModel.ClearButtonText = translation.Element(StatusbarKey, ClearKey, ClearText);
            // The view model listens only to a model that raises change notifications;
            // SwitchToEdit detaches this handler again.
            if (roleModel is INotifyPropertyChanged notifyingModel)
            {
                notifyingModel.PropertyChanged += this.ModelOnPropertyChanged;
            }

            OverlayText = translation.Element(Group, NoRoleKey, NoRole);

            // Tells the shared role model that the create tab is now the active one.
            RoleModel.SetIsCreateTab();
        }

        /// <summary>
        /// Built on first access and cached; enabled only while at least one role is available.
        /// </summary>
        public ICommand SwitchToEditControl => 
            switchToEditControl ?? (switchToEditControl = new RelayCommand(async () => await SwitchToEdit(), CanEdit));

        /// <summary>
        /// Depends only on isClosing, so it becomes true just when switching to edit begins.
        /// </summary>
        public bool NoRoleSelected => isClosing;

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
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
        /// Lets the factory refresh this instance and always reports true.
        /// </summary>
        public override async Task<bool> Update()
        {
            await roleOperationViewModelFactory.UpdateCreateRoleViewModel(this);
            return true;
        }

        protected override bool CanCommitChanges()
        { 
            // Both fields must contain non-whitespace text; a name of "  " keeps Commit disabled.
            return !string.IsNullOrWhiteSpace(Description) && !string.IsNullOrWhiteSpace(DisplayName);
        }

        protected bool CanClearChanges()
        {
            // Any typed text or any granted permission makes the form count as changed; for
            // example, typing only a description gives true. The dirty flag is refreshed each time
            // the command's availability is queried.
            var isChanged = !string.IsNullOrWhiteSpace(Description) || !string.IsNullOrWhiteSpace(DisplayName) || PermissionsViewModel.IsAPermissionSet();
            UpdateTheDirtyFlag(isChanged);
            return isChanged;
        }

        protected override void CommitChanges()
        {
            IEnumerable<SecurityPermissionGroup> selectedPermissions;
            // Names are compared ignoring case against the roles on the selected wall, so
            // "Auditor" blocks "auditor". On a match only a dialog is shown, and nothing is saved
            // or reset.
            if (roleModel.SelectedWall.Roles.Any(existingRole => existingRole.Name.Equals(DisplayName, System.StringComparison.OrdinalIgnoreCase)))
            {
                var failedToCreateRoleTitle =
                    Translate.Element(GroupName, CreateRoleIndex, CreateRoleMessage);

                var failedToCreateRoleMessage =
                    Translate.Element(GroupName, CreateFailedMessageIndex, CreateFailedMessage);

                messageBoxWrapper.Show(failedToCreateRoleMessage, failedToCreateRoleTitle, MessageBoxButton.OK);
            }
            else
            {
                // The builder receives the name, description, wall and permission groups before
                // Build. The role is then stored, the form cleared and the role list refreshed so
                // the new role appears.
                roleBuilder.SetName(DisplayName);
                roleBuilder.SetDescription(Description);
                roleBuilder.ApplyToWall(RoleModel.SelectedWall);
                // ToList materialises the selected permissions into a list before they go to the
                // builder.
                selectedPermissions = SelectedPermissionsWithoutRoleOrIds.Select(permission => permission).ToList();
                roleBuilder.SetPermissionGroups(selectedPermissions);
                var role = roleBuilder.Build();
                roleRepository.Create(role);
                ResetProperties();
                RoleModel.RefreshRoleCollection();
            }
        }

        private async Task SwitchToEdit()
        {
            // Confirmation is asked only when no role is selected. With a role selected the switch
            // goes ahead, and a declined confirmation cancels it.
            if (!RoleModel.IsRoleSelected() && !RoleModel.ConfirmAction(SecurityActionType.RoleChange))
            {
                return;
            }
     
            // Raising NoRoleSelected here lets the view cover the form before the switch.
            isClosing = true;
            OnPropertyChanged(nameof(NoRoleSelected));
            var role = RoleModel.RoleToEdit;

            // Detaching first stops this tab from reacting to further model changes while the edit
            // tab takes over.
            if (RoleModel is INotifyPropertyChanged notifyingModel)
            {
                notifyingModel.PropertyChanged -= ModelOnPropertyChanged;
            }
            // IsBusy is set through the UI thread service, and the switcher call then runs on a
            // thread-pool task.
            wpfUiThreadService.RunOnUiThread(StartIsBusy);
            await Task.Run(() => roleOperationSwitcher.SwitchToEditRole(role));
        }

        private void ResetPropertiesWithCheck()
        {
            if (!RoleModel.ConfirmAction(SecurityActionType.Reset))
            {
                return;
            }

            ResetProperties();
        }

        /// <summary>
        /// Clears the name, description, base role and permission grants without confirmation. Used
        /// after a successful create and by ResetPropertiesWithCheck.
        /// </summary>
        private void ResetProperties()
        {
            DisplayName = string.Empty;
            Description = string.Empty;
            BasedOnSelectedRole = null;
           
            PermissionsViewModel?.ResetPermissions();
        }

        private bool CanEdit() => this.AvailableRoles.Any();

        private void StartIsBusy()
        {
            IsBusy = true;
        }

        private async void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // A role chosen on the shared model moves this tab to editing through the cached
            // command, so SwitchToEdit's checks still apply.
            if (propertyChangedEventArgs.PropertyName == nameof(IRoleToEditModel.RoleToEdit) && RoleModel.IsRoleSelected())
            {
                SwitchToEditControl.Execute(new object());
            }

            // Update the permission viewModel so that it contains the correct wall 
            if (propertyChangedEventArgs.PropertyName == nameof(RoleModel.SelectedWall))
            {
                // Permissions are rebuilt for the new wall. Grants already made are copied across
                // only when some are set and DoesWallMatch accepts the SelectedWall id; the new
                // view model then replaces the old one.
                var permissions =
                    await this.WallPermissionsFactory.CreateWallPermissionsViewModelAsync(RoleModel.SelectedWall.Id);

                if (PermissionsViewModel.IsAPermissionSet() && PermissionsViewModel.DoesWallMatch(SelectedWall.Id))
                {
                    permissions.UpdatePermissionGranted(PermissionsViewModel);
                }

                PermissionsViewModel = permissions;
            }
        }
    }
}
