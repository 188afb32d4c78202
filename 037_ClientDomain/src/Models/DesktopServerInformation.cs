/*
 * Plain data holder for server details: serial number, licence type, multi-wall support, topology,
 * application version and a diagnostic port.
 */
namespace Client.Domain.Models
{
    using Shared.Licensing.Interface;

    public class DesktopServerInformation
    {
        public string SerialNumber { get; set; }

        public DongleType LicenseType { get; set; }

        public bool IsMultiWallSupported { get; set; }

        public ServerTopology ServerTopology { get; set; }

        public string ServerApplicationVersion { get; set; }

        public ushort DiagnosticSuitePort { get; set; }
    }
}
