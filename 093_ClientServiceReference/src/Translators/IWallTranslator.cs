using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public interface IWallTranslator
    {
        /// <summary>
        /// Translates a DTO to a W
        /// </summary>
        /// <param name="wallDto">WallDTO</param>
        /// <returns>wall domain model</returns>
        Wall TranslateDtoToWall(WallDto wallDto);
    }
}
