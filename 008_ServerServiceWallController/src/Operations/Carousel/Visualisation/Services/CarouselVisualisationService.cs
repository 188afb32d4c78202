using Core.Infrastructure.Internals;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;
using Server.Service.WallController.Operations.Carousel.Visualisation.ViewModels;
using Server.Service.WallController.Operations.Carousel.Visualisation.Views;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.Services
{
    /// <summary>
    /// Shows the carousel events view and records the events while it is open.
    /// </summary>
    public class CarouselVisualisationService : ICarouselVisualisationService
    {
        private readonly ICarouselVisualisationViewModel viewModel;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private CarouselVisualisationView view;

        public CarouselVisualisationService(ICarouselVisualisationViewModel viewModel, IWpfUiThreadService wpfUiThreadService)
        {
            this.viewModel = viewModel;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        public void OpenCarouselVisualisationView()
        {
            this.wpfUiThreadService.RunOnUiThread(() =>
            {
                if (this.view == null)
                {
                    this.view = new CarouselVisualisationView { DataContext = this.viewModel };
                    this.view.Closed += (sender, args) =>
                    {
                        this.viewModel.VisualisationRunning = false;
                        this.view = null;
                    };
                }

                this.viewModel.VisualisationRunning = true;
                this.view.Show();
                this.view.Activate();
            });
        }

        public void AddCarouselEvent(IDisplayRegion displayRegion, CarouselEventType carouselEventType)
        {
            if (!this.viewModel.VisualisationRunning)
            {
                return;
            }

            this.wpfUiThreadService.RunOnUiThread(() => this.viewModel.AddCarouselEvent(displayRegion, carouselEventType));
        }
    }
}
