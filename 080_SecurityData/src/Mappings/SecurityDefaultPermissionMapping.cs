/*
 * Maps SecurityDefaultPermissionEntity to the SecurityDefaultPermission table. DynamicInsert
 * leaves null properties out of INSERT statements, and DynamicUpdate writes only changed columns.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityDefaultPermissionMapping : ClassMap<SecurityDefaultPermissionEntity> {
        public SecurityDefaultPermissionMapping() {
            Table("SecurityDefaultPermission");
            DynamicInsert();
            DynamicUpdate();

            Id(permission => permission.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            // Cascade.All passes saves, updates and deletes on this permission on to its group and
            // to each permission activity.
            References(permissions => permissions.Group).Cascade.All().Not.LazyLoad();
            HasMany(permissions => permissions.PermissionActivities).Cascade.All().Not.LazyLoad();
            
            // Cascade.SaveUpdate saves a new or changed entity with the permission, but deleting
            // the permission leaves the entity in place.
            References(permissions => permissions.Entity).Cascade.SaveUpdate().Not.LazyLoad().Not.Nullable();
        }
    }
}
