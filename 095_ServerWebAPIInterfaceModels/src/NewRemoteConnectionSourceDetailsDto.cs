using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// This class represents the information needed to add a new Remote Connection source.
    /// </summary>
    [DataContract]
    public class NewRemoteConnectionSourceDetailsDto
    {
        /// <summary>
        /// Gets or sets the Remote Host Name
        /// </summary>
        [DataMember(Name = "HostName")]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the Remote Host Password
        /// </summary>
        [DataMember(Name = "Password")]
        public string Password { get; set; }
    }
}
