/*
 * Ties a named source to a wall and a provider group, and the constructor requires all three.
 * Equality needs a matching Id and Name plus a wall and provider group that are equal by their own
 * Equals. The hash combines the wall, name and provider group hashes and leaves Id out.
 */
using System;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecuritySource : IEntityDto
    {
        public SecuritySource(SecurityWall wall, SecurityProviderGroup providerGroup, string name)
        {
            ValueGuard.ThrowIfNull(wall, "wall");
            ValueGuard.ThrowIfNull(providerGroup, "providerGroup");
            ValueGuard.ThrowIfNullOrEmpty(name, "name");
            Wall = wall;
            ProviderGroup = providerGroup;
            Name = name;
        }

        /// <summary>
        /// Id of the Active Directory Group.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Name of the security source.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public SecurityWall Wall { get; set; }

        [DataMember]
        public SecurityProviderGroup ProviderGroup { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecuritySource;
            if (otherType == null) return false;
            // Wall and ProviderGroup compare by value, so separate instances with equal parts
            // still match.
            return (otherType.Id == Id && otherType.Name == Name && otherType.Wall.Equals(Wall) && otherType.ProviderGroup.Equals(ProviderGroup));
        }

        public override int GetHashCode()
        {
            // Only the wall hash is weighted by 83; the name and provider group hashes are added
            // unscaled.
            return (Wall.GetHashCode() * 83) + (Name.GetHashCode() + ProviderGroup.GetHashCode());
        }
    }
}
