namespace Server.Service.WallController.Operations.Carousel.Visualisation.Views
{
    /// <summary>
    /// Interaction logic for CarouselVisualisationView.xaml
    /// </summary>
    public partial class CarouselVisualisationView
    {
        public CarouselVisualisationView()
        {
            this.InitializeComponent();
        }
    }
}
