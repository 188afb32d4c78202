/*
 * Declares asynchronous carousel updates on an IDisplayRegion: a time-based switch of source, and
 * buffering a given ISourceSchedule into a target region.
 */
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
  public interface ICarouselUpdateService
  {
    Task TimeBasedSwitchCarouselSourceAsync(IDisplayRegion displayRegion);

    Task BufferSourceAsync(IDisplayRegion targetDisplayRegion, ISourceSchedule source);
  }
}
