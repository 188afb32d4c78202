/*
 * WCF service contract for administering security data. It extends IReadOnlySecurityAdminService
 * with create, update, delete and import calls for entities, roles, walls, servers, users,
 * permissions, permission groups, provider groups, sources and URM state. Every operation declares
 * an Exception fault contract, so a client can catch a FaultException<Exception> carrying the
 * server-side exception. The contract is duplex and session-bound, so callbacks to
 * ISecurityServiceCallbacks go back over the client's own session channel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Service;

namespace Security.Service
{

	/// <summary>
	/// SessionMode.Required makes WCF reject any binding without sessions. The callback contract
	/// also needs a duplex binding, such as NetTcpBinding or WSDualHttpBinding.
	/// </summary>
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISecurityServiceCallbacks))]
	public interface ISecurityAdminService : IReadOnlySecurityAdminService
	{
		/// <summary>
		/// This takes no arguments, so any callback channel it uses can only come from the calling
		/// session's operation context.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		void SetupContextCallbacks();

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void InitialiseSecurityEntityTypes(IEnumerable<string> entityTypeNames);

		/// <summary>
		/// The single-entity call returns a SecurityEntityDto, letting the caller pick up values
		/// the server assigned. The batch call below takes the same group name for every DTO in the
		/// sequence.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityEntityDto AddSecurableEntity(SecurityEntityDto entityDto, SecurityPermissionGroupName groupName);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		IEnumerable<SecurityEntityDto> AddSecurableEntities(IEnumerable<SecurityEntityDto> entityDtos, SecurityPermissionGroupName groupName);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityRole CreateRole(SecurityRole role);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdateRole(SecurityRole roleToUpdate);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdateRoles(IEnumerable<SecurityRole> rolesToUpdate);

		/// <summary>
		/// Roles and walls are deleted by integer id, while the update calls take whole entities.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		void DeleteRole(int roleId);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityWall CreateWall(SecurityWall wall);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdateWall(SecurityWall wallToUpdate);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void DeleteWall(int wallId);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityServer CreateServer(SecurityServer wall);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdateServer(SecurityServer serverToUpdate);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityUser CreateUser(SecurityUser user);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdateUser(SecurityUser userToUpdate);

		/// <summary>
		/// Users are removed in bulk by id list. No single-user delete is declared here.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		void RemoveUsers(IList<int> userIds);

		/// <summary>
		/// Because this returns Task, WCF runs it as an asynchronous operation and sends the reply
		/// only once the task completes. The client still sees an ordinary request-reply call.
		/// </summary>
		[OperationContract]
        [FaultContract(typeof(Exception))]
		Task ImportUsers(IEnumerable<string> userGuids);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityPermission CreatePermission(SecurityPermission permission);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdatePermission(SecurityPermission permission);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityPermissionGroup CreatePermissionGroup(SecurityPermissionGroup group);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityPermissionGroupName CreatePermissionGroupName(SecurityPermissionGroupName groupName);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdatePermissionGroup(SecurityPermissionGroup group);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityRoleGroup CreateRoleGroup(SecurityRoleGroup role);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void UpdateUserRoles(IEnumerable<SecurityUserWallRoleUpdate> userWallRoleUpdates);

		/// <summary>
		/// This read sits on the admin contract rather than the read-only base, next to
		/// CreateProviderGroup.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityProviderGroup GetProviderGroupByWallAndGroupName(SecurityWall wall, string providerName);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityProviderGroup CreateProviderGroup(SecurityProviderGroup providerGroup);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void CreateSecuritySource(SecuritySource source);

		/// <summary>
		/// Both source lookups return a ReadOnlyCollection, one filtered by provider group id and
		/// one by wall id.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		System.Collections.ObjectModel.ReadOnlyCollection<SecuritySource> GetSourcesByProviderGroup(int providerId);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		void RemoveSource(SecuritySource source);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		System.Collections.ObjectModel.ReadOnlyCollection<SecuritySource> GetSourcesByWall(int wallId);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		SecurityWallRoleSources CreateWallRoleSources(SecurityWallRoleSources wallRoleSourcesEntry);
        
		/// <summary>
		/// Same signatures as IUrmStatusOperations, so a service implementing both can share one
		/// implementation for these two calls.
		/// </summary>
		[OperationContract]
		[FaultContract(typeof(Exception))]
		void SetUrmState(string serverName, string wallName, UrmState state);

		[OperationContract]
		[FaultContract(typeof(Exception))]
		UrmState GetUrmState(string serverName, string wallName);
	}
}
