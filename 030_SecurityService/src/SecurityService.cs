/*
 * Exposes the security administration operations as a service endpoint, passing most calls
 * straight to the security repository after logging their key arguments to native diagnostics.
 * Directory queries go to the LDAP reader, imports to the LDAP importer, URM state reads and
 * writes to the URM status operations, and activity authorisation checks to the authorisation
 * service. Collection results are copied into read-only lists, so callers get a fixed snapshot.
 * The constructor links the repository's change event to the operation-context callbacks, so each
 * database change the repository reports triggers the callbacks' database update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Core.Utility;
using Diagnostics.Logging;
using Security.Data;
using Security.Service.Ldap;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Models;

namespace Security.Service
{
    /// <summary>
    /// With single instance mode, one object serves every call for the host's lifetime, so the
    /// fields and the event subscription made in the constructor are shared by all clients.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SecurityService : ISecurityAdminService, IReadOnlySecurityAdminService
    {
        readonly InternalServices.IAuthorisationService authorisationService;
        readonly ISecurityRepository repository;
        readonly ILdapReader ldapReader;
        readonly ILdapImporter ldapImporter;
        readonly IUrmStatusOperations urmStatusOperations;
        readonly InternalServices.IOperationContextCallbacks operationContextCallbacks;

        public SecurityService(
            InternalServices.IAuthorisationService authorisationService,
            ISecurityRepository repository,
            ILdapReader ldapReader,
            ILdapImporter ldapImporter,
            IUrmStatusOperations urmStatusOperations,
            InternalServices.IOperationContextCallbacks operationContextCallbacks)
        {
            ValueGuard.ThrowIfNull(repository, "repository");
            ValueGuard.ThrowIfNull(ldapReader, "ldapReader");
            ValueGuard.ThrowIfNull(ldapImporter, "ldapImporter");
            ValueGuard.ThrowIfNull(urmStatusOperations, "urmStatusOperations");

            this.authorisationService = authorisationService;
            this.repository = repository;
            this.ldapReader = ldapReader;
            this.ldapImporter = ldapImporter;
            this.urmStatusOperations = urmStatusOperations;
            this.operationContextCallbacks = operationContextCallbacks;

            // Subscribing here means database changes are forwarded from the moment the service is
            // built; the handler at the end of the class relays each one to the context callbacks.
            repository.DatabaseChanged += Repository_DatabaseChanged;
        }

        public void InitialiseSecurityEntityTypes(IEnumerable<string> entityTypeNames)
        {
            repository.InitialiseSecurityEntityTypes(entityTypeNames);
        }

        public SecurityRole CreateRole(SecurityRole role)
        {
            // The log line reads role.Name before the repository is called, so a null role fails
            // here with a NullReferenceException; the other logged create and update methods
            // behave the same way.
            NativeDiagnostics.Log($"CreateRole > {role.Name}");

            return repository.CreateRole(role);
        }

        public SecurityRole GetRoleWithId(int roleId)
        {
            NativeDiagnostics.Log($"GetRoleWithId > {roleId}");

            return repository.GetRole(roleId);
        }

        public void DeleteRole(int roleId)
        {
            NativeDiagnostics.Log($"DeleteRole > {roleId}");

            repository.DeleteRole(roleId);
        }

        public SecurityWall CreateWall(SecurityWall wall)
        {
            NativeDiagnostics.Log($"CreateWall > Id:{wall.Id}, Name:{wall.Name}, Port: {wall.Port}");

            return repository.CreateWall(wall);
        }

        public void DeleteWall(int wallId)
        {
            NativeDiagnostics.Log($"DeleteWall > {wallId}");
            repository.DeleteWall(wallId);
        }

        public void UpdateRole(SecurityRole roleToUpdate)
        {
            NativeDiagnostics.Log($"UpdateRole > {roleToUpdate.Name}");
            repository.UpdateRole(roleToUpdate);
        }

        public void UpdateRoles(IEnumerable<SecurityRole> rolesToUpdate)
        {
            // Unlike UpdateRole, the batch update is not logged.
            repository.UpdateRoles(rolesToUpdate);
        }

        public SecurityWall GetWallWithId(int wallId)
        {
            NativeDiagnostics.Log($"GetWallWithId > {wallId}");

            return repository.GetWall(wallId);
        }

        public void UpdateWall(SecurityWall wallToUpdate)
        {
            NativeDiagnostics.Log($"UpdateWall > Id:{wallToUpdate.Id}, Name:{wallToUpdate.Name}, Port: {wallToUpdate.Port}");

            repository.UpdateWall(wallToUpdate);
        }

        public SecurityServer CreateServer(SecurityServer server)
        {
            NativeDiagnostics.Log($"CreateServer > {server.Address}");
            return repository.CreateServer(server);
        }

        public ReadOnlyCollection<SecurityServer> GetAllServers()
        {
            // ToList runs the repository query once, so the count can be logged without
            // enumerating it again. AsReadOnly stops callers from changing the returned list.
            var serverList = repository.GetAllServers().ToList().AsReadOnly();

            NativeDiagnostics.Log($"GetAllServers > Count:{serverList.Count}");

            return serverList;
        }

        public SecurityServer GetServerWithId(int serverId)
        {
            NativeDiagnostics.Log($"GetServerWithId > {serverId}");

            return repository.GetServer(serverId);
        }

        public void UpdateServer(SecurityServer serverToUpdate)
        {
            NativeDiagnostics.Log($"UpdateServer > {serverToUpdate.Address}");
            // Servers, users, permissions and permission groups are all saved through the
            // repository's shared Update method rather than type-specific ones.
            repository.Update(serverToUpdate);
        }

        public SecurityUser CreateUser(SecurityUser user)
        {
            NativeDiagnostics.Log($"CreateUser > Guid:{user.Guid}, Name:{user.Name}, UPN:{user.Upn}");

            return repository.CreateUser(user);
        }

        public void RemoveUsers(IList<int> userIds)
        {
            // Only the count is logged, not the identifiers; a null list throws here before the
            // repository is reached.
            NativeDiagnostics.Log($"RemoveUsers >  Count: {userIds.Count}");

            repository.RemoveUsers(userIds);
        }

        public ReadOnlyCollection<SecurityUser> GetAllUsers()
        {
            var list = repository
                .GetAllUsers()
                .ToList()
                .AsReadOnly();

            NativeDiagnostics.Log($"GetAllUsers >  Count: {list.Count}");

            return list;
        }

        public bool GetAuthorisationForActivity(AuthorisationQueryDto authorisationQueryDto)
        {
            // The answer comes straight from the authorisation service, with no logging, so it
            // reflects only that service's rules.
            return authorisationService.UserHasAccessToActivity(authorisationQueryDto);
        }

        public SecurityUser GetUserWithId(int userId)
        {
            return repository.GetUser(userId);
        }

        public void UpdateUser(SecurityUser userToUpdate)
        {
            repository.Update(userToUpdate);
        }

        /// <summary>
        /// Reads every directory user, then marks those already stored by copying the matching
        /// database user's Id into DatabaseId. Directory users with no stored match keep the value
        /// they arrived with. The database list is materialised once, so each comparison scans
        /// memory instead of querying again.
        /// </summary>
        public async Task<IEnumerable<LdapUser>> GetAllLdapUsers()
        {
            var users = await ldapReader.GetAllUsersAsync();
            var dbUsers = repository.GetAllUsers().ToList();

            // Cast requires each element to be an LdapUser and throws InvalidCastException
            // otherwise.
            foreach (var ldapUser in users.Cast<LdapUser>().Where(
                             ldapUser => dbUsers.Any(
                             dbUser => dbUser.Guid == ldapUser.UserGuid)))
            {
                // If several stored users share a Guid, the first in repository order wins; for
                // example, stored rows with Ids 7 and 9 for the same Guid give DatabaseId 7.
                var databaseId = dbUsers.First(dbUser => dbUser.Guid == ldapUser.UserGuid).Id;
                ldapUser.DatabaseId = databaseId;
            }

            NativeDiagnostics.Log($"GetAllLdapUsers >  Count: {users.ToList().Count}");

            return users;
        }

        public Task ImportUsers(IEnumerable<string> userGuids)
        {
            // A null list logs an empty count, because the null-conditional yields null, and is
            // then rejected by the importer's own null guard.
            NativeDiagnostics.Log($"ImportUsers >  Count: {userGuids?.ToList().Count}");

            return ldapImporter.ImportUsers(userGuids);
        }

        public ReadOnlyCollection<SecurityPermissionGroupName> GetAllPermissionGroupNames()
        {
            return repository.GetAllPermissionGroupNames().ToList().AsReadOnly();
        }

        public ReadOnlyCollection<SecurityRole> GetAllRoles()
        {
            return repository.GetAllRoles().ToList().AsReadOnly();
        }

        public ReadOnlyCollection<SecurityWall> GetAllWalls()
        {
            return repository.GetAllWalls().ToList().AsReadOnly();
        }

        public SecurityWall GetWall(string wallName, string portNumber)
        {
            // Both arguments must hold non-whitespace text before any walls are loaded.
            ValueGuard.ThrowIfNullEmptyOrWhitespace(wallName, "wallName");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(portNumber, "portNumber");

            // Name and port must both match exactly. The first such wall is returned, or null when
            // none matches; all walls are loaded and filtered in memory.
            return repository.GetAllWalls().FirstOrDefault(x => x.Name == wallName && x.Port == portNumber);
        }

        public SecurityPermission CreatePermission(SecurityPermission permission)
        {
            return repository.CreatePermission(permission);
        }

        public void UpdatePermission(SecurityPermission permission)
        {
            repository.Update(permission);
        }

        public ReadOnlyCollection<SecurityPermission> GetPermissionsByGroupId(int groupId)
        {
            return repository.GetPermissionByGroupId(groupId).ToList().AsReadOnly();
        }

        public ReadOnlyCollection<SecurityPermission> GetPermissionsByRoleId(int roleId)
        {
            return repository.GetPermissionByRoleId(roleId).ToList().AsReadOnly();
        }

        public SecurityPermissionGroup CreatePermissionGroup(SecurityPermissionGroup group)
        {
            return repository.CreatePermissionGroup(group);
        }

        public void UpdatePermissionGroup(SecurityPermissionGroup group)
        {
            repository.Update(group);
        }

        public SecurityRoleGroup CreateRoleGroup(SecurityRoleGroup role)
        {
            return repository.CreateRoleGroup(role);
        }

        public void UpdateUserRoles(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates)
        {
            repository.UpdateUserRoles(userWallRoleUpdates);
        }
        
        public SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityWall wall, string providerName)
        {
            return repository.GetProviderGroupByWallAndGroupName(wall, providerName);
        }

        public SecurityProviderGroup CreateProviderGroup(SecurityProviderGroup providerGroup)
        {
            return repository.CreateProviderGroup(providerGroup);
        }

        public void CreateSecuritySource(SecuritySource source)
        {
            repository.CreateSecuritySource(source);
        }

        public ReadOnlyCollection<SecuritySource> GetSourcesByProviderGroup(int providerId)
        {
            return repository.GetSourcesByProviderGroup(providerId).ToList().AsReadOnly();
        }

        public void RemoveSource(SecuritySource source)
        {
            repository.RemoveSource(source);
        }

        public SecurityWallRoleSources CreateWallRoleSources(SecurityWallRoleSources wallRoleSourcesEntry)
        {
            return repository.CreateWallRoleSources(wallRoleSourcesEntry);
        }

        public void SetUrmState(string serverName, string wallName, UrmState state)
        {
            // The state must be set before the call is delegated. The URM operations repeat this
            // check and add the server name, wall name and administrator checks.
            SecurityValueGuard.ThrowIfNotSet(state, "state");

            urmStatusOperations.SetUrmState(serverName, wallName, state);
        }

        public UrmState GetUrmState(string serverName, string wallName)
        {
            // Server and wall names are passed through unchanged; validation and the fallback to
            // Disabled happen in the URM operations.
            return urmStatusOperations.GetUrmState(serverName, wallName);
        }

        public ReadOnlyCollection<SecuritySource> GetSourcesByWall(int wallId)
        {
            return repository.GetSourcesByWall(wallId).ToList().AsReadOnly();
        }

        public ReadOnlyCollection<SecurityPermissionGroup> GetDefaultPermissionGroups(int wallId)
        {
            return repository.GetDefaultPermissionGroups(wallId).ToList().AsReadOnly();
        }

        public SecurityEntityDto AddSecurableEntity(
            SecurityEntityDto entityDto,
            SecurityPermissionGroupName groupName)
        {
            ValueGuard.ThrowIfNull(entityDto, "entityDto");

            // The group name is optional here. When given, it is created before the entity is
            // stored; when null, only the entity is created.
            if (groupName != null)
            {
                CreatePermissionGroupName(groupName);
            }
                        
            return repository.CreateSecureEntity(entityDto);
        }

        public IEnumerable<SecurityEntityDto> AddSecurableEntities(
            IEnumerable<SecurityEntityDto> entityDtos,
            SecurityPermissionGroupName groupName)
        {
            ValueGuard.ThrowIfNull(entityDtos, "entityDtos");
            // Unlike the single-entity version, a group name is required here and is created
            // before the batch of entities is stored.
            ValueGuard.ThrowIfNull(groupName, "groupName");

            CreatePermissionGroupName(groupName);

            return repository.CreateSecureEntities(entityDtos);
        }

        public SecurityPermissionGroupName CreatePermissionGroupName(SecurityPermissionGroupName groupName)
        {
            return repository.CreatePermissionGroupName(groupName);
        }

        public void SetupContextCallbacks()
        {
            // Registers the callbacks object's operation-context hooks; nothing in this class
            // calls it, so the host decides when it runs.
            operationContextCallbacks.AddOperationContextCallbacks();
        }

        /// <summary>
        /// Runs synchronously on whichever thread raises the repository's DatabaseChanged event. It
        /// ignores the sender and arguments and forwards only the fact that a change happened.
        /// </summary>
        void Repository_DatabaseChanged(object sender, EventArgs e)
        {
            operationContextCallbacks.DatabaseUpdateCallback();
        }
    }
}
