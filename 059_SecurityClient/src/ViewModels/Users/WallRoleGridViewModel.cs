/*
 * Shows every wall with its roles as a grid and keeps two role choices in step with it: the role
 * selected for assignment, held by the selected-user model, and the role whose information is
 * shown, held by the information-role model. UpdateAsync reloads the walls, rebuilds the wall
 * models with the two shared commands and re-marks the remembered roles. The commands fetch the
 * clicked role from the role repository by Id and push it into the models.
 */
namespace Security.Client.ViewModels.Users
{
    using global::Client.Mvvm;
    using Core.Utility;
    using Models;
    using Repositories;
    using SecurityInfrastructure.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using global::Client.Mvvm.Commands;

    public class WallRoleGridViewModel : ViewModelBase, IWallRoleGridViewModel, ISecurityViewModel
    {
        private readonly ISecurityRepository<SecurityWall> wallRepo;
        private readonly ISecurityRepository<SecurityRole> roleRepo;
        private readonly IInformationRoleModel informationRoleModel;
        private readonly ISelectedUserModel currentlySelectedRoleModel;

        private List<UserTabWallModel> walls;

        public WallRoleGridViewModel(
            ISecurityRepository<SecurityWall> wallRepo, 
            ISecurityRepository<SecurityRole> roleRepo,
            IInformationRoleModel informationRoleModel,
            ISelectedUserModel currentlySelectedRoleModel)
        {
            ValueGuard.ThrowIfNull(wallRepo, nameof(wallRepo));
            ValueGuard.ThrowIfNull(roleRepo, nameof(roleRepo));
            ValueGuard.ThrowIfNull(informationRoleModel, nameof(informationRoleModel));
            ValueGuard.ThrowIfNull(currentlySelectedRoleModel, nameof(currentlySelectedRoleModel));

            this.wallRepo = wallRepo;
            this.roleRepo = roleRepo;
            this.informationRoleModel = informationRoleModel;
            this.currentlySelectedRoleModel = currentlySelectedRoleModel;
            // The commands are built before any wall model, because every UserTabWallModel created
            // in RefreshRoleList receives these same two instances.
            this.SelectedRoleChange = new RelayCommand<UserTabRoleModel>(this.SelectedRole);
            this.InformationRoleChange = new RelayCommand<UserTabRoleModel>(this.InformationRole);
            this.Walls = new List<UserTabWallModel>();
        }

        public List<UserTabWallModel> Walls
        {
            get { return this.walls; }
            set
            {
                this.walls = value;
                this.OnPropertyChanged("Walls");
            }
        }

        public System.Windows.Input.ICommand SelectedRoleChange { get; set; }
        public System.Windows.Input.ICommand InformationRoleChange { get; set; }

        public string DisplayName { get; }

        public bool IsBusy { get; set; }

        public async Task<ISecurityViewModel> UpdateAsync()
        {
            await this.RefreshRoleList();
            return this;
        }

        private async Task<bool> RefreshRoleList()
        {
            // Walls is cleared and refilled in place, so its setter does not run. A plain List
            // raises no change events, which is why Walls is raised by hand after the loop.
            var securityWalls = await this.wallRepo.GetAllAsync();
            this.Walls.Clear();

            foreach (var wall in securityWalls)
            {
                this.Walls.Add(new UserTabWallModel(wall, this.SelectedRoleChange, this.InformationRoleChange));
            }

            // Remembered choices, including the information role, are re-marked only when a role
            // is selected. The method always returns true.
            if (this.currentlySelectedRoleModel.HasSelectedRole)
            {
                this.SyncSelectedRoleState();
            }

            this.OnPropertyChanged("Walls");

            return true;
        }

        private void SyncSelectedRoleState()
        {
            // The query is deferred and runs again for each SingleOrDefault, which throws if more
            // than one loaded role matches, for example the same Id under two walls. A missing
            // selected role clears the selection, and a found one is flagged and refreshed. The
            // information role is matched by Name, not by Id.
            var allCurrentlyLoadedRoles = this.Walls.SelectMany(wall => wall.Roles);

            var selectedRole = allCurrentlyLoadedRoles.SingleOrDefault(role => role.Id == this.currentlySelectedRoleModel.RoleId);

            if (selectedRole != null)
            {
                selectedRole.IsRoleSelected = true;
                this.currentlySelectedRoleModel.RefreshCurrentRole();
            }
            else
            {
                this.currentlySelectedRoleModel.ClearSelectedRole();
            }

            var infoRole = allCurrentlyLoadedRoles.SingleOrDefault(role => role.Name == this.informationRoleModel.RoleName);

            if (infoRole != null)
            {
                infoRole.IsInformationSelected = true;
                this.informationRoleModel.RefreshCurrentRole();
            }
            else
            {
                this.informationRoleModel.ClearSelectedRole();
            }

        }

        /// <summary>
        /// Selecting a role for assignment also makes it the information role and flags the clicked
        /// row as such; InformationRole below sets only the information role and flags no row.
        /// </summary>
        private void SelectedRole(UserTabRoleModel role)
        {
            var selectedRole = this.roleRepo.GetById(role.Id);
            this.currentlySelectedRoleModel.SetSelectedRole(selectedRole);

            this.informationRoleModel.InformationRole = selectedRole;
            role.IsInformationSelected = true;
        }

        private void InformationRole(UserTabRoleModel role)
        {
            var selectedRole = this.roleRepo.GetById(role.Id);
            this.informationRoleModel.InformationRole = selectedRole;
        }
    }
}
