/*
 * Declares a view model for one region. It holds an IDisplayRegion and an ObservableCollection of
 * CarouselEvent, which raises change notifications to bound views. AddEvent takes an event type
 * together with the DateTime of the first event.
 */
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;
using Server.Service.WallController.Operations.Carousel.Visualisation.Models;
using System;
using System.Collections.ObjectModel;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.ViewModels
{
  public interface ICarouselVisualisationDisplayRegionViewModel
  {
    IDisplayRegion DisplayRegion { get; }

    ObservableCollection<CarouselEvent> CarouselEvents { get; }

    void AddEvent(CarouselEventType eventType, DateTime firstEventDateTime);
  }
}
