/*
 * Internal mapping of SecurityPermissionGroupNameEntity to the SecurityPermissionGroupNames table,
 * with a required name and a required, eagerly loaded item type.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    internal class SecurityPermissionGroupNameMapping : ClassMap<SecurityPermissionGroupNameEntity> {
        public SecurityPermissionGroupNameMapping() {
            Table("SecurityPermissionGroupNames");
            DynamicUpdate();

            Id(group => group.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);
            Map(group => group.Name).Not.Nullable();

            // SaveUpdate persists new or changed group activities with the group, but deleting the
            // group does not delete them.
            HasMany(group => group.GroupActivities).Cascade.SaveUpdate().Not.LazyLoad();
            References(group => group.PermissionGroupItemType).Not.LazyLoad().Not.Nullable();
        }
    }
}
