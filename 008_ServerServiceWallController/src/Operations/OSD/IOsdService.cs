/*
 * Declares asynchronous creation of an IOsd for a display region, and a synchronous update call
 * that also takes a display region.
 */
using Server.Domain.Models.Windows;
using System.Threading.Tasks;
using NativeAPIs.Shared.Vfx.Interfaces;

namespace Server.Service.WallController.Operations.OSD
{
    public interface IOsdService
    {
        Task<IOsd> CreateOsdAsync(IDisplayRegion displayRegion);
        void UpdateChildRegionOsd(IDisplayRegion displayRegion);
    }
}
