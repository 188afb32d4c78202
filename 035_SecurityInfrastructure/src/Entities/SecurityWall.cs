/*
 * Represents a named wall bound to a port on a server and holds the roles defined for it. Roles
 * are matched by Id when they are added or removed, and removal also requires that the role
 * belongs to this wall. SecurityServer.AddWall sets the Server link, and equality and hashing use
 * Port, Name and Server.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityWall
    {
        public SecurityWall(string name, string port)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(port, "port");
            Name = name;
            Port = port;
            Roles = new List<SecurityRole>();
        }
        /// <summary>
        /// It has no DataMember attribute, so data contract serialization leaves it out.
        /// </summary>
        public bool IsSelected { get; set; }

        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Name of the wall
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Port to attach the scope to
        /// </summary>
        [DataMember]
        public string Port { get; set; }

        private IList<SecurityRole> roles;
        /// <summary>
        /// Roles defined for the wall
        /// </summary>
        [DataMember]
        public IList<SecurityRole> Roles
        {
            get { return roles; }
            // Assigning copies the sequence into a new list, so the caller's collection is not
            // shared.
            set { roles = new List<SecurityRole>(value); }
        }

        /// <summary>
        /// Server where the wall should reside
        /// </summary>
        [DataMember]
        public SecurityServer Server { get; set; }

        /// <summary>
        /// Add a role to a wall
        /// </summary>
        /// <param name="roleToAdd"></param>
        public void AddRole(SecurityRole roleToAdd)
        {
            ValueGuard.ThrowIfNull(roleToAdd, "roleToAdd");

            // Because matching is by Id, an unsaved role with Id 0 is skipped if another role with
            // Id 0 is already present.
            if (Roles.Any(role => role.Id == roleToAdd.Id))
                return;

            Roles.Add(roleToAdd);
        }

        public void RemoveRole(SecurityRole roleToRemove)
        {
            ValueGuard.ThrowIfNull(roleToRemove, "roleToRemove");
            // A role whose Wall is null or has a different Id is ignored; for example, a role in
            // wall 5 passed to wall 7 changes nothing.
            if (roleToRemove.Wall?.Id != Id)
                return;
            SecurityRole roleFound = Roles.FirstOrDefault(role => role.Id == roleToRemove.Id);
            if (roleFound == null)
                return;

            Roles.Remove(roleFound);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityWall;
            if (otherType == null) return false;
            return (otherType.Port == Port && otherType.Name == Name && otherType.Server.Equals(Server));
        }

        public override int GetHashCode()
        {
            // A null Server contributes 0 to the hash.
            return (Port.GetHashCode() * 83) + ((Server?.GetHashCode() ?? 0) * 17) + Name.GetHashCode();
        }
    }
}
