/*
 * Bundles the three repositories the security client works with, for users' wall roles, for roles
 * and for servers, so callers can receive them as one object. Each one goes through
 * ValueGuard.ThrowIfNull in the constructor and is then exposed through a get-only property.
 */
namespace Security.Client.Repositories
{
    using Core.Utility;
    using SecurityInfrastructure.Entities;

    public class ClientSecurityRepositories
    {
        /// <summary>
        /// All three guards run before any property is assigned, so a failing argument stops
        /// construction before anything is stored.
        /// </summary>
        public ClientSecurityRepositories(IUserWallRolesUpdater clientUserRepository, 
                                          ISecurityRepository<SecurityRole> clientRoleRepository, 
                                          ISecurityRepository<SecurityServer> clientServerRepository)
        {
            ValueGuard.ThrowIfNull(clientUserRepository, nameof(clientUserRepository));
            ValueGuard.ThrowIfNull(clientRoleRepository, nameof(clientRoleRepository));
            ValueGuard.ThrowIfNull(clientServerRepository, nameof(clientServerRepository));

            this.ClientUserRepository = clientUserRepository;
            this.ClientRoleRepository = clientRoleRepository;
            this.ClientServerRepository = clientServerRepository;
        }

        public IUserWallRolesUpdater ClientUserRepository { get; }
        public ISecurityRepository<SecurityRole> ClientRoleRepository { get; }
        public ISecurityRepository<SecurityServer> ClientServerRepository { get; }
    }
}
