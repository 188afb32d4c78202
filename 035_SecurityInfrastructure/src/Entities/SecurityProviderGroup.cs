/*
 * Names a provider group within one wall, and the constructor requires both. Equality needs the
 * same Id and Name and a wall equal by SecurityWall's value equality. The hash uses only the wall
 * and the name, so equal objects still hash alike.
 */
using System;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityProviderGroup : IEntityDto
    {
        public SecurityProviderGroup(SecurityWall wall, string name)
        {
            ValueGuard.ThrowIfNull(wall, "wall");
            ValueGuard.ThrowIfNullOrEmpty(name, "name");
            Wall = wall;
            Name = name;
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public SecurityWall Wall { get; set; }

        [DataMember]
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityProviderGroup;
            if (otherType == null) return false;
            return (otherType.Id == Id && otherType.Name == Name && otherType.Wall.Equals(Wall));
        }

        public override int GetHashCode()
        {
            return (Wall.GetHashCode() * 83) + Name.GetHashCode();
        }
    }
}
