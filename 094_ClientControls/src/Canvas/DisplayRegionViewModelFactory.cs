/*
 * Builds DisplayRegionViewModel instances for the wall page. The canvas scale helper, context menu
 * factory and template check are injected once and shared by every view model it creates. Each
 * call draws a fresh adorner commands object from the injected function. The region, selection
 * model, service proxy, window properties model and wall are supplied per call.
 */
namespace Client.Controls.Canvas
{
  using System;
  using Client.ServiceReference;
  using Client.WallController;
  using Client.WallController.Sources.Tags;
  using Client.WallController.Windows;
  using Core.Utility;

  /// <summary>
  /// Enables the creation of DisplayRegionWindows in the Wall page.
  /// </summary>
  public class DisplayRegionViewModelFactory : IDisplayRegionViewModelFactory
  {
    /// <summary>
    /// The factory for context menus.
    /// </summary>
    private readonly IWindowContextMenuViewModelFactory contextMenuViewModelFactory;

    /// <summary>
    /// Provides access to canvas element scale sizes.
    /// </summary>
    private readonly ICanvasScaleHelper canvasScaleHelper;

    /// <summary>
    /// The function to retrieve a new adorner commands object.
    /// </summary>
    private readonly Func<IWindowAdornerCommands> windowAdornerCommandFunc;

    /// <summary>
    /// Provides shared access methods to determine whether a specific window template can
    /// be applied to a specific window
    /// </summary>
    private readonly IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation;

    /// <summary>
    /// An implementation of a view-model that wraps around a ClientDisplayRegion.
    /// This view-model enables region manipulation in the wall page.
    /// </summary>
    public DisplayRegionViewModelFactory(
      ICanvasScaleHelper canvasScaleHelper,
      Func<IWindowAdornerCommands> windowAdornerCommandFunc,
      IWindowContextMenuViewModelFactory contextMenuViewModelFactory,
      IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation)
    {
      // The dependencies are stored without null checks. A null context menu factory or command
      // function surfaces only when Create runs.
      this.canvasScaleHelper = canvasScaleHelper;
      this.windowAdornerCommandFunc = windowAdornerCommandFunc;
      this.contextMenuViewModelFactory = contextMenuViewModelFactory;
      this.windowTemplateCellCheckOperation = windowTemplateCellCheckOperation;
    }

    /// <summary>
    /// Create a new display region in the wall page.
    /// Call this constructor to maintain the mvvm design pattern link between the ClientDisplayRegion object and
    /// the new displayregioN viewmodel instance.
    /// </summary>
    /// <param name="region">The client display region.</param>
    /// <param name="service">The containing service.</param>
    /// <param name="windowPropertiesModel">Provides access to changes of the window properties model state.</param>
    /// <returns>A new display region viewmodel.</returns>
    public DisplayRegionViewModel Create(ClientDisplayRegion region, MultiSelectedItemsModel sourceSelectionModel, IServiceProxy service, IWindowPropertiesModel windowPropertiesModel, IWall wall)
    {
      ValueGuard.ThrowIfNull(region, "region");
      ValueGuard.ThrowIfNull(sourceSelectionModel, "sourceSelectionModel");
      
      // The function is invoked on every call, because DisplayRegionViewModel calls
      // Initialise(this) on the commands object, which ties it to a single view model. Only region
      // and sourceSelectionModel are checked here. The view model constructor then checks
      // windowPropertiesModel and the context menu factory, and it dereferences wall and the
      // commands object.
      return new DisplayRegionViewModel(this.canvasScaleHelper, region, windowPropertiesModel, sourceSelectionModel, this.contextMenuViewModelFactory, service, wall, this.windowAdornerCommandFunc.Invoke(), this.windowTemplateCellCheckOperation);
    }
  }
}
