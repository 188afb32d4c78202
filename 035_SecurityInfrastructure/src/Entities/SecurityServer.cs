/*
 * Represents a named server at a URI that hosts a set of walls. AddWall and RemoveWall keep each
 * wall's Server back reference in step with the Walls list. Equality and hashing use Id and Name
 * only.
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
    public class SecurityServer : IEntityDto
    {
        public SecurityServer(string name, Uri address)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNull(address, "address");
            Name = name;
            Address = address;
            Walls = new List<SecurityWall>();
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The URI of the server
        /// </summary>
        [DataMember]
        public Uri Address { get; set; }

        private IList<SecurityWall> walls;
        [DataMember]
        public IList<SecurityWall> Walls
        {
            get { return walls; }
            // Assigning copies the sequence into a new list, so the caller's collection is not
            // shared.
            set { walls = new List<SecurityWall>(value); }
        }

        public void AddWall(SecurityWall wallToAdd)
        {
            ValueGuard.ThrowIfNull(wallToAdd, "wallToAdd");

            // Contains relies on SecurityWall.Equals, which compares port, name and server, so a
            // wall that is equal by value is not added again.
            if (Walls.Contains(wallToAdd))
                return;

            wallToAdd.Server = this;
            Walls.Add(wallToAdd);
        }

        public void RemoveWall(SecurityWall wallToRemove)
        {
            ValueGuard.ThrowIfNull(wallToRemove, "wallToRemove");
            // Matching is by Id rather than Equals, so a different instance with the same Id
            // removes the stored wall.
            SecurityWall wallFound = Walls.FirstOrDefault(wall => wall.Id == wallToRemove.Id);
            if (wallFound == null)
                return;
            // Clears the removed wall's back reference so that it no longer points at this server.
            wallFound.Server = null;
            Walls.Remove(wallFound);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityServer;
            if (otherType == null) return false;
            return (otherType.Id == Id && otherType.Name == Name);
        }

        public override int GetHashCode()
        {
            return (Id.GetHashCode() * 83) + (Name.GetHashCode());
        }
    }
}
