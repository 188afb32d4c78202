/*
 * Converts permission-related entities into DTOs: permission groups, their default permission, the
 * permissions in each group and their activities. CreateSecurityPermissionGroupDtoFrom is the main
 * path. It builds the group name through the group-name factory, builds the group, then its
 * default permission, then each permission. Every permission points back at that one group DTO and
 * tags its activities with the group's name. CreateSecurityPermissionDtosFrom instead queries the
 * session for matching SecurityEntity rows and builds new permissions with Id 0, adding each one
 * to the group it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using NHibernate.Util;
using SecurityInfrastructure.Entities;
using Security.Data.Entities;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    public class PermissionDtoFactory
    {
        private readonly PermissionsGroupNameDtoFactory groupNameFactory;

        public PermissionDtoFactory(DtoFactory dtoFactory)
        {
            ValueGuard.ThrowIfNull(dtoFactory, nameof(dtoFactory));
            // The group-name factory is read from DtoFactory once, here, so DtoFactory must
            // already expose it when this constructor runs; a later change to
            // DtoFactory.GroupNameFactory is not seen.
            this.groupNameFactory = dtoFactory.GroupNameFactory;
        }

        /// <summary>
        /// Maps the activities in their input order and gives every resulting activity the same
        /// group name; an empty list gives an empty list.
        /// </summary>
        public List<SecurityActivity> CreateSecurityActivityDtosFrom(
            IList<SecurityActivityEntity> activityEntities, SecurityPermissionGroupName groupNameDto)
        {
            return activityEntities.Select(activityEntity => this.CreateSecurityActivityDto(activityEntity, groupNameDto)).ToList();
        }

        public SecurityPermission CreateSecurityPermissionDtoFrom(SecurityPermissionGroup permissionGroup,
            SecurityPermissionEntity permission)
        {
            // The entity DTO is filled through Entity, EntityType, Wall and Wall.Server, so each
            // link in that chain must be loaded and non-null.
            var entity = permission.Entity;
            var entityDto = new SecurityEntityDto(entity.Name,
                entity.Translation,
                entity.EntityType.Name,
                entity.Wall.Name,
                entity.Wall.Port,
                entity.Wall.Server.Name)
            {
                Id = entity.Id
            };

            return new SecurityPermission(entityDto)
            {
                Id = permission.Id,
                Group = permissionGroup,
                PermissionActivities =
                    this.CreateSecurityActivityDtosFrom(permission.PermissionActivities, permissionGroup.GroupName)
            };
        }

        /// <summary>
        /// Builds one new permission for every SecurityEntity whose type and wall match the given
        /// Ids. Each permission is both added to permissionGroup and returned, so the caller's list
        /// and the group hold the same instances.
        /// </summary>
        public IList<SecurityPermission> CreateSecurityPermissionDtosFrom(SecurityPermissionGroup permissionGroup,
            SecurityTypeEntity entityType, SecurityWallEntity wall, NHibernate.ISession session)
        {
            IList<SecurityPermission> permissions = new List<SecurityPermission>();

            var entityQueryOver = session.QueryOver<SecurityEntity>()
                .Where(e => e.EntityType.Id == entityType.Id)
                .Where(e => e.Wall.Id == wall.Id);

            // Only Source entities are narrowed further, to those whose ProviderGroupName equals
            // the group's Name; the restriction is added to the same QueryOver, so the result is
            // not reassigned.
            if (entityType.Name == SecurityEntityTypes.Source)
            {
                entityQueryOver.Where(e => e.ProviderGroupName == permissionGroup.Name);
            }

            // List() runs the query here, once; the DTOs below are built from the loaded rows.
            entityQueryOver.List().ForEach(entity =>
            {
                var entityDto = new SecurityEntityDto(entity.Name,
                    entity.Translation,
                    entityType.Name,
                    entity.Wall.Name,
                    entity.Wall.Port,
                    entity.Wall.Server.Name)
                {
                    Id = entity.Id
                };

                var permission = new SecurityPermission(entityDto)
                {
                    Id = 0,    // Default Value populated from Database
                    Group = permissionGroup
                };

                // Called only after the initializer has set Group on this permission.
                permission.SetGroupActivities();

                permissionGroup.AddPermission(permission);
                permissions.Add(permission);
            });

            return permissions;
        }

        /// <summary>
        /// The steps run in a fixed order. The group-name DTO comes first, then the group
        /// activities, then the group itself. The default permission and the permissions need the
        /// finished group, because each refers to it and reads its GroupName.
        /// </summary>
        public SecurityPermissionGroup CreateSecurityPermissionGroupDtoFrom(SecurityPermissionGroupEntity groupEntity,
            SecurityRole roleDto)
        {
            var securityPermissionGroupNameDto = this.groupNameFactory.CreateSecurityPermissionsGroupNameDto(groupEntity.GroupName);
            // When the entity has no default permission, the group activities fall back to an
            // empty list instead of failing here.
            var groupEntiyPermissionActivities = groupEntity.DefaultPermissions?.PermissionActivities ?? new List<SecurityActivityEntity>();
            var securityActivityDtos = this.CreateSecurityActivityDtosFrom(groupEntiyPermissionActivities, securityPermissionGroupNameDto);

            var permissionGroup = new SecurityPermissionGroup(securityPermissionGroupNameDto)
            {
                Id = groupEntity.Id,
                GroupActivities = securityActivityDtos,
                GroupName = securityPermissionGroupNameDto,
                ItemType = groupEntity.GroupName.PermissionGroupItemType.Id,
                Role = roleDto
            };

            var defaultPermission = this.CreateDefaultPermissionDtoFrom(permissionGroup, groupEntity.DefaultPermissions);
            permissionGroup.DefaultPermissions = defaultPermission;

            // Select is lazy, so the permissions are built only at ToList below, after
            // DefaultPermissions is assigned.
            var permissions = groupEntity.Permissions.Select(permissionEntity =>
                this.CreateSecurityPermissionDtoFrom(permissionGroup, permissionEntity));

            permissionGroup.GroupPermissions = permissions.ToList();
            return permissionGroup;
        }

        /// <summary>
        /// Builds one activity per name in the group name's GroupActivities, with no Id or granted
        /// flag copied from an entity.
        /// </summary>
        public IList<SecurityActivity> CreateSecurityActivityDtosFromGroupNameActivities(
            SecurityPermissionGroupName groupName)
        {
            return groupName.GroupActivities.Select(activityName => new SecurityActivity(activityName)).ToList();
        }

        private SecurityPermission CreateDefaultPermissionDtoFrom(SecurityPermissionGroup permissionGroup,
            SecurityDefaultPermissionEntity defaultPermission)
        {
            ValueGuard.ThrowIfNull(permissionGroup, nameof(permissionGroup));
            ValueGuard.ThrowIfNull(defaultPermission, nameof(defaultPermission));

            var entity = defaultPermission.Entity;
            var entityDto = new SecurityEntityDto(entity.Name,
                entity.Translation,
                entity.EntityType.Name,
                entity.Wall.Name,
                entity.Wall.Port,
                entity.Wall.Server.Name)
            {
                Id = entity.Id
            };

            return new SecurityPermission(entityDto)
            {
                Id = defaultPermission.Id,
                Group = permissionGroup,
                PermissionActivities = this.CreateSecurityActivityDtosFrom(defaultPermission.PermissionActivities,
                    permissionGroup.GroupName)
            };
        }

        /// <summary>
        /// Builds a group like CreateSecurityPermissionGroupDtoFrom, but without ItemType or a
        /// default permission, and it maps the permissions through CreatePermissionDtosByRoleFrom.
        /// </summary>
        private SecurityPermissionGroup CreateSecurityPermissionGroupDtoByRoleFrom(SecurityPermissionGroupEntity groupEntity, SecurityRole roleDto)
        {
            var securityPermissionGroupNameDto = this.groupNameFactory.CreateSecurityPermissionsGroupNameDto(groupEntity.GroupName);
            return new SecurityPermissionGroup(securityPermissionGroupNameDto)
            {
                Id = groupEntity.Id,
                GroupActivities = this.CreateSecurityActivityDtosFrom(groupEntity.DefaultPermissions.PermissionActivities, securityPermissionGroupNameDto),
                GroupPermissions = this.CreatePermissionDtosByRoleFrom(groupEntity.Permissions.ToList(), roleDto),
                Role = roleDto
            };
        }

        /// <summary>
        /// Builds one group DTO per distinct group entity, then links each permission to the first
        /// group DTO with the same Id. For example, permissions A and B in group 5 and C in group 7
        /// give two group DTOs, and A and B share the group-5 one.
        /// </summary>
        private IList<SecurityPermission> CreatePermissionDtosByRoleFrom(IList<SecurityPermissionEntity> permissionEntities, SecurityRole specificRole)
        {
            var groupEntities = permissionEntities.Select(p => p.Group).Distinct();
            var groupDtos = new List<SecurityPermissionGroup>();

            foreach (var groupEntity in groupEntities)
            {
                groupDtos.Add(CreateSecurityPermissionGroupDtoByRoleFrom(groupEntity, specificRole));
            }

            return permissionEntities
                .Select(permissionEntity =>
                {
                    var groupDto = groupDtos.First(groupDto => groupDto.Id == permissionEntity.Group.Id);
                    return CreateSecurityPermissionDtoFrom(groupDto, permissionEntity);
                })
                .ToList();
        }

        private SecurityActivity CreateSecurityActivityDto(SecurityActivityEntity activityEntity,
            SecurityPermissionGroupName groupNameDto)
        {
            // The activity-name DTO copies the name, Id and TranslationId and takes the group name
            // passed in; the activity keeps its own Id and PermissionGranted flag.
            return new SecurityActivity(new SecurityActivityName(activityEntity.ActivityName.Name)
            {
                Id = activityEntity.ActivityName.Id,
                TranslationId = activityEntity.ActivityName.TranslationId,
                PermissionGroup = groupNameDto
            })
            {
                Id = activityEntity.Id,
                PermissionGranted = activityEntity.PermissionGranted
            };
        }
    }
}
