namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;
    using System.Collections.Generic;

    #endregion
    /// <summary>
    /// Represents a role.
    /// </summary>
    public class SecurityRoleEntity : IAuditedEntity
    {
        #region Constructors

        /// <summary>
        /// Initialized the user class.
        /// </summary>
        /// <param name="name">The name of the role.</param>
        /// <param name="description">The description of the role.</param>
        public SecurityRoleEntity(string name, string description)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name,"name");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(description,"description");
            Name = name;
            Description = description;
        }

        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityRoleEntity()
        {
            // Needed by NHibernate.
            PermissionGroups = new HashSet<SecurityPermissionGroupEntity>();
            Users = new HashSet<SecurityUserEntity>();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the role.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Determines whether a role has super user privilegies.
        /// </summary>
        public virtual bool IsAdministrator { get; set; }

        /// <summary>
        /// The group the role belongs to.
        /// </summary>
        public virtual SecurityRoleGroupEntity Group { get; set; }

        /// <summary>
        /// The description of the role.
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// The permission groups this role consists of.
        /// </summary>
        public virtual ISet<SecurityPermissionGroupEntity> PermissionGroups { get; set; }

        /// <summary>
        /// The users that fills this role.
        /// </summary>
        public virtual ISet<SecurityUserEntity> Users { get; set; }

        /// <summary>
        /// The wall this role belongs to.
        /// </summary>
        public virtual SecurityWallEntity Wall { get; set; }
      
        /// <summary>
        /// The audit data for this role assigment.
        /// </summary>
        public virtual AuditDataEntity AuditData { get; set; }

        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a role to a wall.
        /// </summary>
        /// <param name="wall">The wall the role should be added to.</param>
        public virtual void AddToWall(SecurityWallEntity wall)
        {
            ValueGuard.ThrowIfNull(wall,"wall");
            wall.AddRole(this);
        }

        /// <summary>
        /// Adds a permission group to this role.
        /// </summary>
        /// <param name="permissionGroup">The permission group that should be added.</param>
        /// <notes>This will also set the role in the permission group</notes>
        public virtual void AddPermissionGroup(SecurityPermissionGroupEntity permissionGroup)
        {
            ValueGuard.ThrowIfNull(permissionGroup,"permissionGroup");
            permissionGroup.Role = this;
            PermissionGroups.Add(permissionGroup);
        }

        /// <summary>
        /// Removes a role from a wall.
        /// </summary>
        /// <param name="wall">The wall the role should be removed from.</param>
        public virtual void RemoveFromWall(SecurityWallEntity wall)
        {
            ValueGuard.ThrowIfNull(wall,"wall");
            wall.RemoveRole(this);
        }

        /// <summary>
        /// Sets the group the role should belong to set.
        /// </summary>
        /// <param name="group">The group the role should belong to.</param>
        public virtual void SetGroup(SecurityRoleGroupEntity group)
        {
            this.Group = group;
            group.Roles.Add(this);
        }

        /// <summary>
        /// Adds a user to the role.
        /// </summary>
        /// <param name="userWallRole">The user/wall/role combination the
        /// role should be added to.</param>
        public virtual void AddUser(SecurityUserWallRolesEntity userWallRole)
        {
            ValueGuard.ThrowIfNull(userWallRole,"userWallRole");
            userWallRole.Roles.Add(this);
            Users.Add(userWallRole.User);
        }

        /// <summary>
        /// Checks whether this object and another object are equal. 
        /// </summary>
        /// <param name="obj">The other object to check.</param>
        /// <returns>True if they are the same.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            SecurityRoleEntity sec = obj as SecurityRoleEntity;

            if (sec == null)
            {
                return false;
            }

            return sec.Description == Description && sec.Name == Name;
        }

        /// <summary>
        /// Get the hashcode of the roleEntity.
        /// </summary>
        /// <returns>The hashcode of the roleEntity.</returns>
        public override int GetHashCode()
        {
            return 
                Description.GetHashCode() * 17
                + Name.GetHashCode() * 83;
        }
        #endregion
    }
}
