using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Interfaces;

namespace Server.Service.WallController.Operations.Carousel
{
    /// <summary>
    /// Carries the source instances and the carousel schedule of a window's old cells over to the cells of its new template.
    /// </summary>
    public class UpdateSchedulerCarouselCells : IUpdateSchedulerCarouselCells
    {
        public Task<IDisplayRegion> UpdateScheduleClientItemsFromParentAsync(IDisplayRegion newDisplayRegion, IDisplayRegion windowRegion)
        {
            ValueGuard.ThrowIfNull(newDisplayRegion, nameof(newDisplayRegion));
            ValueGuard.ThrowIfNull(windowRegion, nameof(windowRegion));

            // The old window had no cells: its schedule goes to the cell that took its sources, else to the first cell
            var oldScheduleIds = windowRegion.Sources.Select(s => s.SourceScheduleId).ToList();
            var cell = newDisplayRegion.Regions.FirstOrDefault(r => r.Sources.Any(s => oldScheduleIds.Contains(s.SourceScheduleId)))
                       ?? newDisplayRegion.Regions.FirstOrDefault();
            if (cell != null)
            {
                CarryOver(windowRegion, cell);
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
                    CarryOver(oldCell, cell);
                }
            }

            return Task.FromResult(newDisplayRegion);
        }

        private static void CarryOver(IDisplayRegion oldRegion, IDisplayRegion newRegion)
        {
            foreach (var oldSource in oldRegion.Sources)
            {
                var newSource = newRegion.Sources.FirstOrDefault(s => s.SourceScheduleId == oldSource.SourceScheduleId);
                if (newSource != null)
                {
                    newSource.Instance = oldSource.Instance;
                }
            }

            if (oldRegion == newRegion)
            {
                return;
            }

            newRegion.SchedulerClient = oldRegion.SchedulerClient;
            newRegion.IsCarousel = oldRegion.IsCarousel;
            newRegion.IsCarouselActive = oldRegion.IsCarouselActive;
            newRegion.SkipVisionNoSignalCarousel = oldRegion.SkipVisionNoSignalCarousel;
            newRegion.CarouselCursor = oldRegion.CarouselCursor;
        }
    }
}
