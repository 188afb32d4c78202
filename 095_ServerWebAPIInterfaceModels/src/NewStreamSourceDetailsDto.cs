using System;
using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// This class represents the information needed to add a new stream source.
    /// </summary>
    [DataContract]
    public class NewStreamSourceDetailsDto
    {
        /// <summary>
        /// Gets or sets the URI for the stream address.
        /// </summary>
        [DataMember(Name = "StreamAddress")]
        public Uri StreamAddress { get; set; }

        /// <summary>
        /// Gets or sets the optional on-demand address if the server wants ask the to start serving the stream. <see langword="null"/> when not required.
        /// </summary>
        [DataMember(Name = "OnDemandAddress", EmitDefaultValue = false)]
        public Uri OnDemandAddress { get; set; }

        /// <summary>
        /// Gets or sets the optional username required to connect to the server. <see langword="null"/> when not authentication is not required.
        /// </summary>
        [DataMember(Name = "Username", EmitDefaultValue = false)]
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the optional password for the connection. <see langword="null"/> when password is not required.
        /// </summary>
        [DataMember(Name = "Password", EmitDefaultValue = false)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets whether the source is read only or not.
        /// </summary>
        [DataMember(Name = "IsReadOnly")]
        [IsNotNull]
        public bool IsReadOnly { get; set; }
    }
}
