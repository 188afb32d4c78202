/*
 * Drives the role-selection screen: it loads walls for a drop-down, and when a wall is picked it
 * asks the shared role-edit model to switch to it, then rebuilds the grouped role list when the
 * model reports that its SelectedWall changed. The model is the hub: this class calls
 * UpdateSelectedWall, ConfirmAction and RoleHasUser on it and reacts to its property changes and
 * its RefreshRoleList event. The wall list stays empty until UpdateAsync runs. A delete goes to
 * the repository and then reloads the current wall.
 */
namespace Security.Client.ViewModels.Roles
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using Users;
    using Core.Language.Interface.Language;
    using Core.Utility;
    using Core.Utility.Interfaces;
    using global::Client.Mvvm;
    using Models.RoleModels;
    using Repositories;
    using SecurityInfrastructure.Entities;
    using global::Client.Mvvm.Commands;
    using Core.Infrastructure.Internals;

    public class RoleSelectionViewModel : ViewModelBase, ISecurityViewModel, IRoleSelectionViewModel
    {
        /// <summary>
        /// These section and id keys, with their default texts, go to the translator to build the
        /// delete confirmation; the {0} in the text takes the role name.
        /// </summary>
        private static readonly string DeleteRoleMessageSection = "RoleTabControl";
        private static readonly string DeleteRoleMessageId = "0003";
        private static readonly string DeleteRoleMessageDefaultText = "Are you sure you wish to delete '{0}' role?";
        private static readonly string DeleteRoleMessageHeaderId = "0004";
        private static readonly string DeleteRoleMessageHeaderDefaultText = "Delete role";
        private readonly ISecurityRepositoryWithDeleteById<SecurityRole> roleRepo;
        private readonly ISecurityRepository<SecurityWall> wallRepo;
        private readonly IRoleToEditModel roleModel;
        private readonly ITranslate translate;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private SortedList<string, IEnumerable<SortedListItemViewModel>> securityRoles;
        private IReadOnlyCollection<SecurityWall> securityWalls;
        private SecurityWall selectedItem;
        private int roleSelectedIndex;
        private IWpfUiThreadService wpfUiThreadService;

        public RoleSelectionViewModel(
            ISecurityRepositoryWithDeleteById<SecurityRole> roleRepo,
            ISecurityRepository<SecurityWall> wallRepo,
            IRoleToEditModel roleModel,
            ITranslate translate,
            IMessageBoxWrapper messageBoxWrapper,
            IWpfUiThreadService wpfUiThreadService)
        {
            ValueGuard.ThrowIfNull(roleRepo, nameof(roleRepo));
            ValueGuard.ThrowIfNull(wallRepo, nameof(wallRepo));
            ValueGuard.ThrowIfNull(roleModel, nameof(roleModel));
            ValueGuard.ThrowIfNull(translate, nameof(translate));
            ValueGuard.ThrowIfNull(messageBoxWrapper, nameof(messageBoxWrapper));
            ValueGuard.ThrowIfNull(wpfUiThreadService, nameof(wpfUiThreadService));

            this.roleRepo = roleRepo;
            this.wallRepo = wallRepo;
            this.roleModel = roleModel;
            this.translate = translate;
            this.messageBoxWrapper = messageBoxWrapper;
            this.wpfUiThreadService = wpfUiThreadService;

            // Property changes are only watched if the model implements INotifyPropertyChanged;
            // without that, the role list is not rebuilt and item selections are not cleared.
            var notifyingModel = roleModel as INotifyPropertyChanged;
            if (notifyingModel != null)
            {
                notifyingModel.PropertyChanged += this.ModelOnPropertyChanged;
            }

            this.roleModel.RefreshRoleList += this.RefreshRoleList;
            this.DisplayName = string.Empty;

            // Starts with an empty wall list so the RoleSelectedIndex setter can call Any() on it
            // before any walls are loaded.
            this.SecurityWalls = new List<SecurityWall>();
            this.DeleteRoleCommand = new RelayCommand(this.DeleteRoleAction, this.roleModel.IsRoleSelected);
            this.SecurityRoles = new SortedList<string, IEnumerable<SortedListItemViewModel>>();
            this.RoleSelectedIndex = 0;
        }

        public string DisplayName { get; }
        public bool IsBusy { get; set; }
        public ICommand DeleteRoleCommand { get; set; }

        public IReadOnlyCollection<SecurityWall> SecurityWalls
        {
            get { return this.securityWalls; }
            private set
            {
                this.securityWalls = value;
                this.OnPropertyChanged("SecurityWalls");
            }
        }

        public SortedList<string, IEnumerable<SortedListItemViewModel>> SecurityRoles
        {
            get
            {
                return this.securityRoles;
            }
            private set
            {
                this.securityRoles = value;
                this.OnPropertyChanged("SecurityRoles");
            }
        }

        public int RoleSelectedIndex
        {
            get
            {
                return this.roleSelectedIndex;
            }
            // A -1 index (no selection) becomes 0 while any wall is loaded, so the first entry
            // stays selected; for example, with three walls, setting -1 stores 0. With no walls,
            // -1 is kept.
            set
            {
                if (value == -1 && this.SecurityWalls.Any())
                {
                    value = 0;
                }

                this.roleSelectedIndex = value;
                this.OnPropertyChanged("RoleSelectedIndex");
            }
        }

        public SecurityWall SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            // Null is ignored, so clearing the bound control leaves the previous wall in place.
            set
            {
                if (value == null)
                {
                    return;
                }

                // The new wall is stored before ConfirmAction runs, so the getter returns it
                // during the check; if the change is refused, the old wall is put back on the UI
                // thread and SelectedItem is raised so the bound control shows it again.
                var orginalItem = this.selectedItem;
                this.selectedItem = value;

                if (!this.roleModel.ConfirmAction(SecurityActionType.RoleChange))
                {
                    this.wpfUiThreadService.RunOnUiThread(() =>
                    {
                        this.selectedItem = orginalItem;
                        this.OnPropertyChanged("SelectedItem");
                    });
                    return;
                }

                // Only after confirmation is the change announced and the model told to load the
                // chosen wall, which can raise SelectedWall back into ModelOnPropertyChanged.
                this.OnPropertyChanged("SelectedItem");

                this.roleModel.UpdateSelectedWall(this.SelectedItem.Id);
            }
        }

        public async Task<ISecurityViewModel> UpdateAsync()
        {
            await this.PopulateWallsDropDown();
            return this;
        }

        private async Task PopulateWallsDropDown()
        {
            this.SecurityWalls = await this.wallRepo.GetAllAsync();
        }

        /// <summary>
        /// Confirmation is asked only when the role still has users, and only a No answer stops the
        /// delete. A role without users is deleted at once.
        /// </summary>
        private void DeleteRoleAction()
        {
            if (this.roleModel.RoleHasUser())
            {
                var text = this.translate.Element(DeleteRoleMessageSection, DeleteRoleMessageId, DeleteRoleMessageDefaultText);

                var header = this.translate.Element(DeleteRoleMessageSection, DeleteRoleMessageHeaderId, DeleteRoleMessageHeaderDefaultText);
                var message = string.Format(text, this.roleModel.RoleName);
                if (this.messageBoxWrapper.Show(message, header, MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    return;
                }
            }

            // After the delete by the model's RoleId, the current wall is reloaded so the list
            // drops the deleted role; this requires selectedItem to hold a wall.
            this.roleRepo.DeleteById(this.roleModel.RoleId);
            this.roleModel.UpdateSelectedWall(this.selectedItem.Id);
        }

        /// <summary>
        /// A non-null SelectedWall replaces the grouped role list with the model's list for that
        /// wall. A RoleToEdit that becomes null clears IsSelected on every item in every group.
        /// </summary>
        private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == "SelectedWall")
            {
                if (this.roleModel.SelectedWall != null)
                {
                    this.SecurityRoles = this.roleModel.GetRoleItemList(this.roleModel.SelectedWall);
                }
            }

            if (propertyChangedEventArgs.PropertyName == "RoleToEdit")
            {
                if (this.roleModel.RoleToEdit == null && this.SecurityRoles != null)
                {
                    foreach (var item in this.SecurityRoles.Values)
                    {
                        foreach (var roleItem in item)
                        {
                            roleItem.IsSelected = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the model's RefreshRoleList event; with no wall chosen there is nothing to
        /// reload.
        /// </summary>
        private void RefreshRoleList(object sender, EventArgs eventArgs)
        {
            if (this.selectedItem == null)
            {
                return;
            }

            this.roleModel.UpdateSelectedWall(this.SelectedItem.Id);
        }
    }
}
