/*
 * Turns a security entity of the provider type into a provider group DTO whose wall is built by
 * the shared factory's wall factory. It also implements the generic entity-to-DTO interface, which
 * checks the same type before delegating.
 */
using System;
using Security.Data.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    using SecurityInfrastructure.Entities;

    public class ProviderGroupDtoFactory : ICreateDtoFromEntity
    {
        private readonly DtoFactory dtoFactory;

        public ProviderGroupDtoFactory(DtoFactory dtoFactory)
        {
            ValueGuard.ThrowIfNull(dtoFactory, "dtoFactory");
            this.dtoFactory = dtoFactory;
        }

        public SecurityProviderGroup CreateProviderGroupDto(SecurityEntity providerGroupEntity)
        {
            ValueGuard.ThrowIfNull(providerGroupEntity, "providerGroupEntity");

            // Any type name other than the provider type throws ArgumentException, so callers must
            // filter entities by type first.
            if (providerGroupEntity.EntityType.Name.Equals(SecurityEntityTypes.Provider) == false)
            {
                throw new ArgumentException("providerGroupEntity");
            }

            return new SecurityProviderGroup(
                this.dtoFactory.WallFactory.CreateWallFrom(providerGroupEntity.Wall),
                providerGroupEntity.Name) { Id = providerGroupEntity.Id };
        }

        public IEntityDto CreateDtoFromEntity(SecurityEntity entity)
        {
            ValueGuard.ThrowIfNull(entity, "entity");

            if (entity.EntityType.Name.Equals(SecurityEntityTypes.Provider) == false)
            {
                throw new ArgumentException("CreateDtoFromEntity");
            }

            // The type check above repeats the one in CreateProviderGroupDto, so a mismatch
            // reports "CreateDtoFromEntity" as the argument name.
            return this.CreateProviderGroupDto(entity);
        }
    }
}
