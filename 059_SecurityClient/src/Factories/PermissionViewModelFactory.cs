/*
 * Turns a stored permission into an editable view model by building new owner, permission and
 * activity objects from the source's values rather than reusing the source objects. The owner's
 * translation supplies the display name under the role-administration key. Each copied activity
 * goes into both the new permission and the view model's activity list, so the two lists hold the
 * same activity objects.
 */
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;
using Core.Language.Interface.Language;
using Core.Utility;
namespace Security.Client.Factories
{
    public class PermissionViewModelFactory : IPermissionViewModelFactory
    {
        private static readonly string RoleAdministrationKey = "RoleAdministration";

        private readonly ITranslate translate;

        public PermissionViewModelFactory(ITranslate translate)
        {
            ValueGuard.ThrowIfNull(translate, "translate");

            this.translate = translate;
        }

        public PermissionViewModel Create(SecurityPermission permission)
        {
            ValueGuard.ThrowIfNull(permission, "permission");

            // A new owner entity is built field by field and keeps the source's Id, so edits made
            // through the view model do not touch the permission's original owner object.
            var permissionFinalOwner = new SecurityEntityDto(
                permission.DtoEntity.Name,
                permission.DtoEntity.Translation,
                permission.DtoEntity.EntityType,
                permission.DtoEntity.WallName,
                permission.DtoEntity.WallPortNumber,
                permission.DtoEntity.ServerName)
            {
                Id = permission.DtoEntity.Id
            };
            var viewModel = new PermissionViewModel(translate)
            {
                Name = translate.Element(RoleAdministrationKey, permissionFinalOwner.Translation, permissionFinalOwner.Translation),
                AccessPermission = new SecurityPermission(permissionFinalOwner)
                {
                    Id = permission.Id,
                    Role = permission.Role,
                    Group = permission.Group
                }
            };

            // Each activity is copied once, and that single copy is shared by the permission's
            // list and by the wrapper in ActivityViewModels. A permission with no activities
            // leaves both lists as the view model created them.
            foreach (var activity in permission.PermissionActivities)
            {
                var finalActivity = CreateSecurityActivity(activity);
                viewModel.AccessPermission.PermissionActivities.Add(finalActivity);
                viewModel.ActivityViewModels.Add(new SecurityActivityViewModel(finalActivity, translate));
            }

            return viewModel;
        }

        /// <summary>
        /// Only the activity name, Id and granted flag go into the copy.
        /// </summary>
        private static SecurityActivity CreateSecurityActivity(SecurityActivity activity)
        {
            return new SecurityActivity(activity.ActivityName)
            {
                Id = activity.Id,
                PermissionGranted = activity.PermissionGranted
            };
        }
    }
}
