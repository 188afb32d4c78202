/*
 * Sends window placement changes to the wall server through the service proxy, addressing the
 * window by the display region's WindowHandle in both paths. One path sends the region's current
 * WindowRect, converted to a rectangle DTO, as the new position. The other asks the server to move
 * the window into the template cell with the given name.
 */
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.Extensions;
using Client.ServiceReference.WebAPI.WallServer;
using Core.Utility;

namespace Client.WallController.Windows
{
    public class MoveWindowOperation : IMoveWindowOperation
    {
        public async Task ChangeWindowPositionAsync(IServiceProxy service, IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));

            // The region must already hold the wanted WindowRect before this is called, because
            // that rectangle is what gets converted and sent.
            await service.ChangeWindowPositionAsync(region.WindowHandle, new ChangeWindowPositionRequest { Position = region.WindowRect.ToRectangleDto() });
        }

        public async Task MoveWindowToNewDesktopAreaAsync(IServiceProxy service, IDisplayRegion region, IWall wall, string name)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));
            // A null or empty cell name is rejected before any service call is made.
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            await service.MoveWindowToNewDesktopAreaAsync(region.WindowHandle, new MoveToTemplateCellRequest { TemplateCellName = name });
        }
    }
}
