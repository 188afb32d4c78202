namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    #endregion Using Directives

    /// <summary>
    /// The name of an activity.
    /// </summary>
    public class SecurityActivityNameEntity
    {
        #region Private Variables

        private string name;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityActivityNameEntity"/> class.
        /// </summary>
        /// <param name="name">The name of the activity.</param>
        public SecurityActivityNameEntity(string name)
            : this()
        {
            ValueGuard.ThrowIfNull(name, "name");

            this.name = name;
        }

        /// <summary>
        /// NHibernate constructor
        /// </summary>
        protected SecurityActivityNameEntity()
        {
            // Needed by NHibernate.
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The primary key.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// The name of the activity.
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the translation identifier.
        /// </summary>
        /// <value>The translation identifier.</value>
        public virtual string TranslationId { get; set; }

        #endregion Public Properties

        #region PublicMethods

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

            SecurityActivityNameEntity ac = obj as SecurityActivityNameEntity;

            if (ac == null)
            {
                return false;
            }

            return ac.Id.Equals(Id) && ac.Name == Name && ac.TranslationId == TranslationId;
       }

        /// <summary>
        /// The hashcode of the activityName.
        /// </summary>
        /// <returns>The hashcode for the activityName.</returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode() + 83 + (TranslationId == null ? 0 : TranslationId.GetHashCode());
        }

        #endregion PublicMethods
    }
}
