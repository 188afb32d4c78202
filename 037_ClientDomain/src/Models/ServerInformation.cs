using Shared.Licensing.Interface;

namespace Client.Domain.Models
{
    public class ServerInformation
    {
        /// <summary>
        /// Gets or sets the user rights support.
        /// </summary>
        public bool IsUserRightsSupported { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the dongle type.
        /// </summary>
        public DongleType LicenseType { get; set; }
    }
}
