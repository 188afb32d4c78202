/*
 * Converts permission group name entities into DTOs, copying id, name and item type name. Each
 * group activity entity becomes an activity name DTO that refers back to its owning group name
 * DTO. The collection method maps lazily, so each entity is converted only when the result is
 * enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Security.Data.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    using SecurityInfrastructure.Entities;

    public class PermissionsGroupNameDtoFactory
    {
        public IEnumerable<SecurityPermissionGroupName> CreateSecurityPermissionGroupNameDtos(
            IEnumerable<SecurityPermissionGroupNameEntity> groupNameEntities)
        {
            // Select checks for a null sequence at once, but the per-item null guard only fires
            // during enumeration, and each enumeration builds fresh DTOs.
            return groupNameEntities.Select(this.CreateSecurityPermissionsGroupNameDto);
        }

        public SecurityPermissionGroupName CreateSecurityPermissionsGroupNameDto(
            SecurityPermissionGroupNameEntity groupNameEntity)
        {
            ValueGuard.ThrowIfNull(groupNameEntity, "groupNameEntity");
            SecurityPermissionGroupName permissionGroupNameDto =
                new SecurityPermissionGroupName(groupNameEntity.Name)
                                              {
                                                  Id = groupNameEntity.Id,
                                                  ItemType = groupNameEntity.PermissionGroupItemType.Name,
                                              };

            // The group DTO is passed in so each activity name can point back to it.
            IEnumerable<SecurityActivityName> activities =
                this.CreateActivityNamesFrom(groupNameEntity.GroupActivities, permissionGroupNameDto);

            permissionGroupNameDto.GroupActivities = activities.ToList();
            return permissionGroupNameDto;
        }

        public IEnumerable<SecurityActivityName> CreateActivityNamesFrom(
            IEnumerable<SecurityActivityNameEntity> groupActivities,
            SecurityPermissionGroupName groupNameDto)
        {
            // Builds the list eagerly; a null groupActivities throws when the foreach starts, and
            // an empty one gives an empty list.
            var activities = new List<SecurityActivityName>();
            foreach (SecurityActivityNameEntity activityNameEntity in groupActivities)
            {
                // Id, name and TranslationId are copied as they are, with no null checks on the
                // activity entity.
                var securityActivityName = new SecurityActivityName(activityNameEntity.Name)
                                           {
                                               Id = activityNameEntity.Id,
                                               PermissionGroup = groupNameDto,
                                               TranslationId = activityNameEntity.TranslationId
                                           };
                activities.Add(securityActivityName);
            }

            return activities;
        }
    }
}
