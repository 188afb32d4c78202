using System.Collections;
using System.Collections.Generic;

using Security.Data.Entities;

using NHibernate;
using Core.Utility;


namespace Security.Data.Repositories
{
    /// <summary>
    /// A facade for responding to queries for data.
    /// </summary>
    public class DbQueryFacade : IDbQueryFacade {
        private readonly IUserRepository userRepository;
        private readonly IQuerySecurityEntityTypeByName entityTypeByName;
        private readonly IQuerySecurityPermissionGroupEntityByRoleId roleRepository;
        private readonly IQueryRoleById roleById;

        public DbQueryFacade(IUserRepository userRepository, IQuerySecurityEntityTypeByName entityTypeByName, IQuerySecurityPermissionGroupEntityByRoleId roleRepository, IQueryRoleById roleById) {
            ValueGuard.ThrowIfNull(userRepository, nameof(userRepository));
            ValueGuard.ThrowIfNull(entityTypeByName, nameof(entityTypeByName));
            ValueGuard.ThrowIfNull(roleRepository, nameof(roleRepository));
            ValueGuard.ThrowIfNull(roleById, nameof(roleById));

            this.userRepository = userRepository;
            this.entityTypeByName = entityTypeByName;
            this.roleRepository = roleRepository;
            this.roleById = roleById;
        }

        /// <summary>
        /// Returns users including their roles.
        /// </summary>
        /// <param name="sessionArg">The NH session</param>
        /// <returns><see cref="IList{SecurityUserEntity}"/></returns>
        public IList<SecurityUserEntity> GetUsersIncludingRoles(ISession sessionArg) {
            return this.userRepository.GetUsersIncludingRoles(sessionArg);
        }

        /// <summary>
        /// Get a user by the user principal name.
        /// </summary>
        /// <param name="userPrincipalName">The UPN</param>
        /// <param name="session">The NHibernate session</param>
        /// <returns><see cref="SecurityUserEntity"/></returns>
        public SecurityUserEntity GetUserByUpn(string userPrincipalName, ISession session) {
            return this.userRepository.GetUserByUpn(userPrincipalName, session);
        }

        /// <summary>
        /// Get a specified list of users.
        /// </summary>
        /// <param name="sessionArg">The NH session</param>
        /// <param name="userIds">The user ids</param>
        /// <returns><see cref="IList{SecurityUserEntity}"/></returns>
        public IList<SecurityUserEntity> GetUsersById(ISession sessionArg, ICollection userIds) {
            return this.userRepository.GetUsersById(sessionArg, userIds);
        }

        /// <summary>
        /// Get an entity type by entity type name.
        /// </summary>
        /// <param name="entityTypeName">The entity type name</param>
        /// <param name="session">The NH session</param>
        /// <returns><see cref="SecurityTypeEntity"/></returns>
        public Maybe<SecurityTypeEntity> GetEntityTypeByName(string entityTypeName, ISession session) {
            return this.entityTypeByName.Get(entityTypeName, session);
        }

        /// <summary>
        /// Get all the permission groups by role id.
        /// </summary>
        /// <param name="sessionArg">The NH session</param>
        /// <param name="roleId">The role id</param>
        /// <returns><see cref="IList{SecurityPermissionGroupEntity}"/></returns>
        public IList<SecurityPermissionGroupEntity> GetSecurityPermissionGroupsByRoleId(ISession sessionArg, int roleId) {
            ValueGuard.ThrowIfNull(sessionArg, nameof(sessionArg));
            return roleRepository.GetSecurityPermissionGroupsByRoleId(sessionArg, roleId);
        }

        /// <summary>
        /// Get a role by role id.
        /// </summary>
        /// <param name="sessionArg">The NH session</param>
        /// <param name="roleId">The role id</param>
        /// <returns><see cref="Maybe{SecurityRoleEntity}"/></returns>
        public Maybe<SecurityRoleEntity> GetRoleById(ISession sessionArg, int roleId) {
            ValueGuard.ThrowIfNull(sessionArg, nameof(sessionArg));
            return roleById.GetRoleEntityById(sessionArg, roleId);
        }
    }
}
