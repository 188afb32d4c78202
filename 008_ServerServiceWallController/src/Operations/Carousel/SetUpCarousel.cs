/*
 * Turns a region into a running carousel by giving it a new scheduler client bound to the region's
 * own carousel callback. It also attaches start and buffer operations to each scheduled source.
 * The start operation records a visualisation event, logs the region's full source list and asks
 * ICarouselUpdateService to switch source by time. The buffer operation records its own event and
 * asks the same service to buffer the given source.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Diagnostics.Logging;
using Server.Domain.Models.Sources;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;
using Server.Service.WallController.Operations.Carousel.Visualisation.Services;

namespace Server.Service.WallController.Operations.Carousel
{
    using Domain.Models.Windows;

    public class SetUpCarousel : ISetUpCarousel
    {
        private readonly Func<ISchedulerClient> schedulerClientFunc;
        private readonly ICarouselUpdateService carouselUpdateService;
        private readonly ICarouselVisualisationService carouselVisualisationService;

        public SetUpCarousel(Func<ISchedulerClient> schedulerClientFunc,
                             ICarouselUpdateService carouselUpdateService,
                             ICarouselVisualisationService carouselVisualisationService)
        {
            this.schedulerClientFunc = schedulerClientFunc;
            this.carouselUpdateService = carouselUpdateService;
            this.carouselVisualisationService = carouselVisualisationService;
        }

        public void Create(IDisplayRegion region)
        {
            // This overwrites any existing client reference on the region, and Initialise
            // registers the new client with the scheduler straight away.
            region.SchedulerClient = schedulerClientFunc();
            region.SchedulerClient.Initialise(region.CarouselSourceCallback);

            CreateSourceSchedule(region);
        }

        private void CreateSourceSchedule(IDisplayRegion region)
        {
            foreach (var scheduledSource in region.Sources)
            {
                // Every source gets the same two operation delegates; code that uses the schedule
                // decides which one runs and when.
                scheduledSource.SetOperations(StartOperationActionAsync, BufferOperationActionAsync);
            }
        }

        private async Task BufferOperationActionAsync(IDisplayRegion rootDisplayRegion, ISourceSchedule sourceItem)
        {
            carouselVisualisationService.AddCarouselEvent(rootDisplayRegion, CarouselEventType.Buffer);
            await carouselUpdateService.BufferSourceAsync(rootDisplayRegion, sourceItem);
        }

        private async Task StartOperationActionAsync(IDisplayRegion rootDisplayRegion, ISourceSchedule scheduledSource)
        {
            carouselVisualisationService.AddCarouselEvent(rootDisplayRegion, CarouselEventType.Start);
            // The log entry lists each source with its index, definition type, id, name, identity,
            // duration, start time and end time, all on one line.
            var log = @$"CAROUSEL: DisplayRegion: {rootDisplayRegion.DisplayRegionId} - Start Rotation - Current Source: {rootDisplayRegion.CarouselCursor}, Sources: ";
            var sourceCount = 0;
            foreach (var item in rootDisplayRegion.Sources.ToList())
            {
                log += $"[{sourceCount++}] {item.Definition.GetType().Name} ({item.Definition.SourceDefinitionId} - {item.Definition.Name} - {item.Definition.Identity} - D: {item.Duration} S: {item.StartTime} E: {item.EndTime} ";
            }
            NativeDiagnostics.Log(log);

            try
            {
                // Only AbortCarouselRotationException is logged and swallowed here; any other
                // exception propagates to whatever invoked the start operation.
                await carouselUpdateService.TimeBasedSwitchCarouselSourceAsync(rootDisplayRegion);
            }
            catch (AbortCarouselRotationException ex)
            {
                NativeDiagnostics.Log("Aborting carousel rotation due to exception: " + ex.Message);
            }
        }
    }
}
