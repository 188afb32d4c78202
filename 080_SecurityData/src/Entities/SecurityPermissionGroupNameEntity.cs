namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    using System.Collections.Generic;

    #endregion 

    /// <summary>
    /// Represents the name of a permission group. 
    /// </summary>
    public class SecurityPermissionGroupNameEntity
    {
        #region Private Variables

        private string name;
        private ISet<SecurityActivityNameEntity> groupActivities;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Initialized the permission name class.
        /// </summary>
        /// <param name="name">The name of the permission.</param>
        public SecurityPermissionGroupNameEntity(string name) : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name,"name");
            this.name = name;
        }

        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityPermissionGroupNameEntity()
        {
            // Needed by NHibernate.
            groupActivities = new HashSet<SecurityActivityNameEntity>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the permission.
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The permission activities that belongs to this permission name.
        /// </summary>
        public virtual ISet<SecurityActivityNameEntity> GroupActivities
        {
            get { return groupActivities; }
            set { groupActivities = value; }
        }

        /// <summary>
        /// Gets or sets the type of the permission group item.
        /// </summary>
        /// <value>The type of the permission group item.</value>
        public virtual SecurityTypeEntity PermissionGroupItemType { get; set; }

        /// <summary>
        /// Gets or sets the translation identifier.
        /// </summary>
        /// <value>The translation identifier.</value>
        public virtual string TranslationId { get; set; }

        #endregion
        #region PublicMethods

        /// <summary>
        /// Adds an activity name to the permission name.
        /// </summary>
        /// <param name="activity">The activity name that should be added.</param>
        public virtual void AddActivity(SecurityActivityNameEntity activity)
        {
            ValueGuard.ThrowIfNull(activity,"activity");
            GroupActivities.Add(activity);
        }

        /// <summary>
        /// Removes an activity name from the permission name.
        /// </summary>
        /// <param name="activity">The activity name that should be removed.</param>
        public virtual void RemoveActivity(SecurityActivityNameEntity activity)
        {
            ValueGuard.ThrowIfNull(activity,"activity");
            GroupActivities.Remove(activity);
        }

        /// <summary>
        /// Checks whether this object and another object are equal.
        /// </summary>
        /// <param name="obj">The other object to check.</param>
        /// <returns>True if they are the same.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            SecurityPermissionGroupNameEntity sec = obj as SecurityPermissionGroupNameEntity;
            
            if (sec == null)
            {
                return false;
            }

            return sec.Name == Name &&
                object.Equals(sec.PermissionGroupItemType, PermissionGroupItemType);
        }

        /// <summary>
        /// The permission name hashcode.
        /// </summary>
        /// <returns>The hashcode of the permission name.</returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode() + 18 + 
                (PermissionGroupItemType == null ? 0 : PermissionGroupItemType.GetHashCode());
        }

        #endregion
    }
}
