/*
 * Maps SecurityRoleGroupEntity to the SecurityRoleGroup table, with an optional name and eagerly
 * loaded roles that are never cascaded.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityRoleGroupMapping : ClassMap<SecurityRoleGroupEntity> {
        public SecurityRoleGroupMapping() {
            Table("SecurityRoleGroup");
            DynamicUpdate();

            Id(category => category.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            Map(category => category.Name);

            // Saving or deleting a role group leaves its roles untouched.
            HasMany(category => category.Roles).Cascade.None().Not.LazyLoad();
        }
    }
}
