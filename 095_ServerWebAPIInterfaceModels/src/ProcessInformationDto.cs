using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// A class representing the desktop process information
    /// </summary>
    [DataContract]
    public class ProcessInformationDto
    {
        /// <summary>
        /// Gets or sets the Application Icon Base64 encoded string
        /// </summary>
        [DataMember(Name = "ApplicationIconBase64")]
        public string ApplicationIconBase64 { get; set; }

        /// <summary>
        /// Gets or sets the CommandLine Arguments
        /// </summary>
        [DataMember(Name = "CommandLineArguments")]
        public string CommandLineArguments { get; set; }
        
        /// <summary>
        /// Gets or sets the Filename
        /// </summary>
        [DataMember(Name = "Filename")]
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the Filepath
        /// </summary>
        [DataMember(Name = "Filepath")]
        public string Filepath { get; set; }

        /// <summary>
        /// Gets or sets the Window Title
        /// </summary>
        [DataMember(Name = "WindowTitle")]
        public string WindowTitle { get; set; }
    }
}
