using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityUserWallRole
    {
        public SecurityUserWallRole()
        { 
            Roles = new List<SecurityRole>();
        }

        /// <summary>
        /// Constructor that mimics a Copy constructor
        /// </summary>
        /// <param name="wallRoleToCopy"></param>
        public SecurityUserWallRole(SecurityUserWallRole wallRoleToCopy) : this()
        {
            User = wallRoleToCopy.User;
            Wall = wallRoleToCopy.Wall;
            Roles.AddRange(wallRoleToCopy.Roles);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public SecurityUser User { get; set; }

        [DataMember]
        public SecurityWall Wall { get; set; }

        private List<SecurityRole> roles;
        [DataMember]
        public List<SecurityRole> Roles
        {
            get { return roles; }
            set { roles = new List<SecurityRole>(value);  }
        }

        /// <summary>
        /// Adds a role to the list of roles.  Performs error checking
        /// and ignores if the role is already added to the list.
        /// </summary>
        /// <param name="wallRole"></param>
        public void AddRole(SecurityRole wallRole)
        {
            ValueGuard.ThrowIfNull(wallRole, "wallRole");

            if (Roles.Exists(role => role.Equals(wallRole)))
                return;

            Roles.Add(wallRole);
        }

        /// <summary>
        /// Removes the role from the list of roles.  Performs error checking
        /// on the role argument.
        /// </summary>
        /// <param name="wallRole"></param>
        public void RemoveWallRole(SecurityRole wallRole)
        {
            ValueGuard.ThrowIfNull(wallRole, "wallRole");
            Roles.Remove(wallRole);
        }
    }
}
