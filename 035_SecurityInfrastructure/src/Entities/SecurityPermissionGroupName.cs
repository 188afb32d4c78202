/*
 * Names a permission group, optionally scoped to an item type, and holds the activity names that
 * belong to it. The constructors chain: the two-argument one runs the one-argument one, which runs
 * the protected one that creates the empty activity list. Equality and hashing use Name and
 * ItemType only, so Id is ignored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityPermissionGroupName
    {
        public SecurityPermissionGroupName(string name, string entityType)
            : this(name)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(entityType, "entityType");
            ItemType = entityType;
        }

        public SecurityPermissionGroupName(string name) : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            Name = name;
            // The translation id starts out equal to the name.
            TranslationId = name;
        }

        protected SecurityPermissionGroupName()
        {
            GroupActivities = new List<SecurityActivityName>();
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Unlike the copying setters on the other entities, this setter stores the given list
        /// itself.
        /// </summary>
        [DataMember]
        public IList<SecurityActivityName> GroupActivities { get; set; }

        [DataMember]
        public string ItemType { get; set; }

        [DataMember]
        public string TranslationId { get; set; }

        public void AddActivity(SecurityActivityName activity)
        {
            ValueGuard.ThrowIfNull(activity, "activity");
            GroupActivities.Add(activity);
        }

        public void RemoveActivity(SecurityActivityName activity)
        {
            ValueGuard.ThrowIfNull(activity, "activity");
            // List removal uses SecurityActivityName's Equals and does nothing when no item
            // matches.
            GroupActivities.Remove(activity);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityPermissionGroupName;
            if (otherType == null) return false;
            return otherType.Name == Name && otherType.ItemType == ItemType;
        }

        public override int GetHashCode()
        {
            // A null ItemType, as the one-argument constructor leaves it, adds 0.
            return Name.GetHashCode() + 18 + (ItemType == null ? 0 : ItemType.GetHashCode());
        }
    }
}
