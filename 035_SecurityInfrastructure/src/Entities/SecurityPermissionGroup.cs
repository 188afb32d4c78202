using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Represents a group of permissions that can be added to or removed from roles. Grouping permissions
    /// say makes it possible for security owners to be able to administer users and user access a little easier.
    /// This group object allows like permissions to be grouped together by name, and apply to any wall or servers
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityPermissionGroup
    {
        private IList<SecurityPermission> groupPermissions;

        private IList<SecurityActivity> groupActivities;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityPermissionGroup"/> class.
        /// </summary>
        /// <param name="groupName">The name of the group</param>
        public SecurityPermissionGroup(SecurityPermissionGroupName groupName)
        {
            ValueGuard.ThrowIfNull(groupName, nameof(groupName));
            this.GroupName = groupName;

            this.GroupPermissions = new List<SecurityPermission>();
            this.GroupActivities = new List<SecurityActivity>();
        }

        /// <summary>
        /// Gets or sets database Id of the entry.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets name of the group.
        /// </summary>
        [IgnoreDataMember]
        public string Name => this.GroupName.Name;

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        [DataMember]
        public SecurityPermissionGroupName GroupName { get; set; }

        /// <summary>
        /// Gets or sets the role that this group belongs to.
        /// </summary>
        [DataMember]
        public SecurityRole Role { get; set; }

        /// <summary>
        /// Gets or sets the permissions within this group.
        /// </summary>
        [DataMember]
        public IList<SecurityPermission> GroupPermissions
        {
            get
            {
                return this.groupPermissions;
            }

            set
            {
                this.groupPermissions = new List<SecurityPermission>(value);
            }
        }

        /// <summary>
        /// Gets or sets the activities within this group.
        /// </summary>
        [DataMember]
        public IList<SecurityActivity> GroupActivities
        {
            get
            {
                return this.groupActivities;
            }

            set
            {
                this.groupActivities = new List<SecurityActivity>(value);
            }
        }

        /// <summary>
        /// Gets or sets the type of item that these permissions relate to (<see cref="PermissionItemType" />).
        /// True belongs to a security wall, false to security server.
        /// </summary>
        [DataMember]
        public int ItemType { get; set; }

        /// <summary>
        /// Gets or sets an <see cref="SecurityPermission" /> object to store the currently selected default permissions against the security owner.
        /// </summary>
        [DataMember]
        public SecurityPermission DefaultPermissions { get; set; }

        /// <summary>
        /// Adds a permission to the security owner for a given entity.
        /// </summary>
        /// <param name="permissions">Permissions to be added.</param>
        public void AddPermission(SecurityPermission permissions)
        {
            ValueGuard.ThrowIfNull(permissions, nameof(permissions));

            permissions.Group = this;

            // Set permission list for activities
            permissions.SetGroupActivities();

            // Add permission to list
            this.GroupPermissions.Add(permissions);
        }

        /// <summary>
        /// Adds an activity to the security owner for a given entity.
        /// </summary>
        /// <param name="activity">Activity to be added.</param>
        public void AddActivity(SecurityActivity activity)
        {
            ValueGuard.ThrowIfNull(activity, nameof(activity));

            this.GroupActivities.Add(activity);
        }

        /// <summary>
        /// Removes a permission from the security owner for a given entity.
        /// </summary>
        /// <param name="permissions">Permissions to be removed.</param>
        public void RemovePermission(SecurityPermission permissions)
        {
            ValueGuard.ThrowIfNull(permissions, nameof(permissions));
            this.GroupPermissions.Remove(permissions);
        }

        /// <summary>
        /// Removes an activity from the security owner for a given entity.
        /// </summary>
        /// <param name="activity">Permissions to be removed.</param>
        public void RemoveActivity(SecurityActivity activity)
        {
            ValueGuard.ThrowIfNull(activity, nameof(activity));
            this.GroupActivities.Remove(activity);
        }

        /// <inheritdoc />
        /// <summary>
        /// Compares two instances of security owner
        /// </summary>
        /// <returns>
        /// True if both objects are the same; otherwise False .
        /// </returns>
        /// <param name="obj">Another <see cref="object" /> to compare to.</param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (!(obj is SecurityPermissionGroup other))
            {
                return false;
            }

            return other.Id == this.Id && other.Name == this.Name;
        }

        /// <inheritdoc />
        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="object" />.
        /// </returns>
        public override int GetHashCode()
        {
            return (this.Id.GetHashCode() * 83) + this.Name.GetHashCode();
        }
    }
}
