/*
 * Holds the carousel helper calculations and teardown used by the carousel services. It checks
 * whether a region or any direct child is a carousel, and derives a source's adjusted buffer from
 * the previous source's duration. It places a source after the latest end time in its region while
 * clamping its duration. Stopping disposes each affected region's scheduler client and then
 * releases buffered source instances.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Interfaces;

namespace Server.Service.WallController.Operations.Carousel
{
    public class CarouselFunctions : ICarouselFunctions
    {
        private readonly TimeSpan maximumSourceDuration = TimeSpan.FromSeconds(86399);
        private readonly TimeSpan minimumSourceDuration = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Only direct children are checked; regions nested deeper are not inspected.
        /// </summary>
        public bool DoesWindowRegionsContainCarousel(IDisplayRegion region)
            => region.IsCarousel
               || region.Regions.Any(x => x.IsCarousel);

        public void AdjustBuffering(ISourceSchedule scheduledSource, ISourceSchedule lastActiveSource)
        {
            // A zero buffer leaves AdjustedBuffer untouched.
            if (scheduledSource.Buffer == TimeSpan.Zero)
            {
                return;
            }
            
            // Example: with Buffer 10s, a previous duration of 15s gives zero, while a previous
            // duration of 5s falls through and gives 4s, one second less than that duration.
            if (lastActiveSource.Duration > scheduledSource.Buffer)
            {
                scheduledSource.AdjustedBuffer = TimeSpan.Zero;

                return;
            }

            scheduledSource.AdjustedBuffer = TimeSpan.FromSeconds(lastActiveSource.Duration.TotalSeconds - 1);
        }

        public void CalculateSourceStartTime(IDisplayRegion region, ISourceSchedule scheduledSource)
        {
            // If the region has no sources, neither the start time nor the duration is changed.
            var endTimes = region.Sources.ToList().Select(s => s.EndTime).ToList();
            if (endTimes.Count > 0)
            {
                var computedStartTime = endTimes.Max();
                var currentDuration = scheduledSource.Duration;
                // Example: a duration of 0.5s becomes 1s and 100000s becomes 86399s; values
                // between the two bounds stay as they are.
                if (currentDuration.TotalSeconds > maximumSourceDuration.TotalSeconds)
                {
                    scheduledSource.Duration = maximumSourceDuration;
                }
                else if (currentDuration.TotalSeconds < minimumSourceDuration.TotalSeconds)
                {
                    scheduledSource.Duration = minimumSourceDuration;
                }

                scheduledSource.StartTime = computedStartTime;
            }
        }

        public async Task StopCarouselAsync(IDisplayRegion region, bool skipTaskBlocking = false)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));

            // A region without children stops its own carousel; a parent stops only its children,
            // not its own scheduler client.
            if (region.Regions.Count == 0)
            {
                await StopCarouselForRegionAsync(region, skipTaskBlocking);
                return;
            }

            foreach (var childRegion in region.Regions)
            {
                await StopCarouselForRegionAsync(childRegion, skipTaskBlocking);
            }
        }

        private async Task StopCarouselForRegionAsync(IDisplayRegion region, bool skipTaskBlocking = false)
        {
            // A region with no scheduler client has no running carousel, so the call does nothing,
            // and stopping again is harmless.
            if (region.SchedulerClient is null)
            {
                return;
            }

            region.IsCarouselActive = false;

            // Unless skipTaskBlocking is set, this waits for a callback that is already in
            // progress before the client is cleared.
            await region.SchedulerClient.DisposeAsync(skipTaskBlocking);
            region.SchedulerClient = null;

            // Only sources whose current instance is flagged as a buffer are cleaned up and
            // detached; instances not flagged as buffers are kept.
            var bufferedSources = region
                                  .Sources
                                  .Where(s => s.Instance?.IsBuffer ?? false);
            
            foreach (var source in bufferedSources)
            {
                await source.Instance.CleanUpSource();
                source.Instance = null;
            }
        }
    }
}
