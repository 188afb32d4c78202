/*
 * Rebuilds a carousel region's scheduled items by delegating to IUpdateSchedulerCarouselCells,
 * choosing the update path by whether the window region is split into child regions.
 */
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
    public class RebuildCarousel : IRebuildCarousel
    {
        private readonly IUpdateSchedulerCarouselCells schedulerCarouselCells;

        public RebuildCarousel(IUpdateSchedulerCarouselCells schedulerCarouselCells)
        {
            ValueGuard.ThrowIfNull(schedulerCarouselCells, nameof(schedulerCarouselCells));
            this.schedulerCarouselCells = schedulerCarouselCells;
        }

        public async Task<IDisplayRegion> RebuildDisplayRegionForCarouselAsync(
            IDisplayRegion region,
            IDisplayRegion windowRegion)
        {
            // A window region with no children is updated from the parent; otherwise the child
            // update path is used. Either way the rebuilt region is returned.
            if(windowRegion.Regions.Count == 0)
            {
                return await schedulerCarouselCells.UpdateScheduleClientItemsFromParentAsync(region, windowRegion);
            }

            return await schedulerCarouselCells.UpdateScheduleClientItemsChildAsync(region, windowRegion);
        }
    }
}
