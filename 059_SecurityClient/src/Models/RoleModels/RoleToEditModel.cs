/*
 * Holds the security role being edited on a role-editing screen and exposes its name, description,
 * audit details, wall and assigned users as bindable properties. Setting RoleToEdit raises change
 * notifications for every property derived from it and rebuilds the Users list. GetRoleItemList
 * builds the grouped role list for a wall, restores the previous selection when that role is still
 * on the wall, and offers to switch to the repository copy if it was edited more recently. Picking
 * a role from the list runs PopulatedTheSelectedRole, which first asks the shared role change
 * model to confirm discarding unsaved work. The dirty and edit-tab flags live on that shared
 * model, not on this class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Security.Client.Repositories;
using Security.Client.ViewModels.Roles;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;
using Security.Client.Factories;

namespace Security.Client.Models.RoleModels
{
	public class RoleToEditModel : ViewModelBase, IRoleToEditModel
	{
		private readonly ISecurityRepository<SecurityWall> wallRepo;
		private readonly ISecurityRoleToUIDataConverter securityRoleToUIDataConverter;
		private readonly ISecurityRepositoryWithDeleteById<SecurityRole> roleRepo;
		private readonly ISortedListItemViewModelFactory sortedListItemViewModelFactory;
		private readonly IMessageBoxWrapper messageBoxWrapper;
		private readonly ITranslate translate;
		private readonly IRoleChangeModel rolechanged;
		private SecurityRole roleToEdit;
		/// <summary>
		/// Group, Key and Default are the translation lookup for the prompt in TakeServerRole;
		/// Default fills {0} with the role name, {1} with the last editor and {2} with the edit
		/// date.
		/// </summary>
		private static readonly string Group = "RoleTabControl";
		private static readonly string Key = "0005";
		private static readonly string Default = "{0} role has been updated by {1} on {2}.  Would you like to use the new version? Note, this may result in losing unsaved changes.";
		private SecurityWall selectedWall;
		private ObservableCollection<SortedListItemViewModel> users;
		private bool hasAvailableRoles;

		/// <summary>
		/// Every dependency is required; the user list starts empty and HasAvailableRoles starts
		/// false.
		/// </summary>
		public RoleToEditModel(
			ISecurityRepository<SecurityWall> wallRepo,
			ISecurityRoleToUIDataConverter securityRoleToUIDataConverter,
			ISecurityRepositoryWithDeleteById<SecurityRole> roleRepo,
			ISortedListItemViewModelFactory sortedListItemViewModelFactory,
			IMessageBoxWrapper messageBoxWrapper,
			ITranslate translate,
			IRoleChangeModel roleChangeModel)
		{
			ValueGuard.ThrowIfNull(wallRepo, nameof(wallRepo));
			ValueGuard.ThrowIfNull(securityRoleToUIDataConverter, nameof(securityRoleToUIDataConverter));
			ValueGuard.ThrowIfNull(roleRepo, nameof(roleRepo));
			ValueGuard.ThrowIfNull(sortedListItemViewModelFactory, nameof(sortedListItemViewModelFactory));
			ValueGuard.ThrowIfNull(messageBoxWrapper, nameof(messageBoxWrapper));
			ValueGuard.ThrowIfNull(translate, nameof(translate));
			ValueGuard.ThrowIfNull(roleChangeModel, nameof(roleChangeModel));

			this.rolechanged = roleChangeModel;
			this.roleRepo = roleRepo;
			this.wallRepo = wallRepo;
			this.securityRoleToUIDataConverter = securityRoleToUIDataConverter;
			this.sortedListItemViewModelFactory = sortedListItemViewModelFactory;
			this.messageBoxWrapper = messageBoxWrapper;
			this.translate = translate;

			this.users = new ObservableCollection<SortedListItemViewModel>();
			this.hasAvailableRoles = false;
		}

		/// <summary>
		/// Raised by RefreshRoleCollection; it is skipped when nothing is subscribed.
		/// </summary>
		public EventHandler RefreshRoleList { get; set; }

		public SecurityRole RoleToEdit
		{
			get
			{
				return this.roleToEdit;
			}
			// All the derived display properties read from roleToEdit, so each one is notified
			// here; passing null also empties Users through CreateUsersUIList.
			set
			{
				this.roleToEdit = value;
				this.OnPropertyChanged(nameof(RoleToEdit));
				this.OnPropertyChanged(nameof(RoleName));
				this.OnPropertyChanged(nameof(RoleId));
				this.OnPropertyChanged(nameof(CreatedBy));
				this.OnPropertyChanged(nameof(CreatedByDate));
				this.OnPropertyChanged(nameof(ModifiedBy));
				this.OnPropertyChanged(nameof(ModifiedByDate));
				this.OnPropertyChanged(nameof(RoleDescription));
				this.CreateUsersUIList(value);
			}
		}

		public SecurityWall SelectedWall
		{
			get => this.selectedWall;
			set
			{
				this.selectedWall = value;
				this.OnPropertyChanged(nameof(SelectedWall));
				this.OnPropertyChanged(nameof(WallName));
				this.OnPropertyChanged(nameof(ServerName));
			}
		}

		/// <summary>
		/// WallName and ServerName read SelectedWall directly, so they need a wall to have been set
		/// through SelectedWall or UpdateSelectedWall first.
		/// </summary>
		public string WallName => SelectedWall.Name;

		public string ServerName => SelectedWall.Server.Name;

		/// <summary>
		/// Returns 0 when no role is selected; the audit text properties below show "-" instead.
		/// </summary>
		public int RoleId => RoleToEdit?.Id ?? 0;

		public string CreatedBy => RoleToEdit?.AuditData?.CreatedBy?.Name ?? "-";

		public string CreatedByDate => RoleToEdit?.AuditData?.UtcCreatedOn.DateTime.ToLongDateString() ?? "-";

		public string ModifiedBy => RoleToEdit?.AuditData?.LastEditedBy?.Name ?? "-";

		/// <summary>
		/// UtcLastEditedOn is nullable, so a role that has never been edited shows "-".
		/// </summary>
		public string ModifiedByDate => 
			RoleToEdit?.AuditData?.UtcLastEditedOn == null 
				? "-" 
				: RoleToEdit?.AuditData?.UtcLastEditedOn?.DateTime.ToLongDateString();

		public string RoleName
		{
			get => RoleToEdit?.Name ?? string.Empty;
			// Edits go straight into the held SecurityRole entity, and they are ignored when no
			// role is selected.
			set
			{
				if (RoleToEdit == null)
				{
					return;
				}
				RoleToEdit.Name = value;
                OnPropertyChanged(nameof(RoleName));
			}
		}

		public string RoleDescription
		{
			get => RoleToEdit?.Description ?? string.Empty;
			set
			{
				if (RoleToEdit == null)
					return;

				RoleToEdit.Description = value;
				OnPropertyChanged(nameof(RoleDescription));
			}
		}

		public ObservableCollection<SortedListItemViewModel> Users
		{
			get
			{
				return this.users;
			}
			set
			{
				this.users = value;
				this.OnPropertyChanged(nameof(Users));
			}
		}

		public bool HasAvailableRoles
		{
			get
			{
				return this.hasAvailableRoles;
			}
			set
			{
				this.hasAvailableRoles = value;
				OnPropertyChanged(nameof(HasAvailableRoles));
			}
		}

		public void SetRoleIsDirty()
		{
			this.rolechanged.IsDirty = true;
		}
		public void ClearRoleIsDirty()
		{
			this.rolechanged.IsDirty = false;
		}

		public void SetIsEditTab()
		{
			this.rolechanged.IsEditTab = true;
		}

		public void SetIsCreateTab()
		{
			this.rolechanged.IsEditTab = false;
		}

		/// <summary>
		/// A change model that does not implement IConfirmOnDirtyOperation never blocks the action.
		/// </summary>
		public bool ConfirmAction(SecurityActionType securityAction)
		{
			if (!(this.rolechanged is IConfirmOnDirtyOperation confirmModel))
			{
				return true;
			}

			return confirmModel.ConfirmAction(securityAction);
		}

		public bool RoleHasUser()
		{
			return RoleToEdit?.Users.Any() ?? false;
		}

		public void RefreshRoleCollection()
		{
			this.RefreshRoleList?.Invoke(this, EventArgs.Empty);
		}

		public bool IsRoleSelected()
		{
			return RoleToEdit != null;
		}

		public void UpdateSelectedWall(int id)
		{
			this.SelectedWall = this.wallRepo.GetById(id);
		}

		/// <summary>
		/// A null wall gives an empty list. Otherwise, if the current role is not among the wall's
		/// roles, the selection is cleared. If it is still there, it is marked selected again,
		/// reloaded from the repository and compared by audit data. The user is then asked whether
		/// to take the newer copy.
		/// </summary>
		public SortedList<string, IEnumerable<SortedListItemViewModel>> GetRoleItemList(SecurityWall wall)
		{
			if (wall == null)
			{
				return new SortedList<string, IEnumerable<SortedListItemViewModel>>();
			}

			var roles = wall.Roles;
			// With no role selected, RoleToEdit?.Id is null, so no role matches and hasRoles is
			// false.
			var hasRoles = roles.Any(x => x.Id == RoleToEdit?.Id);

			if (!hasRoles)
			{
				this.RoleToEdit = null;
			}

			// Each list item gets this command, so clicking a role runs PopulatedTheSelectedRole.
			var command = new RelayCommand<SortedListItemViewModel>(this.PopulatedTheSelectedRole);

			var roleList = this.securityRoleToUIDataConverter.CreateGroupedListFrom(roles, command);

			if (!hasRoles || !roleList.Any())
			{
				return roleList;
			}

			if (!this.SelectPreviousSelectedRole(roleList))
			{
				return roleList;
			}

			var role = roles.FirstOrDefault(x => x.Id == this.RoleToEdit.Id);

			if (role == null)
			{
				return roleList;
			}

			// Fetches the repository copy so its audit data can be compared with the copy being
			// edited; answering Yes replaces the role and discards local edits.
			role = this.roleRepo.GetById(role.Id);
			if (ServerRoleHasBeenUpdated(role.AuditData, this.RoleToEdit.AuditData)
				&& this.TakeServerRole(role) == MessageBoxResult.Yes)
			{
				this.RoleToEdit = role;
			}

			return roleList;
		}

		public void UnselectRole()
		{
			RoleToEdit = null;
		}

		public void CreateUsersUIList(SecurityRole role)
		{
			// The existing collection is cleared and refilled rather than replaced, so bindings
			// that hold it see the change.
			Users.Clear();

			if (role == null)
			{
				return;
			}

			var users = new ObservableCollection<SortedListItemViewModel>();

			foreach (SecurityUser user in role.Users)
			{
				SortedListItemViewModel temp = this.sortedListItemViewModelFactory.CreateFrom(user, null);
				// Every user on the role is shown as selected, and the list is ordered by
				// DisplayName before it is added.
				temp.IsSelected = true;
				users.Add(temp);
			}

			users = new ObservableCollection<SortedListItemViewModel>(users?.OrderBy(x => x.DisplayName));

			foreach (SortedListItemViewModel user in users)
			{
				Users.Add(user);
			}
		}

		/// <summary>
		/// Reloads through the RoleToEdit setter, so notifications fire and the user list is
		/// rebuilt; it does nothing when no role is selected.
		/// </summary>
		public void RefreshRole()
		{
			if (this.RoleToEdit == null)
				return;

			this.RoleToEdit = this.roleRepo.GetById(RoleToEdit.Id);
		}

		/// <summary>
		/// Comparisons on nullable dates are false when either side is null. So a server edit time
		/// with no local time gives true, a later server time gives true, and equal times or two
		/// nulls give false.
		/// </summary>
		private static bool ServerRoleHasBeenUpdated(AuditData serverAuditData, AuditData editedRoleAuditData)
		{
			return (serverAuditData.UtcLastEditedOn > editedRoleAuditData.UtcLastEditedOn)
				|| (serverAuditData.UtcLastEditedOn != null && editedRoleAuditData.UtcLastEditedOn == null);
		}

		/// <summary>
		/// It is only reached after ServerRoleHasBeenUpdated returned true, which needs the server
		/// copy's UtcLastEditedOn to be non-null, so .Value is read here.
		/// </summary>
		private MessageBoxResult TakeServerRole(SecurityRole roleServerVersion)
		{
			string message = this.translate.Element(Group, Key, Default);
			string updatedBy = roleServerVersion.AuditData.LastEditedBy.Name;
			string date = roleServerVersion.AuditData.UtcLastEditedOn.Value.DateTime.ToLongDateString();

			string finalMessage = string.Format(message, roleServerVersion.Name, updatedBy, date);

			return this.messageBoxWrapper.Show(finalMessage, "Role Updated", MessageBoxButton.YesNo);
		}

		/// <summary>
		/// If the user declines to leave unsaved changes, the clicked item is unselected and
		/// SelectedWall is re-notified so the view refreshes; the current role stays.
		/// </summary>
		private void PopulatedTheSelectedRole(SortedListItemViewModel role)
		{
			if (role == null)
			{
				return;
			}

			if (!this.ConfirmAction(SecurityActionType.RoleChange))
			{
				role.IsSelected = false;
				this.OnPropertyChanged(nameof(SelectedWall));
				return;
			}

			RoleToEdit = this.roleRepo.GetById(role.DatabaseId);
		}

		/// <summary>
		/// Searches the items of all groups for the first one whose DatabaseId matches the current
		/// role. The caller only gets here when that role is on the wall, so RoleToEdit is not
		/// null.
		/// </summary>
		private bool SelectPreviousSelectedRole(SortedList<string, IEnumerable<SortedListItemViewModel>> list)
		{
			var previousItem = list.SelectMany(listSection => listSection.Value).FirstOrDefault(item => item.DatabaseId == this.RoleToEdit.Id);
			if (previousItem == null)
			{
				return false;
			}

			previousItem.IsSelected = true;
			return true;
		}
	}
}
