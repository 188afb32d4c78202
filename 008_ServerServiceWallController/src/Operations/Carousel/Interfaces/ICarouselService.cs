/*
 * Declares ways to change carousel state, either from a window handle with a request or directly
 * on an IDisplayRegion. The region-level variants take either a request or a bool, and of all four
 * methods only the bool form is synchronous.
 */
using Server.Domain.Enums;
using Server.Domain.Models.Windows;
using Server.WebAPI.Interface.Models.Requests;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Carousel.Interfaces
{
  public interface ICarouselService
  {
    Task ChangeCarouselStateAsync(string windowHandle, ChangeCarouselStateRequest request);

    Task ChangeCarouselStateAsync(IDisplayRegion region, CarouselState state);

    Task ChangeRegionCarouselStateAsync(
      string windowHandle,
      ChangeRegionCarouselStateRequest request);

    void ChangeRegionCarouselState(IDisplayRegion region, bool isCarousel);
  }
}
