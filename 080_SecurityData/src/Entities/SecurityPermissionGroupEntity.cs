namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    using System.Collections.Generic;
    using System.Linq;
    #endregion 

    /// <summary>
    /// Represents a collection of permissions to a lower level entity.
    /// </summary>
    public class SecurityPermissionGroupEntity
    {
        #region Private Variables
        private SecurityPermissionGroupNameEntity groupName;
        private SecurityRoleEntity role;
        #endregion

        #region Public Properties

        /// <summary>
        /// The permissions the group consists of.
        /// </summary>
        public virtual ISet<SecurityPermissionEntity> Permissions { get; set; } =
            new HashSet<SecurityPermissionEntity>();

        #endregion
       
        #region Constructors
        
        /// <summary>
        /// Initialized the permission group class.
        /// </summary>
        /// <param name="groupName">The name of the permission group.</param>
        /// <param name="role">The role the permission group should be a part of.</param>
        public SecurityPermissionGroupEntity(SecurityPermissionGroupNameEntity groupName, SecurityRoleEntity role)
        {
            ValueGuard.ThrowIfNull(groupName, "groupName");
            ValueGuard.ThrowIfNull(role, "role");

            this.groupName = groupName;
            this.role = role;
        }

        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityPermissionGroupEntity()
        {
            // Needed by NHibernate.
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the permission group.
        /// </summary>
        public virtual SecurityPermissionGroupNameEntity GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// The role the permission group belongs to.
        /// </summary>
        public virtual SecurityRoleEntity Role
        {
            get { return role; }
            set { role = value; }
        }

		/// <summary>
		/// Gets or sets the default permissions.
		/// </summary>
		/// <value>
		/// The default permissions.
		/// </value>
		public virtual SecurityDefaultPermissionEntity DefaultPermissions { get; set; }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Adds a permissions to the permissions group.
        /// </summary>
        /// <param name="addedPermission">The permission that should be added.</param>
        public virtual void AddPermission(SecurityPermissionEntity addedPermission)
        {
            ValueGuard.ThrowIfNull(addedPermission, "addedPermission");
            Permissions.Add(addedPermission);
        }

        /// <summary>
        /// Removes a permission from the permission group.
        /// </summary>
        /// <param name="removedPermission">The permission that should be removed.</param>
        public virtual void RemovePermission(SecurityPermissionEntity removedPermission)
        {
            ValueGuard.ThrowIfNull(removedPermission, "removedPermission");
            Permissions.Remove(removedPermission);
        }

        #endregion
    }
}
