using System;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Stores information about the user that is last editing a security entity.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityAuditUser
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="SecurityAuditUser"/> class.
        /// </summary>
        /// <param name="name">The name of the user that lastly edited the security entity.</param>
        public SecurityAuditUser(string name)
        {
            ValueGuard.ThrowIfNull(name, nameof(name));
            Name = name;
        }

        /// <summary>
        /// Gets the name of the user
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        /// <inheritdoc />
        /// <summary>
        /// Compares two instances of <see cref="T:SecurityInfrastructure.Entities.SecurityAuditUser" />.
        /// </summary>
        /// <returns>
        /// True if both objects has the same properties; otherwise False .
        /// </returns>
        /// <param name="obj">Another <see cref="object" /> to compare to.</param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (!(obj is SecurityAuditUser other))
            {
                return false;
            }

            return other.Name == this.Name;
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
            return this.Name.GetHashCode();
        }
    }
}
