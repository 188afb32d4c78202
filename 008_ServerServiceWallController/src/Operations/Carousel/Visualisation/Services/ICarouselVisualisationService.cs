/*
 * Declares a service that opens the carousel visualisation view and records a CarouselEventType
 * against an IDisplayRegion.
 */
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.Services
{
  public interface ICarouselVisualisationService
  {
    void OpenCarouselVisualisationView();

    void AddCarouselEvent(IDisplayRegion displayRegion, CarouselEventType carouselEventType);
  }
}
