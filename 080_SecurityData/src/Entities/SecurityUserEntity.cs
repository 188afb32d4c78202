/*
 * Persistent user entity whose equality rests on name, GUID and UPN. It keeps a two-way link with
 * its roles.
 */
using System.Collections.Generic;
using Core.Utility;

namespace Security.Data.Entities
{
    public class SecurityUserEntity
    {
        #region Constructors

        /// <summary>
        /// Name, GUID and UPN must be non-blank, while email may be null or empty. Chaining to the
        /// protected constructor starts Roles as an empty set.
        /// </summary>
        public SecurityUserEntity(string name, string guid, string upn, string email)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(guid, "guid");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(upn, "upn");

            Upn = upn;
            Email = email;
            Guid = guid;
            Name = name;
        }

        protected SecurityUserEntity()
        {
            Roles = new HashSet<SecurityRoleEntity>();
        }

        #endregion

        #region Base Methods

        public virtual bool IsSoftDeleted { get; set; }
        public virtual int Id { get; set; }
        public virtual string Upn { get; set; }
        public virtual string Guid { get; set; }
        public virtual string Name { get; set; }
        public virtual string Email { get; set; }
        public virtual ISet<SecurityRoleEntity> Roles { get; protected set; }

        /// <summary>
        /// Updates both sides: this user joins the role's Users and the role joins Roles. Editing
        /// either set directly would leave the other side out of step.
        /// </summary>
        public virtual void AddRole(SecurityRoleEntity roleToAdd)
        {
            ValueGuard.ThrowIfNull(roleToAdd, "roleToAdd");

            roleToAdd.Users.Add(this);
            Roles.Add(roleToAdd);
        }

        public virtual void RemoveRole(SecurityRoleEntity roleToRemove)
        {
            ValueGuard.ThrowIfNull(roleToRemove, "roleToRemove");

            roleToRemove.Users.Remove(this);
            Roles.Remove(roleToRemove);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var userEntity = obj as SecurityUserEntity;
            // Id is not compared, so an unsaved copy with the same name, GUID and UPN equals the
            // stored user.
            return userEntity != null && userEntity.Name == Name && userEntity.Guid == Guid && userEntity.Upn == Upn;
        }

        public override int GetHashCode()
        {
            // The weights 83 and 17 spread the three hashes; for example, hashes 1, 2 and 3 give
            // 83 + 34 + 3 = 120.
            return (Name.GetHashCode() * 83) + (Guid.GetHashCode()*17) + Upn.GetHashCode();
        }

        #endregion
    }
}
