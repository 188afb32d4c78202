using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public interface IServerTopologyTranslator
    {
        /// <summary>
        /// Translates a DTO to a S . T .
        /// </summary>
        /// <param name="serverTopologyDto">S T DTO</param>
        /// <returns>S T domain model</returns>
        ServerTopology TranslateDtoToServerTopology(ServerTopologyDto serverTopologyDto);
    }
}
