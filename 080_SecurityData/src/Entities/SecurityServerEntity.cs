namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    #endregion Using Directives

    /// <summary>
    /// A server that holds a collection of different walls.
    /// </summary>
    /// <remarks>
    /// A server is connected to an address
    /// Multiple servers can exist and each server can have different walls.
    /// </remarks>
    public class SecurityServerEntity
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityServerEntity" /> class.
        /// </summary>
        /// <param name="name">The name of the server.</param>
        /// <param name="address">The address of the server.</param>
        public SecurityServerEntity(string name, Uri address)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNull(address, "address");

            Name = name;
            Address = address;
        }

        /// <summary>
        /// NHibernate constructor
        /// </summary>
        protected SecurityServerEntity()
        {
            // Needed by NHibernate.
            Walls = new List<SecurityWallEntity>();
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the server.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// The address of the server.
        /// </summary>
        public virtual Uri Address { get; set; }

        /// <summary>
        /// The walls the server holds.
        /// </summary>
        public virtual IList<SecurityWallEntity> Walls { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Add a wall to the server.
        /// </summary>
        /// <param name="wallToAdd">
        /// The wall to add.
        /// </param>
        /// <notes>If the wall already exists, it will be ignored.</notes>
        public virtual void AddWall(SecurityWallEntity wallToAdd)
        {
            ValueGuard.ThrowIfNull(wallToAdd, "wallToAdd");
            if (Walls.Contains(wallToAdd))
            {
                return;
            }

            wallToAdd.Server = this;
            Walls.Add(wallToAdd);
        }

        /// <summary>
        /// Removes a wall from the server.
        /// </summary>
        /// <param name="wallToRemove">The wall that should be removed.</param>
        /// <notes>If the wall does not exist, it will be ignored.</notes>
        public virtual void RemoveWall(SecurityWallEntity wallToRemove)
        {
            ValueGuard.ThrowIfNull(wallToRemove, "wallToRemove");

            var wall = Walls.FirstOrDefault(elem => elem.Equals(wallToRemove));
            if (wall == null)
            {
                return;
            }

            wall.Server = null;
            Walls.Remove(wall);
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

            SecurityServerEntity sec = obj as SecurityServerEntity;

            if (sec == null)
            {
                return false;
            }

            return sec.Name == Name && sec.Address == Address;
        }

        /// <summary>
        /// Gets a 32-bit integer that can be used as a hash code.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode() * 83 + Address.GetHashCode();
        }

        #endregion Public Methods
    }
}
