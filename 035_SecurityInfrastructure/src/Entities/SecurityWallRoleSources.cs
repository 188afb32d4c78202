/*
 * Collects the security sources attached to a given role on a given wall. The public constructor
 * requires the wall but does not check the role, and the protected one only creates the empty
 * source list. AddSecuritySource moves each added source onto this object's wall. Equality uses
 * Id, role and wall, and the hash uses the wall and role.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityWallRoleSources
    {
        public SecurityWallRoleSources(SecurityRole role, SecurityWall wall) : this()
        {
            ValueGuard.ThrowIfNull(wall, "wall");

            Role = role;
            Wall = wall;
        }

        protected SecurityWallRoleSources()
        {
            SecuritySources = new List<SecuritySource>();
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public SecurityRole Role { get; set; }

        [DataMember]
        public SecurityWall Wall { get; set; }

        [DataMember]
        public List<SecuritySource> SecuritySources { get; set; }

        /// <summary>
        /// Add a security source to the list
        /// </summary>
        /// <param name="securitySource"></param>
        public void AddSecuritySource(SecuritySource securitySource)
        {
            ValueGuard.ThrowIfNull(securitySource, "securitySource");

            // Contains uses SecuritySource.Equals, which includes the wall, so the check compares
            // the source with its current wall, before the reassignment below.
            if (SecuritySources.Contains(securitySource))
                return;

            // Changing Wall also changes the source's hash and how it compares for equality.
            securitySource.Wall = Wall;
            SecuritySources.Add(securitySource);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityWallRoleSources;
            if (otherType == null) return false;
            return (otherType.Id == Id && otherType.Role.Equals(Role) && otherType.Wall.Equals(Wall));
        }

        public override int GetHashCode()
        {
            return (Wall.GetHashCode() * 83) + (Role.GetHashCode());
        }
    }
}
