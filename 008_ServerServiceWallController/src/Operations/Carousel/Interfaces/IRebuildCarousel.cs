/*
 * Declares one asynchronous call that takes a region and its window region and returns an
 * IDisplayRegion.
 */
using Server.Domain.Models.Windows;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
  public interface IRebuildCarousel
  {
    Task<IDisplayRegion> RebuildDisplayRegionForCarouselAsync(
      IDisplayRegion region,
      IDisplayRegion windowRegion);
  }
}
