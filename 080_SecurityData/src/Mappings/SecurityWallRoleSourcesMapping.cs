/*
 * Maps the role and wall pair to SecurityWallRoleSources, with the role loaded eagerly and the
 * wall as a lazy proxy.
 */
namespace Security.Data.Mappings
{
    #region Using Directives

    using Security.Data.Entities;

    using FluentNHibernate.Mapping;

    #endregion Using Directives

    /// <summary>
    /// SecurityWallRoleSourcesEntity mapping
    /// </summary>
    public class SecurityWallRoleSourcesMapping : ClassMap<SecurityWallRoleSourcesEntity>
    {
        public SecurityWallRoleSourcesMapping()
        {
            Table(@"SecurityWallRoleSources");
            DynamicUpdate();
            Id(source => source.Id).Unique().GeneratedBy.HiLo("65535");
            // Cascade.All passes saves, updates and deletes of this row on to the referenced role
            // and wall.
            References(sources => sources.Role)
                .Cascade.All()
                .Not.LazyLoad();
            References(sources => sources.Wall)
                .Cascade.All()
                .LazyLoad();
        }
    }
}
