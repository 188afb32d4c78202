/*
 * Persistent wall entity holding a name, a port, a server and the roles on the wall. AddRole and
 * RemoveRole keep each role's Wall reference in step with the Roles set.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;

namespace Security.Data.Entities
{
    public class SecurityWallEntity
    {
        #region Private Variables

        private string name;

        private string port;

        #endregion

        #region Constructors

        /// <summary>
        /// Name must be non-blank, but port only non-null, so an empty port is accepted.
        /// </summary>
        public SecurityWallEntity(string name, string port)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNull(port, "port");

            this.name = name;
            this.port = port;
        }

        protected SecurityWallEntity()
        {
            Roles = new HashSet<SecurityRoleEntity>();
        }

        #endregion

        #region Base Methods

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual string Port
        {
            get { return port; }
            set { port = value; }
        }

        public virtual int Id { get; set; }
        public virtual ISet<SecurityRoleEntity> Roles { get; set; }
        public virtual SecurityServerEntity Server { get; set; }

        public virtual void AddRole(SecurityRoleEntity roleEntityToAdd)
        {
            ValueGuard.ThrowIfNull(roleEntityToAdd, "roleEntityToAdd");

            roleEntityToAdd.Wall = this;
            Roles.Add(roleEntityToAdd);
        }

        public virtual void RemoveRole(SecurityRoleEntity roleEntityToRemove)
        {
            ValueGuard.ThrowIfNull(roleEntityToRemove, "roleEntityToRemove");

            // Does nothing when the role belongs to another wall or to none. For example, a wall
            // with Id 5 and a role whose Wall has Id 7 returns here, as does a role with a null
            // Wall.
            if(roleEntityToRemove.Wall?.Id != Id)
                return;

            // The role is matched by Id, so a different instance of the same stored role is found,
            // and the set's own member is the one removed.
            var roleToRemove = Roles.FirstOrDefault(role => role.Id == roleEntityToRemove.Id);

            if (roleToRemove == null)
                return;

            Roles.Remove(roleToRemove);
            // The role's Wall is cleared only after a successful removal, leaving roles of other
            // walls untouched.
            roleEntityToRemove.Wall = null;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var wall = obj as SecurityWallEntity;
            // Server is compared by reference, so walls with equal names and ports on separate
            // server instances are unequal, while two walls with null servers can be equal.
            return wall != null && wall.Name == Name && wall.Port == Port && ReferenceEquals(wall.Server, Server);
        }

        public override int GetHashCode()
        {
            // A null Server contributes 0, and the name and port hashes are weighted 83 and 17.
            return (Name.GetHashCode()*83) + (Port.GetHashCode()*17) + (Server?.GetHashCode() ?? 0);
        }

        #endregion
    }
}
