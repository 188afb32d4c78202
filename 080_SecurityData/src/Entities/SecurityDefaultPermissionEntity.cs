namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    using System.Collections.Generic;
    using System.Linq;

    #endregion

    /// <summary>
    /// Represents an default entities that a permission entity is based on.
    /// </summary>
    public class SecurityDefaultPermissionEntity
    {
        #region Private Variables

        private SecurityEntity entity;
        private SecurityPermissionGroupEntity group;
        private IList<SecurityActivityEntity> permissionActivities;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialized the user class.
        /// </summary>
        /// <param name="entity">The entity the permission is based on.</param>
        /// <param name="permissionGroupEntity">The permission group the permission belongs to.</param>
        /// <notes>
        /// We take an entity as one of the input parameters since the permission is based on an entity.
        /// </notes>
        public SecurityDefaultPermissionEntity(SecurityEntity entity, SecurityPermissionGroupEntity permissionGroupEntity)
        {
            ValueGuard.ThrowIfNull(entity,"entity");
            ValueGuard.ThrowIfNull(permissionGroupEntity,"permissionGroupEntity");

            this.entity = entity;
            group = permissionGroupEntity;
            permissionActivities = new List<SecurityActivityEntity>();
        }

        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityDefaultPermissionEntity()
        {
            // Needed by NHibernate.
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of this permission.
        /// </summary>
        public virtual string Name
        {
            get { return Entity.Name; }
        }

        /// <summary>
        /// The permission group.
        /// </summary>
        public virtual SecurityPermissionGroupEntity Group
        {
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// The permissions that belongs to the permission group.
        /// </summary>
        public virtual IList<SecurityActivityEntity> PermissionActivities
        {
            get { return permissionActivities; }
            set { permissionActivities = value; }
        }

        /// <summary>
        /// The entity this permission is associated with when given.
        /// </summary>
        public virtual SecurityEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a permission group to the permission.
        /// </summary>
        /// <param name="group">The permission group the permission should be added to.</param>
        public virtual void SetGroup(SecurityPermissionGroupEntity group)
        {
            ValueGuard.ThrowIfNull(group,"group");

            this.Group = group;

            if (PermissionActivities.Any())
            {
                group.DefaultPermissions = this;
                return;
            }
            this.PermissionActivities = new List<SecurityActivityEntity>();
            var activities = Group.DefaultPermissions?.PermissionActivities.ToList()
                           ?? Group.GroupName.GroupActivities.Select(
                                   delegate (SecurityActivityNameEntity activityName)
                           {
                               return new SecurityActivityEntity(activityName);
                           }).ToList();

            // A copy of each activity is made to keep the invariants.
            activities.ForEach(delegate (SecurityActivityEntity activity)
            {
                this.PermissionActivities.Add(new SecurityActivityEntity(activity.ActivityName) { PermissionGranted = activity.PermissionGranted });
            });

            group.DefaultPermissions = this;
        }

        /// <summary>
        /// Check that the entity a permission is based on is equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>true if the object is the same.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            var sec = obj as SecurityDefaultPermissionEntity;
            if (sec == null)
            {
                return false;
            }

            return sec.Name == Name && sec.Group == Group
                && sec.Entity == Entity
                && (sec.PermissionActivities == PermissionActivities
                    || (sec.PermissionActivities != null && PermissionActivities != null
                        && sec.PermissionActivities.SequenceEqual(PermissionActivities)));
        }

        /// <summary>
        /// returns the hashcode
        /// </summary>
        /// <returns> the hashcode</returns>
        /// <notes>Can be generated by visual studio.</notes>
        public override int GetHashCode()
        {
            return Entity.GetHashCode() * 83 + Group.GetHashCode() * 79
                    + Name.GetHashCode() * 73 + PermissionActivities.Count * 71;
        }

        #endregion
    }
}
