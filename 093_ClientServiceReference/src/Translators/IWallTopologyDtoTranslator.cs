/*
 * Converts a wall server topology DTO into the domain wall topology.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface IWallTopologyDtoTranslator
    {
        WallTopology Translate(WallTopologyDto wallDto);
    }
}
