namespace Client.Controls.Factory
{
  using Client.Controls.Canvas;

  /// <summary>
  /// Banner related interface of the factory class to create the related instances in the wall page.
  /// </summary>
  public interface IBannerRegionViewModelFactory
  {
    /// <summary>
    /// Create a new banner region in the wall page.
    /// </summary>
    /// <returns>A new banner region viewmodel instance.</returns>
    IBannerRegionViewModel Create();

    /// <summary>
    /// Release the specified region view model which is no longer referenced.
    /// </summary>
    /// <param name="regionViewModel">The region view model to release. Must be non null.</param>
    void Release(IBannerRegionViewModel regionViewModel);
  }
}
