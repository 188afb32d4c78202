using Client.WallController.Sources.Tags;

namespace Client.Controls.Canvas
{
  using Client.ServiceReference;
  using Client.WallController;
  using Client.WallController.Windows;

  /// <summary>
  /// An interface for a factory class to create DisplayRegionWindows for 
  /// a wall page.
  /// </summary>
  public interface IDisplayRegionViewModelFactory
  {
    /// <summary>
    /// Create a new display region in the wall page.
    /// Call this constructor to maintain the mvvm design pattern link between the ClientDisplayRegion object and
    /// the new displayregioN viewmodel instance.
    /// </summary>
    /// <param name="region">The client display region.</param>
    /// <param name="service">The containing service.</param>
    /// <param name="windowPropertiesModel">Provides access to changes of the window properties model state.</param>
    /// <returns>A new display region viewmodel.</returns>
    DisplayRegionViewModel Create(ClientDisplayRegion region, MultiSelectedItemsModel sourceSelectionModel, IServiceProxy service, IWindowPropertiesModel windowPropertiesModel, IWall wall);
  }
}
