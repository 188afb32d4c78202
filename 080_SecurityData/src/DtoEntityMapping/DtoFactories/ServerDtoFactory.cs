/*
 * Builds linked server, wall and role DTOs: a server holds its walls, each wall refers back to its
 * server, and each role on a wall is built against that wall DTO. CreateWallDtosFrom shares one
 * server DTO among walls of the same server, while CreateWallDtoFrom builds a new server for each
 * call. Roles made here carry users and group but no permissions.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using SecurityInfrastructure.Entities;
using Security.Data.Entities;
namespace Security.Data.DtoEntityMapping.DtoFactories
{
    public class ServerDtoFactory
    {
        public SecurityServer CreateSecurityServerDtoFrom(SecurityServerEntity serverEntity)
        {
            var server = new SecurityServer(serverEntity.Name, serverEntity.Address)
            {
                Id = serverEntity.Id
            };

            // Walls are built after the server DTO exists so each wall can reference it.
            server.Walls = this.CreateSecurityWallDtosFrom(server, serverEntity.Walls);

            return server;
        }

        public IList<SecurityWall> CreateSecurityWallDtosFrom(SecurityServer serverDto,
            IEnumerable<SecurityWallEntity> serverEntityWalls)
        {
            return serverEntityWalls
                .Select(wallEntity => this.CreateSecurityWallDtoFrom(serverDto, wallEntity))
                .ToList();
        }

        public IList<SecurityWall> CreateWallDtosFrom(IEnumerable<SecurityWallEntity> wallEntities)
        {
            // One server DTO is built per distinct server, then each wall finds its server by Id.
            // Each server DTO already holds its own wall DTOs from CreateSecurityServerDtoFrom,
            // separate from the wall DTOs returned here.
            var serverEntities = wallEntities.Select(wall => wall.Server).Distinct();
            var serverDtos = serverEntities.Select(CreateSecurityServerDtoFrom).ToList();
            return wallEntities
                    .Select(wallEntity =>
                    {
                        var serverDto = serverDtos.First(server => server.Id == wallEntity.Server.Id);
                        return CreateSecurityWallDtoFrom(serverDto, wallEntity);
                    })
                    .ToList();
        }

        public SecurityWall CreateWallDtoFrom(SecurityWallEntity wallEntity)
        {
            // Builds the wall's entire server, including all its walls, just to attach it to this
            // one wall.
            var serverDto = this.CreateSecurityServerDtoFrom(wallEntity.Server);
            return this.CreateSecurityWallDtoFrom(serverDto, wallEntity);
        }

        public SecurityWall CreateSecurityWallDtoFrom(SecurityServer serverDto, SecurityWallEntity wallEntity)
        {
            ValueGuard.ThrowIfNull(serverDto, nameof(serverDto));
            ValueGuard.ThrowIfNull(wallEntity, nameof(wallEntity));

            var wallDto = new SecurityWall(wallEntity.Name, wallEntity.Port)
            {
                Id = wallEntity.Id,
                Server = serverDto
            };

            // Each role is built against wallDto, giving users their Ids and copying the role
            // group when there is one.
            foreach (var roleEntity in wallEntity.Roles)
            {
                this.CreateSecurityRoleFrom(roleEntity, wallDto);
            }

            return wallDto;
        }

        public IEnumerable<SecurityServer> CreateSecurityServerDtosFrom(IEnumerable<SecurityServerEntity> serverEntities)
        {
            return serverEntities.Select(this.CreateSecurityServerDtoFrom).ToList();
        }

        private SecurityRole CreateSecurityRoleFrom(SecurityRoleEntity roleEntity, SecurityWall securityWall)
        {
            var role = roleEntity.IsAdministrator
                ? new SecurityAdministratorRole(roleEntity.Name, roleEntity.Description, securityWall)
                : new SecurityRole(roleEntity.Name, roleEntity.Description, securityWall);
            role.Id = roleEntity.Id;
            // Users are copied directly with their Id, not through the user factory.
            role.Users = roleEntity.Users.Select(user => new SecurityUser(user.Name, user.Guid, user.Upn, user.Email) { Id = user.Id }).ToList();

            if (roleEntity.Group != null)
            {
                role.Group = new SecurityRoleGroup(roleEntity.Group.Name) { Id = roleEntity.Group.Id };
            }

            return role;
        }

        private SecurityRole CreateSecurityRoleFrom(SecurityRoleEntity roleEntity)
        {
            // Resolves the wall through CreateWallDtoFrom, which builds a new server graph, before
            // building the role.
            var securityWallDto = this.CreateWallDtoFrom(roleEntity.Wall);
            return this.CreateSecurityRoleFrom(roleEntity, securityWallDto);
        }
    }
}
