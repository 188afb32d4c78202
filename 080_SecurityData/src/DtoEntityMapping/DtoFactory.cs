/*
 * Builds DTOs from security entities. It holds one instance of each DTO factory and passes itself
 * to the factories that need to reach their siblings. The constructor creates the factories in
 * dependency order, then registers the source and provider-group factories under their entity-type
 * names. CreateDtoFrom uses that registration to pick a factory from the name of an entity's type.
 * Other callers reach a specific factory through the read-only properties.
 */
using System.Collections.Generic;
using Core.Utility;
using Security.Data.DtoEntityMapping.DtoFactories;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;

namespace Security.Data.DtoEntityMapping
{
    public class DtoFactory
    {
        #region Fields 

        private readonly Dictionary<string, ICreateDtoFromEntity> entityTypeFactories;

        #endregion

        #region Constructors

        /// <summary>
        /// The role, provider-group, source, permission and default-group factories receive this
        /// instance while its properties are still being assigned. They must therefore not read
        /// those properties from their own constructors. RoleFactory is created before UserFactory
        /// because the user factory takes it as an argument.
        /// </summary>
        public DtoFactory(ISecurityUserFactory userFactory)
        {
            ValueGuard.ThrowIfNull(userFactory, "userFactory");

            RoleFactory = new RoleDtoFactory(this);
            ServerFactory = new ServerDtoFactory();
            UserFactory = new UserDtoFactory(userFactory, RoleFactory);
            WallFactory = new WallDtoFactory();
            ProviderGroupFactory = new ProviderGroupDtoFactory(this);
            SourceFactory = new SourceDtoFactory(this);
            AuditDataFactory = new AuditDataDtoFactory();
            GroupNameFactory = new PermissionsGroupNameDtoFactory();
            PermissionsFactory= new PermissionDtoFactory(this);
            DefaultGroupFactory = new DefaultPermissionGroupDtoFactory(this);
            SecureEntityFactory = new SecureEntityDtoFactory();
            // Built last so that SourceFactory and ProviderGroupFactory are already assigned;
            // built any earlier, the map would hold nulls for them.
            entityTypeFactories = new Dictionary<string, ICreateDtoFromEntity>
                {
                    { SecurityEntityTypes.Source, SourceFactory },
                    { SecurityEntityTypes.Provider, ProviderGroupFactory }
                };
        }

        #endregion

        #region Properties

        public SourceDtoFactory SourceFactory { get; }

        public ProviderGroupDtoFactory ProviderGroupFactory { get; }

        public WallDtoFactory WallFactory { get; }

        public PermissionDtoFactory PermissionsFactory { get; }

        public RoleDtoFactory RoleFactory { get; }

        public ServerDtoFactory ServerFactory { get; }

        public UserDtoFactory UserFactory { get; }

        public AuditDataDtoFactory AuditDataFactory { get; }

        public DefaultPermissionGroupDtoFactory DefaultGroupFactory { get; }

        public PermissionsGroupNameDtoFactory GroupNameFactory { get; }

        public SecureEntityDtoFactory SecureEntityFactory { get; }

        #endregion

        #region Base Methods

        public IEntityDto CreateDtoFrom(SecurityEntity entity)
        {
            ValueGuard.ThrowIfNull(entity, "entity");

            ICreateDtoFromEntity factory;

            // The lookup uses the dictionary's default case-sensitive string comparison on the
            // type name. Any name other than the two registered keys ends in an
            // ArgumentNullException naming factory, not a null result.
            if (!entityTypeFactories.TryGetValue(entity.EntityType.Name, out factory))
                throw new System.ArgumentNullException("factory");

            return factory.CreateDtoFromEntity(entity);
        }

        #endregion

    }
}
