/*
 * Groups roles under a name and keeps the list of member roles. AddRole appends a role and points
 * its Group back here, which matches what SecurityRole.SetGroup does from the role's side.
 * Equality and hashing use Id and Name only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityRoleGroup
    {
        public SecurityRoleGroup(string name)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            Name = name;
            Roles = new List<SecurityRole>();
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        private IList<SecurityRole> roles;
        [DataMember]
        public IList<SecurityRole> Roles
        {
            get { return roles; }
            // Assigning copies the sequence into a new list; a null value makes the List
            // constructor throw.
            set { roles = new List<SecurityRole>(value); }
        }

        /// <summary>
        /// Add a role to a group
        /// </summary>
        /// <param name="roleToAdd"></param>
        public void AddRole(SecurityRole roleToAdd)
        {
            ValueGuard.ThrowIfNull(roleToAdd, "roleToAdd");
            roleToAdd.Group = this;
            // There is no duplicate check, so adding the same role twice lists it twice.
            Roles.Add(roleToAdd);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityRoleGroup;
            if (otherType == null) return false;
            return (otherType.Id == Id && otherType.Name == Name);
        }

        public override int GetHashCode()
        {
            return (Id.GetHashCode() * 83) + (Name.GetHashCode());
        }
    }
}
