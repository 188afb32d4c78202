/*
 * Declares building a concrete ClientDisplayRegion from a display region, a service proxy and a
 * wall.
 */
using Client.Core;
using Client.Domain.Models;
using Client.ServiceReference;

namespace Client.WallController.Windows
{
    public interface IClientDisplayRegionFactory
    {
        ClientDisplayRegion Create(IDisplayRegion region, IServiceProxy service, IWall wall);
    }
}
