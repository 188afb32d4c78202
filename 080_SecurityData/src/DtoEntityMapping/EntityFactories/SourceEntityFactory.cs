/*
 * Maps a source DTO to a generic SecurityEntity of the Source type. The wall is built through the
 * shared EntityFactory, and the Source type entity is loaded from the session.
 */
using System.Linq;
using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;
using SourceEntity = Security.Data.Entities.SecurityEntity;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class SourceEntityFactory
    {
        private readonly EntityFactory entityFactory;

        public SourceEntityFactory(EntityFactory entityFactory)
        {
            ValueGuard.ThrowIfNull(entityFactory, "entityFactory");

            this.entityFactory = entityFactory;
        }

        public SourceEntity CreateSecuritySourceEntityFrom(SecuritySource source, ISession sessionArg)
        {
            var wall = entityFactory.WallFactory.CreateSecurityWallEntityFrom(source.Wall, sessionArg);

            var entityType = sessionArg.QueryOver<SecurityTypeEntity>()
                .Where(typeEntity => typeEntity.Name == SecurityEntityTypes.Source)
                .SingleOrDefault();

            // The source name is used as both name and translation. Unlike the provider-group
            // factory, no Id is copied from the DTO.
            return new SecurityEntity(source.Name, source.Name, entityType, wall);
        }
    }
}
