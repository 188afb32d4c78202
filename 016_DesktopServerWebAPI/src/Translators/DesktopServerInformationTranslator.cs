/*
 * Maps the domain server-information model to its API DTO. It hands the nested server topology to
 * the injected topology translator and copies the other fields directly.
 */
using DesktopServer.Core.Remote.ApiClient;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Sources.Enums;
using DesktopServerInformationDto = DesktopServer.WebAPI.Interface.Models.DesktopServerInformationDto;

namespace DesktopServer.WebAPI.Translators
{
    public class DesktopServerInformationTranslator : IDesktopServerInformationTranslator
    {
        private readonly IServerTopologyTranslator serverTopologyTranslator;

        public DesktopServerInformationTranslator(IServerTopologyTranslator serverTopologyTranslator)
        {
            this.serverTopologyTranslator = serverTopologyTranslator;
        }

        /// <summary>
        /// There is no null check, so a null argument throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public DesktopServerInformationDto ToDto(Domain.Models.DesktopServerInformation desktopServerInformation)
        {
            // The domain LicenseType is exposed to clients as DongleType.
            return new DesktopServerInformationDto
            {
                ServerTopology = serverTopologyTranslator.TranslateServerTopologyToDto(desktopServerInformation.ServerTopology),
                IsMultiWallSupported = desktopServerInformation.IsMultiWallSupported,
                DongleType = desktopServerInformation.LicenseType,
                SerialNumber = desktopServerInformation.SerialNumber,
                ServerApplicationVersion = desktopServerInformation.ServerApplicationVersion,
                DiagnosticSuitePort = desktopServerInformation.DiagnosticSuitePort
            };
        }
    }
}
