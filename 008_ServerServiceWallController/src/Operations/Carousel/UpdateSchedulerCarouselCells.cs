using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Interfaces;

namespace Server.Service.WallController.Operations.Carousel
{
    /// <summary>
    /// Carries the carousel setting that the template change does not copy over from a window's old cells to the cells of its new template.
    /// </summary>
    public class UpdateSchedulerCarouselCells : IUpdateSchedulerCarouselCells
    {
        public Task<IDisplayRegion> UpdateScheduleClientItemsFromParentAsync(IDisplayRegion newDisplayRegion, IDisplayRegion windowRegion)
        {
            ValueGuard.ThrowIfNull(newDisplayRegion, nameof(newDisplayRegion));
            ValueGuard.ThrowIfNull(windowRegion, nameof(windowRegion));

            // The old window had no cells: the cell that took its sources takes its setting
            var oldScheduleIds = windowRegion.Sources.Select(s => s.SourceScheduleId).ToList();
            var cell = newDisplayRegion.Regions.FirstOrDefault(r => r.Sources.Any(s => oldScheduleIds.Contains(s.SourceScheduleId)));
            if (cell != null)
            {
                cell.SkipVisionNoSignalCarousel = windowRegion.SkipVisionNoSignalCarousel;
            }

            return Task.FromResult(newDisplayRegion);
        }

        public Task<IDisplayRegion> UpdateScheduleClientItemsChildAsync(IDisplayRegion newDisplayRegion, IDisplayRegion windowRegion)
        {
            ValueGuard.ThrowIfNull(newDisplayRegion, nameof(newDisplayRegion));
            ValueGuard.ThrowIfNull(windowRegion, nameof(windowRegion));

            // A new cell keeps the id of the old cell whose sources it took
            foreach (var oldCell in windowRegion.Regions)
            {
                var cell = newDisplayRegion.Regions.FirstOrDefault(r => r.DisplayRegionId == oldCell.DisplayRegionId);
                if (cell != null)
                {
                    cell.SkipVisionNoSignalCarousel = oldCell.SkipVisionNoSignalCarousel;
                }
            }

            return Task.FromResult(newDisplayRegion);
        }
    }
}
