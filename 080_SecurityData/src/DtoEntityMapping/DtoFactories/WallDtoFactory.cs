/*
 * Makes a bare SecurityWall from a wall entity's name and port, leaving Id, Server and roles
 * unset.
 */
using Core.Utility;
using SecurityInfrastructure.Entities;
using Security.Data.Entities;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    public class WallDtoFactory
    {
        public SecurityWall CreateWallFrom(SecurityWallEntity wallEntity)
        {
            ValueGuard.ThrowIfNull(wallEntity, nameof(wallEntity));

            return new SecurityWall(wallEntity.Name, wallEntity.Port);
        }
    }
}
