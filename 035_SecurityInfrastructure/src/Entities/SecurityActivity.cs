using System;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Entity representation for security activity, which sit as a child object along side
    /// security permissions that may not necessarily be checked against a permission level.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class SecurityActivity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityActivity"/> class.
        /// </summary>
        /// <param name="activityName">The name details for the activity.</param>
        public SecurityActivity(SecurityActivityName activityName)
        {
            ValueGuard.ThrowIfNull(activityName, nameof(activityName));
            ActivityName = activityName;
        }

        /// <summary>
        /// Gets or sets the identifier of the <see cref="SecurityActivity"/>.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the activity.
        /// </summary>
        [DataMember]
        public SecurityActivityName ActivityName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the permission to execute the activity has been granted.
        /// </summary>
        [DataMember]
        public bool PermissionGranted { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Compares two instances of <see cref="T:SecurityInfrastructure.Entities.SecurityActivity" />.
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

            if (!(obj is SecurityActivity other))
            {
                return false;
            }

            return other.Id == this.Id && Equals(other.ActivityName, this.ActivityName);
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
            return this.Id.GetHashCode() * 83 + this.ActivityName.GetHashCode();
        }
    }
}
