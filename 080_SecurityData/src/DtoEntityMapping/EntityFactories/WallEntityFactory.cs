/*
 * Rebuilds a wall entity from its DTO. A fresh server entity is created through
 * ServerEntityFactory, and a role entity is added for each DTO role through RoleEntityFactory,
 * both with the given session.
 */
using NHibernate;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class WallEntityFactory
    {
        private readonly RoleEntityFactory roleEntityFactory;

        private readonly ServerEntityFactory serverEntityFactory;

        public WallEntityFactory(RoleEntityFactory roleEntityFactory, ServerEntityFactory serverEntityFactory)
        {
            ValueGuard.ThrowIfNull(roleEntityFactory, "roleEntityFactory");
            ValueGuard.ThrowIfNull(serverEntityFactory, "serverEntityFactory");

            this.roleEntityFactory = roleEntityFactory;
            this.serverEntityFactory = serverEntityFactory;
        }

        public SecurityWallEntity CreateSecurityWallEntityFrom(SecurityWall securityWall, ISession sessionArg)
        {
            var securityWallEntity = new SecurityWallEntity(securityWall.Name, securityWall.Port)
            {
                Id = securityWall.Id,
                Server = serverEntityFactory.CreateSecurityServerEntityFrom(securityWall.Server, sessionArg)
            };

            // Each DTO role is turned into an entity and added through AddRole, in the DTO's
            // order.
            foreach (SecurityRole role in securityWall.Roles)
            {
                securityWallEntity.AddRole(roleEntityFactory.CreateSecurityRoleEntityUsing(role, sessionArg));
            }

            return securityWallEntity;
        }
    }
}
