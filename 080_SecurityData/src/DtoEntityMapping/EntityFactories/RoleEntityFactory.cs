/*
 * Produces a SecurityRoleEntity from a role DTO within an NHibernate session. If the session holds
 * no role with the DTO's Id, a new entity is built together with its permission groups and a
 * back-link from its wall. Otherwise the stored role takes the DTO's name and description. The
 * granted flags of the listed permission groups are then copied from the DTO, permission by
 * permission and activity by activity. Creating new permission groups is left to the shared
 * EntityFactory's PermissionsFactory.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class RoleEntityFactory
    {
        private readonly EntityFactory entityFactory;

        public RoleEntityFactory(EntityFactory entityFactory)
        {
            this.entityFactory = entityFactory;
        }

        public SecurityRoleEntity CreateSecurityRoleEntityUsing(SecurityRole role, ISession sessionArg)
        {
            ValueGuard.ThrowIfNull(role, "role");
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");

            // Get returns null for an Id with no stored row, and that null selects the create
            // path.
            var roleEntity = sessionArg.Get<SecurityRoleEntity>(role.Id);
            if (roleEntity == null)
            {
                roleEntity = CreateNewSecurityRoleEntity(role, sessionArg);
            }
            else
            {
                // Distinct keeps repeated Ids out of the IN list. Groups are loaded by Id alone,
                // so every group the DTO lists is updated.
                var permissionGroupIds = role.PermissionGroups.Select(permissionGroup => permissionGroup.Id).Distinct().ToList();

                var permissionGroups = sessionArg.QueryOver<SecurityPermissionGroupEntity>()
                                                 .WhereRestrictionOn(group => group.Id)
                                                 .IsIn(permissionGroupIds)
                                                 .List();

                // Only the name, the description and the granted flags change on this path.
                // IsAdministrator, the wall and the role's own set of groups stay as they were.
                UpdateRolePermissionGroups(role, permissionGroups);

                roleEntity.Name = role.Name;
                roleEntity.Description = role.Description;
            }

            return roleEntity;
        }

        private SecurityRoleEntity CreateNewSecurityRoleEntity(SecurityRole role, ISession sessionArg)
        {
            var securityWallEntity = sessionArg.Get<SecurityWallEntity>(role.Wall.Id);
            // The role is built before its permission groups because each group is created with a
            // reference to this role entity.
            var roleEntity = new SecurityRoleEntity(role.Name, role.Description)
                {
                    IsAdministrator = role.IsAdministrator,
                    Id = role.Id,
                    Wall = securityWallEntity
                };

            foreach (var permissionGroup in role.PermissionGroups)
            {
                var permissionGroupEntity = entityFactory.PermissionsFactory.CreateNewSecurityPermissionGroupEntityFrom(permissionGroup, roleEntity, sessionArg);
                roleEntity.AddPermissionGroup(permissionGroupEntity);
            }

            // If no wall row was found, Wall stays null and the back-link is skipped. Otherwise
            // AddRole sets the role's Wall again and adds the role to the wall's Roles.
            securityWallEntity?.AddRole(roleEntity);

            return roleEntity;
        }

        private void UpdateRolePermissionGroups(SecurityRole role, IList<SecurityPermissionGroupEntity> dbPermissionGroups)
        {
            foreach (var groupEntity in dbPermissionGroups)
            {
                // Single throws if the DTO lists no group with this Id, or more than one.
                var rolePermissionGroupDto = role.PermissionGroups.Single(rolePermissionGroup => rolePermissionGroup.Id == groupEntity.Id);

                UpdateDefaultPermissionsFor(groupEntity, rolePermissionGroupDto);

                foreach (var permissionEntity in groupEntity.Permissions)
                {
                    // First throws when the DTO lacks a permission that the stored group has;
                    // permissions present only in the DTO are ignored.
                    var permissionDto = rolePermissionGroupDto.GroupPermissions.First(p => p.Id == permissionEntity.Id);

                    foreach (var permissionActivity in permissionEntity.PermissionActivities)
                    {
                        // Single requires exactly one DTO activity for each stored activity Id.
                        var isPermissionGranted = permissionDto
                                                    .PermissionActivities
                                                    .Single(activity => activity.Id == permissionActivity.Id)
                                                    .PermissionGranted;

                        permissionActivity.PermissionGranted = isPermissionGranted;
                    }
                }
            }
        }

        private void UpdateDefaultPermissionsFor(SecurityPermissionGroupEntity groupEntity, SecurityPermissionGroup groupDto)
        {
            // This loop is driven by the DTO's activities, the reverse of the loop above. Each DTO
            // default activity must therefore appear exactly once in the stored defaults.
            foreach (var dtoActivity in groupDto.DefaultPermissions.PermissionActivities)
            {
                var groupActivity = groupEntity.DefaultPermissions.PermissionActivities
                                               .Single(activity => activity.Id == dtoActivity.Id);

                groupActivity.PermissionGranted = dtoActivity.PermissionGranted;
            }
        }
    }
}
