/*
 * Maps SecurityPermissionGroupEntity to the SecurityRolePermissionGroup table, whose name differs
 * from the class name, and loads all of its references and permissions eagerly.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityPermissionGroupMapping : ClassMap<SecurityPermissionGroupEntity> {
        public SecurityPermissionGroupMapping() {
            Table("SecurityRolePermissionGroup");
            DynamicUpdate();

            Id(permissionGroup => permissionGroup.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            // Cascade.None means the group name and the role are neither saved nor deleted with
            // the group, so they must already be persisted.
            References(permissionGroup => permissionGroup.GroupName).Cascade.None().Not.LazyLoad();
            References(permissionGroup => permissionGroup.Role).Cascade.None().Not.LazyLoad();
            // Cascade.All saves, updates and deletes the default permissions and the child
            // permissions together with the group.
            References(permissionGroup => permissionGroup.DefaultPermissions).Cascade.All().Not.LazyLoad();

            HasMany(permissionGroup => permissionGroup.Permissions).Cascade.All().Not.LazyLoad();
        }
    }
}
