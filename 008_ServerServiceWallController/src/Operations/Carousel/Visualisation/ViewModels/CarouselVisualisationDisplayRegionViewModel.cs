using System;
using System.Collections.ObjectModel;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;
using Server.Service.WallController.Operations.Carousel.Visualisation.Models;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.ViewModels
{
    public class CarouselVisualisationDisplayRegionViewModel : ICarouselVisualisationDisplayRegionViewModel
    {
        public CarouselVisualisationDisplayRegionViewModel(IDisplayRegion displayRegion)
        {
            this.DisplayRegion = displayRegion;
            this.CarouselEvents = new ObservableCollection<CarouselEvent>();
        }

        public IDisplayRegion DisplayRegion { get; }

        public ObservableCollection<CarouselEvent> CarouselEvents { get; }

        public void AddEvent(CarouselEventType eventType, DateTime firstEventDateTime)
        {
            var now = DateTime.Now;
            this.CarouselEvents.Add(new CarouselEvent(eventType, now, now - firstEventDateTime));
        }
    }
}
