namespace Server.Service.WallController.SecurityService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SecurityAdminServiceClient : System.ServiceModel.DuplexClientBase<Server.Service.WallController.SecurityService.ISecurityAdminService>, Server.Service.WallController.SecurityService.ISecurityAdminService {
        public SecurityAdminServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public SecurityAdminServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public SecurityAdminServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SecurityAdminServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public SecurityAdminServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityRole> GetAllRoles() {
            return base.Channel.GetAllRoles();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityRole>> GetAllRolesAsync() {
            return base.Channel.GetAllRolesAsync();
        }
        
        public SecurityInfrastructure.Entities.SecurityRole GetRoleWithId(int roleId) {
            return base.Channel.GetRoleWithId(roleId);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityRole> GetRoleWithIdAsync(int roleId) {
            return base.Channel.GetRoleWithIdAsync(roleId);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityWall> GetAllWalls() {
            return base.Channel.GetAllWalls();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityWall>> GetAllWallsAsync() {
            return base.Channel.GetAllWallsAsync();
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWall> GetWallAsync(string wallName, string portNumber) {
            return base.Channel.GetWallAsync(wallName, portNumber);
        }
        
        public SecurityInfrastructure.Entities.SecurityWall GetWallWithId(int wallId) {
            return base.Channel.GetWallWithId(wallId);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWall> GetWallWithIdAsync(int wallId) {
            return base.Channel.GetWallWithIdAsync(wallId);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityServer> GetAllServers() {
            return base.Channel.GetAllServers();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityServer>> GetAllServersAsync() {
            return base.Channel.GetAllServersAsync();
        }
        
        public SecurityInfrastructure.Entities.SecurityServer GetServerWithId(int serverId) {
            return base.Channel.GetServerWithId(serverId);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityServer> GetServerWithIdAsync(int serverId) {
            return base.Channel.GetServerWithIdAsync(serverId);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityUser> GetAllUsers() {
            return base.Channel.GetAllUsers();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityUser>> GetAllUsersAsync() {
            return base.Channel.GetAllUsersAsync();
        }
        
        public SecurityInfrastructure.Entities.SecurityUser GetUserWithId(int userId) {
            return base.Channel.GetUserWithId(userId);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityUser> GetUserWithIdAsync(int userId) {
            return base.Channel.GetUserWithIdAsync(userId);
        }
        
        public System.Collections.Generic.List<SecurityInfrastructure.Models.LdapUser> GetAllLdapUsers() {
            return base.Channel.GetAllLdapUsers();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<SecurityInfrastructure.Models.LdapUser>> GetAllLdapUsersAsync() {
            return base.Channel.GetAllLdapUsersAsync();
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission> GetPermissionsByGroupId(int groupId) {
            return base.Channel.GetPermissionsByGroupId(groupId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission>> GetPermissionsByGroupIdAsync(int groupId) {
            return base.Channel.GetPermissionsByGroupIdAsync(groupId);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission> GetPermissionsByRoleId(int roleId) {
            return base.Channel.GetPermissionsByRoleId(roleId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission>> GetPermissionsByRoleIdAsync(int roleId) {
            return base.Channel.GetPermissionsByRoleIdAsync(roleId);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermissionGroupName> GetAllPermissionGroupNames() {
            return base.Channel.GetAllPermissionGroupNames();
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermissionGroupName>> GetAllPermissionGroupNamesAsync() {
            return base.Channel.GetAllPermissionGroupNamesAsync();
        }
        
        public bool GetAuthorisationForActivity(SecurityInfrastructure.Entities.AuthorisationQueryDto authorisationQueryDto) {
            return base.Channel.GetAuthorisationForActivity(authorisationQueryDto);
        }
        
        public System.Threading.Tasks.Task<bool> GetAuthorisationForActivityAsync(SecurityInfrastructure.Entities.AuthorisationQueryDto authorisationQueryDto) {
            return base.Channel.GetAuthorisationForActivityAsync(authorisationQueryDto);
        }
        
        public void SetupContextCallbacks() {
            base.Channel.SetupContextCallbacks();
        }
        
        public System.Threading.Tasks.Task SetupContextCallbacksAsync() {
            return base.Channel.SetupContextCallbacksAsync();
        }
        
        public void InitialiseSecurityEntityTypes(System.Collections.Generic.List<string> entityTypeNames) {
            base.Channel.InitialiseSecurityEntityTypes(entityTypeNames);
        }
        
        public System.Threading.Tasks.Task InitialiseSecurityEntityTypesAsync(System.Collections.Generic.List<string> entityTypeNames) {
            return base.Channel.InitialiseSecurityEntityTypesAsync(entityTypeNames);
        }
        
        public SecurityInfrastructure.Entities.SecurityEntityDto AddSecurableEntity(SecurityInfrastructure.Entities.SecurityEntityDto entityDto, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName) {
            return base.Channel.AddSecurableEntity(entityDto, groupName);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityEntityDto> AddSecurableEntityAsync(SecurityInfrastructure.Entities.SecurityEntityDto entityDto, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName) {
            return base.Channel.AddSecurableEntityAsync(entityDto, groupName);
        }
        
        public System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto> AddSecurableEntities(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto> entityDtos, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName) {
            return base.Channel.AddSecurableEntities(entityDtos, groupName);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto>> AddSecurableEntitiesAsync(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto> entityDtos, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName) {
            return base.Channel.AddSecurableEntitiesAsync(entityDtos, groupName);
        }
        
        public SecurityInfrastructure.Entities.SecurityRole CreateRole(SecurityInfrastructure.Entities.SecurityRole role) {
            return base.Channel.CreateRole(role);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityRole> CreateRoleAsync(SecurityInfrastructure.Entities.SecurityRole role) {
            return base.Channel.CreateRoleAsync(role);
        }
        
        public void UpdateRole(SecurityInfrastructure.Entities.SecurityRole roleToUpdate) {
            base.Channel.UpdateRole(roleToUpdate);
        }
        
        public System.Threading.Tasks.Task UpdateRoleAsync(SecurityInfrastructure.Entities.SecurityRole roleToUpdate) {
            return base.Channel.UpdateRoleAsync(roleToUpdate);
        }
        
        public void UpdateRoles(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityRole> rolesToUpdate) {
            base.Channel.UpdateRoles(rolesToUpdate);
        }
        
        public System.Threading.Tasks.Task UpdateRolesAsync(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityRole> rolesToUpdate) {
            return base.Channel.UpdateRolesAsync(rolesToUpdate);
        }
        
        public SecurityInfrastructure.Entities.SecurityWall CreateWall(SecurityInfrastructure.Entities.SecurityWall wall) {
            return base.Channel.CreateWall(wall);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWall> CreateWallAsync(SecurityInfrastructure.Entities.SecurityWall wall) {
            return base.Channel.CreateWallAsync(wall);
        }
        
        public void UpdateWall(SecurityInfrastructure.Entities.SecurityWall wallToUpdate) {
            base.Channel.UpdateWall(wallToUpdate);
        }
        
        public System.Threading.Tasks.Task UpdateWallAsync(SecurityInfrastructure.Entities.SecurityWall wallToUpdate) {
            return base.Channel.UpdateWallAsync(wallToUpdate);
        }
        
        public void DeleteWall(int wallId) {
            base.Channel.DeleteWall(wallId);
        }
        
        public System.Threading.Tasks.Task DeleteWallAsync(int wallId) {
            return base.Channel.DeleteWallAsync(wallId);
        }
        
        public SecurityInfrastructure.Entities.SecurityServer CreateServer(SecurityInfrastructure.Entities.SecurityServer wall) {
            return base.Channel.CreateServer(wall);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityServer> CreateServerAsync(SecurityInfrastructure.Entities.SecurityServer wall) {
            return base.Channel.CreateServerAsync(wall);
        }
        
        public void UpdateServer(SecurityInfrastructure.Entities.SecurityServer serverToUpdate) {
            base.Channel.UpdateServer(serverToUpdate);
        }
        
        public System.Threading.Tasks.Task UpdateServerAsync(SecurityInfrastructure.Entities.SecurityServer serverToUpdate) {
            return base.Channel.UpdateServerAsync(serverToUpdate);
        }
        
        public SecurityInfrastructure.Entities.SecurityUser CreateUser(SecurityInfrastructure.Entities.SecurityUser user) {
            return base.Channel.CreateUser(user);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityUser> CreateUserAsync(SecurityInfrastructure.Entities.SecurityUser user) {
            return base.Channel.CreateUserAsync(user);
        }
        
        public void UpdateUser(SecurityInfrastructure.Entities.SecurityUser userToUpdate) {
            base.Channel.UpdateUser(userToUpdate);
        }
        
        public System.Threading.Tasks.Task UpdateUserAsync(SecurityInfrastructure.Entities.SecurityUser userToUpdate) {
            return base.Channel.UpdateUserAsync(userToUpdate);
        }
        
        public void ImportUsers(System.Collections.Generic.List<string> userGuids) {
            base.Channel.ImportUsers(userGuids);
        }
        
        public System.Threading.Tasks.Task ImportUsersAsync(System.Collections.Generic.List<string> userGuids) {
            return base.Channel.ImportUsersAsync(userGuids);
        }
        
        public SecurityInfrastructure.Entities.SecurityPermission CreatePermission(SecurityInfrastructure.Entities.SecurityPermission permission) {
            return base.Channel.CreatePermission(permission);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityPermission> CreatePermissionAsync(SecurityInfrastructure.Entities.SecurityPermission permission) {
            return base.Channel.CreatePermissionAsync(permission);
        }
        
        public void UpdatePermission(SecurityInfrastructure.Entities.SecurityPermission permission) {
            base.Channel.UpdatePermission(permission);
        }
        
        public System.Threading.Tasks.Task UpdatePermissionAsync(SecurityInfrastructure.Entities.SecurityPermission permission) {
            return base.Channel.UpdatePermissionAsync(permission);
        }
        
        public SecurityInfrastructure.Entities.SecurityPermissionGroup CreatePermissionGroup(SecurityInfrastructure.Entities.SecurityPermissionGroup group) {
            return base.Channel.CreatePermissionGroup(group);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityPermissionGroup> CreatePermissionGroupAsync(SecurityInfrastructure.Entities.SecurityPermissionGroup group) {
            return base.Channel.CreatePermissionGroupAsync(group);
        }
        
        public SecurityInfrastructure.Entities.SecurityPermissionGroupName CreatePermissionGroupName(SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName) {
            return base.Channel.CreatePermissionGroupName(groupName);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityPermissionGroupName> CreatePermissionGroupNameAsync(SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName) {
            return base.Channel.CreatePermissionGroupNameAsync(groupName);
        }
        
        public void UpdatePermissionGroup(SecurityInfrastructure.Entities.SecurityPermissionGroup group) {
            base.Channel.UpdatePermissionGroup(group);
        }
        
        public System.Threading.Tasks.Task UpdatePermissionGroupAsync(SecurityInfrastructure.Entities.SecurityPermissionGroup group) {
            return base.Channel.UpdatePermissionGroupAsync(group);
        }
        
        public SecurityInfrastructure.Entities.SecurityRoleGroup CreateRoleGroup(SecurityInfrastructure.Entities.SecurityRoleGroup role) {
            return base.Channel.CreateRoleGroup(role);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityRoleGroup> CreateRoleGroupAsync(SecurityInfrastructure.Entities.SecurityRoleGroup role) {
            return base.Channel.CreateRoleGroupAsync(role);
        }
        
        public void UpdateUserRoles(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityUserWallRoleUpdate> userWallRoleUpdates) {
            base.Channel.UpdateUserRoles(userWallRoleUpdates);
        }
        
        public System.Threading.Tasks.Task UpdateUserRolesAsync(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityUserWallRoleUpdate> userWallRoleUpdates) {
            return base.Channel.UpdateUserRolesAsync(userWallRoleUpdates);
        }
        
        public SecurityInfrastructure.Entities.SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityInfrastructure.Entities.SecurityWall wall, string providerName) {
            return base.Channel.GetProviderGroupByWallAndGroupName(wall, providerName);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityProviderGroup> GetProviderGroupByWallAndGroupNameAsync(SecurityInfrastructure.Entities.SecurityWall wall, string providerName) {
            return base.Channel.GetProviderGroupByWallAndGroupNameAsync(wall, providerName);
        }
        
        public SecurityInfrastructure.Entities.SecurityProviderGroup CreateProviderGroup(SecurityInfrastructure.Entities.SecurityProviderGroup providerGroup) {
            return base.Channel.CreateProviderGroup(providerGroup);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityProviderGroup> CreateProviderGroupAsync(SecurityInfrastructure.Entities.SecurityProviderGroup providerGroup) {
            return base.Channel.CreateProviderGroupAsync(providerGroup);
        }
        
        public void CreateSecuritySource(SecurityInfrastructure.Entities.SecuritySource source) {
            base.Channel.CreateSecuritySource(source);
        }
        
        public System.Threading.Tasks.Task CreateSecuritySourceAsync(SecurityInfrastructure.Entities.SecuritySource source) {
            return base.Channel.CreateSecuritySourceAsync(source);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource> GetSourcesByProviderGroup(int providerId) {
            return base.Channel.GetSourcesByProviderGroup(providerId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource>> GetSourcesByProviderGroupAsync(int providerId) {
            return base.Channel.GetSourcesByProviderGroupAsync(providerId);
        }
        
        public void RemoveSource(SecurityInfrastructure.Entities.SecuritySource source) {
            base.Channel.RemoveSource(source);
        }
        
        public System.Threading.Tasks.Task RemoveSourceAsync(SecurityInfrastructure.Entities.SecuritySource source) {
            return base.Channel.RemoveSourceAsync(source);
        }
        
        public System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource> GetSourcesByWall(int wallId) {
            return base.Channel.GetSourcesByWall(wallId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource>> GetSourcesByWallAsync(int wallId) {
            return base.Channel.GetSourcesByWallAsync(wallId);
        }
        
        public SecurityInfrastructure.Entities.SecurityWallRoleSources CreateWallRoleSources(SecurityInfrastructure.Entities.SecurityWallRoleSources wallRoleSourcesEntry) {
            return base.Channel.CreateWallRoleSources(wallRoleSourcesEntry);
        }
        
        public System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWallRoleSources> CreateWallRoleSourcesAsync(SecurityInfrastructure.Entities.SecurityWallRoleSources wallRoleSourcesEntry) {
            return base.Channel.CreateWallRoleSourcesAsync(wallRoleSourcesEntry);
        }
        
    }
}