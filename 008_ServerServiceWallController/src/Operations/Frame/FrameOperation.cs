/*
 * Reads and changes the frame drawn around the wall and around single windows, and relays wall
 * config changes to callback clients. Turning wall frames on first checks that twice the frame
 * thickness still leaves room for a minimum 160 by 120 window inside the wall's desktop bounds. It
 * then asks the window repository to apply the frame; if either step fails, clients are sent the
 * current frame model again before an exception is thrown. Only after the repository accepts the
 * change is the model saved to the wall config and the layout reported as changed.
 */
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Core.Interface.Models;
using Server.Core.Interface.Services;
using Server.Domain.Models.Frame;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Layouts;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.Frame
{
    public class FrameOperation : IFrameOperation
    {
        /// <summary>
        /// Smallest window size, in the units of DesktopRelativeBounds, that must remain once
        /// frames on both sides are subtracted.
        /// </summary>
        private const int WindowMinHeight = 120;
        private const int WindowMinWidth = 160;
        private readonly ICallbackHubService callbackHubService;
        private readonly IDisplayWindowRepository windowRepository;
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly IWallConfigService wallConfigService;

        public FrameOperation(ICallbackHubService callbackHubService, ICurrentLayoutService currentLayoutService,
            IDisplayWindowRepository windowRepository, IWallConfigService wallConfigService)
        {
            this.callbackHubService = callbackHubService;
            this.windowRepository = windowRepository;
            this.currentLayoutService = currentLayoutService;
            this.wallConfigService = wallConfigService;
            // The event's raiser does not wait for the async handler's broadcast to finish.
            wallConfigService.WallConfigChanged +=
                async (s, e) => await OnWallConfigChangedAsync(s, e);
        }

        public WallFrameModel GetWallFrameModel()
        {
            return wallConfigService.WallConfig.FrameModel;
        }

        public async Task UpdateWallFrameModel(WallFrameModel wallFrameModel)
        {
            if (wallFrameModel.FramesEnabled)
            {
                // Example: thickness 10 gives 20; with bounds 1920 by 1080, 1760 and 960 both
                // reach 20, so the check passes, while a width of 170 leaves 10 and fails.
                var thickWidth = wallFrameModel.Thickness * 2;
                var wallConfig = wallConfigService.WallConfig;
                if (wallConfig.DesktopRelativeBounds.Width - WindowMinWidth < thickWidth ||
                    wallConfig.DesktopRelativeBounds.Height - WindowMinHeight < thickWidth)
                {
                    // The still-saved frame model is rebroadcast before throwing, so clients
                    // receive it rather than the rejected one.
                    await callbackHubService.WallFrameChangedAsync(wallConfigService.WallConfig.FrameModel);
                    throw new InvalidSourceOperationException("100050");
                }

                if (!windowRepository.TurnFrameOnOrUpdate(wallFrameModel))
                {
                    await callbackHubService.WallFrameChangedAsync(wallConfigService.WallConfig.FrameModel);
                    throw new InvalidSourceOperationException("100048");
                }
            }
            else
            {
                // Turning frames off skips both the size check and the repository result check.
                windowRepository.TurnFrameOff();
            }

            // Saving and the layout notification happen only after the repository change has been
            // accepted, so a rejected frame is never stored.
            await wallConfigService.UpdateWallFrameModelAsync(wallFrameModel);
            await currentLayoutService.LayoutChangedAsync();
        }

        public async Task UpdateWindowFrameModel(string windowHandle, WindowFrameModel windowFrame)
        {
            // An empty handle, an unknown window or a window without a region is ignored silently,
            // and no layout change is reported.
            if (string.IsNullOrEmpty(windowHandle)) return;
            var window = windowRepository.GetWindowByHandle(windowHandle);
            if (window?.Region == null) return;
            window.UpdateRegionFrame(windowFrame);
            await currentLayoutService.LayoutChangedAsync();
        }

        private async Task OnWallConfigChangedAsync(object sender, WallConfigChangedEventArgs e)
        {
            // Null event args, config or frame model are skipped, so only an actual frame model is
            // sent to clients.
            if (e?.WallConfig?.FrameModel == null) return;
            await callbackHubService.WallFrameChangedAsync(e.WallConfig.FrameModel);
        }
    }
}
