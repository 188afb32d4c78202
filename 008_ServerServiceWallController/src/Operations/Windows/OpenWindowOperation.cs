/*
 * Creates and shows wall display windows in two separate calls. Opening builds a display region
 * from the request and overwrites its WindowRect with the location the region service computes
 * within the wall bounds. It then hands the region and the request's template cell to the
 * window-creation operation. Showing runs the window's Show on the UI thread and waits for it to
 * finish. It then creates on-screen displays, and after that updates coloured borders, for every
 * region including nested ones that has an OSD or border model.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Utility;
using Server.Service.WallController.DisplayWindow;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;
using Server.Service.WallController.Operations.Border;
using Server.Service.WallController.Operations.OSD;
using Server.Service.WallController.Operations.Windows.Interfaces;

namespace Server.Service.WallController.Operations.Windows
{
    public class OpenWindowOperation : IOpenWindowOperation
    {
        private readonly IColouredBorderOperation colouredBorderOperation;
        private readonly ICreateWindowOperation createWindowOperation;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IDisplayRegionService regionService;
        private readonly IOsdService osdService;

        public OpenWindowOperation(
            IColouredBorderOperation colouredBorderOperation,
            ICreateWindowOperation createWindowOperation,
            IWpfUiThreadService wpfUiThreadService,
            IDisplayRegionService regionService,
            IOsdService osdService)
        {
            this.colouredBorderOperation = colouredBorderOperation;
            this.createWindowOperation = createWindowOperation;
            this.wpfUiThreadService = wpfUiThreadService;
            this.regionService = regionService;
            this.osdService = osdService;
        }

        public async Task<IDisplayWindow> OpenWindowAsync(NewWindowRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));

            var displayRegion = this.regionService.CreateDisplayRegion(request);

            // Replaces any rect CreateDisplayRegion set, so the created window uses the location
            // computed for the wall bounds.
            displayRegion.WindowRect = this.regionService.GetRegionLocationWithinWallBounds(request);

            var window = await this.createWindowOperation.CreateWindowAsync(displayRegion, request.TemplateCell);
            return window;
        }

        public async Task ShowWindowAsync(IDisplayWindow window)
        {
            // The blocking UI-thread call finishes Show before any OSD or border work starts.
            await this.wpfUiThreadService.RunOnUiThreadBlockingAsync(window.Show);

            foreach (var displayRegion in window.AllDisplayRegionsIncludingNested.Where(r => r.Osd != null))
            {
                // OSDs are created one at a time, and each new instance is stored back on its
                // region's Osd model.
                displayRegion.Osd.OsdInstance = await this.osdService.CreateOsdAsync(displayRegion);
            }

            foreach (var displayRegion in window.AllDisplayRegionsIncludingNested.Where(r => r.BorderModel != null))
            {
                // Borders are updated only after every OSD has been created; regions without a
                // BorderModel are skipped.
                await this.colouredBorderOperation.UpdateWindowAsync(displayRegion);
            }


        }
    }
}
