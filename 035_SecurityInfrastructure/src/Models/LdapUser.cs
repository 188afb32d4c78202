using System.Runtime.Serialization;
using Core.Utility;
using SecurityInfrastructure;

namespace SecurityInfrastructure.Models
{
    /// <summary>
    ///  Data object that carries LDAP user details.
    /// </summary>
    [DataContract]
    public class LdapUser
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="LdapUser"/> class.
        /// </summary>
        /// <param name="displayName">user display name.</param>
        /// <param name="email">user email.</param>
        /// <param name="userGuid">user guid.</param>
        /// <param name="upn">user principle name.</param>
        public LdapUser(string displayName, string email, string userGuid, string upn)
        {
            // guard against null or empty values for required parameters
            ValueGuard.ThrowIfNullEmptyOrWhitespace(displayName, nameof(displayName));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(userGuid, nameof(userGuid));
            ValueGuard.ThrowIfNullEmptyOrWhitespace(upn, nameof(upn));

            DisplayName = displayName;
            Email = email;
            UserGuid = userGuid;
            Upn = upn;
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="LdapUser"/> class.
        /// </summary>
        internal LdapUser()
        {
        }

        /// <summary>
        /// Gets display name
        /// </summary>
        [DataMember]
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets Email address
        /// </summary>
        [DataMember]
        public string Email { get; private set; }

        /// <summary>
        /// Gets user GUID
        /// </summary>
        [DataMember]
        public string UserGuid { get; private set; }

        /// <summary>
        /// Gets user principle name
        /// </summary>
        [DataMember]
        public string Upn { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the user has already been added to the database
        /// </summary>
        [IgnoreDataMember]
        public bool ExistsInDatabase => DatabaseId > 0;

        /// <summary>
        /// Gets or sets the security DB ID of the person on the left of the relationship
        /// </summary>
        [DataMember]
        public int DatabaseId { get; set; }
    }
}
