/*
 * Declares asynchronous source changes for display regions. Switching takes a V2 request, while
 * adding and updating take request DTOs. A list of source schedules can be assigned to a given
 * window and region, and a region's sources can be reloaded.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Sources.Interfaces
{
    public interface IRegionSourceService
    {
        Task SwitchSourcesAsync(NewRegionSourcesRequestV2 request);

        Task AddSourcesAsync(NewRegionSourcesRequest request);

        Task UpdateSourcesAsync(UpdateRegionSourcesRequest request);

        Task NewSourcesAsync(IDisplayWindow window, IDisplayRegion region,
            List<ISourceSchedule> sources);

        Task ReloadSourcesAsync(IDisplayRegion displayRegion);
    }
}
