using System.Runtime.Serialization;
using Server.WebAPI.Interface.Validation;

namespace Server.WebAPI.Interface.Models
{
    /// <summary>
    /// Holder for desktop capture.
    /// </summary>
    [DataContract]
    public class DesktopCaptureDto
    {
        /// <summary>
        /// Gets or sets the desktop Capture.
        /// </summary>
        [DataMember(Name = "DesktopCapture")]
        [IsNotNull]
        public byte[] DesktopCapture { get; set; }
    }
}
