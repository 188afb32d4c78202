/*
 * Declares one synchronous Create call that takes an IDisplayRegion.
 */
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
  public interface ISetUpCarousel
  {
    void Create(IDisplayRegion region);
  }
}
