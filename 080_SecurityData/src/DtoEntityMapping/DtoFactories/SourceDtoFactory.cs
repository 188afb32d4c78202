/*
 * Turns a source-type security entity into a source DTO. Its wall is built through the shared wall
 * factory and paired with a provider group made from the entity's provider group name on that same
 * wall.
 */
using System;
using Security.Data.Entities;
using ValueGuard = Core.Utility.ValueGuard;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    using SecurityInfrastructure.Entities;

    public class SourceDtoFactory : ICreateDtoFromEntity 
    {
        private readonly DtoFactory dtoFactory;

        public SourceDtoFactory(DtoFactory dtoFactory)
        {
            ValueGuard.ThrowIfNull(dtoFactory, "dtoFactory");
            this.dtoFactory = dtoFactory;
        }

        public SecuritySource CreateSourceDtoFrom(SecurityEntity sourceEntity)
        {
            ValueGuard.ThrowIfNull(sourceEntity, "sourceEntity");

            SecurityWall wall = this.dtoFactory.WallFactory.CreateWallFrom(sourceEntity.Wall);
            // The provider group is built from the name alone with no Id, unlike
            // ProviderGroupDtoFactory, which copies the Id.
            SecurityProviderGroup providerGroup = new SecurityProviderGroup(wall, sourceEntity.ProviderGroupName);
            return new SecuritySource(wall, providerGroup, sourceEntity.Name) { Id = sourceEntity.Id };
        }

        public IEntityDto CreateDtoFromEntity(SecurityEntity entity)
        {
            ValueGuard.ThrowIfNull(entity, "entity");

            // Only this interface entry point checks the type, so CreateSourceDtoFrom accepts an
            // entity of any type.
            if (entity.EntityType.Name.Equals(SecurityEntityTypes.Source) == false)
            {
                throw new ArgumentException("CreateDtoFromEntity");
            }

            return this.CreateSourceDtoFrom(entity);
        }
    }
}
