/*
 * Rebuilds a server entity and its walls from DTOs. The role entities referenced by all walls are
 * loaded with one session query, and each wall receives only the loaded roles its DTO lists. Walls
 * point back to the server entity and hold their roles in a set.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class ServerEntityFactory
    {
        public SecurityServerEntity CreateSecurityServerEntityFrom(SecurityServer server, ISession sessionArg)
        {
            var securityServerEntity = new SecurityServerEntity(server.Name, server.Address) { Id = server.Id };
            securityServerEntity.Walls = this.CreateSecurityWallEntitiesFrom(securityServerEntity, sessionArg, server.Walls);
            return securityServerEntity;
        }

        public List<SecurityWallEntity> CreateSecurityWallEntitiesFrom(
            SecurityServerEntity serverEntity,
            ISession sessionArg,
            IList<SecurityWall> serverWalls)
        {
            // Distinct ids across walls keep the IN list short when walls share roles; walls with
            // roles {1,2} and {2,3} query ids 1, 2 and 3.
            var roleIds = serverWalls.SelectMany(wall => wall.Roles).Select(role => role.Id).Distinct().ToList();
            // Role ids missing from the database are absent from the result, so a wall can end up
            // with fewer roles than its DTO lists.
            IList<SecurityRoleEntity> roles = sessionArg.QueryOver<SecurityRoleEntity>()
                .WhereRestrictionOn(role => role.Id)
                .IsIn(roleIds).List();

            var walls = new List<SecurityWallEntity>();
            foreach (SecurityWall wall in serverWalls)
            {
                // The filter keeps loaded roles whose id appears in this wall's DTO roles, so in
                // the example above the second wall receives roles 2 and 3.
                var securityWallEntity = this.CreateSecurityWallEntityFrom(
                    wall,
                    serverEntity,
                    roles.Where(role => wall.Roles.Any(wallRole => wallRole.Id == role.Id)).ToList());
                walls.Add(securityWallEntity);
            }

            return walls;
        }

        public SecurityWallEntity CreateSecurityWallEntityFrom(
            SecurityWall wallDto,
            SecurityServerEntity serverEntity,
            IEnumerable<SecurityRoleEntity> roles)
        {
            ValueGuard.ThrowIfNull(wallDto, "wallDto");
            ValueGuard.ThrowIfNull(serverEntity, "serverEntity");
            ValueGuard.ThrowIfNull(roles, "roles");

            var wall = new SecurityWallEntity(wallDto.Name, wallDto.Port)
            {
                Id = wallDto.Id,
                Server = serverEntity,
                Roles = new HashSet<SecurityRoleEntity>(roles)
            };
            return wall;
        }
    }
}
