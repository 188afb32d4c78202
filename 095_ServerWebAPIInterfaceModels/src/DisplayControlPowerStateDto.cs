using System;
using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// DTO that represents the monitor power state.
    /// </summary>
    [DataContract]
    public class DisplayControlPowerStateDto
    {
        /// <summary>
        /// Gets and sets the wall guid.
        /// </summary>
        [DataMember(Name = "WallId")]
        public Guid WallId { get; set; }

        /// <summary>
        /// Gets and sets what power states are supported.
        /// </summary>
        [DataMember(Name = "SupportedPowerState")]
        public PowerStateSupported SupportedPowerState { get; set; }

        /// <summary>
        /// Gets and sets the current power state.
        /// </summary>
        [DataMember(Name = "CurrentPowerState")]
        public PowerState CurrentPowerState { get; set; }

        /// <summary>
        /// Shows if the power state is in transition.
        /// </summary>
        [DataMember(Name = "IsTransition")]
        public bool IsTransition { get; set; }
    }
}
