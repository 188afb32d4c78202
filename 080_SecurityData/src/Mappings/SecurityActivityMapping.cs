/*
 * Maps SecurityActivityEntity to the SecurityActivity table with a HiLo-generated id, an eagerly
 * loaded required reference to its activity name and a required PermissionGranted flag.
 */
using FluentNHibernate.Mapping;
using Security.Data.Entities;

namespace Security.Data.Mappings {
    public class SecurityActivityMapping : ClassMap<SecurityActivityEntity> {
        public SecurityActivityMapping() {
            Table("SecurityActivity");
            DynamicUpdate();

            Id(permission => permission.Id).Unique().GeneratedBy.HiLo(Consts.SecurityDatabase.HighLowMaxValue);

            // Not.LazyLoad fetches the activity name along with the activity, so it stays usable
            // after the session is closed.
            References(permission => permission.ActivityName).Not.LazyLoad().Not.Nullable();
            Map(permission => permission.PermissionGranted).Not.Nullable();
        }
    }
}
