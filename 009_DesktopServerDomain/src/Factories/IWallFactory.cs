/*
 * Contract for producing an IWall that is already set up from a given WallConfig.
 */
using DesktopServer.Domain.Models;

namespace DesktopServer.Domain.Factories
{
    public interface IWallFactory
    {
        IWall GetWallForConfig(WallConfig wallConfig);
    }
}
