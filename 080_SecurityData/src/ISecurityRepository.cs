/*
 * Defines the repository through which callers read and change roles, users, walls, servers,
 * permissions, permission groups, provider groups, sources and secured entities, using
 * SecurityInfrastructure.Entities types. Unlike the query facades in Repositories, no method takes
 * an NHibernate session, so session handling stays behind the implementation. Callers can
 * subscribe to DatabaseChanged, though the contract does not say which calls raise it.
 */
using System;
using System.Collections.Generic;
using SecurityInfrastructure.Entities;

namespace Security.Data
{
    public interface ISecurityRepository
    {
        /// <summary>
        /// Event that is raised whenever the database is changed.
        /// </summary>
        event EventHandler DatabaseChanged;

        SecurityRole CreateRole(SecurityRole role);
        void DeleteRole(int roleId);
        /// <summary>
        /// Generic lookup by integer id; unlike GetAll and the enumerable Update overload, T has no
        /// class constraint.
        /// </summary>
        T Get<T>(int id);
        IEnumerable<T> GetAll<T>() where T : class;
        IEnumerable<SecurityPermissionGroupName> GetAllPermissionGroupNames();
        IEnumerable<SecurityRole> GetAllRoles();
        IEnumerable<SecurityUser> GetAllUsers();
        IEnumerable<SecurityWall> GetAllWalls();
        SecurityRoleGroup GetCategory(int categoryId);
        SecurityRole GetRole(int roleId);
        SecurityServer GetServer(int serverId);
        SecurityUser GetUser(int userId);
        /// <summary>
        /// Removes a batch of users by id, as DeleteRole and DeleteWall also take ids rather than
        /// objects.
        /// </summary>
        void RemoveUsers(IEnumerable<int> userIds);
        SecurityWall GetWall(int id);
        /// <summary>
        /// Single-entity update, unconstrained like Get, while the enumerable overload below
        /// requires reference types.
        /// </summary>
        T Update<T>(T entity);
        IEnumerable<TEntity> Update<TEntity>(IEnumerable<TEntity> entities) where TEntity : class;
        SecurityWall CreateWall(SecurityWall wallEntity);
        SecurityServer CreateServer(SecurityServer server);
        SecurityUser CreateUser(SecurityUser userToCreate);
        /// <summary>
        /// Returns nothing, unlike CreateUser, so callers get no created user back.
        /// </summary>
        void CreateSoftDeletedUser(SecurityUser userToAdd);
        void CreateUsers(IEnumerable<SecurityUser> securityUsers);
        SecurityRoleGroup CreateRoleGroup(SecurityRoleGroup role);
        SecurityPermissionGroupName CreatePermissionGroupName(SecurityPermissionGroupName groupName);
        /// <summary>
        /// Secured entities are created from and returned as SecurityEntityDto, in single and batch
        /// forms, while deletion below takes an entity instead.
        /// </summary>
        SecurityEntityDto CreateSecureEntity(SecurityEntityDto securityEntityDto);
        IEnumerable<SecurityEntityDto> CreateSecureEntities(IEnumerable<SecurityEntityDto> entityDtos);
        /// <summary>
        /// Qualified as Entities.SecurityEntity, which resolves to Security.Data.Entities from this
        /// namespace rather than to the imported SecurityInfrastructure.Entities.
        /// </summary>
        void DeleteSecureEntity(Entities.SecurityEntity secureEntity);
        IEnumerable<SecurityPermission> GetPermissionByRoleId(int roleId);
        IEnumerable<SecurityPermission> GetPermissionByGroupId(int groupId);
        SecurityPermissionGroup CreatePermissionGroup(SecurityPermissionGroup group);
        SecurityPermission CreatePermission(SecurityPermission permission);
        IEnumerable<SecurityServer> GetAllServers();
        void UpdateRoles(IEnumerable<SecurityRole> rolesToUpdate);
        void UpdateRole(SecurityRole roleToUpdate);
        void UpdateUserRoles(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates);
        SecurityUser GetUserByUpn(string userPrincipalName);
        void UpdatePermissionGroup(SecurityPermissionGroup group);
        void UpdateWall(SecurityWall wall);
        /// <summary>
        /// Looks up a provider group within the given wall by name, although the parameter is
        /// called providerName.
        /// </summary>
        SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityWall wall, string providerName);
        SecurityProviderGroup CreateProviderGroup(SecurityProviderGroup providerGroup);
        void CreateSecuritySource(SecuritySource source);
        void RemoveSource(SecuritySource source);
        IEnumerable<SecuritySource> GetSourcesByWall(int wallId);
        IEnumerable<SecuritySource> GetSourcesByProviderGroup(int providerId);
        SecurityWallRoleSources CreateWallRoleSources(SecurityWallRoleSources wallRoleSources);
        IEnumerable<SecurityPermissionGroup> GetDefaultPermissionGroups(int wallId);
        void InitialiseSecurityEntityTypes(IEnumerable<string> entityTypeNames);
        void DeleteWall(int wallId);
    }
}
