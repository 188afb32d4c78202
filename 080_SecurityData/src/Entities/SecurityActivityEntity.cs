namespace Security.Data.Entities
{
    #region Using Statements

    using Core.Utility;

    #endregion

    /// <summary>
    /// Represents an activity.
    /// </summary>
    public class SecurityActivityEntity
    {
        #region Private Variables
        private SecurityActivityNameEntity activityName;
        #endregion

        #region Constructors

        public SecurityActivityEntity(SecurityActivityNameEntity name)
            : this()
        {
            ValueGuard.ThrowIfNull(name, "name");

            activityName = name;
        }


        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityActivityEntity()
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
        /// The name of the activity.
        /// </summary>
        public virtual SecurityActivityNameEntity ActivityName
        {
            get { return activityName; }
            set { activityName = value; }
        }

        /// <summary>
        /// True of the permission is granted.
        /// </summary>
        public virtual bool PermissionGranted { get; set; }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Check that the input object is the same as this.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True of the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            SecurityActivityEntity sec = obj as SecurityActivityEntity;

            if (sec == null)
            {
                return false;
            }

            return sec.ActivityName == ActivityName;
        }

        /// <summary>
        /// Gets a 32-bit integer that can be used as a hash code.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            return ActivityName.GetHashCode();
        }

        #endregion Methods
    }
}
