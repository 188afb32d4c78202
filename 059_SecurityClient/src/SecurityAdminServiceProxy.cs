/*
 * Wraps a generated duplex WCF client for the security administration service so the rest of the
 * client can call it through the service interface. Initialise must run first: it reads the first
 * client endpoint from the application's configuration, sets the current user's UPN as the
 * endpoint identity, and opens the client with this object as the callback target. Most members
 * then forward their arguments unchanged to the matching synchronous or task-based client method
 * and return its result. GetDefaultPermissionGroups is the exception: it builds its groups in
 * memory through CreatePopulatedPermissionGroup instead of calling the service.
 */
namespace Security.Client
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Configuration;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Threading.Tasks;
    using SecurityAdminService;
    using SecurityInfrastructure;
    using SecurityInfrastructure.Entities;
    using SecurityInfrastructure.Models;
    using SecurityAdministrationService = SecurityAdminService.SecurityAdminServiceClient;

    /// <summary>
    /// Callbacks are not marshalled onto the caller's synchronization context, so they run on WCF
    /// threads. With ConcurrencyMode.Multiple, several callbacks may run at the same time, so any
    /// callback code added here must handle its own thread safety. Exception details are sent back
    /// in faults, and headers marked MustUnderstand are validated.
    /// </summary>
    [CallbackBehavior(IncludeExceptionDetailInFaults = true, ValidateMustUnderstand = true, UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [KnownType(typeof(byte[]))]
    public class SecurityAdminServiceProxy : SecurityAdminService.ISecurityAdminService, SecurityAdminService.ISecurityAdminServiceCallback, ISecurityAdminClientInitialisation
    {
        /// <summary>
        /// Stays null until Initialise runs, so calling any forwarding member before Initialise
        /// throws a NullReferenceException on this field.
        /// </summary>
        private SecurityAdministrationService adminService;

        /// <summary>
        /// Builds the duplex client from configuration. Calling it again replaces the client, and
        /// the earlier instance is not closed here.
        /// </summary>
        public void Initialise()
        {
            // Opens the executable's own configuration file, not a per-user one, and reads its
            // system.serviceModel section group.
            ServiceModelSectionGroup modelSectionGroup = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
            // Takes only the first client endpoint in the configuration, by position. Any other
            // endpoints declared there are ignored, so the order of endpoints in the config
            // decides which service is used.
            ChannelEndpointElement endpoint = modelSectionGroup.Client.Endpoints[0];

            // The identity is the UPN of the Windows user running the process.
            // UserPrincipal.Current needs a domain context to resolve that user, so this line ties
            // the client to domain accounts.
            EndpointIdentity identity = EndpointIdentity.CreateUpnIdentity(UserPrincipal.Current.UserPrincipalName);
            // Keeps the configured address and headers but replaces any identity given in the
            // config with the UPN identity built above.
            EndpointAddress endpointAddress = new EndpointAddress(endpoint.Address, identity, endpoint.Headers.Headers);
            // Passing an InstanceContext around this object makes this proxy the receiver of
            // service callbacks. The configured endpoint name selects the binding settings, while
            // endpointAddress overrides the address.
            adminService = new SecurityAdministrationService(new InstanceContext(this), endpoint.Name, endpointAddress);
        }

        /// <summary>
        /// Pure pass-through. Each operation comes as a synchronous and a Task-returning pair, and
        /// both forward to the same-named client call with the same arguments and return its result
        /// or exception unchanged.
        /// </summary>
        public SecurityEntityDto AddSecurableEntity(SecurityEntityDto entityDto, SecurityPermissionGroupName groupName)
        {
            return adminService.AddSecurableEntity(entityDto, groupName);
        }


        public Task<SecurityEntityDto> AddSecurableEntityAsync(SecurityEntityDto entityDto, SecurityPermissionGroupName groupName)
        {
            return adminService.AddSecurableEntityAsync(entityDto, groupName);
        }

        public List<SecurityEntityDto> AddSecurableEntities(List<SecurityEntityDto> entityDtos, SecurityPermissionGroupName groupName)
        {
            return adminService.AddSecurableEntities(entityDtos, groupName);
        }

        public Task<List<SecurityEntityDto>> AddSecurableEntitiesAsync(List<SecurityEntityDto> entityDtos, SecurityPermissionGroupName groupName)
        {
            return adminService.AddSecurableEntitiesAsync(entityDtos, groupName);
        }

        public SecurityRole CreateRole(SecurityRole role)
        {
            return adminService.CreateRole(role);
        }

        public Task<SecurityRole> CreateRoleAsync(SecurityRole role)
        {
            return adminService.CreateRoleAsync(role);
        }

        public ReadOnlyCollection<SecurityRole> GetAllRoles()
        {
            return adminService.GetAllRoles();
        }

        public Task<ReadOnlyCollection<SecurityRole>> GetAllRolesAsync()
        {
            return adminService.GetAllRolesAsync();
        }

        public ReadOnlyCollection<SecurityWall> GetAllWalls()
        {
            return adminService.GetAllWalls();
        }

        public Task<ReadOnlyCollection<SecurityWall>> GetAllWallsAsync()
        {
            return adminService.GetAllWallsAsync();
        }

        public SecurityWall GetWall(string wallName, string portNumber)
        {
            throw new System.NotImplementedException();
        }

        public Task<SecurityWall> GetWallAsync(string wallName, string portNumber)
        {
            throw new System.NotImplementedException();
        }

        public SecurityWall GetWallWithId(int wallId)
        {
            return adminService.GetWallWithId(wallId);
        }

        public Task<SecurityWall> GetWallWithIdAsync(int wallId)
        {
            return adminService.GetWallWithIdAsync(wallId);
        }

        public SecurityRole GetRoleWithId(int roleId)
        {
            return adminService.GetRoleWithId(roleId);
        }

        public Task<SecurityRole> GetRoleWithIdAsync(int roleId)
        {
            return adminService.GetRoleWithIdAsync(roleId);
        }




        public Task UpdateDefaultPermissionGroupAsync(SecurityPermissionGroup groupToUpdate)
        {
            throw new System.NotImplementedException();
        }

        public Task<ReadOnlyCollection<SecurityPermission>> GetPermissionsByRoleIdAsync(int roleId)
        {
            throw new System.NotImplementedException();
        }

        public SecurityPermissionGroup CreatePermissionGroup(SecurityPermissionGroup group)
        {
            return adminService.CreatePermissionGroup(group);
        }

        public Task<SecurityPermissionGroup> CreatePermissionGroupAsync(SecurityPermissionGroup group)
        {
            return adminService.CreatePermissionGroupAsync(group);
        }

        public Task<SecurityPermissionGroup> CreateGroupAsync(SecurityPermissionGroup group)
        {
            throw new System.NotImplementedException();
        }

        public void UpdatePermissionGroup(SecurityPermissionGroup group)
        {
            adminService.UpdatePermissionGroup(group);
        }

        public Task UpdatePermissionGroupAsync(SecurityPermissionGroup group)
        {
            return adminService.UpdatePermissionGroupAsync(group);
        }

        public ReadOnlyCollection<SecurityPermissionGroupName> GetAllPermissionGroupNames()
        {
            return adminService.GetAllPermissionGroupNames();
        }

        public Task<ReadOnlyCollection<SecurityPermissionGroupName>> GetAllPermissionGroupNamesAsync()
        {
            return adminService.GetAllPermissionGroupNamesAsync();
        }

        public SecurityRoleGroup CreateRoleGroup(SecurityRoleGroup role)
        {
            return adminService.CreateRoleGroup(role);
        }

        public Task<SecurityRoleGroup> CreateRoleGroupAsync(SecurityRoleGroup role)
        {
            return adminService.CreateRoleGroupAsync(role);
        }

        /// <summary>
        /// Forwards to the same client operation as UpdatePermissionGroup, so the two names are
        /// interchangeable.
        /// </summary>
        public void UpdateGroup(SecurityPermissionGroup group)
        {
            adminService.UpdatePermissionGroup(group);
        }

        /// <summary>
        /// Task-returning counterpart of UpdateGroup. It also targets UpdatePermissionGroupAsync on
        /// the client.
        /// </summary>
        public Task UpdateGroupAsync(SecurityPermissionGroup group)
        {
            return adminService.UpdatePermissionGroupAsync(group);
        }

        public Task DeleteRoleAsync(int roleId)
        {
            return adminService.DeleteRoleAsync(roleId);
        }

        public SecurityWall CreateWall(SecurityWall wall)
        {
            return adminService.CreateWall(wall);
        }

        public Task<SecurityWall> CreateWallAsync(SecurityWall wall)
        {
            return adminService.CreateWallAsync(wall);
        }

        public void UpdateRole(SecurityRole roleToUpdate)
        {
            adminService.UpdateRole(roleToUpdate);
        }

        public Task UpdateRoleAsync(SecurityRole roleToUpdate)
        {
            return adminService.UpdateRoleAsync(roleToUpdate);
        }

        /// <summary>
        /// ToList gives the client a new list, so the caller's list object is not the one handed to
        /// the client call.
        /// </summary>
        public void UpdateRoles(List<SecurityRole> rolesToUpdate)
        {
            adminService.UpdateRoles(rolesToUpdate.ToList());
        }

        /// <summary>
        /// Same copy step as UpdateRoles before the task-based call is started.
        /// </summary>
        public Task UpdateRolesAsync(List<SecurityRole> rolesToUpdate)
        {
            return adminService.UpdateRolesAsync(rolesToUpdate.ToList());
        }

        public void DeleteRole(int roleId)
        {
            adminService.DeleteRole(roleId);
        }

        public Task UpdatePermissionAsync(SecurityPermission permission)
        {
            return adminService.UpdatePermissionAsync(permission);
        }

        public ReadOnlyCollection<SecurityPermission> GetPermissionsByGroupId(int groupId)
        {
            return adminService.GetPermissionsByGroupId(groupId);
        }

        public Task<ReadOnlyCollection<SecurityPermission>> GetPermissionsByGroupIdAsync(int groupId)
        {
            return adminService.GetPermissionsByGroupIdAsync(groupId);
        }

        public ReadOnlyCollection<SecurityPermission> GetPermissionsByRoleId(int roleId)
        {
            return adminService.GetPermissionsByRoleId(roleId);
        }

        public void UpdateWall(SecurityWall wallToUpdate)
        {
            adminService.UpdateWall(wallToUpdate);
        }

        public Task UpdateWallAsync(SecurityWall wallToUpdate)
        {
            return adminService.UpdateWallAsync(wallToUpdate);
        }

        public void DeleteWall(int wallId)
        {
            adminService.DeleteWall(wallId);
        }

        public Task DeleteWallAsync(int wallId)
        {
            return adminService.DeleteWallAsync(wallId);
        }

        public SecurityServer CreateServer(SecurityServer server)
        {
            return adminService.CreateServer(server);
        }

        public Task<SecurityServer> CreateServerAsync(SecurityServer server)
        {
            return adminService.CreateServerAsync(server);
        }

        public ReadOnlyCollection<SecurityServer> GetAllServers()
        {
            return adminService.GetAllServers();
        }

        public Task<ReadOnlyCollection<SecurityServer>> GetAllServersAsync()
        {
            return adminService.GetAllServersAsync();
        }

        public SecurityServer GetServerWithId(int serverId)
        {
            return adminService.GetServerWithId(serverId);
        }

        public Task<SecurityServer> GetServerWithIdAsync(int serverId)
        {
            return adminService.GetServerWithIdAsync(serverId);
        }

        public void UpdateServer(SecurityServer serverToUpdate)
        {
            adminService.UpdateServer(serverToUpdate);
        }

        public Task UpdateServerAsync(SecurityServer serverToUpdate)
        {
            return adminService.UpdateServerAsync(serverToUpdate);
        }

        public SecurityUser CreateUser(SecurityUser user)
        {
            return adminService.CreateUser(user);
        }

        public Task<SecurityUser> CreateUserAsync(SecurityUser user)
        {
            return adminService.CreateUserAsync(user);
        }

        public ReadOnlyCollection<SecurityUser> GetAllUsers()
        {
            return adminService.GetAllUsers();
        }

        public Task<ReadOnlyCollection<SecurityUser>> GetAllUsersAsync()
        {
            return adminService.GetAllUsersAsync();
        }

        public SecurityUser GetUserWithId(int userId)
        {
            return adminService.GetUserWithId(userId);
        }

        public Task<SecurityUser> GetUserWithIdAsync(int userId)
        {
            return adminService.GetUserWithIdAsync(userId);
        }

        public void UpdateUser(SecurityUser userToUpdate)
        {
            adminService.UpdateUser(userToUpdate);
        }

        public Task UpdateUserAsync(SecurityUser userToUpdate)
        {
            return adminService.UpdateUserAsync(userToUpdate);
        }

        /// <summary>
        /// Passes the caller's list of user ids straight through without copying. An empty list is
        /// sent as is.
        /// </summary>
        public void RemoveUsers(List<int> userIds)
        {
            adminService.RemoveUsers(userIds);
        }

        public Task RemoveUsersAsync(List<int> userIds)
        {
            return adminService.RemoveUsersAsync(userIds);
        }

        public List<LdapUser> GetAllLdapUsers()
        {
            return adminService.GetAllLdapUsers();
        }

        public Task<List<LdapUser>> GetAllLdapUsersAsync()
        {
            return adminService.GetAllLdapUsersAsync();
        }

        /// <summary>
        /// The strings are passed through unchanged, and any check on their format is left to the
        /// service.
        /// </summary>
        public void ImportUsers(List<string> userGuids)
        {
            adminService.ImportUsers(userGuids);
        }

        public Task ImportUsersAsync(List<string> userGuids)
        {
            return adminService.ImportUsersAsync(userGuids);
        }

        public SecurityPermission CreatePermission(SecurityPermission permission)
        {
            return adminService.CreatePermission(permission);
        }

        public Task<SecurityPermission> CreatePermissionAsync(SecurityPermission permission)
        {
            return adminService.CreatePermissionAsync(permission);
        }

        public void UpdatePermission(SecurityPermission permission)
        {
            adminService.UpdatePermission(permission);
        }

        public void UpdateUserRoles(List<SecurityUserWallRoleUpdate> userWallRoleUpdates)
        {
            adminService.UpdateUserRoles(userWallRoleUpdates);
        }

        public Task UpdateUserRolesAsync(List<SecurityUserWallRoleUpdate> userWallRoleUpdates)
        {
            return adminService.UpdateUserRolesAsync(userWallRoleUpdates);
        }

        /// <summary>
        /// Builds three groups, Providers, Sources and Templates, entirely in memory and never
        /// calls the service. It therefore gives the same three groups whatever wallId is passed,
        /// unlike GetDefaultPermissionGroupsAsync.
        /// </summary>
        public ReadOnlyCollection<SecurityPermissionGroup> GetDefaultPermissionGroups(int wallId)
        {
            // Each call to CreatePopulatedPermissionGroup builds new activity objects, so the
            // three groups share no instances.
            var providersPermissionGroup = CreatePopulatedPermissionGroup("Providers");
            var sourcesPermissionGroup = CreatePopulatedPermissionGroup("Sources");
            var templatePermissionGroup = CreatePopulatedPermissionGroup("Templates");

            // The list order, Providers then Sources then Templates, is the order callers see in
            // the returned collection.
            var permissionGroups = new List<SecurityPermissionGroup>
            {
                providersPermissionGroup,
                sourcesPermissionGroup,
                templatePermissionGroup
            };

            // AsReadOnly wraps the list rather than copying it. Callers cannot add to or remove
            // from it, but the group objects inside can still be changed.
            return permissionGroups.AsReadOnly();
        }

        /// <summary>
        /// Awaits the client task and returns its result. A fault from the service surfaces when
        /// the caller awaits this method.
        /// </summary>
        public async Task<ReadOnlyCollection<SecurityPermissionGroup>> GetDefaultPermissionGroupsAsync(int wallId)
        {
            return await adminService.GetDefaultPermissionGroupsAsync(wallId);
        }

        public bool GetAuthorisationForActivity(AuthorisationQueryDto authorisationQueryDto)
        {
            throw new System.NotImplementedException();
        }

        public Task<bool> GetAuthorisationForActivityAsync(AuthorisationQueryDto authorisationQueryDto)
        {
            throw new System.NotImplementedException();
        }

        public void SetupContextCallbacks()
        {
            throw new System.NotImplementedException();
        }

        public Task SetupContextCallbacksAsync()
        {
            throw new System.NotImplementedException();
        }

        public void InitialiseSecurityEntityTypes(List<string> entityTypeNames)
        {
            throw new System.NotImplementedException();
        }

        public Task InitialiseSecurityEntityTypesAsync(List<string> entityTypeNames)
        {
            throw new System.NotImplementedException();
        }

        public SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityWall wall, string providerName)
        {
            throw new System.NotImplementedException();
        }

        public Task<SecurityProviderGroup> GetProviderGroupByWallAndGroupNameAsync(SecurityWall wall, string providerName)
        {
            throw new System.NotImplementedException();
        }

        public SecurityProviderGroup CreateProviderGroup(SecurityProviderGroup providerGroup)
        {
            throw new System.NotImplementedException();
        }

        public Task<SecurityProviderGroup> CreateProviderGroupAsync(SecurityProviderGroup providerGroup)
        {
            throw new System.NotImplementedException();
        }

        public void CreateSecuritySource(SecuritySource source)
        {
            throw new System.NotImplementedException();
        }

        public Task CreateSecuritySourceAsync(SecuritySource source)
        {
            throw new System.NotImplementedException();
        }

        public ReadOnlyCollection<SecuritySource> GetSourcesByProviderGroup(int providerId)
        {
            throw new System.NotImplementedException();
        }

        public Task<ReadOnlyCollection<SecuritySource>> GetSourcesByProviderGroupAsync(int providerId)
        {
            throw new System.NotImplementedException();
        }

        public void RemoveSource(SecuritySource source)
        {
            throw new System.NotImplementedException();
        }

        public Task RemoveSourceAsync(SecuritySource source)
        {
            throw new System.NotImplementedException();
        }

        public ReadOnlyCollection<SecuritySource> GetSourcesByWall(int wallId)
        {
            throw new System.NotImplementedException();
        }

        public Task<ReadOnlyCollection<SecuritySource>> GetSourcesByWallAsync(int wallId)
        {
            throw new System.NotImplementedException();
        }

        public SecurityWallRoleSources CreateWallRoleSources(SecurityWallRoleSources wallRoleSourcesEntry)
        {
            throw new System.NotImplementedException();
        }

        public Task<SecurityWallRoleSources> CreateWallRoleSourcesAsync(SecurityWallRoleSources wallRoleSourcesEntry)
        {
            throw new System.NotImplementedException();
        }

        public void SetUrmState(string serverName, string wallName, UrmState state)
        {
            throw new System.NotImplementedException();
        }

        public Task SetUrmStateAsync(string serverName, string wallName, UrmState state)
        {
            throw new System.NotImplementedException();
        }

        public UrmState GetUrmState(string serverName, string wallName)
        {
            throw new System.NotImplementedException();
        }

        public Task<UrmState> GetUrmStateAsync(string serverName, string wallName)
        {
            throw new System.NotImplementedException();
        }

        public SecurityPermissionGroupName CreatePermissionGroupName(SecurityPermissionGroupName groupName)
        {
            throw new System.NotImplementedException();
        }

        public Task<SecurityPermissionGroupName> CreatePermissionGroupNameAsync(SecurityPermissionGroupName groupName)
        {
            throw new System.NotImplementedException();
        }

        public void DatabaseUpdateCallback()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Builds one permission group named groupName that has Add, Edit and Delete activities.
        /// The name object and the group are wired so that each activity knows its group name. For
        /// example, "Sources" gives a group whose GroupActivities holds three SecurityActivity
        /// entries wrapping Add, Edit and Delete.
        /// </summary>
        private SecurityPermissionGroup CreatePopulatedPermissionGroup(string groupName)
        {
            // These three SecurityActivityName objects serve twice: as the name's GroupActivities
            // and as the source for the group's SecurityActivity entries below.
            var activities = new List<SecurityActivityName>
            {
                new SecurityActivityName("Add")
                {
                    // The same single-space TranslationId is set on all three activity names.
                    TranslationId = " "
                },
               new SecurityActivityName("Edit")
                {
                    TranslationId = " "
                },
                new SecurityActivityName("Delete")
                {
                    TranslationId = " "
                },
            };

            // ItemType is fixed for every group built here, whatever groupName is.
            var permissionGroupName = new SecurityPermissionGroupName(groupName)
            {
                GroupActivities = activities,
                ItemType = "testType",
            };

            // The group is created around the name object, so both refer to the same
            // SecurityPermissionGroupName instance.
            var permissionGroup = new SecurityPermissionGroup(permissionGroupName);

            // Sets the back-reference from each activity name to its owning group name. This walks
            // GroupActivities as read back from the name object, after the assignment above.
            foreach (var activityName in permissionGroupName.GroupActivities)
            {
                activityName.PermissionGroup = permissionGroupName;
            }

            // Walks the local activities list and adds one new SecurityActivity per name to the
            // group's collection. With three names, the group gains three activities, appended to
            // whatever the SecurityPermissionGroup constructor already put there.
            foreach (var activityName in activities)
            {
                permissionGroup.GroupActivities.Add(new SecurityActivity(activityName));
            }

            // The returned group, its name object and its activity names all form one object
            // graph.
            return permissionGroup;
        }
    }
}
