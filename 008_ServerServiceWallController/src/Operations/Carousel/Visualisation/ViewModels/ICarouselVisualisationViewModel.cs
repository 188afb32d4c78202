/*
 * Declares the top-level visualisation view model: an observable collection of per-region view
 * models, a ResetCommand for the view, a settable VisualisationRunning flag, and AddCarouselEvent
 * keyed by IDisplayRegion.
 */
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.ViewModels
{
  public interface ICarouselVisualisationViewModel
  {
    ObservableCollection<ICarouselVisualisationDisplayRegionViewModel> DisplayRegionViewModels { get; }

    ICommand ResetCommand { get; }

    bool VisualisationRunning { get; set; }

    void AddCarouselEvent(IDisplayRegion displayRegion, CarouselEventType carouselEventType);
  }
}
