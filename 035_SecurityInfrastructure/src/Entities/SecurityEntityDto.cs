using System;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Encapsulation of the details (names) of the entity.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityEntityDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityEntityDto"/> class.
        /// </summary>
        /// <param name="name">The name of the entity.</param>
        /// <param name="translation">A translation identifier for the name.  This value maps to a language specific value that is
        /// displayed for real-world users.</param>
        /// <param name="entityType">The type of this entity.</param>
        /// <param name="wallName">The name of the parent wall for the entity.</param>
        /// <param name="wallPort">The port number of the parent wall for the entity.</param>
        /// <param name="serverName">The name of the server that the entity's wall resides on.</param>
        public SecurityEntityDto(
            string name,
            string translation,
            string entityType,
            string wallName,
            string wallPort,
            string serverName)
            :
             this(name, entityType)
        {
            ValueGuard.ThrowIfNull(translation, nameof(translation));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(wallName, nameof(wallName));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(wallPort, nameof(wallPort));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(serverName, nameof(serverName));

            this.Translation = translation;
            this.WallName = wallName;
            this.WallPortNumber = wallPort;
            this.ServerName = serverName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityEntityDto"/> class.
        /// </summary>
        /// <param name="name">The name of the entity.</param>
        /// <param name="entityType">The type of this entity.</param>
        public SecurityEntityDto(string name, string entityType) : this()
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, nameof(name));
            ValueGuard.ThrowIfNull(entityType, nameof(entityType));

            this.Name = name;
            this.EntityType = entityType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityEntityDto"/> class.
        /// </summary>
        protected SecurityEntityDto()
        {
        }

        /// <summary>
        /// Gets or sets the database Id for the SecurityEntity.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a translation identifier for the name.  This value maps to a language specific value that is
        /// displayed for real-world users.
        /// </summary>
        [DataMember]
        public string Translation { get; set; }

        /// <summary>
        /// Gets or sets the name of the parent wall for the entity.
        /// </summary>
        [DataMember]
        public string WallName { get; set; }

        /// <summary>
        /// Gets or sets the port number of the parent wall for the entity.
        /// </summary>
        [DataMember]
        public string WallPortNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the server that the entity's wall resides on.
        /// </summary>
        [DataMember]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the type of entity.
        /// </summary>
        [DataMember]
        public string EntityType { get; set; }

        /// <summary>
        /// Gets or sets the name of the provided that the wall belongs to.
        /// </summary>
        [DataMember]
        public string ProviderName { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Compares two instances of <see cref="T:SecurityInfrastructure.Entities.SecurityEntityDto" />.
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

            if (!(obj is SecurityEntityDto other))
            {
                return false;
            }

            return string.Equals(other.Name, this.Name) &&
                string.Equals(other.Translation, this.Translation) &&
                string.Equals(other.WallName, this.WallName) &&
                string.Equals(other.WallPortNumber, this.WallPortNumber) &&
                string.Equals(other.ServerName, this.ServerName) &&
                string.Equals(other.EntityType, this.EntityType);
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
            return this.Name.GetHashCode() * 83 +
                (this.Translation?.GetHashCode() ?? 0) * 79 +
                (this.WallName?.GetHashCode() ?? 0) * 73 +
                (this.WallPortNumber?.GetHashCode() ?? 0) * 71 +
                (this.ServerName?.GetHashCode() ?? 0) * 67 +
                this.EntityType.GetHashCode();
        }
    }
}
