/*
 * Shows users grouped in a sorted list under string keys, and lets the view select single users or
 * all of them, remove the selected users, or open an import flyout. UpdateAsync reloads every user
 * from the repository and rebuilds the grouped Users list through the factory. It then marks as
 * selected each new item whose DatabaseId is still held by SelectedUsersModel. Selection changes
 * set each item's IsSelected flag and update SelectedUsersModel, after which SelectedUsersList is
 * rebuilt from those flags. SelectedUsersModel and OpenImportFlyout are assigned from outside and
 * must be set before the commands that use them run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using SecurityInfrastructure.Entities;

using Security.Client.Factories;
using Security.Client.Models;
using Security.Client.Repositories;

namespace Security.Client.ViewModels.Users
{
	public class UserSelectionViewModel : ViewModelBase, ISecurityViewModel
	{
		public UserSelectionViewModel(
			ISortedListItemViewModelFactory sortedListItemViewModelFactory,
			ClientSecurityRepositories clientSecurityRepositories,
			ITranslate translate,
			IMessageBoxWrapper messageBoxWrapper)
		{
			ValueGuard.ThrowIfNull(clientSecurityRepositories, nameof(clientSecurityRepositories));
			ValueGuard.ThrowIfNull(sortedListItemViewModelFactory, nameof(sortedListItemViewModelFactory));
			ValueGuard.ThrowIfNull(translate, nameof(translate));
			ValueGuard.ThrowIfNull(messageBoxWrapper, nameof(messageBoxWrapper));
			this.clientSecurityRepositories = clientSecurityRepositories;
			this.sortedListItemViewModelFactory = sortedListItemViewModelFactory;
			this.translate = translate;
			this.messageBoxWrapper = messageBoxWrapper;

			ImportUsersFlyoutCommand = new RelayCommand(ImportUsersFlyout);
			RemoveSelectedUsersCommand = new RelayCommand(RemoveSelectedUsers, CanUserBeRemoved);
			SelectAllUsersCommand = new RelayCommand<bool?>(SelectAllUsers, CanSelectAllUsers);
			// This command is handed to the factory in RefreshUsersList, which passes it to each
			// item it builds.
			SelectUserCommand = new RelayCommand<SortedListItemViewModel>(SelectUser);
			// ClosingEvent executes this command, so each call to that handler reloads the list
			// through UpdateAsync.
			refreshUsersListCommand = new RelayCommand(async () => await Update());
			DisplayName = string.Empty;
			// The list starts empty, so CanSelectAllUsers returns false until the first refresh
			// fills it.
			Users = new SortedList<string, IEnumerable<SortedListItemViewModel>>();
		}

		public EventHandler<bool> OpenImportFlyout { get; set; }

		public ISelectedUserModel SelectedUsersModel { get; set; }

		public SortedList<string, IEnumerable<SortedListItemViewModel>> Users
		{
			get { return users; }
			private set
			{
				users = value;
				OnPropertyChanged(nameof(Users));
			}
		}

		public bool IsSelectAllChecked
		{
			get { return isSelectAllChecked; }
			set
			{
				isSelectAllChecked = value;
				OnPropertyChanged(nameof(IsSelectAllChecked));
			}
		}

		public RelayCommand ImportUsersFlyoutCommand { get; private set; }
		public RelayCommand RemoveSelectedUsersCommand { get; private set; }
		public ICommand SelectAllUsersCommand { get; }
		public ICommand SelectUserCommand { get; }
		public string DisplayName { get; }
		public bool IsBusy { get; set; }

		public IEnumerable<SortedListItemViewModel> SelectedUsersList
		{
			get { return selectedUsersList; }
			private set
			{
				selectedUsersList = value;
				OnPropertyChanged(nameof(SelectedUsersList));
			}
		}

		public async Task<ISecurityViewModel> UpdateAsync()
		{
			await RefreshUsersList();

			// Matching is done by DatabaseId because the factory builds new items, so the
			// selection carries over to the reloaded list.
			if (SelectedUsersModel.SelectedUsers.Any())
			{
				var selectedUserIds = SelectedUsersModel.SelectedUsers.Select(user => user.DatabaseId);

				foreach (var user in Users.SelectMany(users => users.Value).Where(user => selectedUserIds.Contains(user.DatabaseId)))
				{
					user.IsSelected = true;
				}
			}

			return this;
		}

		public void ClosingEvent(object sender, bool b)
		{
			refreshUsersListCommand.Execute(this);
		}

		private void ImportUsersFlyout()
		{
			// A handler must be assigned to OpenImportFlyout before this command runs.
			OpenImportFlyout(this, true);
		}

		private void RemoveSelectedUsers()
		{
			// The selection is read before anything changes, and the filter below uses it again
			// before ClearUser empties the model.
			var currentSelectedUsers = SelectedUsersModel.SelectedUsers;
			var userIds = currentSelectedUsers.Select(user => user.DatabaseId).ToList();

			// The user is asked to confirm only when at least one selected user has roles, and
			// answering No leaves both the repository and the list unchanged.
			if (AreAnyUsersAssignedToRoles(userIds))
			{
				string body = translate.Element(DeleteUserMessageSection, DeleteUserMessageId, DeleteUserMessageDefaultText);
				string header = translate.Element(DeleteUserMessageSection, DeleteUserMessageHeaderId, DeleteUserMessageHeaderDefaultText);

				if (messageBoxWrapper.Show(body, header, System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
				{
					return;
				}
			}

			// The users are deleted from the repository first. The grouped list is then rebuilt
			// locally without them instead of being reloaded, and every group key is kept even
			// when its list ends up empty.
			clientSecurityRepositories.ClientUserRepository.RemoveById(userIds);
			var newModelUsers = new SortedList<string, IEnumerable<SortedListItemViewModel>>();

			foreach (var keyValuePair in Users)
			{
				var list = keyValuePair.Value.ToList().Where(viewModel => currentSelectedUsers.All(x => x.DatabaseId != viewModel.DatabaseId)).ToList();
				newModelUsers[keyValuePair.Key] = list;
			}

			Users = newModelUsers;
			SelectedUsersModel.ClearUser();
			// The model is now empty, so this list is rebuilt from the IsSelected flags of the
			// remaining items.
			SelectedUsersList = GetSelectedUsersList();
		}

		private bool AreAnyUsersAssignedToRoles(List<int> userIds)
		{
			ValueGuard.ThrowIfNull(userIds, nameof(userIds));
			// Each id is looked up on its own, and Any stops at the first user who has at least
			// one role.
			return userIds.Select(userId => clientSecurityRepositories.ClientUserRepository.GetById(userId))
				.Any(user => user.Roles.Any());
		}

		private void SelectAllUsers(bool? isSelected)
		{
			// A null value from a three-state checkbox counts as unchecked and clears the whole
			// selection.
			if (isSelected ?? false)
			{
				SelectAllUserAdd();
			}
			else
			{
				SelectAllUserRemove();
			}
		}

		private async Task<bool> Update()
		{
			await UpdateAsync();
			return true;
		}

		private bool CanSelectAllUsers(bool? isSelected)
		{
			// When Users is null the comparison is false, so the command stays disabled.
			return Users?.Count > 0;
		}

		private bool CanUserBeRemoved()
		{
			// Returns false while SelectedUsersModel is not assigned.
			return SelectedUsersModel?.SelectedUsers.Count > 0;
		}

		private async Task<bool> RefreshUsersList()
		{
			allUsers = await clientSecurityRepositories.ClientUserRepository.GetAllAsync();
			Users = sortedListItemViewModelFactory.CreateGroupedListFrom(allUsers,
				SelectUserCommand);
			return true;
		}

		private void SelectUser(SortedListItemViewModel sortedListItem)
		{
			// A null item is ignored.
			if (sortedListItem == null) { return; }

			var existingItem =
				SelectedUsersModel.SelectedUsers.FirstOrDefault(userVm =>
					userVm.DatabaseId == sortedListItem.DatabaseId);

			// The item is added only when it is flagged as selected and the model has no entry
			// with its DatabaseId. In every other case the item is removed, along with any entry
			// in the model that has the same DatabaseId, which may be a different object from an
			// earlier load.
			if (sortedListItem.IsSelected && existingItem == null)
			{
				if (sortedListItem.IsSelected)
				{
					SelectedUsersModel.AddUser(new List<SortedListItemViewModel> {sortedListItem});
				}
			}
			else
			{
				SelectedUsersModel.RemoveUser(new List<SortedListItemViewModel> { sortedListItem });
				// When the model has no matching entry, the method returns here and
				// SelectedUsersList is not rebuilt.
				if (existingItem == null)
				{
					return;
				}
				SelectedUsersModel.RemoveUser(new List<SortedListItemViewModel>{existingItem});
			}

			SelectedUsersList = GetSelectedUsersList();
		}

		private void SelectAllUserRemove()
		{
			// Every item flag is cleared before the model is emptied, so the flags and the model
			// agree afterwards.
			foreach (var user in Users.Values.SelectMany(userViewModelList => userViewModelList))
			{
				user.IsSelected = false;
			}

			SelectedUsersModel.ClearUser();
			SelectedUsersList = GetSelectedUsersList();
		}

		private void SelectAllUserAdd()
		{
			var items = new List<SortedListItemViewModel>();
			// Every item is flagged, but only users whose DatabaseId is not already in the model
			// are added, which keeps duplicates out. AddUser is skipped when there is nothing new.
			foreach (var user in Users.Values.SelectMany(userViewModelList => userViewModelList))
			{
				user.IsSelected = true;
				var existingItem =
					SelectedUsersModel.SelectedUsers.FirstOrDefault(userVm =>
						userVm.DatabaseId == user.DatabaseId);

				if (existingItem == null)
				{
					items.Add(user);
				}
			}

			if (items.Any())
			{
				SelectedUsersModel.AddUser(items);
			}

			SelectedUsersList = GetSelectedUsersList();
		}

		private List<SortedListItemViewModel> GetSelectedUsersList()
		{
			// Goes through the groups in key order and then through each group's items, keeping
			// the items whose IsSelected flag is set.
			return (from object serverViewModel in Users.Values
					from SortedListItemViewModel userViewModel in (IEnumerable<SortedListItemViewModel>)serverViewModel
					where userViewModel.IsSelected
					select userViewModel).ToList();
		}

		/// <summary>
		/// These translation section, message ids and default texts are used by the confirmation
		/// box in RemoveSelectedUsers.
		/// </summary>
		private static readonly string DeleteUserMessageSection = "UserTabControl";
		private static readonly string DeleteUserMessageId = "0004";
		private static readonly string DeleteUserMessageDefaultText = "Are you sure you wish to delete user(s) with roles assigned?";

		private static readonly string DeleteUserMessageHeaderId = "0003";
		private static readonly string DeleteUserMessageHeaderDefaultText = "Delete user";

		private readonly ClientSecurityRepositories clientSecurityRepositories;
		private readonly ITranslate translate;
		private readonly IMessageBoxWrapper messageBoxWrapper;
		private readonly ISortedListItemViewModelFactory sortedListItemViewModelFactory;

		private SortedList<string, IEnumerable<SortedListItemViewModel>> users;
		private ReadOnlyCollection<SecurityUser> allUsers;
		private bool isSelectAllChecked;
		private IEnumerable<SortedListItemViewModel> selectedUsersList;
		private ICommand refreshUsersListCommand;
	}
}
