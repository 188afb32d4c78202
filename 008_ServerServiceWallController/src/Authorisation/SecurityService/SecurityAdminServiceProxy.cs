/*
 * Gives in-process code a typed client for the remote security administration service and receives
 * that service's duplex callbacks. Each ISecurityAdminService member passes its arguments
 * unchanged to one shared SecurityAdminServiceClient and returns that client's result or task.
 * Roles, walls, servers, users, permissions, provider groups, sources and securable entities are
 * all read and written remotely, with no local caching or checks. The client is built over an
 * InstanceContext that wraps this object, which makes this same instance the callback target. The
 * only method that does more than forward is DatabaseUpdateCallback: it lazily gets an
 * IQuantClientsUpdateOperation from the injected factory and tells it to update all clients.
 */
using Castle.Windsor;
using Core.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.Authorisation.SecurityService;
using Server.Service.WallController.SecurityService;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Server.Service.WallController.Authorisation.SecurityService
{
    /// <summary>
    /// The callback settings let the service call back into this proxy on WCF's own threads rather
    /// than on a captured synchronization context. They allow several callbacks to run at once and
    /// include exception details in faults raised by callbacks. With Multiple concurrency, a
    /// callback can also arrive while a synchronous call on this proxy is still waiting for its
    /// reply.
    /// </summary>
    [KnownType(typeof(byte[]))]
    [CallbackBehavior(ValidateMustUnderstand = true, UseSynchronizationContext = false, IncludeExceptionDetailInFaults = true, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class SecurityAdminServiceProxy : ISecurityAdminService, ISecurityAdminServiceCallback, IServiceEndpointAddress
    {
        /// <summary>
        /// The single duplex client that every forwarding method uses. It is created once in the
        /// constructor and never replaced, so all calls share its channel and endpoint.
        /// </summary>
        private readonly SecurityAdminServiceClient securityService;

        /// <summary>
        /// Factory supplied through the constructor. It is not invoked until the first
        /// DatabaseUpdateCallback.
        /// </summary>
        private readonly Func<IQuantClientsUpdateOperation> funcQuantClientsUpdateOperation;

        /// <summary>
        /// Cached result of that factory. It stays null until the QuantClientsUpdateOperation
        /// property first reads it.
        /// </summary>
        private IQuantClientsUpdateOperation quantClientsUpdateOperation;

        public SecurityAdminServiceProxy(Func<IQuantClientsUpdateOperation> quantClientsUpdateOperation)
        {
            // The factory is checked here rather than when it is first invoked, so a missing
            // dependency fails at construction instead of inside a service callback.
            ValueGuard.ThrowIfNull(quantClientsUpdateOperation, "quantClientsUpdateOperation");

            this.funcQuantClientsUpdateOperation = quantClientsUpdateOperation;
            // Wrapping this instance in an InstanceContext makes it the callback object for the
            // duplex client, which is why the class also implements ISecurityAdminServiceCallback.
            securityService = new SecurityAdminServiceClient(new InstanceContext(this));
        }

        /// <summary>
        /// Reports the address the client's endpoint is configured with, so callers can see which
        /// service this proxy talks to.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndpointAddress
        {
            get { return securityService.Endpoint.Address; }
        }

        /// <summary>
        /// Resolves the update operation on first access and caches it. If the factory returns
        /// null, nothing is cached and the factory runs again on the next access.
        /// </summary>
        private IQuantClientsUpdateOperation QuantClientsUpdateOperation =>  quantClientsUpdateOperation ?? (quantClientsUpdateOperation = funcQuantClientsUpdateOperation());

        #region Methods
        #region Role
        /// <summary>
        /// Every operation comes as a blocking method and a Task-returning Async twin. The blocking
        /// form holds the caller's thread until the service replies. The Async form hands back the
        /// client's task directly, so service faults surface when that task is awaited.
        /// </summary>
        public ReadOnlyCollection<SecurityRole> GetAllRoles()
        {
            return securityService.GetAllRoles();
        }

        public Task<ReadOnlyCollection<SecurityRole>> GetAllRolesAsync()
        {
            return securityService.GetAllRolesAsync();
        }

        public SecurityRole GetRoleWithId(int roleId)
        {
            return securityService.GetRoleWithId(roleId);
        }

        public Task<SecurityRole> GetRoleWithIdAsync(int roleId)
        {
            return securityService.GetRoleWithIdAsync(roleId);
        }
        #endregion

        #region Wall
        public ReadOnlyCollection<SecurityWall> GetAllWalls()
        {
            return securityService.GetAllWalls();
        }

        public Task<ReadOnlyCollection<SecurityWall>> GetAllWallsAsync()
        {
            return securityService.GetAllWallsAsync();
        }

        /// <summary>
        /// Unlike its neighbours, this method awaits the client task inside its own async method.
        /// The result is the same, but any exception the client throws while starting the call is
        /// placed in the returned task instead of being thrown straight to the caller.
        /// </summary>
        public async Task<SecurityWall> GetWallAsync(string wallName, string portNumber)
        {
            return await securityService.GetWallAsync(wallName, portNumber);
        }

        public SecurityWall GetWallWithId(int wallId)
        {
            return securityService.GetWallWithId(wallId);
        }

        public Task<SecurityWall> GetWallWithIdAsync(int wallId)
        {
            return securityService.GetWallWithIdAsync(wallId);
        }
        #endregion

        #region Server
        public ReadOnlyCollection<SecurityServer> GetAllServers()
        {
            return securityService.GetAllServers();
        }

        public Task<ReadOnlyCollection<SecurityServer>> GetAllServersAsync()
        {
            return securityService.GetAllServersAsync();
        }

        public SecurityServer GetServerWithId(int serverId)
        {
            return securityService.GetServerWithId(serverId);
        }

        public Task<SecurityServer> GetServerWithIdAsync(int serverId)
        {
            return securityService.GetServerWithIdAsync(serverId);
        }
        #endregion

        #region User
        public ReadOnlyCollection<SecurityUser> GetAllUsers()
        {
            return securityService.GetAllUsers();
        }

        public Task<ReadOnlyCollection<SecurityUser>> GetAllUsersAsync()
        {
            return securityService.GetAllUsersAsync();
        }
        #endregion

        #region Get Authorisation
        /// <summary>
        /// The yes/no answer is decided entirely by the remote service from the query DTO. The
        /// proxy adds no local rule or default on failure, so a fault propagates to the caller
        /// instead of being read as false.
        /// </summary>
        public bool GetAuthorisationForActivity(AuthorisationQueryDto authorisationQueryDto)
        {
            return securityService.GetAuthorisationForActivity(authorisationQueryDto);
        }

        public Task<bool> GetAuthorisationForActivityAsync(AuthorisationQueryDto authorisationQueryDto)
        {
            return securityService.GetAuthorisationForActivityAsync(authorisationQueryDto);
        }
        #endregion

        #region Callback Contracts
        /// <summary>
        /// Only forwards the request. Callbacks the service then sends are delivered to this
        /// instance because the client was built over InstanceContext(this).
        /// </summary>
        public void SetupContextCallbacks()
        {
            securityService.SetupContextCallbacks();
        }

        public Task SetupContextCallbacksAsync()
        {
            return securityService.SetupContextCallbacksAsync();
        }
        #endregion

        public SecurityUser GetUserWithId(int userId)
        {
            return securityService.GetUserWithId(userId);
        }

        public Task<SecurityUser> GetUserWithIdAsync(int userId)
        {
            return securityService.GetUserWithIdAsync(userId);
        }

        /// <summary>
        /// LDAP users come back as a mutable List, unlike the ReadOnlyCollection results of the
        /// other lookups, so callers can change what they receive.
        /// </summary>
        public List<LdapUser> GetAllLdapUsers()
        {
            return securityService.GetAllLdapUsers();
        }

        public Task<List<LdapUser>> GetAllLdapUsersAsync()
        {
            return securityService.GetAllLdapUsersAsync();
        }

        public ReadOnlyCollection<SecurityPermission> GetPermissionsByGroupId(int groupId)
        {
            return securityService.GetPermissionsByGroupId(groupId);
        }

        public Task<ReadOnlyCollection<SecurityPermission>> GetPermissionsByGroupIdAsync(int groupId)
        {
            return securityService.GetPermissionsByGroupIdAsync(groupId);
        }


        public ReadOnlyCollection<SecurityPermission> GetPermissionsByRoleId(int roleId)
        {
            return securityService.GetPermissionsByRoleId(roleId);
        }

        public Task<ReadOnlyCollection<SecurityPermission>> GetPermissionsByRoleIdAsync(int roleId)
        {
            return securityService.GetPermissionsByRoleIdAsync(roleId);
        }

        public ReadOnlyCollection<SecurityPermissionGroupName> GetAllPermissionGroupNames()
        {
            return securityService.GetAllPermissionGroupNames();
        }

        public Task<ReadOnlyCollection<SecurityPermissionGroupName>> GetAllPermissionGroupNamesAsync()
        {
            return securityService.GetAllPermissionGroupNamesAsync();
        }

        #region Create / Update Methods

        /// <summary>
        /// Create methods return the service's reply, so callers should take the created entity
        /// from the return value rather than from the argument they passed in.
        /// </summary>
        public SecurityRole CreateRole(SecurityRole role)
        {
            return securityService.CreateRole(role);
        }

        public Task<SecurityRole> CreateRoleAsync(SecurityRole role)
        {
            return securityService.CreateRoleAsync(role);
        }

        /// <summary>
        /// Update methods return nothing; success is signalled only by the call completing without
        /// a fault.
        /// </summary>
        public void UpdateRole(SecurityRole roleToUpdate)
        {
            securityService.UpdateRole(roleToUpdate);
        }

        public Task UpdateRoleAsync(SecurityRole roleToUpdate)
        {
            return securityService.UpdateRoleAsync(roleToUpdate);
        }

        /// <summary>
        /// Sends the whole list in one service call rather than one call per role.
        /// </summary>
        public void UpdateRoles(List<SecurityRole> rolesToUpdate)
        {
            securityService.UpdateRoles(rolesToUpdate);
        }

        public Task UpdateRolesAsync(List<SecurityRole> rolesToUpdate)
        {
            return securityService.UpdateRolesAsync(rolesToUpdate);
        }

        public SecurityWall CreateWall(SecurityWall wall)
        {
            return securityService.CreateWall(wall);
        }

        public Task<SecurityWall> CreateWallAsync(SecurityWall wall)
        {
            return securityService.CreateWallAsync(wall);
        }

        public void UpdateWall(SecurityWall wallToUpdate)
        {
            securityService.UpdateWall(wallToUpdate);
        }

        public Task UpdateWallAsync(SecurityWall wallToUpdate)
        {
            return securityService.UpdateWallAsync(wallToUpdate);
        }

        /// <summary>
        /// Deletion is by id alone, and nothing is returned; a missing id is handled, or not, by
        /// the service.
        /// </summary>
        public void DeleteWall(int wallId)
        {
            securityService.DeleteWall(wallId);
        }

        public Task DeleteWallAsync(int wallId)
        {
            return securityService.DeleteWallAsync(wallId);
        }

        public SecurityServer CreateServer(SecurityServer wall)
        {
            return securityService.CreateServer(wall);
        }

        public Task<SecurityServer> CreateServerAsync(SecurityServer wall)
        {
            return securityService.CreateServerAsync(wall);
        }

        public void UpdateServer(SecurityServer serverToUpdate)
        {
            securityService.UpdateServer(serverToUpdate);
        }

        public Task UpdateServerAsync(SecurityServer serverToUpdate)
        {
            return securityService.UpdateServerAsync(serverToUpdate);
        }

        public SecurityUser CreateUser(SecurityUser user)
        {
            return securityService.CreateUser(user);
        }

        public Task<SecurityUser> CreateUserAsync(SecurityUser user)
        {
            return securityService.CreateUserAsync(user);
        }

        public void UpdateUser(SecurityUser userToUpdate)
        {
            securityService.UpdateUser(userToUpdate);
        }

        public Task UpdateUserAsync(SecurityUser userToUpdate)
        {
            return securityService.UpdateUserAsync(userToUpdate);
        }

        /// <summary>
        /// Passes the identifiers through as strings, unchanged; no format check is done here.
        /// </summary>
        public void ImportUsers(List<string> userGuids)
        {
            securityService.ImportUsers(userGuids);
        }

        public Task ImportUsersAsync(List<string> userGuids)
        {
            return securityService.ImportUsersAsync(userGuids);
        }

        public SecurityPermission CreatePermission(SecurityPermission permission)
        {
            return securityService.CreatePermission(permission);
        }

        public Task<SecurityPermission> CreatePermissionAsync(SecurityPermission permission)
        {
            return securityService.CreatePermissionAsync(permission);
        }

        public void UpdatePermission(SecurityPermission permission)
        {
            securityService.UpdatePermission(permission);
        }

        public Task UpdatePermissionAsync(SecurityPermission permission)
        {
            return securityService.UpdatePermissionAsync(permission);
        }

        public SecurityPermissionGroup CreatePermissionGroup(SecurityPermissionGroup group)
        {
            return securityService.CreatePermissionGroup(group);
        }

        public Task<SecurityPermissionGroup> CreatePermissionGroupAsync(SecurityPermissionGroup group)
        {
            return securityService.CreatePermissionGroupAsync(group);
        }

        public void UpdatePermissionGroup(SecurityPermissionGroup group)
        {
            securityService.UpdatePermissionGroup(group);
        }

        public Task UpdatePermissionGroupAsync(SecurityPermissionGroup group)
        {
            return securityService.UpdatePermissionGroupAsync(group);
        }

        public SecurityRoleGroup CreateRoleGroup(SecurityRoleGroup role)
        {
            return securityService.CreateRoleGroup(role);
        }

        public Task<SecurityRoleGroup> CreateRoleGroupAsync(SecurityRoleGroup role)
        {
            return securityService.CreateRoleGroupAsync(role);
        }
        #endregion

        /// <summary>
        /// Sends all user and wall role changes together in one call.
        /// </summary>
        public void UpdateUserRoles(List<SecurityUserWallRoleUpdate> userWallRoleUpdates)
        {
            securityService.UpdateUserRoles(userWallRoleUpdates);
        }

        public Task UpdateUserRolesAsync(List<SecurityUserWallRoleUpdate> userWallRoleUpdates)
        {
            return securityService.UpdateUserRolesAsync(userWallRoleUpdates);
        }

        #region Provider Group

        /// <summary>
        /// Forwards the full wall entity together with the name; any matching is done by the
        /// service.
        /// </summary>
        public SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityWall wall, string providerName)
        {
            return securityService.GetProviderGroupByWallAndGroupName(wall, providerName);
        }

        public Task<SecurityProviderGroup> GetProviderGroupByWallAndGroupNameAsync(SecurityWall wall, string providerName)
        {
            return securityService.GetProviderGroupByWallAndGroupNameAsync(wall, providerName);
        }

        public SecurityProviderGroup CreateProviderGroup(SecurityProviderGroup providerGroup)
        {
            return securityService.CreateProviderGroup(providerGroup);
        }

        public Task<SecurityProviderGroup> CreateProviderGroupAsync(SecurityProviderGroup providerGroup)
        {
            return securityService.CreateProviderGroupAsync(providerGroup);
        }
        #endregion

        #region Security Source

        public void CreateSecuritySource(SecuritySource source)
        {
            securityService.CreateSecuritySource(source);
        }

        public Task CreateSecuritySourceAsync(SecuritySource source)
        {
            return securityService.CreateSecuritySourceAsync(source);
        }


        /// <summary>
        /// Implemented explicitly, so this pair can only be reached through an
        /// ISecurityAdminService reference, not through a SecurityAdminServiceProxy variable.
        /// </summary>
        ReadOnlyCollection<SecuritySource> ISecurityAdminService.GetSourcesByProviderGroup(int providerId)
        {
            return securityService.GetSourcesByProviderGroup(providerId);
        }

        Task<ReadOnlyCollection<SecuritySource>> ISecurityAdminService.GetSourcesByProviderGroupAsync(int providerId)
        {
            return securityService.GetSourcesByProviderGroupAsync(providerId);
        }

        public void RemoveSource(SecuritySource source)
        {
            securityService.RemoveSource(source);
        }

        public Task RemoveSourceAsync(SecuritySource source)
        {
            return securityService.RemoveSourceAsync(source);
        }

        public ReadOnlyCollection<SecuritySource> GetSourcesByWall(int wallId)
        {
            return securityService.GetSourcesByWall(wallId);
        }

        public Task<ReadOnlyCollection<SecuritySource>> GetSourcesByWallAsync(int wallId)
        {
            return securityService.GetSourcesByWallAsync(wallId);
        }
        #endregion

        public SecurityWallRoleSources CreateWallRoleSources(SecurityWallRoleSources wallRoleSourcesEntry)
        {
            return securityService.CreateWallRoleSources(wallRoleSourcesEntry);
        }

        public Task<SecurityWallRoleSources> CreateWallRoleSourcesAsync(SecurityWallRoleSources wallRoleSourcesEntry)
        {
            return securityService.CreateWallRoleSourcesAsync(wallRoleSourcesEntry);
        }
        #endregion

        /// <summary>
        /// Forwards the type names as given; the proxy neither removes duplicates nor validates
        /// them.
        /// </summary>
        public void InitialiseSecurityEntityTypes(List<string> entityTypeNames)
        {
            securityService.InitialiseSecurityEntityTypes(entityTypeNames);
        }

        public Task InitialiseSecurityEntityTypesAsync(List<string> entityTypeNames)
        {
            return securityService.InitialiseSecurityEntityTypesAsync(entityTypeNames);
        }
        public SecurityEntityDto AddSecurableEntity(SecurityEntityDto entityDto, SecurityPermissionGroupName groupName)
        {
            return securityService.AddSecurableEntity(entityDto, groupName);
        }

        public Task<SecurityEntityDto> AddSecurableEntityAsync(SecurityEntityDto entityDto, SecurityPermissionGroupName groupName)
        {
            return securityService.AddSecurableEntityAsync(entityDto, groupName);
        }

        /// <summary>
        /// Batch form of AddSecurableEntity: the whole list and one group name travel in a single
        /// call, and the service's list is returned.
        /// </summary>
        public List<SecurityEntityDto> AddSecurableEntities(List<SecurityEntityDto> entityDtos, SecurityPermissionGroupName groupName)
        {
            return securityService.AddSecurableEntities(entityDtos, groupName);
        }

        public Task<List<SecurityEntityDto>> AddSecurableEntitiesAsync(List<SecurityEntityDto> entityDtos, SecurityPermissionGroupName groupName)
        {
            return securityService.AddSecurableEntitiesAsync(entityDtos, groupName);
        }

        public SecurityPermissionGroupName CreatePermissionGroupName(SecurityPermissionGroupName groupName)
        {
            return securityService.CreatePermissionGroupName(groupName);
        }

        public Task<SecurityPermissionGroupName> CreatePermissionGroupNameAsync(SecurityPermissionGroupName groupName)
        {
            return securityService.CreatePermissionGroupNameAsync(groupName);
        }

        /// <summary>
        /// Called by the service through the duplex channel, on a WCF thread rather than a captured
        /// synchronization context. The first call triggers the factory through
        /// QuantClientsUpdateOperation, and later calls reuse the cached operation.
        /// </summary>
        public void DatabaseUpdateCallback()
        {
            QuantClientsUpdateOperation.UpdateAllClients();
        }
    }
}
