/*
 * Models a named role inside one wall and links it to permission groups, a role group and users.
 * Building a role registers it with its wall at once, and in this class only the constructor sets
 * Wall. AddPermissionGroup and SetGroup also set the back reference on the other object. Equality
 * and hashing combine Id, Name, Description and the wall's value equality.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Core.Utility;
namespace SecurityInfrastructure.Entities
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityRole : IAuditItem
    {
        public SecurityRole(string name, string description, SecurityWall parentWall)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNullEmptyOrWhitespace(description, "description");
            ValueGuard.ThrowIfNull(parentWall, "parentWall");

            Name = name;
            Description = description;
            Wall = parentWall;
            // The wall matches roles by Id, so a new role with Id 0 is not added there if the wall
            // already holds another role with Id 0.
            parentWall.AddRole(this);
            PermissionGroups = new List<SecurityPermissionGroup>();
            Users = new List<SecurityUser>();
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// This is used to determine if this is an admin role.  DO NOT CHANGE the name of this role.
        /// </summary>
        [IgnoreDataMember]
        public bool IsAdministrator => IsAdministratorRole();
        /// <summary>
        /// Major hack here until we can sort out the security model.
        /// </summary>
        [DataMember]
        public int RoleGroupId { get; set; }

        [DataMember]
        public SecurityRoleGroup Group { get; set; }

        [DataMember]
        public string Description { get; set; }

        private IList<SecurityPermissionGroup> permissionGroups;
        [DataMember]
        public IList<SecurityPermissionGroup> PermissionGroups
        {
            get { return permissionGroups; }
            // Assigning copies the sequence into a new list; a null value makes the List
            // constructor throw.
            set { permissionGroups = new List<SecurityPermissionGroup>(value); }
        }

        private IList<SecurityUser> users;
        [DataMember]
        public IList<SecurityUser> Users
        {
            get { return users; }
            set { users = new List<SecurityUser>(value); }
        }

        /// <summary>
        /// The private setter means only this class's constructor assigns the wall.
        /// </summary>
        [DataMember]
        public SecurityWall Wall { get; private set; }

        [DataMember]
        public AuditData AuditData { get; set; }

        /// <summary>
        /// Associate a role with a user
        /// </summary>
        /// <param name="user"></param>
        public void AssignToUser(SecurityUser user)
        {
            ValueGuard.ThrowIfNull(user, "user");
        }

        /// <summary>
        /// Associate a permission group with a role
        /// </summary>
        /// <param name="permissionGroup"></param>
        public void AddPermissionGroup(SecurityPermissionGroup permissionGroup)
        {
            ValueGuard.ThrowIfNull(permissionGroup, "permissionGroup");
            PermissionGroups.Add(permissionGroup);
            // Sets the group's Role so the link is held on both sides; no duplicate check is made.
            permissionGroup.Role = this;
        }

        public void SetGroup(SecurityRoleGroup group)
        {
            Group = group;
            // Makes the same two-way link as SecurityRoleGroup.AddRole, starting from the role's
            // side.
            group.Roles.Add(this);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            var otherType = obj as SecurityRole;
            if (otherType == null) return false;
            return (otherType.Id == Id && Wall.Equals(otherType.Wall) && otherType.Description == Description && otherType.Name == Name);
        }

        public override int GetHashCode()
        {
            return (Id.GetHashCode() * 83) + 
                (Description.GetHashCode() * 17) +
                (Name.GetHashCode()) + Wall.GetHashCode();
        }

        /// <summary>
        /// Returns false here; a derived role overrides this method to make IsAdministrator true.
        /// </summary>
        protected virtual bool IsAdministratorRole()
        {
            return false;
        }
    }
}
