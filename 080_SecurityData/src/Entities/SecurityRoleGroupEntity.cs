namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    using System.Collections.Generic;
   
    #endregion

    /// <summary>
    /// Represents a role group.
    /// </summary>
    public class SecurityRoleGroupEntity
    {
        #region Constructors

        /// <summary>
        /// Initialized the user class.
        /// </summary>
        /// <param name="name">The name of the role group.</param>
        public SecurityRoleGroupEntity(string name)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name,"name");
            Name = name;
        }

        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityRoleGroupEntity()
        {
            // Needed by NHibernate.
            Roles = new List<SecurityRoleEntity>();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the role group.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// The roles that belongs to the group.
        /// </summary>
        public virtual IList<SecurityRoleEntity> Roles { get; protected set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a role to the role group.
        /// </summary>
        /// <param name="roleToAdd">The role that should be added to the group.</param>
        /// <notes>Ensures that the role will point back to this.</notes>
        public virtual void AddRole(SecurityRoleEntity roleToAdd)
        {
            ValueGuard.ThrowIfNull(roleToAdd,"roleToAdd");
            roleToAdd.Group = this;
            Roles.Add(roleToAdd);
        }

        /// <summary>
        /// Check if a object is equal to this.
        /// </summary>
        /// <param name="obj">The objbect we want to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            SecurityRoleGroupEntity element = obj as SecurityRoleGroupEntity;

            if (element == null)
            {
                return false;
            }

            return element.Name == Name;
        }

        /// <summary>
        /// Get the hashcode of the roleGroupEntity.
        /// </summary>
        /// <returns>The hashcode of the roleGroupEntity.</returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        #endregion
    }
}
