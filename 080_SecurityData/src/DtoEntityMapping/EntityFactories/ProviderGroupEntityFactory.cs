/*
 * Maps a provider-group DTO to a generic SecurityEntity of the Provider type. The shared
 * EntityFactory builds the wall entity, and the type entity is loaded from the session.
 */
using System.Linq;
using Core.Utility;
using NHibernate;
using NHibernate.Linq;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class ProviderGroupEntityFactory
    {
        #region Fields

        private readonly EntityFactory entityFactory;

        #endregion

        #region Constructors

        public ProviderGroupEntityFactory(EntityFactory entityFactory)
        {
            ValueGuard.ThrowIfNull(entityFactory, "entityFactory");

            this.entityFactory = entityFactory;
        }

        #endregion

        #region Base Methods

        public SecurityEntity CreateProviderGroupEntityUsing(SecurityProviderGroup group, ISession sessionArg)
        {
            var wall = entityFactory.WallFactory.CreateSecurityWallEntityFrom(group.Wall, sessionArg);

            // SingleOrDefault yields null when no Provider type row exists and throws if several
            // exist; the result goes straight to the constructor.
            var entityType = sessionArg.QueryOver<SecurityTypeEntity>()
                .Where(typeEntity => typeEntity.Name == SecurityEntityTypes.Provider)
                .SingleOrDefault();

            // The group name serves as both name and translation, and the DTO's Id is copied so
            // the entity keeps the group's identity.
            return new SecurityEntity(group.Name, group.Name, entityType, wall)
            {
                Id = group.Id,
            };

        }

        #endregion
    }
}
