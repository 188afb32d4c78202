namespace Security.Data.Entities
{
    #region Using Directives

    using Core.Utility;

    #endregion Using Directives

    /// <summary>
    /// An entity represents another layer in the system.
    /// If a permission is assigned to an entity, the permission will be relevant there as well.
    /// </summary>
    public class SecurityEntity
    {
        #region Private Variables

        private string name;

        /// <summary>
        /// The translation of the entities name.
        /// </summary>
        private string translation;

        private SecurityTypeEntity entityType;
        private SecurityWallEntity wall;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityEntity" /> class.
        /// </summary>
        /// <param name="name">The name of the entity.</param>
        /// <param name="translation">The translation of the entity. use string.empty if none exists.</param>
        /// <param name="entityType">The type the entity belongs to.</param>
        /// <param name="wall">The wall the entity belongs to.</param>
        public SecurityEntity(string name, string translation, SecurityTypeEntity entityType, SecurityWallEntity wall)
            : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, "name");
            ValueGuard.ThrowIfNull(translation, "translation");
            ValueGuard.ThrowIfNull(entityType, "entityType");
            ValueGuard.ThrowIfNull(wall, "wall");

            this.name = name;
            this.translation = translation;
            this.entityType = entityType;
            this.wall = wall;
        }

        /// <summary>
        /// NHibernate constructor
        /// </summary>
        protected SecurityEntity()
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
        /// The name of the entity.
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The translation of the entity. use string.empty if none exists.
        /// </summary>
        public virtual string Translation
        {
            get { return translation; }
            set { translation = value; }
        }

        /// <summary>
        /// The wall the entity belongs to.
        /// </summary>
        public virtual SecurityWallEntity Wall
        {
            get { return wall; }
            set { wall = value; }
        }

        /// <summary>
        /// The entity is a type of one of several predefined .x Entities.
        /// </summary>
        public virtual SecurityTypeEntity EntityType
        {
            get { return entityType; }
            set { entityType = value; }
        }

        /// <summary>
        /// the name of the group of permissions that defines access to this entity 
        /// </summary>
        public virtual string ProviderGroupName
        {
            get;
            set;
        }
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

            SecurityEntity ent = obj as SecurityEntity;
            if (ent == null)
            {
                return false;
            }

            return ent.Name.Equals(Name) && ent.Translation.Equals(Translation)
                && ent.Wall.Equals(Wall) && ent.EntityType.Equals(EntityType);
        }

        /// <summary>
        /// The hashcode of the securityEntity.
        /// </summary>
        /// <returns>The hashcode for the securityEntity.</returns>
        public override int GetHashCode()
        {
            return Name.GetHashCode() + 83 + Translation.GetHashCode() + Wall.GetHashCode() + EntityType.GetHashCode();
        }

        #endregion PublicMethods
    }

}
