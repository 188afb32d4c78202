/*
 * Base class for the add and edit role screens. It holds the shared text fields, the "based on"
 * role choice and the wall permissions view model. The constructor wires the Save and
 * Save-and-close commands of the status bar to the subclass's CommitChanges, gated by
 * CanCommitChanges. When the role model reports a new SelectedWall, the wall and server names are
 * re-announced and AvailableRoles is rebuilt from that wall's roles, sorted by name. Copying
 * permissions from another role goes through a confirmation on the role model and then the
 * injected IPermissionCopy.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.Factories;
using Security.Client.Models.RoleModels;
using Security.Client.ViewModels.Roles;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels
{
    public abstract class RoleOperationViewModel : ViewModelBase
    {
        public string WallName => RoleModel.WallName;
        public string ServerName => RoleModel.ServerName;

        public string Title
        {
            get { return title; }
            set { title = value; OnPropertyChanged(nameof(Title)); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; OnPropertyChanged(nameof(Description)); }
        }

        public string DescriptionHintText { get; protected set; }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; OnPropertyChanged(nameof(DisplayName)); }
        }

        public string DisplayNameHintText { get; protected set; }

        public ObservableCollection<SecurityRole> AvailableRoles
        {
            get { return availableRoles; }
            set { availableRoles = value; OnPropertyChanged(nameof(AvailableRoles)); }
        }

        public string AvailableRolesHintText => Translate.Element(RoleAdministrationSection, BaseOnKey, BaseOnText);

        public SecurityRole BasedOnSelectedRole
        {
            get { return basedOnSelectedRole; }
            set { basedOnSelectedRole = value; OnPropertyChanged(nameof(BasedOnSelectedRole)); }
        }

        public ICommand CopyPermissionsCommand { get; private set; }

        public WallPermissionsViewModel PermissionsViewModel
        {
            get { return wallPermissionsViewModel; }
            set { wallPermissionsViewModel = value; OnPropertyChanged(nameof(PermissionsViewModel)); }
        }

        public SecurityWall SelectedWall => RoleModel.SelectedWall;

        public IRoleStatusBarViewModel StatusBarViewModel { get; set; }

        protected string RoleAdministrationSection => "RoleAdministration";

        protected IRoleToEditModel RoleModel { get; }

        protected ITranslate Translate { get; }

        /// <summary>
        /// Both lists are null while no permissions view model is set.
        /// </summary>
        protected System.Collections.Generic.List<SecurityPermission> SelectedPermissions => PermissionsViewModel?.GetAllGroupPermissions();

        protected System.Collections.Generic.List<SecurityPermissionGroup> SelectedPermissionsWithoutRoleOrIds => PermissionsViewModel?.GetAllPermissionGroupsWithoutRoleOrIds();

        protected IWallPermissionsViewModelFactory WallPermissionsFactory { get; set; }

        private static readonly string DisplayKey = "0002";
        private static readonly string DisplayText = "Display name (required)";

        private static readonly string DescriptionKey = "0003";
        private static readonly string DescriptionText = "Description";

        private static readonly string BaseOnKey = "0005";
        private static readonly string BaseOnText = "Base on";

        private readonly IPermissionCopy permissionCopy;
        private string displayName;
        private string title;
        private string description;
        private System.Collections.ObjectModel.ObservableCollection<SecurityRole> availableRoles;
        private SecurityRole basedOnSelectedRole;
        private WallPermissionsViewModel wallPermissionsViewModel;

        /// <summary>
        /// Every dependency is required and checked for null before anything is wired.
        /// </summary>
        protected RoleOperationViewModel(
            ITranslate translation,
            IWallPermissionsViewModelFactory wallPermissionsFactory,
            IRoleToEditModel roleModel,
            IPermissionCopy permissionCopy,
            IRoleStatusBarViewModel statusBarVm)
        {
            translation.ThrowIfNull(nameof(translation));
            wallPermissionsFactory.ThrowIfNull(nameof(wallPermissionsFactory));
            roleModel.ThrowIfNull(nameof(roleModel));
            permissionCopy.ThrowIfNull(nameof(permissionCopy));
            statusBarVm.ThrowIfNull(nameof(statusBarVm));

            StatusBarViewModel = statusBarVm;
            WallPermissionsFactory = wallPermissionsFactory;
            RoleModel = roleModel;
            this.permissionCopy = permissionCopy;

            // Subscription is optional: a role model that does not raise PropertyChanged never
            // triggers the wall refresh below.
            var notifyObject = roleModel as INotifyPropertyChanged;
            if (notifyObject != null)
            {
                notifyObject.PropertyChanged += ModelOnPropertyChanged;
            }

            Translate = translation;

            StatusBarViewModel.SaveCommand = new RelayCommand(CommitChanges, CanCommitChanges);
            // Both commands share CanCommitChanges, so a subclass override enables or disables
            // them together.
            StatusBarViewModel.SaveNCloseCommand = new RelayCommand(CommitAndCloseChanges, CanCommitChanges);

            DisplayNameHintText = Translate.Element(RoleAdministrationSection, DisplayKey, DisplayText);
            DescriptionHintText = Translate.Element(RoleAdministrationSection, DescriptionKey, DescriptionText);
            AvailableRoles = new ObservableCollection<SecurityRole>();
            // Enabled only once a "based on" role is chosen, while the role actually copied is the
            // command parameter.
            CopyPermissionsCommand = new RelayCommand<SecurityRole>(CopyPermissionsFrom, _ => BasedOnSelectedRole != null);

            const int SomeUserId = 0;
            // Assigned to the field rather than the property, so no PropertyChanged is raised
            // during construction.
            wallPermissionsViewModel = new WallPermissionsViewModel(translation, SomeUserId);
        }

        /// <summary>
        /// Default refresh does no work and reports false; subclasses override it to load their
        /// data.
        /// </summary>
        public virtual async Task<bool> Update()
        {
            return await Task.Run(() =>
            {
                return false;
            });
        }

        /// <summary>
        /// Commits first, then shuts the whole application down. The shutdown runs only if
        /// CommitChanges returns without throwing.
        /// </summary>
        protected void CommitAndCloseChanges()
        {
            CommitChanges();
            Application.Current.Shutdown();
        }

        protected abstract void CommitChanges();

        protected virtual bool CanCommitChanges()
        {
            return true;
        }

        protected void UpdateTheDirtyFlag(bool isDirty)
        {
            if (isDirty)
            {
                RoleModel.SetRoleIsDirty();
            }
            else
            {
                RoleModel.ClearRoleIsDirty();
            }
        }

        /// <summary>
        /// Nothing is copied when no role is given or when the role model's confirmation for
        /// BasedOnRoleChanged returns false.
        /// </summary>
        private void CopyPermissionsFrom(SecurityRole basedOnRole)
        {
            if (basedOnRole == null)
            {
                return;
            }

            if (RoleModel.ConfirmAction(SecurityActionType.BasedOnRoleChanged))
            {
                permissionCopy.CopyPermissionViewModelFromSelectedRole(basedOnRole, this);
            }
        }

        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only a SelectedWall change matters here; the wall name, server name and role list
            // all derive from it.
            if (propertyChangedEventArgs.PropertyName == nameof(SelectedWall))
            {
                OnPropertyChanged(nameof(WallName));
                OnPropertyChanged(nameof(ServerName));
                UpdateAvailableRoles();
            }
        }

        /// <summary>
        /// Needs a non-null SelectedWall with a Roles list. The roles are wrapped read-only, sorted
        /// by Name into a new collection, and HasAvailableRoles is set from whether any remain.
        /// </summary>
        private void UpdateAvailableRoles()
        {
            var originalRolesCollection = new ReadOnlyCollection<SecurityRole>(SelectedWall.Roles);

            AvailableRoles = new ObservableCollection<SecurityRole>(originalRolesCollection.OrderBy(role => role.Name).ToList());
            RoleModel.HasAvailableRoles = AvailableRoles.Any();
        }
    }
}
