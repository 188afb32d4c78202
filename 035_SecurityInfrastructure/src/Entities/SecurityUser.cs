/*
 * Describes a user identified by a name, a guid string and a user principal name, with an optional
 * e-mail. AddRole links user and role in both directions and skips roles the user already holds.
 * Equality and hashing use Id, Name and Guid, so changes to Upn and Email don't affect them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Represents a User that can perform and hold security rules
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityUser
    {
        public SecurityUser(string name, string guid, string upn, string email)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(guid, "guid");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(upn, "upn");

            Upn = upn;
            // Email is the only argument that is not checked, so it may be null or empty.
            Email = email;
            Guid = guid;
            Name = name;
            Roles = new List<SecurityRole>();
        }

        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// User Principal Name
        /// </summary>
        [DataMember]
        public string Upn { get; set; }

        [DataMember]
        public string Guid { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Email { get; set; }

        private IList<SecurityRole> roles;
        [DataMember]
        public IList<SecurityRole> Roles
        {
            get { return roles; }
            // Assigning copies the sequence into a new list; a null value makes the List
            // constructor throw.
            set { roles = new List<SecurityRole>(value); }
        }

        public void AddRole(SecurityRole role)
        {
            ValueGuard.ThrowIfNull(role, "role");

            // Contains uses SecurityRole.Equals (Id, wall, description and name), so a role that
            // is already held ends the call before either list changes.
            if (Roles.Contains(role))
                return;

            role.Users.Add(this);
            Roles.Add(role);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityUser;
            if (otherType == null) return false;
            return (otherType.Id == Id && otherType.Name == Name && otherType.Guid == Guid);
        }

        public override int GetHashCode()
        {
            return (Id.GetHashCode() * 83) + (Name.GetHashCode() * 17) + (Guid.GetHashCode());
        }
    }
}
