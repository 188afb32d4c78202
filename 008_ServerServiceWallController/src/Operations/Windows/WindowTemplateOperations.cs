/*
 * Replaces the display region of an existing window, looked up by handle, while keeping running
 * source instances. Instances from the window's current region and its direct children are moved
 * onto matching sources in the new region's children, matched by schedule id. When the current
 * region contains a carousel, the carousel rebuilder supplies the region to apply instead. The
 * window is then updated and the current layout service is told the layout changed.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Windows.Interfaces;

namespace Server.Service.WallController.Operations.Windows
{
    public class WindowTemplateOperations : IWindowTemplateOperations
    {
        private readonly IDisplayWindowRepository windowRepository;
        private readonly ICarouselFunctions carouselFunctions;
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly IRebuildCarousel carouselRebuild;

        public WindowTemplateOperations(
            IDisplayWindowRepository windowRepository,
            ICarouselFunctions carouselFunctions,
            ICurrentLayoutService currentLayoutService,
            IRebuildCarousel carouselRebuild)
        {
            ValueGuard.ThrowIfNull(windowRepository, nameof(windowRepository));
            ValueGuard.ThrowIfNull(carouselFunctions, nameof(carouselFunctions));
            ValueGuard.ThrowIfNull(carouselRebuild, nameof(carouselRebuild));
            this.windowRepository = windowRepository;
            this.carouselFunctions = carouselFunctions;
            this.currentLayoutService = currentLayoutService;
            this.carouselRebuild = carouselRebuild;
        }

        public async Task SetTemplateAsync(string windowHandle, IDisplayRegion displayRegion)
        {
            ValueGuard.ThrowIfNullOrEmpty(windowHandle, nameof(windowHandle));
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));
            var window = windowRepository.GetWindowByHandle(windowHandle);
            // An unknown handle makes the call a no-op, with no window update and no layout
            // notification.
            if (window == null) return;
            
            // MapSourceInstances mutates displayRegion in place, so the instances are already
            // copied onto its sources even if the carousel branch below replaces the result.
            var mapped = MapSourceInstances(window.Region, displayRegion);
            if (carouselFunctions.DoesWindowRegionsContainCarousel(window.Region))
            {
                mapped = await carouselRebuild.RebuildDisplayRegionForCarouselAsync(displayRegion, window.Region);
            }
           
            await window.UpdateDisplayRegionAndInvokeCallbacksAsync(mapped);
            await currentLayoutService.LayoutChangedAsync();
        }

        private IDisplayRegion MapSourceInstances(IDisplayRegion oldDisplayRegion, IDisplayRegion newDisplayRegion)
        {
            // Only the old region's own sources and those one level down are collected. Union
            // drops duplicates by equality, so a source object present at both levels is handled
            // once.
            var sourcesFromOldModel = oldDisplayRegion.Sources
                .Union(oldDisplayRegion.Regions.SelectMany(d => d.Sources));

            // Only the new region's children are targets; sources placed directly on the new
            // region never receive an instance. The query is deferred, so it is re-enumerated for
            // each old source.
            var sourcesFromNewModel = newDisplayRegion.Regions
                .SelectMany(d => d.Sources);
                
            foreach (var oldSource in sourcesFromOldModel)
            {
                // The first new source with the same SourceScheduleId takes the instance. Later
                // duplicates in the new model, and old sources with no match, transfer nothing.
                var testSource = sourcesFromNewModel.FirstOrDefault(x => x.SourceScheduleId == oldSource.SourceScheduleId);
                if (testSource != null)
                {
                    testSource.Instance = oldSource.Instance;
                }
            }

            // Returns the same object that was passed in as newDisplayRegion, now carrying the
            // copied instances.
            return newDisplayRegion;
        }
    }
}
