using System.Collections.Generic;
using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// A class representing the desktop running processes list
    /// </summary>
    [DataContract]
    public class RunningProcessesDto
    {
        /// <summary>
        /// Gets or sets the list of running processes
        /// </summary>
        [DataMember(Name = "RunningProcesses")]
        [IsNotNull]
        public List<ProcessInformationDto> RunningProcesses { get; set; }
    }
}
