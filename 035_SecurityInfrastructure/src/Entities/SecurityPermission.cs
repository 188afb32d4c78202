/*
 * Holds one permission linked to a role and a permission group, with its own copy of that group's
 * activities. The name and translation id are read through the wrapped DTO, which the constructor
 * requires. SetGroup links permission and group in both directions, and SetGroupActivities then
 * rebuilds the activity list from the group with every grant off. Equality and hashing use the
 * name plus the role and group instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    // Definition: A specific permission for a wall
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityPermission
    {
        public SecurityPermission(SecurityEntityDto dtoEntity)
        {
            ValueGuard.ThrowIfNull(dtoEntity, "dtoEntity");
            DtoEntity = dtoEntity;
            PermissionActivities = new List<SecurityActivity>();
        }

        [IgnoreDataMember]
        public string Name => DtoEntity.Name;

        [IgnoreDataMember]
        public string TranslationId => DtoEntity.Translation;

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public SecurityRole Role { get; set; }

        [DataMember]
        public SecurityPermissionGroup Group { get; set; }

        [DataMember]
        public SecurityEntityDto DtoEntity { get; set; }

        private IList<SecurityActivity> permissionActivities;
        [DataMember]
        public IList<SecurityActivity> PermissionActivities
        {
            get { return permissionActivities; }
            // Assigning copies the sequence into a new list, so the caller's collection is not
            // shared; a null value makes the List constructor throw ArgumentNullException.
            set { permissionActivities = new List<SecurityActivity>(value); }
        }

        public void SetGroup(SecurityPermissionGroup group)
        {
            ValueGuard.ThrowIfNull(group, "group");
            Group = group;
            // Appends without a duplicate check, so calling SetGroup twice with the same group
            // lists this permission twice.
            group.GroupPermissions.Add(this);
        }

        /// <summary>
        /// Copy the group activities to the permission activities
        /// </summary>
        public void SetGroupActivities()
        {
            // Earlier activities and their grants are dropped; for example, a group with three
            // activities yields three new ungranted entries.
            PermissionActivities = new List<SecurityActivity>();

            if (Group == null)
                return;

            foreach (var activity in Group.GroupActivities)
            {
                PermissionActivities.Add(new SecurityActivity(activity.ActivityName) { PermissionGranted = false });
            }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityPermission;
            if (otherType == null) return false;
            // Role and Group are compared by reference here, not through their own Equals.
            return (otherType.Name == Name) && ReferenceEquals(otherType.Role, Role) && ReferenceEquals(otherType.Group, Group);
        }

        public override int GetHashCode()
        {
            return (Name.GetHashCode() * 83) + 
                ((Role?.GetHashCode() ?? 0) * 17) +
                (Group?.GetHashCode() ?? 0);
        }
    }
}
