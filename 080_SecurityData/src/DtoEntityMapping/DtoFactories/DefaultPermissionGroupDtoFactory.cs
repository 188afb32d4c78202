/*
 * Builds a permission group DTO for one group name on a given wall, with its per-entity
 * permissions and a default permission. The group name DTO comes from the shared DtoFactory's
 * group name factory, and the activity list is derived from that name. The permission list is
 * loaded through the permissions factory with the caller's session. The default permission wraps a
 * new SecurityEntityDto of the default-permission type, placed on the same wall, port and server.
 */
using System.Collections.Generic;
using Security.Data.Entities;
using NHibernate;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    using SecurityInfrastructure.Entities;

    public class DefaultPermissionGroupDtoFactory 
    {
        private readonly DtoFactory dtoFactory;

        private readonly PermissionDtoFactory permissionsFactory;

        public DefaultPermissionGroupDtoFactory(DtoFactory dtoFactory)
        {
            ValueGuard.ThrowIfNull(dtoFactory, "dtoFactory");
            this.dtoFactory = dtoFactory;
            this.permissionsFactory = dtoFactory.PermissionsFactory;
        }

        public SecurityPermissionGroup CreateFromPermissionGroupNameEntityAndSecureEntities(SecurityPermissionGroupNameEntity groupNameEntity, SecurityWallEntity wall, ISession session)
        {
            ValueGuard.ThrowIfNull(groupNameEntity, "groupNameEntity");
            ValueGuard.ThrowIfNull(wall, "wall");
            ValueGuard.ThrowIfNull(session, "session");

            SecurityPermissionGroupName groupName = this.dtoFactory.GroupNameFactory.CreateSecurityPermissionsGroupNameDto(groupNameEntity);
            // ItemType takes the item type's Id, while the group name DTO built above stores the
            // item type's Name.
            var groupDto =
                new SecurityPermissionGroup(groupName)
                {
                    ItemType = groupNameEntity.PermissionGroupItemType.Id,
                    
                };
            groupDto.GroupActivities = this.dtoFactory.PermissionsFactory
               .CreateSecurityActivityDtosFromGroupNameActivities(groupName);

            // Needs GroupActivities already set on groupDto, since groupDto is handed to the
            // permissions factory here.
            IList<SecurityPermission> permissionDtos = permissionsFactory.CreateSecurityPermissionDtosFrom(groupDto, groupNameEntity.PermissionGroupItemType, wall, session);
            groupDto.GroupPermissions = permissionDtos;
            // The translation falls back to the group name when the group name has no
            // TranslationId, so a group named "Reports" with no translation gets "Reports" as both
            // name and translation.
            var defaultPermissionsDto = new SecurityEntityDto(
                groupDto.Name,
                groupDto.GroupName.TranslationId ?? groupDto.Name,
                SecurityEntityTypes.DefaultPermission,
                wall.Name,
                wall.Port,
                wall.Server.Name);

            // The default permission's activities are built again from the same group name rather
            // than taken from GroupActivities.
            IList<SecurityActivity> defaultPermissionActivities = this
                .dtoFactory.PermissionsFactory.CreateSecurityActivityDtosFromGroupNameActivities(groupName);


            // The default permission points back to the group DTO, and the group points to it
            // below, giving a two-way link.
            var defaultPermission = new SecurityPermission(defaultPermissionsDto)
                                               {
                                                   Group = groupDto,
                                                   PermissionActivities = defaultPermissionActivities,
                                               };


            groupDto.DefaultPermissions = defaultPermission;
           
            return groupDto;
        }
    }
}
