/*
 * Maps walls to SecurityWall and loads each wall's roles and server eagerly.
 */
namespace Security.Data.Mappings
{
    #region Using Directives

    using Security.Data.Entities;

    using FluentNHibernate.Mapping;

    #endregion Using Directives

    /// <summary>
    /// Wall mapping
    /// </summary>
    public class SecurityWallMapping : ClassMap<SecurityWallEntity>
    {
        public SecurityWallMapping()
        {
            Table(@"SecurityWall");
            DynamicUpdate();
            Id(wall => wall.Id).Unique().GeneratedBy.HiLo("65535");
            Map(wall => wall.Name).Not.Nullable();
            Map(wall => wall.Port).Not.Nullable();
            // Inverse leaves the foreign key to the role side. Saving or updating a wall cascades
            // to its roles, but deleting a wall does not.
            HasMany(wall => wall.Roles)
                .Inverse()
                .Not.LazyLoad()
                .Cascade.SaveUpdate();
            // With no cascade, the server must already be saved before a wall that refers to it is
            // saved.
            References(wall => wall.Server)
                .Not.LazyLoad()
                .Cascade.None()
                .Fetch.Join();
        }
    }
}
