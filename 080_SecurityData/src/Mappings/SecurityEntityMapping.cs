/*
 * Maps SecurityEntity to the SecurityEntity table, with a HiLo-generated id, a required name and
 * translation, and eagerly loaded required references to a wall and an entity type.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityEntityMapping : ClassMap<SecurityEntity> {
        public SecurityEntityMapping() {
            Table("SecurityEntity");
            DynamicUpdate();

            Id(entity => entity.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);
            Map(entity => entity.Name).Not.Nullable();
            Map(entity => entity.Translation).Not.Nullable();

            // Index names the database index that schema generation creates on this foreign key
            // column.
            References(entity => entity.Wall).Index("SecurityWall").Not.LazyLoad().Not.Nullable();
            References(entity => entity.EntityType).Index("SecurityEntityType").Not.LazyLoad().Not.Nullable();

            // This is the only column in the mapping without Not.Nullable, so it may be null.
            Map(entity => entity.ProviderGroupName);
        }
    }
}
