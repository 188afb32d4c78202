using System;
using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// This class represents the information needed to add a new web source.
    /// </summary>
    [DataContract]
    public class NewWebSourceDetailsDto
    {
        /// <summary>
        /// Gets or sets the site address for the web site
        /// </summary>
        [DataMember(Name = "SiteAddress")]
        [IsNotNull]
        public Uri SiteAddress { get; set; }

        /// <summary>
        /// Gets or sets whether the source is read only or not.
        /// </summary>
        [DataMember(Name = "IsReadOnly")]
        [IsNotNull]
        public bool IsReadOnly { get; set; }
    }
}
