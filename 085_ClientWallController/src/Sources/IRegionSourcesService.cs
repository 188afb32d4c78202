/*
 * Declares async changes to a region's sources through a service proxy, aimed by target window and
 * cell names. Sources can be switched or added by definition id, or updated from source schedules.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;

namespace Client.WallController.Sources
{
    public interface IRegionSourcesService
    {
        Task SwitchRegionSourcesAsync(IServiceProxy service, List<System.Guid> definitionIds, string targetWindow,
            string targetCell);
        Task AddRegionSourcesAsync(IServiceProxy service, List<System.Guid> definitionIds, string targetWindow,
            string targetCell);
        /// <summary>
        /// Only this method also takes skipVisionNoSignalCarousel.
        /// </summary>
        Task UpdateRegionSourcesAsync(IServiceProxy service, List<ISourceSchedule> sources, string targetWindow,
            string targetCell, bool skipVisionNoSignalCarousel);
    }
}
