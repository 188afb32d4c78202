using System;
using System.Runtime.Serialization;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// WebAPI Data Transfer Object. Holds information about the source provider.
    /// </summary>
    [DataContract]
    public class ProviderDto
    {
        /// <summary>
        /// Gets or sets the provider name
        /// </summary>
        [DataMember(Name= "ProviderName")]
        [IsEnumValidation(typeof(SourceProviderType))]
        public String ProviderName { get; set; }

        /// <summary>
        /// Gets or sets whether the Source Provider supports Global Media.
        /// </summary>
        [DataMember(Name = "SupportsGlobalMedia")]
        [IsNotNull]
        public bool SupportsGlobalMedia { get; set; }

        /// <summary>
        /// Gets or sets whether the Source Provider supports The addition of new sources
        /// </summary>
        [DataMember(Name = "SupportsAddingSources")]
        [IsNotNull]
        public bool SupportsAddingSources { get; set; }
    }
}
