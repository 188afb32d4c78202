/*
 * Converts permission group, permission and activity DTOs back into NHibernate entities. Existing
 * groups resolve their group name through the role loaded from the session. New groups look up
 * their group name and default-permission security entity by query, creating and flushing that
 * security entity when none exists on the role's wall. Permissions load their secured entity by
 * id, and activity entities are rebuilt from DTO ids and names. Each permission entity is then
 * attached to its group through SetGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;
using Security.Data.Repositories;
using SecurityInfrastructure.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class PermissionsEntityFactory
    {
        /// <summary>
        /// Used only to fetch the default-permission entity type when a new group is created.
        /// </summary>
        private readonly IQuerySecurityEntityTypeByName querySecurityEntityTypeByName;

        public PermissionsEntityFactory(IQuerySecurityEntityTypeByName querySecurityEntityTypeByName)
        {
            ValueGuard.ThrowIfNull(querySecurityEntityTypeByName, "querySecurityEntityTypeByName");
            this.querySecurityEntityTypeByName = querySecurityEntityTypeByName;
        }

        public SecurityPermissionGroupEntity CreateSecurityPermissionGroupEntityFrom(
            SecurityPermissionGroup groupDto,
            ISession session)
        {
            // session.Get returns null for an unknown id, which makes the PermissionGroups access
            // on the next line throw.
            var roleEntity = session.Get<SecurityRoleEntity>(groupDto.Role.Id);
            // Single throws if the role has no group, or more than one, that matches both the name
            // and the item type id, so that pair must be unique per role.
            var groupEntity = new SecurityPermissionGroupEntity(
                roleEntity.PermissionGroups
                    .Where(permissionGroup => permissionGroup.GroupName.Name == groupDto.Name)
                    .Where(permissionGroup => permissionGroup.GroupName.PermissionGroupItemType.Id == groupDto.ItemType)
                    .Select(permissionGroup => permissionGroup.GroupName).Single(),
                roleEntity) { Id = groupDto.Id };

            // ToList builds every permission entity before any is attached to the group.
            var groupPermissions = this.CreateSecurityPermissionEntitiesFrom(groupDto.GroupPermissions, groupEntity, session).ToList();
            this.AddPermissionsToGroup(groupPermissions, groupEntity);
            return groupEntity;
        }

        public SecurityPermissionGroupEntity CreateNewSecurityPermissionGroupEntityFrom(
            SecurityPermissionGroup groupDto,
            SecurityRoleEntity roleEntity,
            ISession session)
        {
            ValueGuard.ThrowIfNull(session, "session");
            // The match is by name only, not item type; SingleOrDefault yields null when nothing
            // matches and throws when several names match.
            var groupNameEntity =
                session.Query<SecurityPermissionGroupNameEntity>()
                    .SingleOrDefault(groupName => groupName.Name == groupDto.GroupName.Name);

            var groupEntity = new SecurityPermissionGroupEntity(groupNameEntity, roleEntity) { Id = groupDto.Id };

            var entityType = this.querySecurityEntityTypeByName.Get(SecurityEntityTypes.DefaultPermission, session);
            // Requires the wall name, port, server name and server address to equal the role's
            // wall, and compares entity names without regard to case through ToUpper.
            var defaultPermissionInstance = session.Query<SecurityEntity>()
                .SingleOrDefault(e => 
                    e.Wall.Name == roleEntity.Wall.Name &&
                    e.Wall.Port == roleEntity.Wall.Port &&
                    e.Wall.Server.Name == roleEntity.Wall.Server.Name &&
                    e.Wall.Server.Address == roleEntity.Wall.Server.Address &&
                    e.Name.ToUpper() == groupEntity.GroupName.Name.ToUpper() && 
                    e.EntityType.Id == entityType.Value.Id);
            if (defaultPermissionInstance == null)
            {
                // Created with the group DTO's name, translation fallback and the
                // default-permission type on the role's wall.
                defaultPermissionInstance =
                    new SecurityEntity(
                        groupDto.Name,
                        groupDto.GroupName.TranslationId ?? groupDto.Name,
                        entityType.Value,
                        roleEntity.Wall);

                // Flushing writes the new row before CreateGroupDefaultPermissionEntityFrom
                // queries for it.
                session.Save(defaultPermissionInstance);
                session.Flush();
            }

            // Must follow the block above, because the lookup inside expects the
            // default-permission security entity to exist.
            SecurityDefaultPermissionEntity defaultPermission = this.CreateGroupDefaultPermissionEntityFrom(
                groupDto.DefaultPermissions,
                groupEntity,
                session);
            groupEntity.DefaultPermissions = defaultPermission;
            IList<SecurityPermissionEntity> groupPermissions = this.CreateSecurityPermissionEntitiesFrom(groupDto.GroupPermissions, groupEntity, session)
                .ToList();
            this.AddPermissionsToGroup(groupPermissions, groupEntity);
            return groupEntity;
        }

        public SecurityPermissionEntity CreateSecurityPermissionEntityFrom(
            SecurityPermission permissionDto,
            SecurityPermissionGroupEntity groupEntity,
            ISession session)
        {
            ValueGuard.ThrowIfNull(session, "session");
            
            // Get returns null for an unknown DtoEntity id, and that null is what the constructor
            // receives as the secured entity.
            return new SecurityPermissionEntity(
                    session.Get<SecurityEntity>(permissionDto.DtoEntity.Id),
                    groupEntity)
                   {
                       Id = permissionDto.Id,
                       PermissionActivities =
                           this.CreateActivityEntitiesFrom(permissionDto.PermissionActivities)
                   };
        }

        /// <summary>
        /// Calls CreateSecurityPermissionEntityFrom once per DTO, in order; an empty list gives an
        /// empty result.
        /// </summary>
        private IEnumerable<SecurityPermissionEntity> CreateSecurityPermissionEntitiesFrom(
            IList<SecurityPermission> permissionDtos,
            SecurityPermissionGroupEntity groupEntity,
            ISession session)
        {
            var permissions = new List<SecurityPermissionEntity>();

            foreach (SecurityPermission permissionDto in permissionDtos)
            {
                SecurityPermissionEntity permissionEntity = this.CreateSecurityPermissionEntityFrom(
                    permissionDto,
                    groupEntity,
                    session);
                permissions.Add(permissionEntity);
            }

            return permissions;
        }

        private SecurityDefaultPermissionEntity CreateGroupDefaultPermissionEntityFrom(
            SecurityPermission defaultPermissionsDto,
            SecurityPermissionGroupEntity groupEntity,
            ISession session)
        {
            ValueGuard.ThrowIfNull(session, "session");
            ValueGuard.ThrowIfNull(groupEntity, "groupEntity");
            ValueGuard.ThrowIfNull(session, "session");
            var wallEntity = groupEntity.Role.Wall;
            // Matches the name exactly, the wall by name, port and server address, and the
            // default-permission type name; SingleOrDefault gives null when nothing matches and
            // throws on several.
            var defaultPermission = new SecurityDefaultPermissionEntity(
                session.Query<SecurityEntity>().SingleOrDefault(entity =>
                    entity.Name == groupEntity.GroupName.Name &&
                    entity.Wall.Name == wallEntity.Name &&
                    entity.Wall.Port == wallEntity.Port &&
                    entity.Wall.Server.Address == wallEntity.Server.Address &&
                    entity.EntityType.Name == SecurityEntityTypes.DefaultPermission),
                groupEntity)
                                                   {
                                                       Id = defaultPermissionsDto.Id,
                                                       PermissionActivities =
                                                           this.CreateActivityEntitiesFrom(
                                                               defaultPermissionsDto.PermissionActivities)
                                                   };
            defaultPermission.SetGroup(groupEntity);
           
            return defaultPermission;
        }

        /// <summary>
        /// Maps each activity DTO in order, and ToList builds them all at once.
        /// </summary>
        private List<SecurityActivityEntity> CreateActivityEntitiesFrom(IList<SecurityActivity> activityDtos)
        {
            return activityDtos.Select(this.CreateSecurityActivityEntityFrom).ToList();
        }

        private SecurityActivityEntity CreateSecurityActivityEntityFrom(SecurityActivity activityDto)
        {
            // The activity name entity is made new from the DTO's name and id rather than loaded
            // from the session.
            return new SecurityActivityEntity(new SecurityActivityNameEntity(activityDto.ActivityName.Name)
                                              {
                                                  Id = activityDto.ActivityName.Id,
                                              })
                {
                    Id = activityDto.Id,
                    PermissionGranted = activityDto.PermissionGranted
                };
        }

        /// <summary>
        /// Runs after all permission entities exist; an empty sequence leaves the group unchanged.
        /// </summary>
        private void AddPermissionsToGroup(
            IEnumerable<SecurityPermissionEntity> groupPermissions,
            SecurityPermissionGroupEntity groupEntity)
        {
            foreach (SecurityPermissionEntity permission in groupPermissions)
            {
                permission.SetGroup(groupEntity);
            }
        }
    }
}
