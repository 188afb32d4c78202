/*
 * Builds the user-roles view model by wiring together sub view models that share the same
 * selected-user and information-role model instances from the shared tab models. The view model is
 * then filled with every role and server from the repositories. CreateAsync ends by calling
 * UpdateAsync, and the factory passes itself into the view model. UpdateAsync loads roles and
 * servers at the same time, sorts both by name, and builds two separate wall-role grids from those
 * lists.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Language.Interface.Language;
using Security.Client.Models;
using Security.Client.Repositories;
using Security.Client.ViewModels.Users;
using Core.Utility.Interfaces;
namespace Security.Client.Factories
{
    public class UserRolesViewModelFactory : IUserRolesViewModelFactory
    {
        /// <summary>
        /// The repository container is kept whole because it is also passed to the user selection
        /// and status view models.
        /// </summary>
        private readonly ClientSecurityRepositories clientSecurityRepositories;
        private readonly ISortedListItemViewModelFactory sortedListItemViewModelFactory;
        private readonly ISecurityRepository<SecurityInfrastructure.Entities.SecurityRole> clientRoleRepository;
        private readonly ISecurityRepository<SecurityInfrastructure.Entities.SecurityServer> clientServerRepository;
        private readonly ITranslate translate;
        private readonly IWallRoleAssignmentViewModelFactory assignmentViewModelFactory;
        private readonly ISharedUserTabModels sharedUserTabModels;
        private readonly ISelectedAssignmentFactory selectedAssignmentFactory;
        private readonly IWallRoleGridViewModelFactory wallRoleGridViewModelFactory;
        private readonly IAssignedUserViewModelFactory assignedUserViewModelFactory;
        private readonly IRolePropertiesViewModelFactory rolePropertiesViewModelFactory;
        private readonly IUserAssignmentStatusVMFactory userStatusBarFactory;
        private readonly IMessageBoxWrapper messageBoxWrapper;

        public UserRolesViewModelFactory(ClientSecurityRepositories clientSecurityRepositories, 
            ISortedListItemViewModelFactory sortedListItemViewModelFactory, 
            IWallRoleAssignmentViewModelFactory assignmentViewModelFactory,
            ITranslate translate, ISharedUserTabModels sharedUserTabModels,
            ISelectedAssignmentFactory selectedAssignmentFactory, IWallRoleGridViewModelFactory wallRoleGridViewModelFactory,
            IAssignedUserViewModelFactory assignedUserViewModelFactory, IRolePropertiesViewModelFactory rolePropertiesViewModelFactory,
            IUserAssignmentStatusVMFactory  userStatusBarFactory, IMessageBoxWrapper messageBoxWrapper)
        {
            this.clientSecurityRepositories = clientSecurityRepositories;
            // The role and server repositories are read from the container once, here, and those
            // references are used by every later update.
            this.clientRoleRepository = clientSecurityRepositories.ClientRoleRepository;
            this.clientServerRepository = clientSecurityRepositories.ClientServerRepository;
            this.sortedListItemViewModelFactory = sortedListItemViewModelFactory;
            this.translate = translate;
            this.assignmentViewModelFactory = assignmentViewModelFactory;
            this.selectedAssignmentFactory = selectedAssignmentFactory;
            this.wallRoleGridViewModelFactory = wallRoleGridViewModelFactory;
            this.sharedUserTabModels = sharedUserTabModels;
            this.assignedUserViewModelFactory = assignedUserViewModelFactory;
            this.rolePropertiesViewModelFactory = rolePropertiesViewModelFactory;
            this.userStatusBarFactory = userStatusBarFactory;
            this.messageBoxWrapper = messageBoxWrapper;
        }

        public async Task<UserRolesViewModel> CreateAsync()
        {
            // The user selection view model is built directly rather than through a factory, and
            // it receives the whole repository container.
            var userSelectionViewModel = new UserSelectionViewModel(sortedListItemViewModelFactory, clientSecurityRepositories, translate, messageBoxWrapper);
            // The same SelectedUserModel and InformationRoleModel instances go to several sub view
            // models, so a selection change made through one is seen by the others.
            var selectedUserRoleModel = sharedUserTabModels.SelectedUserModel;
            var selectedAssignmentViewModel = selectedAssignmentFactory.CreateSelectedAssignmentViewModel(sharedUserTabModels.SelectedUserModel);
            var wallRoleGridViewModel = wallRoleGridViewModelFactory.CreateWallRoleViewModel(sharedUserTabModels.InformationRoleModel,sharedUserTabModels.SelectedUserModel);
            var assignedUserViewModel = assignedUserViewModelFactory.CreateAssignedUserViewModel(sharedUserTabModels.SelectedUserModel);
            var rolePropertiesViewModel = rolePropertiesViewModelFactory.CreateRolePropertiesViewModel(sharedUserTabModels.InformationRoleModel);
            var userStatusViewModel = userStatusBarFactory.CreateUserAssignmentStatusViewModel(clientSecurityRepositories, sharedUserTabModels.SelectedUserModel, sharedUserTabModels.InformationRoleModel);
            // The factory passes itself as a constructor argument, so the view model holds a
            // reference to the factory that can run UpdateAsync.
            var viewModel = new UserRolesViewModel(translate, this, selectedUserRoleModel, userSelectionViewModel, selectedAssignmentViewModel, wallRoleGridViewModel, assignedUserViewModel, rolePropertiesViewModel, userStatusViewModel);
            // A new view model is only returned after its roles, servers and grids have been
            // loaded.
            return await UpdateAsync(viewModel);
        }
        
        public async Task<UserRolesViewModel> UpdateAsync(UserRolesViewModel userRolesViewModel)
        {
            // Both fetches start before either is awaited, so they run at the same time. WhenAll
            // waits for both and rethrows if either fails, in which case the view model is not
            // changed.
            var allRolesTask = clientRoleRepository.GetAllAsync();
            var allServersTask = clientServerRepository.GetAllAsync();
            await Task.WhenAll(allRolesTask, allServersTask);

            // Reading Result does not block here, because WhenAll has already completed both
            // tasks. Roles and servers are sorted by name and exposed as read-only lists.
            var clientRoles = allRolesTask.Result.OrderBy(role => role.Name).ToList().AsReadOnly();
            userRolesViewModel.Roles = clientRoles;

            var clientServers = allServersTask.Result.OrderBy(server => server.Name).ToList().AsReadOnly();
            userRolesViewModel.Servers = clientServers;

            // Two separate calls build two separate grids from the same sorted lists, so
            // WallRoleAssignment and SingleWallRoleAssignment share no rows or cells.
            var unassigned = assignmentViewModelFactory.CreateAllUnassigned(clientServers, clientRoles);
            userRolesViewModel.WallRoleAssignment = unassigned;

            userRolesViewModel.SingleWallRoleAssignment = assignmentViewModelFactory.CreateAllUnassigned(clientServers, clientRoles);

            return userRolesViewModel;
        }

    }
}
