/*
 * Maps a security entity into a flat SecurityEntityDto. It copies the name, translation, type
 * name, id and provider group name, plus the name, port and server name of its wall.
 */
using Security.Data.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    using SecurityInfrastructure.Entities;

    public class SecureEntityDtoFactory
    {
        public SecurityEntityDto CreateSecureEntityDtoFrom(SecurityEntity entity)
        {
            ValueGuard.ThrowIfNull(entity, "entity");
            // EntityType, Wall and Wall.Server are all dereferenced, so each must be set on the
            // entity.
            return new SecurityEntityDto(
                entity.Name,
                entity.Translation,
                entity.EntityType.Name,
                entity.Wall.Name,
                entity.Wall.Port,
                entity.Wall.Server.Name)
                {
                    Id = entity.Id,
                    ProviderName = entity.ProviderGroupName,
                };
        }
    }
}
