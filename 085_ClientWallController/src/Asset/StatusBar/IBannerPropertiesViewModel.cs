/*
 * Declares the view model over an IBannerPropertiesModel, exposing minimum and maximum bounds for
 * width, height, X and Y alongside settable current values.
 */
namespace Client.WallController.Asset.StatusBar
{
    public interface IBannerPropertiesViewModel
    {
        double MinWidth { get; }
        double MaxWidth { get; }
        double MinHeight { get; }
        double MaxHeight { get; }
        double MinX { get; }
        double MaxX { get; }
        double MinY { get; }
        double MaxY { get; }
        double Width { get; set; }
        double Height { get; set; }
        double X { get; set; }
        double Y { get; set; }
        bool IsWindowSelected { get; }
        void Initialise(IBannerPropertiesModel bannerPropertiesModel);
    }
}
