/*
 * Builds a user's wall-roles entity from its DTO. The wall is rebuilt through WallEntityFactory,
 * and each role listed on the DTO is created through RoleEntityFactory and added with AddWallRole.
 * Both factories share the caller's session.
 */
namespace Security.Data.DtoEntityMapping.EntityFactories
{
    using Security.Data.Entities;
    using SecurityInfrastructure.Entities;
    using NHibernate;

    using ValueGuard = Core.Utility.ValueGuard;

    public class WallRolesFactory
    {
        private readonly WallEntityFactory wallEntityFactory;

        private readonly RoleEntityFactory roleEntityFactory;

        public WallRolesFactory(WallEntityFactory wallEntityFactory, RoleEntityFactory roleEntityFactory)
        {
            ValueGuard.ThrowIfNull(wallEntityFactory, "wallEntityFactory");
            ValueGuard.ThrowIfNull(roleEntityFactory, "roleEntityFactory");

            this.wallEntityFactory = wallEntityFactory;
            this.roleEntityFactory = roleEntityFactory;
        }

        public SecurityUserWallRolesEntity CreateSecurityWallRoleFrom(SecurityUserWallRole wallRoles, ISession session)
        {
            // The DTO id is copied over, and the wall arrives with its own server and roles from
            // WallEntityFactory, apart from the roles added below.
            var securityUserWallRolesEntity = new SecurityUserWallRolesEntity
                                                  {
                                                       Id = wallRoles.Id,
                                                       Wall = this.wallEntityFactory.CreateSecurityWallEntityFrom(wallRoles.Wall, session)
                                                  };

            // These are the user's roles on the wall, added one by one and kept apart from the
            // wall entity's own role set.
            foreach (SecurityRole role in wallRoles.Roles)
            {
                securityUserWallRolesEntity.AddWallRole(this.roleEntityFactory.CreateSecurityRoleEntityUsing(role, session));
            }

            return securityUserWallRolesEntity;
        }
    }
}
