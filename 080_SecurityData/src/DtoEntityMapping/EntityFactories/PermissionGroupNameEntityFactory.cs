/*
 * Turns permission-group-name data into SecurityPermissionGroupNameEntity objects. The input is
 * either a name, a type entity and a list of activities, or a DTO resolved against an NHibernate
 * session. Both paths share one private helper, which copies each activity name's Id, Name and
 * TranslationId into a new activity-name entity and collects them in a set. The DTO path first
 * checks the item type against the public string properties of SecurityEntityTypes, then loads the
 * matching type entity from the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class PermissionGroupNameEntityFactory
    {
        #region Fields 

        private static readonly string InvalidEntityTypeExceptionString = "Invalid entity type:";

        #endregion

        #region Base Methods

        public SecurityPermissionGroupNameEntity CreatePermissionGroupNameEntityUsing(string groupName,SecurityTypeEntity entityType,IList<SecurityActivity> activities)
        {
            ValueGuard.ThrowIfNullOrEmpty(groupName, "groupName");
            ValueGuard.ThrowIfNull(entityType, "entityType");
            ValueGuard.ThrowIfNull(activities, "activities");

            // This is a deferred projection, enumerated once inside the helper, so an empty
            // activities list yields an empty GroupActivities set.
            var activityNames = activities.Select(activity => activity.ActivityName);

            return new SecurityPermissionGroupNameEntity(groupName)
                {
                    GroupActivities = CreateActivityNameEntitiesFrom(activityNames),
                    PermissionGroupItemType = entityType
                };
        }

        public SecurityPermissionGroupNameEntity CreatePermissionGroupNameEntityUsing(SecurityPermissionGroupName groupNameDto, ISession session)
        {
            ValueGuard.ThrowIfNull(groupNameDto, "groupNameDto");
            ValueGuard.ThrowIfNull(session, "session");

            // Reflection check: ItemType must name a public property of type string on
            // SecurityEntityTypes, matched case-sensitively. This rejects an unknown type string
            // before any database query runs.
            if (typeof(SecurityEntityTypes).GetProperty(groupNameDto.ItemType, typeof(string)) == null)
                throw new ArgumentException(InvalidEntityTypeExceptionString + " " + groupNameDto.ItemType);

            // SingleOrDefault returns null when no type row has this name, and the guard below
            // turns that null into an exception.
            var entityType = session.QueryOver<SecurityTypeEntity>()
                .Where(typeEntity => typeEntity.Name == groupNameDto.ItemType)
                .SingleOrDefault();

            ValueGuard.ThrowIfNull(entityType, "entityType");

            var groupName = new SecurityPermissionGroupNameEntity(groupNameDto.Name)
                {
                    Id = groupNameDto.Id,
                    PermissionGroupItemType = entityType,
                    TranslationId = groupNameDto.TranslationId
                };

            var activityEntities = CreateActivityNameEntitiesFrom(groupNameDto.GroupActivities);

            groupName.GroupActivities = activityEntities;

            return groupName;
        }

        #endregion

        #region Private Methods

        private ISet<SecurityActivityNameEntity> CreateActivityNameEntitiesFrom(IEnumerable<SecurityActivityName> activityNames)
        {
            // Entries that the activity-name entity's own Equals and GetHashCode treat as equal
            // collapse into one member of this set.
            var activityNameEntities = new HashSet<SecurityActivityNameEntity>();
            foreach (var activityName in activityNames)
            {
                var activityEntity = new SecurityActivityNameEntity(activityName.Name)
                    {
                        Id = activityName.Id,
                        TranslationId = activityName.TranslationId,
                    };
                activityNameEntities.Add(activityEntity);
            }
            return activityNameEntities;
        }

        #endregion 
    }
}
