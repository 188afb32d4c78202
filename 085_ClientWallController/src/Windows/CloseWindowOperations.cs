/*
 * Closes wall windows through the service proxy: either one window, using the handle held on its
 * display region, or every window at once, after checking that the arguments are non-null.
 */
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;
using Core.Utility;

namespace Client.WallController.Windows
{
    public class CloseWindowOperations : ICloseWindowOperations
    {
        public async Task CloseWindowAsync(IDisplayRegion region, IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(service, nameof(service));

            // Only the region's WindowHandle is passed to the service; no other region state goes
            // with it.
            await service.CloseWindowAsync(region.WindowHandle);
        }

        public async Task CloseAllWindowsAsync(IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            await service.CloseAllWindowsAsync();
        }
    }
}
