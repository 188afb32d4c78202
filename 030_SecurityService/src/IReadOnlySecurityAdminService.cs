/*
 * Declares the read-only WCF service contract for security administration. Its operations list or
 * fetch roles, walls, servers, users, permissions and permission groups, read directory users, and
 * answer one authorisation query. Every operation carries [OperationContract], so WCF exposes it,
 * and a FaultContract of Exception, so failures can reach clients as typed faults. The members
 * hold no state and need no call order. Single-item lookups go by numeric id, except GetWall,
 * which matches a wall name together with a port number.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Threading.Tasks;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Models;

namespace Security.Service
{
    [ServiceContract]
    public interface IReadOnlySecurityAdminService
    {
        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityRole> GetAllRoles();

        [OperationContract]
        [FaultContract(typeof(Exception))]
        SecurityRole GetRoleWithId(int roleId);

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityWall> GetAllWalls();

        [OperationContract]
        [FaultContract(typeof(Exception))]
        SecurityWall GetWall(string wallName, string portNumber);

        [OperationContract]
        [FaultContract(typeof(Exception))]
        SecurityWall GetWallWithId(int wallId);

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityServer> GetAllServers();

        [OperationContract]
        [FaultContract(typeof(Exception))]
        SecurityServer GetServerWithId(int serverId);

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityUser> GetAllUsers();

        [OperationContract]
        [FaultContract(typeof(Exception))]
        SecurityUser GetUserWithId(int userId);

        /// <summary>
        /// The only asynchronous operation; it returns a Task of directory users rather than a
        /// read-only collection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Exception))]
        Task<IEnumerable<LdapUser>> GetAllLdapUsers();

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityPermission> GetPermissionsByGroupId(int groupId);

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityPermission> GetPermissionsByRoleId(int roleId);

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityPermissionGroupName> GetAllPermissionGroupNames();

        [OperationContract]
        [FaultContract(typeof(Exception))]
        ReadOnlyCollection<SecurityPermissionGroup> GetDefaultPermissionGroups(int wallId);

        /// <summary>
        /// Takes one query object and returns a single yes/no answer for the activity it describes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(Exception))]
        bool GetAuthorisationForActivity(AuthorisationQueryDto authorisationQueryDto);
    }
}
