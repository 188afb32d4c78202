using DesktopServer.WebAPI.Interface.Models.Enums;

namespace DesktopServer.Domain.Models
{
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
