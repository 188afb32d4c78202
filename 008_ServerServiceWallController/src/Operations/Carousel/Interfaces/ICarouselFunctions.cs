/*
 * Declares carousel helpers over an IDisplayRegion and ISourceSchedule items. They check whether a
 * region holds a carousel, calculate a source start time, adjust buffering against the last active
 * source, and stop asynchronously; stopping takes an optional skip-blocking flag that defaults to
 * false.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
  public interface ICarouselFunctions
  {
    bool DoesWindowRegionsContainCarousel(IDisplayRegion region);

    void CalculateSourceStartTime(IDisplayRegion region, ISourceSchedule source);

    void AdjustBuffering(ISourceSchedule scheduledSource, ISourceSchedule lastActiveSource);

    Task StopCarouselAsync(IDisplayRegion region, bool skipTaskBlocking = false);
  }
}
