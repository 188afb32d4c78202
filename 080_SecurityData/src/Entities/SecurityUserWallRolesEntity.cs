/*
 * Associates one user with one wall and a set of roles on that wall. Equality rests on the user
 * and wall pair.
 */
using System.Collections.Generic;
using Core.Utility;

namespace Security.Data.Entities
{
    public class SecurityUserWallRolesEntity
    {
        #region Constructors

        /// <summary>
        /// Starts with an empty Roles set. User and Wall stay null until assigned, and both Equals
        /// and GetHashCode dereference them.
        /// </summary>
        public SecurityUserWallRolesEntity()
        {
            Roles = new HashSet<SecurityRoleEntity>();
        }

        #endregion

        #region Base Methods

        public virtual int Id { get; set; }
        public virtual ISet<SecurityRoleEntity> Roles { get; set; }
        public virtual SecurityWallEntity Wall { get; set; }
        public virtual SecurityUserEntity User { get; set; }

        public virtual void AddWallRole(SecurityRoleEntity wallRoles)
        {
            ValueGuard.ThrowIfNull(wallRoles, "wallRoles");

            // Linking goes through the role's AddUser, passing this record; this method does not
            // touch Roles directly.
            wallRoles.AddUser(this);
        }

        public virtual void RemoveWallRole(SecurityRoleEntity wallRoles)
        {
            ValueGuard.ThrowIfNull(wallRoles, "wallRoles");
            Roles.Remove(wallRoles);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var other = obj as SecurityUserWallRolesEntity;
            return other != null && other.User.Equals(User) && other.Wall.Equals(Wall);
        }

        public override int GetHashCode()
        {
            // User hash times 83 plus wall hash, matching the user-and-wall test in Equals.
            return (User.GetHashCode()*83) + (Wall.GetHashCode());
        }

        #endregion
    }
}
