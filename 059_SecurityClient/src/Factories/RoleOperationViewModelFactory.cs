/*
 * Creates the create-role and edit-role view models and fills them from the wall repository. Each
 * view model comes from its delegate, and its SelectedWall decides what follows. When a wall is
 * selected, the wall is reloaded by Id and its roles, sorted by name, become AvailableRoles. The
 * permissions view model is then built from that wall's Id, or from a given role when one is being
 * edited. Without a selected wall, both steps are skipped.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Security.Client.Repositories;
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;
using Core.Utility;
namespace Security.Client.Factories
{
    /// <summary>
    /// Factory that creates and initializes <see cref="CreateRoleViewModel"/> and <see cref="EditRoleViewModel"/>
    /// with their stored dependencies.
    /// </summary>
    public class RoleOperationViewModelFactory : IRoleOperationViewModelFactory
    {
        /// <summary>
        /// These delegates are invoked once per created view model, and whatever they return is
        /// what gets populated.
        /// </summary>
        private readonly Func<CreateRoleViewModel> createRoleViewModelFunc;
        private readonly Func<EditRoleViewModel> editRoleViewModelFunc;
        private readonly ISecurityRepository<SecurityWall> wallRepository;
        private readonly IWallPermissionsViewModelFactory permissionsViewModelFactory;

        /// <summary>
        /// Constuctor for <see cref="RoleOperationViewModelFactory"/>
        /// </summary>
        /// <param name="createRoleViewModelFunc">Creates a new <see cref="CreateRoleViewModel"/></param>
        /// <param name="editRoleViewModelFunc">Creates a new <see cref="EditRoleViewModel"/></param>
        /// <param name="wallRepository">Repository with <see cref="SecurityWall"/> entities</param>
        /// <param name="wallPermissionsViewModelFactory">Creates permission view models for <see cref="SecurityWall"/>, and <see cref="SecurityRole"/></param>
        public RoleOperationViewModelFactory(
            Func<CreateRoleViewModel> createRoleViewModelFunc, 
            Func<EditRoleViewModel> editRoleViewModelFunc, 
            ISecurityRepository<SecurityWall> wallRepository,
            IWallPermissionsViewModelFactory wallPermissionsViewModelFactory)
        {
            this.createRoleViewModelFunc = createRoleViewModelFunc;
            this.editRoleViewModelFunc = editRoleViewModelFunc;
            this.wallRepository = wallRepository;
            this.permissionsViewModelFactory = wallPermissionsViewModelFactory;
        }

        /// <inheritdoc />
        public async Task<CreateRoleViewModel> CreateCreateRoleViewModel()
        {
            var viewModel = createRoleViewModelFunc.Invoke();

            // Roles are filled before permissions are attached. Both steps depend only on
            // SelectedWall, which the delegate's view model must already have set.
            await PopulateAvailableRolesAndWalls(viewModel);

            // With no wall selected, PermissionsViewModel is left as the new view model set it.
            if(viewModel.SelectedWall != null)
            {
                viewModel.PermissionsViewModel = await permissionsViewModelFactory.CreateWallPermissionsViewModelAsync(viewModel.SelectedWall.Id);
            }
            
            return viewModel;
        }

        /// <inheritdoc />
        public async Task<CreateRoleViewModel> UpdateCreateRoleViewModel(CreateRoleViewModel createRoleViewModel)
        {
            // Only the role list is refreshed here. The existing PermissionsViewModel stays
            // untouched, and the same instance is returned.
            await PopulateAvailableRolesAndWalls(createRoleViewModel);
            return createRoleViewModel;
        }

        /// <inheritdoc />
        public async Task<EditRoleViewModel> CreateEditRoleViewModelNoRole()
        {
            // Without a role, permissions come from the selected wall's Id, looked up
            // asynchronously, as in the create path.
            var editRoleViewModel = await CreateEditRoleViewModel();

            if(editRoleViewModel.SelectedWall != null)
            {
                editRoleViewModel.PermissionsViewModel = await permissionsViewModelFactory.CreateWallPermissionsViewModelAsync(editRoleViewModel.SelectedWall.Id);
            }

            return editRoleViewModel;
        }

        /// <inheritdoc />
        public async Task<EditRoleViewModel> CreateEditRoleViewModel(SecurityRole roleToEdit)
        {
            ValueGuard.ThrowIfNull(roleToEdit, "roleToEdit");

            var editRoleViewModel = await CreateEditRoleViewModel();

            // With a role, permissions are built synchronously from that role whatever wall is
            // selected, and they replace anything set during population.
            editRoleViewModel.PermissionsViewModel = permissionsViewModelFactory.CreateWallPermissionsViewModel(roleToEdit);
            
            return editRoleViewModel;
        }
        
        /// <summary>
        /// Shared by both public edit methods so that each edit view model is created and given its
        /// roles the same way.
        /// </summary>
        private async Task<EditRoleViewModel> CreateEditRoleViewModel()
        {
            var editRoleViewModel = editRoleViewModelFunc.Invoke();

            await PopulateAvailableRolesAndWalls(editRoleViewModel);

            return editRoleViewModel;
        }

        private async Task PopulateAvailableRolesAndWalls(RoleOperationViewModel viewModel)
        {
            // Without a selected wall there is no Id to load, so AvailableRoles keeps whatever
            // value the view model already had.
            if(viewModel.SelectedWall == null)
            {
                return;
            }

            // Roles are read from the wall that the repository returns for the selected Id, not
            // from the SelectedWall object itself.
            var selectedWall = await wallRepository.GetByIdAsync(viewModel.SelectedWall.Id);
            var roles = new ReadOnlyCollection<SecurityRole>(selectedWall.Roles);
            // Sorting uses the default string comparer. For example, roles "Operator" and "Admin"
            // come out as "Admin", then "Operator".
            var orderedRoles = roles.OrderBy(role => role.Name).ToList();

            // A new collection is assigned rather than the old one being changed, so bindings see
            // a property change, not item changes.
            viewModel.AvailableRoles = new ObservableCollection<SecurityRole>(orderedRoles);
        }
    }
}
