using System;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Entity representation for security activity names, which sit as a child object along side
    /// security permissions that may not necessarily be checked against a permission level.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityActivityName
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityActivityName"/> class.
        /// </summary>
        /// <param name="name">The name of the activity.</param>
        public SecurityActivityName(string name)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, nameof(name));
            Name = name;
        }

        /// <summary>
        /// Gets or sets the identifier of the <see cref="SecurityActivityName"/>.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the activity.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the translation identifier.
        /// </summary>
        [DataMember]
        public string TranslationId { get; set; }

        /// <summary>
        /// Gets or sets the permission group this activity belongs to.
        /// </summary>
        [DataMember]
        public SecurityPermissionGroupName PermissionGroup { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Compares two instances of <see cref="T:SecurityInfrastructure.Entities.SecurityActivityName" />.
        /// </summary>
        /// <returns>
        /// True if both objects has the same properties; otherwise False.
        /// </returns>
        /// <param name="obj">Another <see cref="object" /> to compare to.</param>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (!(obj is SecurityActivityName other))
            {
                return false;
            }

            return other.Id.Equals(this.Id) &&
                other.Name.Equals(this.Name) &&
                object.Equals(other.TranslationId, this.TranslationId) &&
                object.Equals(other.PermissionGroup, this.PermissionGroup);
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
            return this.Id.GetHashCode() * 83 + this.Name.GetHashCode() + (this.TranslationId?.GetHashCode() ?? 0) + (this.PermissionGroup?.GetHashCode() ?? 0);
        }
    }
}
