using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Carousel.Visualisation.Enums;

namespace Server.Service.WallController.Operations.Carousel.Visualisation.ViewModels
{
    /// <summary>
    /// Collects the carousel events of each display region while the visualisation runs.
    /// </summary>
    public class CarouselVisualisationViewModel : ViewModelBase, ICarouselVisualisationViewModel
    {
        private bool visualisationRunning;
        private DateTime? firstEventDateTime;

        public CarouselVisualisationViewModel()
        {
            this.DisplayRegionViewModels = new ObservableCollection<ICarouselVisualisationDisplayRegionViewModel>();
            this.ResetCommand = new RelayCommand(this.Reset);
        }

        public ObservableCollection<ICarouselVisualisationDisplayRegionViewModel> DisplayRegionViewModels { get; }

        public ICommand ResetCommand { get; }

        public bool VisualisationRunning
        {
            get => this.visualisationRunning;
            set
            {
                this.visualisationRunning = value;
                this.OnPropertyChanged();
            }
        }

        public void AddCarouselEvent(IDisplayRegion displayRegion, CarouselEventType carouselEventType)
        {
            if (!this.VisualisationRunning)
            {
                return;
            }

            this.firstEventDateTime ??= DateTime.Now;

            var regionViewModel = this.DisplayRegionViewModels.FirstOrDefault(r => r.DisplayRegion.DisplayRegionId == displayRegion.DisplayRegionId);
            if (regionViewModel == null)
            {
                regionViewModel = new CarouselVisualisationDisplayRegionViewModel(displayRegion);
                this.DisplayRegionViewModels.Add(regionViewModel);
            }

            regionViewModel.AddEvent(carouselEventType, this.firstEventDateTime.Value);
        }

        private void Reset()
        {
            this.DisplayRegionViewModels.Clear();
            this.firstEventDateTime = null;
        }
    }
}
