/*
 * Maps SecurityRoleEntity to the SecurityRole table, with required name and description columns
 * and eager loading for everything except users.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityRoleMapping : ClassMap<SecurityRoleEntity> {
        public SecurityRoleMapping() {
            Table("SecurityRole");
            DynamicInsert();
            DynamicUpdate();

            Id(role => role.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            Map(role => role.Name).Not.Nullable();
            Map(role => role.IsAdministrator);
            Map(role => role.Description).Not.Nullable();

            References(role => role.Group).Cascade.SaveUpdate().Not.LazyLoad();

            HasMany(role => role.PermissionGroups).Cascade.All().Not.LazyLoad();
            // Users are stored through the UserRoles join table and load lazily, so reading them
            // after the session has closed raises NHibernate's lazy-initialisation error.
            HasManyToMany(role => role.Users).Table("UserRoles").Cascade.None().LazyLoad();

            // Cascade.All carries saves, updates and deletes of the role on to its wall.
            References(role => role.Wall).Cascade.All().Not.LazyLoad().Not.Nullable();
            // Component stores the audit fields as columns of the SecurityRole table itself, not
            // in a separate table.
            Component(role => role.AuditData);
        }
    }
}
