/*
 * Declares OSD operations addressed by display region Guid: asynchronous update, removal and
 * conditional recreation. It also declares synchronous reads of a region's OSD model and of the
 * available settings.
 */
using System;
using System.Threading.Tasks;
using Server.WebAPI.Interface.Models.Osd;
using Server.WebAPI.Interface.Models.Requests;

namespace Server.Service.WallController.Operations.OSD.Interfaces
{
    public interface IOsdOperation
    {
        Task UpdateOsdAsync(Guid displayRegionId, UpdateOsdRequest updateOsd);
        OsdModelDto GetOsdModelForDisplayRegion(Guid displayRegionId);
        OsdAvailableSettingsDto GetAvailableSettings();
        Task RemoveOsdAsync(Guid displayRegionId);
        Task RecreateOsdIfRequiredAsync(Guid displayRegionId);
    }
}
