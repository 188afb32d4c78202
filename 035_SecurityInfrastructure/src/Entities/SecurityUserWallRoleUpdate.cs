using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// DataContract for updating user roles for a wall.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SecurityUserWallRoleUpdate
    {
        /// <summary>
        /// Constructor to initialize just the user and the wall that the roles apply to.
        /// </summary>
        /// <param name="userId">Id of the security user.</param>
        /// <param name="wallId">Id of the security wall.</param>
        /// <param name="addOperation">True if add operation else remove operation.</param>
        public SecurityUserWallRoleUpdate(int userId, int wallId, bool addOperation = true)
        {
            UserId = userId;
            WallId = wallId;
            AddOperation = addOperation;
        }

        /// <summary>
        /// Constructor with a list of roles to add.
        /// </summary>
        /// <param name="userId">Id of the security user.</param>
        /// <param name="wallId">Id of the security wall.</param>
        /// <param name="roleIds">List of role Ids.</param>
        public SecurityUserWallRoleUpdate(int userId, int wallId, IEnumerable<int> roleIds): this(userId, wallId, true)
        {
           RoleIds = roleIds;
        }
        [DataMember]
        public bool AddOperation { get; set; }
        [DataMember]
        public int UserId { get; set; }
        [DataMember]
        public int WallId { get; set; }
        [DataMember]
        public IEnumerable<int> RoleIds { get; set; }
    }
}
