/*
 * Turns the desktop server's information DTO into the client DesktopServerInformation model. The
 * nested server topology is handed to the injected IServerTopologyTranslator, and the other fields
 * are copied directly.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;
using Core.Utility;

namespace Client.ServiceReference.Translators
{
    public class DesktopServerInformationTranslator : IDesktopServerInformationTranslator
    {
        private readonly IServerTopologyTranslator serverTopologyTranslator;

        public DesktopServerInformationTranslator(IServerTopologyTranslator serverTopologyTranslator)
        {
            this.serverTopologyTranslator = serverTopologyTranslator;
        }

        public DesktopServerInformation Translate(DesktopServerInformationDto desktopServerInformation)
        {
            // DongleType is stored as LicenseType. DiagnosticSuitePort is narrowed to ushort by a
            // cast that is unchecked by default, so a value such as 70000 would become 4464.
            return new DesktopServerInformation
            {
                LicenseType = desktopServerInformation.DongleType,
                SerialNumber = desktopServerInformation.SerialNumber,
                IsMultiWallSupported = desktopServerInformation.IsMultiWallSupported,
                ServerTopology = serverTopologyTranslator.TranslateDtoToServerTopology(desktopServerInformation.ServerTopology),
                ServerApplicationVersion = desktopServerInformation.ServerApplicationVersion,
                DiagnosticSuitePort = (ushort)desktopServerInformation.DiagnosticSuitePort
            };
        }
    }
}
