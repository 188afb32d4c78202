using System;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Contains information for the CheckUserAuthorisation request.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class AuthorisationQueryDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorisationQueryDto"/> class.
        /// </summary>
        /// <param name="userPrincipalName">The User Principal Name of the user.</param>
        public AuthorisationQueryDto(string userPrincipalName)
        {
            ValueGuard.ThrowIfNull(userPrincipalName, nameof(userPrincipalName));
            UserPrincipalName = userPrincipalName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorisationQueryDto"/> class.
        /// </summary>
        protected AuthorisationQueryDto()
        {
        }

        /// <summary>
        /// Gets the User Principal Name of the user.
        /// </summary>
        [DataMember]
        public string UserPrincipalName { get; set; }

        /// <summary>
        /// Gets the machine name of the related wall.
        /// </summary>
        [DataMember]
        public string MachineName { get; set; }

        /// <summary>
        /// Gets the name of the related wall.
        /// </summary>
        [DataMember]
        public string WallName { get; set; }

        /// <summary>
        /// Gets the group name.
        /// </summary>
        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Gets the permission name.
        /// </summary>
        [DataMember]
        public string PermissionName { get; set; }

        /// <summary>
        /// Gets the activity name.
        /// </summary>
        [DataMember]
        public string ActivityName { get; set; }

        /// <inheritdoc />
        /// <summary>
        /// Compares this <see cref="AuthorisationQueryDto" /> with another object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AuthorisationQueryDto other)
            {
                return this.Equals(other);
            }

            return base.Equals(obj);
        }

        /// <inheritdoc />
        /// <summary>
        /// Generates the hash code for <see cref="AuthorisationQueryDto" />.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="object" />.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = UserPrincipalName != null ? UserPrincipalName.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (MachineName != null ? MachineName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (WallName != null ? WallName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (GroupName != null ? GroupName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (PermissionName != null ? PermissionName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ActivityName != null ? ActivityName.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// Performs equality check of this AuthorisationQueryDto with another instance.
        /// </summary>
        /// <param name="other">The other instance to test.</param>
        /// <returns>TRUE if this instance and the other instance are determined to be equal.</returns>
        protected bool Equals(AuthorisationQueryDto other)
        {
            return
                string.Equals(this.UserPrincipalName, other.UserPrincipalName) &&
                string.Equals(this.MachineName, other.MachineName) &&
                string.Equals(this.WallName, other.WallName) &&
                string.Equals(this.GroupName, other.GroupName) &&
                string.Equals(this.PermissionName, other.PermissionName) &&
                string.Equals(this.ActivityName, other.ActivityName);
        }
    }
}
