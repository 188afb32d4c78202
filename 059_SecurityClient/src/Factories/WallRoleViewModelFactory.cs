/*
 * Creates the wall-roles view model from one stored wall-roles model, one assignment-grid factory
 * and one translator, all checked for null in the constructor and shared by every instance it
 * creates. CreateAsync only moves the same construction onto a worker thread.
 */
using System.Threading.Tasks;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.Models;
using Security.Client.ViewModels.Walls;
namespace Security.Client.Factories
{
    public class WallRoleViewModelFactory : IWallRoleViewModelFactory
    {
        private readonly IWallRolesModel wallRolesModel;

        private readonly IWallRoleAssignmentViewModelFactory wallRoleAssignmentViewModelFactory;

        private readonly ITranslate translate;

        public WallRoleViewModelFactory(IWallRolesModel wallRolesModel, IWallRoleAssignmentViewModelFactory wallRoleAssignmentViewModelFactory, ITranslate translate)
        {
            ValueGuard.ThrowIfNull(wallRolesModel, "wallRolesModel");
            ValueGuard.ThrowIfNull(wallRoleAssignmentViewModelFactory, "wallRoleAssignmentViewModelFactory");
            ValueGuard.ThrowIfNull(translate, "translate");
            this.wallRolesModel = wallRolesModel;
            this.wallRoleAssignmentViewModelFactory = wallRoleAssignmentViewModelFactory;
            this.translate = translate;
        }

        public WallRolesViewModel Create()
        {
            return new WallRolesViewModel(wallRolesModel, wallRoleAssignmentViewModelFactory, translate);
        }

        public async Task<WallRolesViewModel> CreateAsync()
        {
            // Task.Run calls Create on a thread-pool thread, so the view model's constructor runs
            // off the calling thread.
            return await Task.Run( () => Create());
        }

    }
}
