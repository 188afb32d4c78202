/*
 * Persistent source entity identified by its wall and name. Its members are virtual and it has a
 * protected parameterless constructor, as NHibernate needs for proxies and for loading rows.
 */
using Core.Utility;

namespace Security.Data.Entities
{
    public class SecuritySourceEntity
    {
        #region Constructors

        /// <summary>
        /// Requires a wall and a non-empty name, because Equals and GetHashCode depend on both; the
        /// protected constructor leaves both null.
        /// </summary>
        public SecuritySourceEntity(SecurityWallEntity wall, string name)
        {
            ValueGuard.ThrowIfNull(wall, "wall");
            ValueGuard.ThrowIfNullOrEmpty(name, "name");

            this.wall = wall;
            this.name = name;
        }

        protected SecuritySourceEntity()
        {
        }

        #endregion

        #region Properties

        public virtual int Id { get; set; }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual SecurityWallEntity Wall
        {
            get { return wall; }
            set { wall = value; }
        }

        #endregion

        #region Utils

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            var sourceEntity = obj as SecuritySourceEntity;
            return sourceEntity != null && sourceEntity.Wall.Equals(Wall) && sourceEntity.Name.Equals(Name);
        }

        public override int GetHashCode()
        {
            // Wall hash times 83 plus name hash, wrapping on overflow; for example, a wall hash of
            // 2 and a name hash of 5 give 171.
            return (Wall.GetHashCode() * 83) + Name.GetHashCode();
        }

        #endregion

        #region Private Fields

        private string name;
        private SecurityWallEntity wall;

        #endregion
    }
}
