/*
 * Maps SecurityServerEntity to the SecurityServer table, with a required name and address and an
 * eagerly loaded, non-cascading collection of walls.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityServerMapping : ClassMap<SecurityServerEntity> {
        public SecurityServerMapping() {
            Table("SecurityServer");
            DynamicUpdate();

            Id(server => server.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            Map(server => server.Name).Not.Nullable();
            Map(server => server.Address).Not.Nullable();

            // Inverse makes the wall side own the foreign key; the key must not be null, is never
            // updated from here, and walls load in a separate select.
            HasMany(server => server.Walls).Cascade.None().Not.LazyLoad().Inverse().Not.KeyNullable().Not.KeyUpdate().Fetch.Select();
        }
    }
}
