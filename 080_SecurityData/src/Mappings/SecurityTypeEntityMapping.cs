/*
 * Maps security types to the SecurityEntityType table, with a hi/lo key and a required name.
 */
namespace Security.Data.Mappings
{
    #region Using Directives

    using Security.Data.Entities;

    using FluentNHibernate.Mapping;

    #endregion Using Directives

    /// <summary>
    /// SecurityTypeEntity mapping
    /// </summary>
    public class SecurityTypeEntityMapping : ClassMap<SecurityTypeEntity>
    {
        public SecurityTypeEntityMapping()
        {
            Table(@"SecurityEntityType");
            // Updates send only the columns that changed.
            DynamicUpdate();
            // The hi/lo generator hands out ids from reserved blocks, without a database round
            // trip per insert.
            Id(entity => entity.Id).Unique().GeneratedBy.HiLo("65535");
            Map(entity => entity.Name).Not.Nullable();
        }
    }
}
