/*
 * Maps users to the SecurityUser table, with a required name and UPN and an eagerly loaded
 * many-to-many link to roles.
 */
namespace Security.Data.Mappings
{
    #region Using Directives

    using Security.Data.Entities;

    using FluentNHibernate.Mapping;

    #endregion Using Directives

    /// <summary>
    /// User mapping.
    /// </summary>
    public class SecurityUserMapping : ClassMap<SecurityUserEntity>
    {
        public SecurityUserMapping()
        {
            Table(@"SecurityUser");
            DynamicUpdate();
            Id(user => user.Id).Unique().GeneratedBy.HiLo("65535");
            Map(user => user.Name).Not.Nullable();
            Map(user => user.Guid);
            Map(user => user.Upn).Not.Nullable();
            Map(user => user.Email);
            // Because of Inverse, the role side writes the UserRoles rows, so a role added only to
            // the user's collection is not saved. Roles load with the user through one join.
            HasManyToMany(user => user.Roles)
                .Table("UserRoles")
                .Inverse()
                .Fetch.Join()
                .Not.LazyLoad();
            Map(user => user.IsSoftDeleted);
        }
    }
}
