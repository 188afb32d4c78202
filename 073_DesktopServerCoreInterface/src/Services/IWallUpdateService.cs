/*
 * Takes an existing WallConfig plus one of three web API request types (full wall, frame, or
 * default layout) and returns nothing.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models.Requests;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallUpdateService
    {
        void UpdateWallConfigFromRequest(WallConfig wallConfig, UpdateWallRequest updateWallRequest);
        void UpdateWallConfigFromFrameRequest(WallConfig wallConfig, UpdateWallFrameRequest request);
        void UpdateWallConfigFromLayoutRequest(WallConfig wallConfig, UpdateWallDefaultLayoutRequest request);
    }
}
