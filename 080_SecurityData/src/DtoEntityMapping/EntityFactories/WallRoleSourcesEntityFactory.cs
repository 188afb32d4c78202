/*
 * Builds the entity that pairs a role with a wall from its DTO. The role comes from the shared
 * EntityFactory's role factory and the wall from its wall factory, both on the caller's session.
 */
using NHibernate;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class WallRoleSourcesEntityFactory
    {
        private readonly EntityFactory entityFactory;

        public WallRoleSourcesEntityFactory(EntityFactory entityFactory)
        {
            ValueGuard.ThrowIfNull(entityFactory, "entityFactory");
            this.entityFactory = entityFactory;
        }

        public SecurityWallRoleSourcesEntity CreateWallRoleSourcesEntityFrom(
            SecurityWallRoleSources wallRoleSourcesDto,
            ISession sessionArg)
        {
            SecurityRoleEntity roleEntity = entityFactory
                .RoleFactory.CreateSecurityRoleEntityUsing(wallRoleSourcesDto.Role, sessionArg);
            // The wall is rebuilt in full, including its server and its own roles, independently
            // of the role built above.
            SecurityWallEntity wallEntity = entityFactory
                .WallFactory.CreateSecurityWallEntityFrom(wallRoleSourcesDto.Wall, sessionArg);
            return new SecurityWallRoleSourcesEntity(roleEntity, wallEntity);
        }
    }
}
