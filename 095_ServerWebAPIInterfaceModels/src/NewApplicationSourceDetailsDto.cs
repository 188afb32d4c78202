using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// This class represents the information needed to add a new window or desktop application source.
    /// </summary>
    [DataContract]
    public class NewApplicationSourceDetailsDto
    {
        /// <summary>
        /// Gets or sets the commandline arguments for the application.
        /// </summary>
        [DataMember(Name = "CommandLineArguments")]
        public string CommandLineArguments { get; set; }

        /// <summary>
        /// Gets or sets the icon for the application encoded as a base64 string
        /// </summary>
        [DataMember(Name = "WindowFileIconBase64")]
        public string WindowFileIconBase64 { get; set; }

        /// <summary>
        /// Gets or sets the filepath for the window or application.
        /// </summary>
        [DataMember(Name = "FilePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the window title.
        /// </summary>
        [DataMember(Name = "WindowTitle")]
        public string WindowTitle { get; set; }
    }
}
