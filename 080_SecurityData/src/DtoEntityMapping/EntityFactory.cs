/*
 * Holds one instance of every DTO-to-entity factory so the factories can reach each other.
 * Factories that need siblings receive this instance, and the entity-type query goes to the
 * permissions factory.
 */
using Security.Data.DtoEntityMapping.EntityFactories;
using Security.Data.Repositories;

namespace Security.Data.DtoEntityMapping
{
    public class EntityFactory
    {
        /// <summary>
        /// Order matters wherever a factory takes siblings as arguments: RoleFactory and
        /// ServerFactory must exist before WallFactory is created. Factories given this instance
        /// see unset properties until the constructor finishes, so they may only use them in later
        /// calls.
        /// </summary>
        public EntityFactory(IQuerySecurityEntityTypeByName querySecurityEntityTypeByName)
        {
            PermissionsFactory = new PermissionsEntityFactory(querySecurityEntityTypeByName);
            RoleFactory = new RoleEntityFactory(this);
            ServerFactory = new ServerEntityFactory();
            UserFactory = new UserEntityFactory();
            WallFactory = new WallEntityFactory(RoleFactory, ServerFactory);
            ProviderGroupFactory = new ProviderGroupEntityFactory(this);
            SourceFactory = new SourceEntityFactory(this);
            WallRoleSourcesFactory = new WallRoleSourcesEntityFactory(this);
            GroupNameFactory = new PermissionGroupNameEntityFactory();
            TypeEntityFactory = new SecurityTypeEntityFactory();
            SecureEntityFactory = new SecureEntityFactory();
        }

        public WallRoleSourcesEntityFactory WallRoleSourcesFactory { get; }

        public SourceEntityFactory SourceFactory { get; }

        public ProviderGroupEntityFactory ProviderGroupFactory { get; }

        public PermissionsEntityFactory PermissionsFactory { get; }
        public RoleEntityFactory RoleFactory { get; }
        public ServerEntityFactory ServerFactory { get; }
        public UserEntityFactory UserFactory { get; }
        public WallEntityFactory WallFactory { get; }
        public PermissionGroupNameEntityFactory GroupNameFactory { get; }
        public SecureEntityFactory SecureEntityFactory { get; }
        public SecurityTypeEntityFactory TypeEntityFactory { get; }
    }
}
