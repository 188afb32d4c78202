namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    #endregion

    /// <summary>
    /// Type of object to be protected
    /// </summary>
    public class SecurityTypeEntity
    {
        #region Constructors

        /// <summary>
        /// Initialized the user class.
        /// </summary>
        /// <param name="name">The name of the entity group.</param>
        public SecurityTypeEntity(string name)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name,"name");
            this.name = name;
        }

        /// <summary>
        /// Protected constructor for the NHibernate mapper.
        /// </summary>
        protected SecurityTypeEntity()
        {
            // Needed by NHibernate.
        }

        #endregion

        #region PrivateVariables

        private string name;

        #endregion

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the entity group.
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Check if a object is equal to this.
        /// </summary>
        /// <param name="obj">The objbect we want to check.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            SecurityTypeEntity element = obj as SecurityTypeEntity;

            if (element == null)
            {
                return false;
            }

            return element.Name == Name;
        }

        /// <summary>
        /// Get the hashcode of the entityTypeEntity.
        /// </summary>
        /// <returns>The hashcode of the entityTypeEntity.</returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        #endregion
    }
}
