/*
 * Carries out carousel state changes for a display region, given either directly or by window
 * handle and template cell. Each change is serialized by the region's CarouselStateSemaphore.
 * Starting opens the current source, schedules start times from it and creates a scheduler client;
 * standby only reruns that scheduling; stopping tears the client down through ICarouselFunctions.
 * Afterwards the current layout is marked changed, and clients are notified of region updates.
 * Toggling whether a region is a carousel is a separate call that neither starts nor stops
 * rotation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Extensions;
using Diagnostics.Logging;
using Server.Domain.Enums;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Border;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.OSD.Interfaces;
using Server.Service.WallController.Operations.Quant;
using Server.WebAPI.InternalInterface.Services;
using Server.WebAPI.Interface.Models.Requests;

namespace Server.Service.WallController.Operations.Carousel
{
    public class CarouselService : ICarouselService
    {
        private readonly ICallbackHubService callbackHubService;
        private readonly ICommonOperation commonOperation;
        private readonly ICarouselFunctions carouselFunctions;
        private readonly ICurrentLayoutService currentLayoutService;
        private readonly IQuantOperations quantOperations;
        private readonly ISetUpCarousel setUpCarousel;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly IOsdOperation osdOperation;
        private readonly IColouredBorderOperation colouredBorderOperation;

        public CarouselService(ICallbackHubService callbackHubService,
                               ICommonOperation commonOperation,
                               ICarouselFunctions carouselFunctions,
                               ICurrentLayoutService currentLayoutService,
                               IQuantOperations quantOperations,
                               ISetUpCarousel setUpCarousel,
                               IDisplayWindowRepository displayWindowRepository,
                               IOsdOperation osdOperation,
                               IColouredBorderOperation colouredBorderOperation)
        {
            this.callbackHubService = callbackHubService;
            this.commonOperation = commonOperation;
            this.carouselFunctions = carouselFunctions;
            this.currentLayoutService = currentLayoutService;
            this.quantOperations = quantOperations;
            this.setUpCarousel = setUpCarousel;
            this.displayWindowRepository = displayWindowRepository;
            this.osdOperation = osdOperation;
            this.colouredBorderOperation = colouredBorderOperation;
        }

        /// <summary>
        /// Resolves the template cell region inside the window found by handle and maps
        /// IsCarouselActive to Start or Stop, so Standby cannot be requested through this path.
        /// </summary>
        public async Task ChangeCarouselStateAsync(string windowHandle, ChangeCarouselStateRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));

            var window = commonOperation.FindDisplayWindowByHandle(windowHandle);
            var region = window.Region.GetTemplateCellDisplayRegion(request.TemplateCellName);

            await ChangeCarouselStateAsync(region, request.IsCarouselActive ? CarouselState.Start : CarouselState.Stop);
        }

        public async Task ChangeCarouselStateAsync(IDisplayRegion region, CarouselState state)
        {
            // Only one state change runs at a time per region; the finally block releases the
            // semaphore even when a step throws.
            await region.CarouselStateSemaphore.WaitAsync();

            var window = displayWindowRepository.GetWindowByRegion(region);

            try
            {
                switch (state)
                {
                    case CarouselState.Start:
                        // Start is ignored when the region has no sources or is not marked as a
                        // carousel.
                        if (region.Sources.Any() && region.IsCarousel)
                        {
                            await StartCarouselAsync(window, region);
                        }

                        break;
                    case CarouselState.Standby:
                        if (region.Sources.Any() && region.IsCarousel)
                        {
                            await ResumeCarouselAsync(region);
                        }

                        break;
                    case CarouselState.Stop:
                        // Stopping a region that has no scheduler client does nothing and sends no
                        // update callback.
                        if (region.SchedulerClient is not null)
                        {
                            await carouselFunctions.StopCarouselAsync(region);
                            await callbackHubService.DisplayRegionUpdatedAsync(region);
                        }

                        break;
                }

                // This runs for every state, including requests that were ignored above.
                await currentLayoutService.LayoutChangedAsync();
            }
            finally
            {
                region.CarouselStateSemaphore.Release();
            }
        }

        private async Task StartCarouselAsync(IDisplayWindow window, IDisplayRegion region)
        {
            // The previously shown source is closed before the cursor is reset to the first
            // source.
            await commonOperation.CloseOldSourceAsync(region);

            region.CarouselCursor = 0;
            // Every quant source in the rotation is preloaded before the current source is opened.
            var quantDefinitions = region.Sources.Select(s => s.Definition).OfType<IQuantSourceDefinition>();

            foreach (var quantDefinition in quantDefinitions)
            {
                await quantOperations.CarouselPreloadAsync(quantDefinition, region);
            }

            var scheduledSource = region.CurrentSource;
            // The opened instance is stored on the current schedule entry so that
            // SetWindowContentAsync can show it.
            var instance = await commonOperation.OpenNewSourceAsync(region, region.CurrentSource.Definition, false);

            scheduledSource.Instance = instance;

            await commonOperation.SetWindowContentAsync(window, region, region.CurrentSource.Instance);

            // The OSD and the coloured border are recreated for the region after the new content
            // is set.
            await osdOperation.RecreateOsdIfRequiredAsync(region.DisplayRegionId);
            await colouredBorderOperation.RecreateBorderIfRequiredAsync(region.DisplayRegionId);

            // Resuming then schedules the timings and creates the scheduler client that drives
            // rotation.
            await ResumeCarouselAsync(region);
        }

        private async Task ResumeCarouselAsync(IDisplayRegion region)
        {
            // Walks the source list as a ring starting at the current source. The current source
            // starts at 0, and each following source starts at its predecessor's EndTime, wrapping
            // from the last node to the first. Example: with sources A, B, C and B current, B
            // starts at 0, C at B's end and A at C's end.
            var sourceNode = region.Sources.Find(region.CurrentSource);

            for (var i = 0; i < region.Sources.Count; i++)
            {
                sourceNode.Value.StartTime =
                    sourceNode.Value == region.CurrentSource ? TimeSpan.FromSeconds(0)
                                                             : sourceNode.PreviousOrLast().Value.EndTime;

                sourceNode = sourceNode.NextOrFirst();
            }

            // Gives the region a new scheduler client and binds the start and buffer operations to
            // each source, so the region receives scheduler ticks.
            setUpCarousel.Create(region);

            region.IsCarouselActive = true;
            // Only SCC colour frames are reapplied when the carousel becomes active.
            if (region.WindowFrame.ColourFrameStyle == ColourFrameStyle.SCC)
            {
                displayWindowRepository.ReapplyFrame(region);
            }

            await callbackHubService.DisplayRegionUpdatedAsync(region);
        }

        /// <summary>
        /// Only flips the IsCarousel flag, so a running carousel keeps running and none is started.
        /// The layout is then marked changed, and the window's whole region is refreshed with
        /// callbacks.
        /// </summary>
        public async Task ChangeRegionCarouselStateAsync(string windowHandle, ChangeRegionCarouselStateRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));

            var window = commonOperation.FindDisplayWindowByHandle(windowHandle);
            var region = window.Region.GetTemplateCellDisplayRegion(request.TemplateCellName);

            ChangeRegionCarouselState(region, request.IsCarousel);
            await currentLayoutService.LayoutChangedAsync();
            await window.UpdateDisplayRegionAndInvokeCallbacksAsync(window.Region);
        }

        public void ChangeRegionCarouselState(IDisplayRegion region, bool isCarousel)
        {
            region.IsCarousel = isCarousel;
        }
    }
}
