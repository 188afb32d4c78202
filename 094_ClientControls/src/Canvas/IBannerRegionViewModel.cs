using Client.WallController.Asset.StatusBar;

namespace Client.Controls.Canvas
{
  using System;
  using System.Drawing;
  using System.Threading.Tasks;
  using Client.Domain.Asset;
  using Client.Domain.Models;
  using Client.WallController;

  /// <summary>
  /// IBannerWindowViewModel member definition.
  /// </summary>
  public interface IBannerRegionViewModel
  {
    /// <summary>
    /// Pass as a param to notify when a window handle has been selected
    /// </summary>
    event EventHandler<Guid> SelectedBannerChanged;

    /// <summary>
    /// Gets or sets the BannerRegionId
    /// </summary>
    Guid BannerRegionId { get; }
    
    /// <summary>
    /// Gets or sets the banner rectangle.
    /// </summary>
    NordeviaRect BannerArea { get; set; }

    /// <summary>
    /// Gets the backing Domain object
    /// </summary>
    IBannerRegion Region { get; }

    /// <summary>
    /// Provides access to canvas element scale sizes.
    /// </summary>
    ICanvasScaleHelper CanvasScaleHelper { get; }

    /// <summary>
    /// Gets the margin required to keep the handle inside the location
    /// </summary>
    int Margin { get;  }

    /// <summary>
    /// Gets the point to PX scalar
    /// </summary>
    double ScalarPtToPx { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is selected
    /// </summary>
    bool IsSelected { get; set; }

    /// <summary>
    /// Register a handler to listen for the source being deleted.
    /// </summary>
    /// <param name="bannerPropertiesModel">Used when calling Register to stop with Unregister</param>
    /// <param name="region">Region must not be null</param>
    /// <param name="wall">The wall that the region is part of.</param> 
    void Initialise(IBannerPropertiesModel bannerPropertiesModel, IBannerRegion region, IWall wall);

    /// <summary>
    /// Clears the backing region
    /// </summary>
    void ClearRegion();

    /// <summary>
    /// Switch banner to a different selected banner
    /// </summary>
    /// <param name="currentBannerRegionId">The current banner region Id</param>
    /// <param name="newBannerDefinitionId">The new banner definition Id</param>
    /// <param name="dropPoint">The point of the banner on the canvas where the drop will occur</param>
    Task SwitchBannerAsync(Guid currentBannerRegionId, Guid newBannerDefinitionId, Point dropPoint);
  }
}
