/*
 * Builds WallPermissionsViewModel instances, either from the default permission groups that the
 * repository returns for a wall ID or from the permission groups a role already carries. In both
 * cases the groups are ordered by Name and each becomes a PermissionGroupViewModel holding
 * activity view models, a translated group name, a default-permission entry and one entry per
 * group permission. Translations are looked up under the shared RoleAdministration key. The
 * wall-ID path is asynchronous and finishes with ResetPermissions; the role path is synchronous
 * and first clears the new view model's groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Language.Interface.Language;
using Security.Client.Repositories;
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;

namespace Security.Client.Factories
{
    public class WallPermissionsViewModelFactory : IWallPermissionsViewModelFactory
    {
        /// <summary>
        /// Only the wall-ID path reads from this repository; the role path uses the groups attached
        /// to the role.
        /// </summary>
        private readonly ISecurityRepositoryWithDefault<SecurityPermissionGroup> permissionGroupRepository;
        private readonly ITranslate translate;
        private readonly IPermissionViewModelFactory permissionViewModelFactory;
        private static readonly string RoleAdministrationKey = "RoleAdministration";

        public WallPermissionsViewModelFactory(ISecurityRepositoryWithDefault<SecurityPermissionGroup> permissionGroupRepository, ITranslate translations, IPermissionViewModelFactory permissionViewModelFactory)
        {
            this.permissionGroupRepository = permissionGroupRepository;
            translate = translations;
            this.permissionViewModelFactory = permissionViewModelFactory;
        }

        /// <inheritdoc cref="IWallPermissionsViewModelFactory" />
        public async Task<WallPermissionsViewModel> CreateWallPermissionsViewModelAsync(int wallId)
        {
            // The view model is created empty and then filled; ResetPermissions runs at the end of
            // the populate step, after every group has been added.
            WallPermissionsViewModel viewModel = CreateViewModel(wallId);

            await PopulateAvailablePermissionsFromDefaultList(viewModel, wallId);

            return viewModel;
        }

        public async Task<WallPermissionsViewModel> CreateWallPermissionsViewModel(SecurityWall wall)
        {
            WallPermissionsViewModel viewModel = CreateViewModel(wall.Id);

            await PopulateAvailablePermissionsFromWall(viewModel, wall);

            return viewModel;
        }

        /// <summary>
        /// Stays synchronous because the role already holds its groups; role.Wall must be non-null
        /// to supply the wall ID.
        /// </summary>
        public WallPermissionsViewModel CreateWallPermissionsViewModel(SecurityRole role)
        {
            WallPermissionsViewModel viewModel = CreateViewModel(role.Wall.Id);
            PopulateAvailablePermissionsFromRole(viewModel, role);

            return viewModel;
        }

        /// <summary>
        /// Builds new activity entities through SecurityActivityFactory from each activity's name,
        /// ID and granted flag, whereas the default path wraps the repository's activity objects
        /// directly.
        /// </summary>
        private static List<SecurityActivityViewModel> CreateRolePermissionsGroupActivitiesFromSecurityGroup(SecurityPermissionGroup group, ITranslate localTranslate)
        {
            SecurityActivityFactory localSecurityActivityFactory = new SecurityActivityFactory();
            List<SecurityActivityViewModel> activities = new List<SecurityActivityViewModel>();
            foreach (SecurityActivity activity in group.GroupActivities)
            {
                SecurityActivityViewModel currentGroup = new SecurityActivityViewModel(localSecurityActivityFactory.Create(activity.ActivityName, activity.Id, activity.PermissionGranted), localTranslate);
                activities.Add(currentGroup);
            }
            return activities;
        }

        /// <summary>
        /// Each permission's display name is translated using its TranslationId, which is passed as
        /// both the second and the third argument of Element.
        /// </summary>
        private void AddPermissionsToGroupViewModel(PermissionGroupViewModel newModel, SecurityPermissionGroup defaultGroup)
        {
            foreach (SecurityPermission permission in defaultGroup.GroupPermissions)
            {
                PermissionViewModel permissionViewModel = new PermissionViewModel(translate)
                {
                    Name = translate.Element(RoleAdministrationKey, permission.TranslationId, permission.TranslationId),
                    AccessPermission = permission
                };
                newModel.PermissionViewModels.Add(permissionViewModel);
            }
        }

        private WallPermissionsViewModel CreateViewModel(int wallId)
        {
            return new WallPermissionsViewModel(translate, wallId);
        }

        private async Task PopulateAvailablePermissionsFromDefaultList(WallPermissionsViewModel viewModel, int wallId)
        {
            // Groups are added in ascending Name order, so the view model lists them
            // alphabetically.
            foreach (SecurityPermissionGroup group in (await permissionGroupRepository.GetDefaultsAsync(wallId)).OrderBy(permission => permission.Name))
            {
                PermissionGroupViewModel permissionGroupViewModel =
                    CreateDefaultPermissionGroupViewModelFromSecurityGroup(group);

                viewModel.AddPermissionGroupViewModel(permissionGroupViewModel);
            }
            // Runs once, after the loop, so it acts on the complete set of groups.
            viewModel.ResetPermissions();
        }

        /// <summary>
        /// Unlike the role path, this one also stores the source entity in Group and builds its
        /// permission entries locally instead of through permissionViewModelFactory.
        /// </summary>
        private PermissionGroupViewModel CreateDefaultPermissionGroupViewModelFromSecurityGroup(SecurityPermissionGroup group)
        {
            PermissionGroupViewModel localGroupViewModel = new PermissionGroupViewModel(translate);

            List<SecurityActivityViewModel> localActivityList = new List<SecurityActivityViewModel>();
            foreach (SecurityActivity securityActivity in group.GroupActivities)
            {
                localActivityList.Add(new SecurityActivityViewModel(securityActivity, translate));
            }
            localGroupViewModel.GroupActivities = localActivityList;

            localGroupViewModel.TranslatedGroupName = GetTranslatedGroupName(group);
            localGroupViewModel.GroupName = group.Name;
            localGroupViewModel.Group = group;

            // The default-permission entry uses DefaultPermissions.Name untranslated, so every
            // group must have a non-null DefaultPermissions.
            PermissionViewModel permissionViewModel = new PermissionViewModel(translate)
            {
                Name = group.DefaultPermissions.Name,
                AccessPermission = group.DefaultPermissions
            };

            localGroupViewModel.DefaultPermissions = permissionViewModel;
            AddPermissionsToGroupViewModel(localGroupViewModel, group);

            return localGroupViewModel;
        }

        private Task PopulateAvailablePermissionsFromWall(WallPermissionsViewModel viewModel, SecurityWall wall)
        {
            throw new NotSupportedException();
        }

        private void PopulateAvailablePermissionsFromRole(WallPermissionsViewModel viewModel, SecurityRole role)
        {
            IOrderedEnumerable<SecurityPermissionGroup> orderedDefaultPermissions = role.PermissionGroups.OrderBy(permission => permission.Name);

            // Removes whatever groups the new view model holds before the role's groups are added
            // in Name order.
            viewModel.PermissionGroupViewModels.Clear();
            foreach (SecurityPermissionGroup defaultGroup in orderedDefaultPermissions)
            {
                PermissionGroupViewModel groupViewModel = CreateRolePermissionGroupViewModelFromSecurityGroup(role, defaultGroup);
                viewModel.AddPermissionGroupViewModel(groupViewModel);
            }
        }

        private PermissionGroupViewModel CreateRolePermissionGroupViewModelFromSecurityGroup(SecurityRole role, SecurityPermissionGroup group)
        {
            PermissionGroupViewModel localGroupViewModel = new PermissionGroupViewModel(translate);

            List<SecurityActivityViewModel> localActivities = CreateRolePermissionsGroupActivitiesFromSecurityGroup(group, translate);
            localGroupViewModel.GroupActivities = localActivities;

            localGroupViewModel.TranslatedGroupName = GetTranslatedGroupName(group);
            localGroupViewModel.GroupName = group.Name;

            PermissionViewModel permissionViewModel = new PermissionViewModel(translate)
            {
                Name = group.DefaultPermissions.Name,
                AccessPermission = group.DefaultPermissions
            };

            localGroupViewModel.DefaultPermissions = permissionViewModel;
            AddRolePermissionsToGroupViewModel(localGroupViewModel, role, group);

            return localGroupViewModel;
        }

        private string GetTranslatedGroupName(SecurityPermissionGroup group)
        {
            // GroupName must be non-null; the group's Name is passed as the third argument, where
            // permission names pass their TranslationId.
            return translate.Element(RoleAdministrationKey, group.GroupName.TranslationId, group.Name);
        }

        /// <summary>
        /// Adds one entry per group permission in the group's order, each built by the injected
        /// permissionViewModelFactory.
        /// </summary>
        private void AddRolePermissionsToGroupViewModel(PermissionGroupViewModel newModel, SecurityRole role, SecurityPermissionGroup group)
        {
            foreach (SecurityPermission permission in @group.GroupPermissions)
            {
                newModel.PermissionViewModels.Add(permissionViewModelFactory.Create(permission));
            }
        }
    }
}
