/*
 * Maps SecurityPermissionEntity to the SecurityPermission table. DynamicInsert skips null columns
 * on insert, and DynamicUpdate writes only changed columns.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityPermissionMapping : ClassMap<SecurityPermissionEntity> {
        public SecurityPermissionMapping() {
            Table("SecurityPermission");
            DynamicInsert();
            DynamicUpdate();

            Id(permission => permission.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            // This reference has no cascade, so the group is not saved or deleted through the
            // permission.
            References(permissions => permissions.Group).Not.LazyLoad();
            HasMany(permissions => permissions.PermissionActivities).Cascade.All().Not.LazyLoad();

            // Saves and updates reach the entity, but deletes do not.
            References(permissions => permissions.Entity).Cascade.SaveUpdate().Not.LazyLoad().Not.Nullable();

        }
    }
}
