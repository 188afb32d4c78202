using System;
using System.Drawing;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models.Requests;
using NativeAPIs.SolletroDesktopEasy;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Copies the fields of the Web API's wall update requests onto a wall's config, with the driver's display group that
    /// the request names and its screens
    /// </summary>
    public class WallUpdateService : IWallUpdateService
    {
        private readonly ISolletroDesktop solletroDesktop;

        public WallUpdateService(ISolletroDesktop solletroDesktop)
        {
            this.solletroDesktop = solletroDesktop;
        }

        public void UpdateWallConfigFromRequest(WallConfig wallConfig, UpdateWallRequest updateWallRequest)
        {
            wallConfig.WallName = updateWallRequest.WallName;
            wallConfig.WallPort = updateWallRequest.WallPort;
            wallConfig.CLIPort = updateWallRequest.WallPort;
            wallConfig.DisplayGroup = WallCreationService.FindDisplayGroup(solletroDesktop, updateWallRequest.DisplayGroupId ?? Guid.Empty);
            wallConfig.ScreenRectangles = WallCreationService.ScreenRectanglesOf(wallConfig.DisplayGroup);
            wallConfig.CollaborationPort = updateWallRequest.CollaborationPort;
            wallConfig.AutoStart = updateWallRequest.AutoStart;
            wallConfig.ShowInWebUi = updateWallRequest.ShowInWebUi;
            wallConfig.WallColourName = updateWallRequest.WallColorName;
            wallConfig.WallIconName = updateWallRequest.WallIconName;

            if (updateWallRequest.DesktopRelativeBounds != null)
            {
                var bounds = updateWallRequest.DesktopRelativeBounds;
                wallConfig.DesktopRelativeBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }

            if (updateWallRequest.DisplayControlSettings != null)
            {
                wallConfig.DisplayControlSettings.PowerOnAtStartup = updateWallRequest.DisplayControlSettings.PowerOnAtStartup;
                wallConfig.DisplayControlSettings.PowerOffAtShutdown = updateWallRequest.DisplayControlSettings.PowerOffAtShutdown;
            }

            if (updateWallRequest.LayoutSettings != null)
            {
                wallConfig.LayoutSettings.OpenLayoutOnStartup = updateWallRequest.LayoutSettings.OpenLayoutOnStartup;
                wallConfig.LayoutSettings.SpecifiedLayoutId = updateWallRequest.LayoutSettings.SpecifiedLayoutId;
            }
        }

        public void UpdateWallConfigFromFrameRequest(WallConfig wallConfig, UpdateWallFrameRequest request)
        {
            wallConfig.FrameModel = new WallFrameModel
            {
                Thickness = request.Thickness,
                FramesEnabled = request.FramesEnabled,
                WallFrameColour = System.Windows.Media.Color.FromArgb((byte)request.WallFrameColour.A, (byte)request.WallFrameColour.R,
                    (byte)request.WallFrameColour.G, (byte)request.WallFrameColour.B)
            };
        }

        public void UpdateWallConfigFromLayoutRequest(WallConfig wallConfig, UpdateWallDefaultLayoutRequest request)
        {
            wallConfig.LayoutSettings.OpenLayoutOnStartup = request.OpenLayoutOnStartup;
            wallConfig.LayoutSettings.LastLayoutId = request.LastLayoutId;
            wallConfig.LayoutSettings.SpecifiedLayoutId = request.SpecifiedLayoutId;
        }
    }
}
