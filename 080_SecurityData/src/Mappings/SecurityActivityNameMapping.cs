/*
 * Maps SecurityActivityNameEntity to the SecurityActivityName table, with a HiLo-generated id and
 * two required columns, Name and TranslationId; DynamicUpdate makes updates write only the columns
 * that changed.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityActivityNameMapping : ClassMap<SecurityActivityNameEntity> {
        public SecurityActivityNameMapping() {
            Table("SecurityActivityName");
            DynamicUpdate();

            Id(activityName => activityName.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            Map(activityName => activityName.Name).Not.Nullable();
            Map(activityName => activityName.TranslationId).Not.Nullable();
        }
    }
}
