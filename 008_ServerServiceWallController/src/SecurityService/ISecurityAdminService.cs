namespace Server.Service.WallController.SecurityService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Server.Service.WallController.SecurityService.ISecurityAdminService", CallbackContract=typeof(Server.Service.WallController.SecurityService.ISecurityAdminServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ISecurityAdminService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllRoles", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllRolesExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityRole> GetAllRoles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllRoles", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllRolesResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityRole>> GetAllRolesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetRoleWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetRoleWithIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetRoleWithIdExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityRole GetRoleWithId(int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetRoleWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetRoleWithIdResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityRole> GetRoleWithIdAsync(int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllWalls", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllWallsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllWallsExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityWall> GetAllWalls();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllWalls", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllWallsResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityWall>> GetAllWallsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetWall", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetWallResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWall> GetWallAsync(string wallName, string portNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetWallWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetWallWithIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetWallWithIdExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityWall GetWallWithId(int wallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetWallWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetWallWithIdResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWall> GetWallWithIdAsync(int wallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllServers", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllServersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllServersExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityServer> GetAllServers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllServers", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllServersResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityServer>> GetAllServersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetServerWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetServerWithIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetServerWithIdExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityServer GetServerWithId(int serverId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetServerWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetServerWithIdResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityServer> GetServerWithIdAsync(int serverId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllUsers", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllUsersExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityUser> GetAllUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllUsers", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllUsersResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityUser>> GetAllUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetUserWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetUserWithIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetUserWithIdExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityUser GetUserWithId(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetUserWithId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetUserWithIdResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityUser> GetUserWithIdAsync(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllLdapUsers", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllLdapUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllLdapUsersExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.Generic.List<SecurityInfrastructure.Models.LdapUser> GetAllLdapUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllLdapUsers", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllLdapUsersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<SecurityInfrastructure.Models.LdapUser>> GetAllLdapUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByGroupId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByGroupIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByGroupIdExceptionFaul" +
            "t", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission> GetPermissionsByGroupId(int groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByGroupId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByGroupIdResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission>> GetPermissionsByGroupIdAsync(int groupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByRoleId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByRoleIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByRoleIdExceptionFa" +
            "ult", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission> GetPermissionsByRoleId(int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByRoleId", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetPermissionsByRoleIdResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermission>> GetPermissionsByRoleIdAsync(int roleId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllPermissionGroupNames", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllPermissionGroupNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllPermissionGroupNamesExce" +
            "ptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermissionGroupName> GetAllPermissionGroupNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAllPermissionGroupNames", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAllPermissionGroupNamesResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecurityPermissionGroupName>> GetAllPermissionGroupNamesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAuthorisationForActivity", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAuthorisationForActivityRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAuthorisationForActivityExc" +
            "eptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        bool GetAuthorisationForActivity(SecurityInfrastructure.Entities.AuthorisationQueryDto authorisationQueryDto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReadOnlySecurityAdminService/GetAuthorisationForActivity", ReplyAction="http://tempuri.org/IReadOnlySecurityAdminService/GetAuthorisationForActivityRes" +
            "ponse")]
        System.Threading.Tasks.Task<bool> GetAuthorisationForActivityAsync(SecurityInfrastructure.Entities.AuthorisationQueryDto authorisationQueryDto);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/SetupContextCallbacks", ReplyAction="http://tempuri.org/ISecurityAdminService/SetupContextCallbacksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/SetupContextCallbacksExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void SetupContextCallbacks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/SetupContextCallbacks", ReplyAction="http://tempuri.org/ISecurityAdminService/SetupContextCallbacksResponse")]
        System.Threading.Tasks.Task SetupContextCallbacksAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/InitialiseSecurityEntityTypes", ReplyAction="http://tempuri.org/ISecurityAdminService/InitialiseSecurityEntityTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/InitialiseSecurityEntityTypesExceptio" +
            "nFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void InitialiseSecurityEntityTypes(System.Collections.Generic.List<string> entityTypeNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/InitialiseSecurityEntityTypes", ReplyAction="http://tempuri.org/ISecurityAdminService/InitialiseSecurityEntityTypesResponse")]
        System.Threading.Tasks.Task InitialiseSecurityEntityTypesAsync(System.Collections.Generic.List<string> entityTypeNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/AddSecurableEntity", ReplyAction="http://tempuri.org/ISecurityAdminService/AddSecurableEntityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/AddSecurableEntityExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityEntityDto AddSecurableEntity(SecurityInfrastructure.Entities.SecurityEntityDto entityDto, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/AddSecurableEntity", ReplyAction="http://tempuri.org/ISecurityAdminService/AddSecurableEntityResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityEntityDto> AddSecurableEntityAsync(SecurityInfrastructure.Entities.SecurityEntityDto entityDto, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/AddSecurableEntities", ReplyAction="http://tempuri.org/ISecurityAdminService/AddSecurableEntitiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/AddSecurableEntitiesExceptionFaul" +
            "t", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto> AddSecurableEntities(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto> entityDtos, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/AddSecurableEntities", ReplyAction="http://tempuri.org/ISecurityAdminService/AddSecurableEntitiesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto>> AddSecurableEntitiesAsync(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityEntityDto> entityDtos, SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateRole", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateRoleExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityRole CreateRole(SecurityInfrastructure.Entities.SecurityRole role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateRole", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateRoleResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityRole> CreateRoleAsync(SecurityInfrastructure.Entities.SecurityRole role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateRole", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdateRoleExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdateRole(SecurityInfrastructure.Entities.SecurityRole roleToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateRole", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateRoleResponse")]
        System.Threading.Tasks.Task UpdateRoleAsync(SecurityInfrastructure.Entities.SecurityRole roleToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateRoles", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdateRolesExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdateRoles(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityRole> rolesToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateRoles", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateRolesResponse")]
        System.Threading.Tasks.Task UpdateRolesAsync(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityRole> rolesToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateWall", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateWallResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateWallExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityWall CreateWall(SecurityInfrastructure.Entities.SecurityWall wall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateWall", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateWallResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWall> CreateWallAsync(SecurityInfrastructure.Entities.SecurityWall wall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateWall", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateWallResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdateWallExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdateWall(SecurityInfrastructure.Entities.SecurityWall wallToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateWall", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateWallResponse")]
        System.Threading.Tasks.Task UpdateWallAsync(SecurityInfrastructure.Entities.SecurityWall wallToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/DeleteWall", ReplyAction="http://tempuri.org/ISecurityAdminService/DeleteWallResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/DeleteWallExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void DeleteWall(int wallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/DeleteWall", ReplyAction="http://tempuri.org/ISecurityAdminService/DeleteWallResponse")]
        System.Threading.Tasks.Task DeleteWallAsync(int wallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateServer", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateServerExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityServer CreateServer(SecurityInfrastructure.Entities.SecurityServer wall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateServer", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateServerResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityServer> CreateServerAsync(SecurityInfrastructure.Entities.SecurityServer wall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateServer", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdateServerExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdateServer(SecurityInfrastructure.Entities.SecurityServer serverToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateServer", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateServerResponse")]
        System.Threading.Tasks.Task UpdateServerAsync(SecurityInfrastructure.Entities.SecurityServer serverToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateUser", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateUserExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityUser CreateUser(SecurityInfrastructure.Entities.SecurityUser user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateUser", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateUserResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityUser> CreateUserAsync(SecurityInfrastructure.Entities.SecurityUser user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateUser", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdateUserExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdateUser(SecurityInfrastructure.Entities.SecurityUser userToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateUser", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateUserResponse")]
        System.Threading.Tasks.Task UpdateUserAsync(SecurityInfrastructure.Entities.SecurityUser userToUpdate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/ImportUsers", ReplyAction="http://tempuri.org/ISecurityAdminService/ImportUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/ImportUsersExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void ImportUsers(System.Collections.Generic.List<string> userGuids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/ImportUsers", ReplyAction="http://tempuri.org/ISecurityAdminService/ImportUsersResponse")]
        System.Threading.Tasks.Task ImportUsersAsync(System.Collections.Generic.List<string> userGuids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreatePermission", ReplyAction="http://tempuri.org/ISecurityAdminService/CreatePermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreatePermissionExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityPermission CreatePermission(SecurityInfrastructure.Entities.SecurityPermission permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreatePermission", ReplyAction="http://tempuri.org/ISecurityAdminService/CreatePermissionResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityPermission> CreatePermissionAsync(SecurityInfrastructure.Entities.SecurityPermission permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdatePermission", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdatePermissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdatePermissionExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdatePermission(SecurityInfrastructure.Entities.SecurityPermission permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdatePermission", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdatePermissionResponse")]
        System.Threading.Tasks.Task UpdatePermissionAsync(SecurityInfrastructure.Entities.SecurityPermission permission);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreatePermissionGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupExceptionFaul" +
            "t", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityPermissionGroup CreatePermissionGroup(SecurityInfrastructure.Entities.SecurityPermissionGroup group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreatePermissionGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityPermissionGroup> CreatePermissionGroupAsync(SecurityInfrastructure.Entities.SecurityPermissionGroup group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupName", ReplyAction="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupNameException" +
            "Fault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityPermissionGroupName CreatePermissionGroupName(SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupName", ReplyAction="http://tempuri.org/ISecurityAdminService/CreatePermissionGroupNameResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityPermissionGroupName> CreatePermissionGroupNameAsync(SecurityInfrastructure.Entities.SecurityPermissionGroupName groupName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdatePermissionGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdatePermissionGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdatePermissionGroupExceptionFaul" +
            "t", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdatePermissionGroup(SecurityInfrastructure.Entities.SecurityPermissionGroup group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdatePermissionGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdatePermissionGroupResponse")]
        System.Threading.Tasks.Task UpdatePermissionGroupAsync(SecurityInfrastructure.Entities.SecurityPermissionGroup group);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateRoleGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateRoleGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateRoleGroupExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityRoleGroup CreateRoleGroup(SecurityInfrastructure.Entities.SecurityRoleGroup role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateRoleGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateRoleGroupResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityRoleGroup> CreateRoleGroupAsync(SecurityInfrastructure.Entities.SecurityRoleGroup role);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateUserRoles", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateUserRolesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/UpdateUserRolesExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void UpdateUserRoles(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityUserWallRoleUpdate> userWallRoleUpdates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/UpdateUserRoles", ReplyAction="http://tempuri.org/ISecurityAdminService/UpdateUserRolesResponse")]
        System.Threading.Tasks.Task UpdateUserRolesAsync(System.Collections.Generic.List<SecurityInfrastructure.Entities.SecurityUserWallRoleUpdate> userWallRoleUpdates);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/GetProviderGroupByWallAndGroupName", ReplyAction="http://tempuri.org/ISecurityAdminService/GetProviderGroupByWallAndGroupNameResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/GetProviderGroupByWallAndGroupNameExce" +
            "ptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityInfrastructure.Entities.SecurityWall wall, string providerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/GetProviderGroupByWallAndGroupName", ReplyAction="http://tempuri.org/ISecurityAdminService/GetProviderGroupByWallAndGroupNameResp" +
            "onse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityProviderGroup> GetProviderGroupByWallAndGroupNameAsync(SecurityInfrastructure.Entities.SecurityWall wall, string providerName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateProviderGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateProviderGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateProviderGroupExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityProviderGroup CreateProviderGroup(SecurityInfrastructure.Entities.SecurityProviderGroup providerGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateProviderGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateProviderGroupResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityProviderGroup> CreateProviderGroupAsync(SecurityInfrastructure.Entities.SecurityProviderGroup providerGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateSecuritySource", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateSecuritySourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateSecuritySourceExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void CreateSecuritySource(SecurityInfrastructure.Entities.SecuritySource source);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateSecuritySource", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateSecuritySourceResponse")]
        System.Threading.Tasks.Task CreateSecuritySourceAsync(SecurityInfrastructure.Entities.SecuritySource source);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/GetSourcesByProviderGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/GetSourcesByProviderGroupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/GetSourcesByProviderGroupExceptionF" +
            "ault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource> GetSourcesByProviderGroup(int providerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/GetSourcesByProviderGroup", ReplyAction="http://tempuri.org/ISecurityAdminService/GetSourcesByProviderGroupResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource>> GetSourcesByProviderGroupAsync(int providerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/RemoveSource", ReplyAction="http://tempuri.org/ISecurityAdminService/RemoveSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/RemoveSourceExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        void RemoveSource(SecurityInfrastructure.Entities.SecuritySource source);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/RemoveSource", ReplyAction="http://tempuri.org/ISecurityAdminService/RemoveSourceResponse")]
        System.Threading.Tasks.Task RemoveSourceAsync(SecurityInfrastructure.Entities.SecuritySource source);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/GetSourcesByWall", ReplyAction="http://tempuri.org/ISecurityAdminService/GetSourcesByWallResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/GetSourcesByWallExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource> GetSourcesByWall(int wallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/GetSourcesByWall", ReplyAction="http://tempuri.org/ISecurityAdminService/GetSourcesByWallResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ReadOnlyCollection<SecurityInfrastructure.Entities.SecuritySource>> GetSourcesByWallAsync(int wallId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateWallRoleSources", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateWallRoleSourcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ISecurityAdminService/CreateWallRoleSourcesExceptionFault" +
            "", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        SecurityInfrastructure.Entities.SecurityWallRoleSources CreateWallRoleSources(SecurityInfrastructure.Entities.SecurityWallRoleSources wallRoleSourcesEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecurityAdminService/CreateWallRoleSources", ReplyAction="http://tempuri.org/ISecurityAdminService/CreateWallRoleSourcesResponse")]
        System.Threading.Tasks.Task<SecurityInfrastructure.Entities.SecurityWallRoleSources> CreateWallRoleSourcesAsync(SecurityInfrastructure.Entities.SecurityWallRoleSources wallRoleSourcesEntry);
    }
}
