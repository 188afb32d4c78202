using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public interface IDesktopServerInformationTranslator
    {
        /// <summary>
        /// Translates a DTO into a domain model.
        /// </summary>
        /// <param name="desktopServerInformation">DTO</param>
        /// <returns>DesktopServerInformation domain model</returns>
        DesktopServerInformation Translate(DesktopServerInformationDto desktopServerInformation);
    }
}
