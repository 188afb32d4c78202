/*
 * Creates wall-role grid view models from a wall repository and a role repository, both checked
 * for null once in the constructor and shared by every grid it creates.
 */
using Core.Utility;
using Security.Client.Models;
using Security.Client.Repositories;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;
namespace Security.Client.Factories
{
    public class WallRoleGridViewModelFactory : IWallRoleGridViewModelFactory
    {
        private ISecurityRepository<SecurityWall> repository;
        private ISecurityRepository<SecurityRole> roleRepo;

        public WallRoleGridViewModelFactory(ISecurityRepository<SecurityWall> repository, ISecurityRepository<SecurityRole> roleRepo)
        {
            ValueGuard.ThrowIfNull(repository, "repository");
            ValueGuard.ThrowIfNull(roleRepo, "roleRepo"); 
            this.repository = repository;
            this.roleRepo = roleRepo;
        }

        /// <summary>
        /// Both models must be non-null. They are passed through unchanged, so the grid shares them
        /// with any other holder.
        /// </summary>
        public IWallRoleGridViewModel CreateWallRoleViewModel(IInformationRoleModel informationRoleModel, ISelectedUserModel currentlySelectedRoleModel)
        {
            ValueGuard.ThrowIfNull(informationRoleModel, "informationRoleModel");
            ValueGuard.ThrowIfNull(currentlySelectedRoleModel, "currentlySelectedRoleModel");

            return new WallRoleGridViewModel(repository, roleRepo, informationRoleModel, currentlySelectedRoleModel);
        }
    }
}
