namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    using System.Collections.Generic;

    #endregion Using Directives

    /// <summary>
    /// Represents two walls that have roles in common.
    /// </summary>
    /// <remarks>
    /// By storing these relations parenting/child will be fast.
    /// This class represents a gateway to another Security Server
    /// An example of child/parent could be that a remote server (child) gets a new administrator (parent) 
    /// </remarks>
    public class SecurityWallRoleSourcesEntity
    {
        #region Private Variables

        private SecurityRoleEntity role;
        private SecurityWallEntity wall;
        private List<SecuritySourceEntity> securitySources;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityWallRoleSourcesEntity" /> class.
        /// </summary>
        /// <remarks>
        /// The role and wall relation
        /// </remarks>
        /// <param name="role">The parent role.</param>
        /// <param name="wall">The parent wall.</param>
        public SecurityWallRoleSourcesEntity(SecurityRoleEntity role, SecurityWallEntity wall)
            : this()
        {
            ValueGuard.ThrowIfNull(role, "role");
            ValueGuard.ThrowIfNull(wall, "wall");

            this.role = role;
            this.wall = wall;
        }

        /// <summary>
        /// NHibernate constructor
        /// </summary>
        protected SecurityWallRoleSourcesEntity()
        {
            // Needed by NHibernate.
            securitySources = new List<SecuritySourceEntity>();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Gets or sets the parent role.
        /// </summary>
        public virtual SecurityRoleEntity Role
        {
            get { return role; }
            set { role = value; }
        }

        /// <summary>
        /// Gets or sets the parent wall.
        /// </summary>
        public virtual SecurityWallEntity Wall
        {
            get { return wall; }
            set { wall = value; }
        }

        /// <summary>
        /// Gets or sets the children walls.
        /// </summary>
        public virtual List<SecuritySourceEntity> SecuritySources
        {
            get { return securitySources; }
            set { securitySources = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Adds a child wall to the parent role/wall relation.
        /// </summary>
        /// <param name="securitySource">
        /// a new child wall.
        /// </param>
        public virtual void AddSecuritySource(SecuritySourceEntity securitySource)
        {
            ValueGuard.ThrowIfNull(securitySource, "securitySource");

            if (SecuritySources.Contains(securitySource))
            {
                return;
            }

            securitySource.Wall = Wall;

            SecuritySources.Add(securitySource);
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

            SecurityWallRoleSourcesEntity sec = obj as SecurityWallRoleSourcesEntity;

            if (sec == null)
            {
                return false;
            }

            return sec.Id.Equals(Id) && sec.Wall.Equals(Wall) && sec.Role.Equals(Role);
        }

        /// <summary>
        /// Gets a 32-bit integer that can be used as a hash code.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return Wall.GetHashCode() * 83 + Role.GetHashCode();
        }

        #endregion Public Methods
    }
}
