/*
 * Declares async window moves through a service proxy: repositioning a region, or moving it to a
 * new desktop area on a wall under a name.
 */
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;

namespace Client.WallController.Windows
{
    public interface IMoveWindowOperation
    {
        Task ChangeWindowPositionAsync(IServiceProxy service, IDisplayRegion region);
        Task MoveWindowToNewDesktopAreaAsync(IServiceProxy service, IDisplayRegion region,
            IWall wall, string name);
    }
}
