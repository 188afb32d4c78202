/*
 * Maps a SecurityEntityDto to a SecurityEntity. The wall and the entity type are resolved from the
 * session by case-insensitive matches, and the Id and provider name are copied across. Either
 * lookup throws when nothing matches.
 */
using System.Linq;
using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class SecureEntityFactory
    {
        #region Base Methods

        public SecurityEntity CreateSecurityEntityFrom(SecurityEntityDto entityDto, ISession sessionArg)
        {
            ValueGuard.ThrowIfNull(entityDto, "entityDto");
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");

            var wallEntity = GetWallEntityBy(entityDto.WallName, entityDto.WallPortNumber, entityDto.ServerName, sessionArg);

            // Names are compared upper-cased, so an EntityType of "source" matches a stored
            // "Source". Two stored rows that differ only in case make SingleOrDefault throw.
            var entityType = sessionArg.Query<SecurityTypeEntity>()
                .SingleOrDefault(x => x.Name.ToUpper() == entityDto.EntityType.ToUpper());

            ValueGuard.ThrowIfNull(entityType, "entityType");

            // Name and Translation come from separate DTO fields here, whereas the provider and
            // source factories reuse the name for both.
            var securityEntity = new SecurityEntity(entityDto.Name, entityDto.Translation, entityType, wallEntity)
            {
                Id = entityDto.Id,
                ProviderGroupName = entityDto.ProviderName
            };

            return securityEntity;
        }

        #endregion

        #region Private Methods

        private SecurityWallEntity GetWallEntityBy(string wallName, string wallPortNumber, string serverName, ISession sessionArg)
        {
            ValueGuard.ThrowIfNull(wallName, "wallName");
            ValueGuard.ThrowIfNull(wallPortNumber, "wallPortNumber");
            ValueGuard.ThrowIfNull(serverName, "serverName");
            ValueGuard.ThrowIfNull(sessionArg, "sessionArg");

            // A wall is identified by name, port and server name together, each compared
            // upper-cased. For example, a wall "Main" on port "8080" of server "S1" matches
            // "main", "8080" and "s1".
            var wallEntity = sessionArg.Query<SecurityWallEntity>().SingleOrDefault(
                wall => wall.Name.ToUpper() == wallName.ToUpper()
                && wall.Port.ToUpper() == wallPortNumber.ToUpper()
                && wall.Server.Name.ToUpper() == serverName.ToUpper()
            );

            ValueGuard.ThrowIfNull(wallEntity, "wallEntity");

            return wallEntity;
        }


        #endregion
    }
}
