/*
 * Wraps one ClientDisplayRegion for a wall canvas item. Most properties read straight through to
 * the region, and window actions such as maximise, restore, reorder, close, streaming and remote
 * connection are awaited on it. The constructor subscribes to the region's PropertyChanged and the
 * wall's WallFrameChanged. Later region changes then re-raise chosen notifications, refresh the
 * adorner commands' can-execute state and rebuild the context menu, and wall frame changes
 * recompute FrameThickness. Dropped sources and templates go through the tag selection model and
 * the service proxy, and cell selection is broadcast on the MVVM Light Messenger to update the
 * source properties bar and close flyouts.
 */
using System.Drawing;

namespace Client.Controls.Canvas
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Threading.Tasks;
  using System.Windows;
  using System.Windows.Input;
  using Client.Controls.Messages;
  using Client.Domain.Asset;
  using Client.Domain.Models;
  using Client.Domain.Sources.Interfaces;
  using Client.Mvvm;
  using Client.Mvvm.Commands;
  using Client.ServiceReference;
  using Client.WallController;
  using Client.WallController.Messages;
  using Client.WallController.Sources.Tags;
  using Client.WallController.Windows;
  using Core.Utility;
  using GalaSoft.MvvmLight.Messaging;
  using Diagnostics.Logging;

  /// <summary>
  /// A viewmodel which wraps a clientDisplayRegion to drive canvas items
  /// </summary>
  public sealed class DisplayRegionViewModel : ViewModelBase
  {
    /// <summary>
    /// The actual region
    /// </summary>
    private readonly ClientDisplayRegion clientRegion;

    /// <summary>
    /// Provides access to changes of the window properties model state
    /// </summary>
    private readonly IWindowPropertiesModel windowPropertiesModel;

    /// <summary>
    /// Provides access to changes of the tags selection state
    /// </summary>
    private readonly MultiSelectedItemsModel sourceSelectionModel;

    /// <summary>
    /// The service proxy
    /// </summary>
    private readonly IServiceProxy serviceProxy;

    /// <summary>
    /// The corresponding wall object.
    /// </summary>
    private readonly IWall wall;

    /// <summary>
    /// Pass as a param to notify when a window handle has been selected
    /// </summary>
    public event EventHandler<SelectedWindowChangedEventArgs> SelectedWindowChanged;

    /// <summary>
    /// Provides shared access methods to canvas element scale sizes.
    /// </summary>
    private readonly IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation;

    /// <summary>
    /// The windows rectangle.
    /// </summary>
    private NordeviaRect windowRect;

    /// <summary>
    /// Provides access to canvas element scale sizes.
    /// </summary>
    public ICanvasScaleHelper CanvasScaleHelper { get; }

    /// <summary>
    /// Gets the window adorner commands provider.
    /// </summary>
    public IWindowAdornerCommands WindowAdornerCommands { get; }

    /// <summary>
    /// Gets the display region (read only)
    /// </summary>
    public Domain.Models.IDisplayRegion Region
    {
      get
      {
        return this.clientRegion.Region;
      }
    }

    /// <summary>
    /// Both values are read from the region's WindowProperties on every get, and this class raises
    /// no change notification for either of them.
    /// </summary>
    public bool AreDimensionsLinked => clientRegion.WindowProperties.IsDimensionsLinked;
    public double DimensionsLinkedToAspectRatio => clientRegion.WindowProperties.DimensionsLinkedToAspectRatio;

    /// <summary>
    /// Backing field: IsVisible
    /// </summary>
    private bool isVisible = false;

    /// <summary>
    /// Gets a value indicating whether the region has been bound to the window and is available (read only)
    /// </summary>
    public bool IsVisible
    {
      get
      {
        return this.isVisible;
      }

      set
      {
        // There is no equality check, so every assignment raises IsVisible, even when the value is
        // unchanged.
        this.isVisible = value;
        OnPropertyChanged("IsVisible");
      }
    }

    /// <summary>
    /// Backing field: IsSelected
    /// </summary>
    private bool isSelected = false;

    /// <summary>
    /// Gets or sets value indicating whether the window is selected on the canvas
    /// </summary>
    public bool IsSelected
    {
      get
      {
        return this.isSelected;
      }

      set
      {
        this.isSelected = value;
        OnPropertyChanged("IsSelected");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether window is moused over on the canvas
    /// </summary>
    private bool isMouseOver = false;

    /// <summary>
    /// Gets or sets if window is moused over on the canvas
    /// </summary>
    public bool IsMouseOver
    {
      get
      {
        return this.isMouseOver;
      }

      set
      {
        this.isMouseOver = value;
        OnPropertyChanged("IsMouseOver");
      }
    }

    /// <summary>
    /// Backing field: FrameThickness
    /// </summary>
    private Thickness frameThickness;

    /// <summary>
    /// Gets or sets the frame thickness
    /// </summary>
    public Thickness FrameThickness
    {
      get
      {
        return this.frameThickness;
      }

      set
      {
        // Thickness equality compares all four sides, so the notification is raised only when at
        // least one side differs.
        if (this.frameThickness == value)
        {
          return;
        }

        this.frameThickness = value;
        OnPropertyChanged("FrameThickness");
      }
    }

    /// <summary>
    /// Gets or sets the context menu view model
    /// </summary>
    public WindowContextMenuViewModel ContextMenuViewModel { get; set; }

    /// <summary>
    /// Gets the Window Handle (read only). When previewing, this references the canvas
    /// AssetWindow; after the window is remoted, this references the Client Surface
    /// Host Window handle.
    /// </summary>
    public string WindowHandle
    {
      get { return clientRegion.WindowHandle; }
    }

    /// <summary>
    /// Gets or sets the location and size of the display region
    /// </summary>
    public NordeviaRect WindowRect
    {
      get
      {
        return windowRect;
      }
      set
      {
        // windowRect is null on the first assignment from the constructor, so that value is always
        // stored and written back to clientRegion. After that, only a differing rectangle is
        // pushed to the region.
        if (windowRect == null || !windowRect.Equals(value))
        {
          windowRect = value;
          clientRegion.WindowRect = value;
        }

        // The notification is raised even when the rectangle was equal and nothing was stored.
        OnPropertyChanged("WindowRect");
      }
    }

    public ClientTemplate Template
    {
      get { return clientRegion.Template; }
    }

    public bool IsAnchored
    {
      get { return clientRegion.IsAnchored; }
    }

    /// <summary>
    /// Unlike Template and IsAnchored, Region_PropertyChanged does not forward a notification for
    /// IsMaximised or IsCarousel.
    /// </summary>
    public bool IsMaximised
    {
      get { return clientRegion.IsMaximised; }
    }

    public bool IsWindowTemplate
    {
      get
      {
        // True as soon as the region holds at least one child region, meaning it is split into
        // template cells.
        return clientRegion.Regions.Any();
      }
    }

    public bool IsCarousel
    {
      get { return clientRegion.IsCarousel; }
    }

    public bool IsStreamingSupported
    {
      get
      {
        // Only the first source schedule is examined. The result is false when there are no
        // sources or when the definition is not an IRgbSourceDefinition.
        ISourceSchedule schedule = this.clientRegion.Sources.FirstOrDefault();
        return (schedule?.Definition as IRgbSourceDefinition)?.IsStreamingSupported ?? false;
      }
    }

    public bool IsStreaming
    {
      get
      {
        ISourceSchedule schedule = this.clientRegion.Sources.FirstOrDefault();
        return (schedule?.Definition as IRgbSourceDefinition)?.IsStreaming ?? false;
      }
    }

    public bool IsRemoteSupportedAndConfigured
    {
        get
        {
            // The same first-source rule applies: no source gives false, and both remote flags
            // must be true to give true.
            var source = clientRegion.Sources.FirstOrDefault();
            if (source == null) return false;
            var definition = source.Definition;
            return definition.IsRemoteConnectionSupported && definition.IsRemoteConnectionConfigured; 
        }
    }

    public ICommand SourceSelectedCommand
    {
      get
      {
        // Each read of this property builds a new RelayCommand instance.
        return new RelayCommand<string>(name => SourceSelected(name));
      }
    }

    public ICommand WindowSelectedCommand
    {
      get
      {
        return new RelayCommand(() => WindowSelected());
      }
    }

    public ICommand TemplateChangedUpdateWindowSelectedCommand
    {
      get
      {
        return new RelayCommand(() => TemplateChangedUpdateWindowSelected());
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated.")]
    public async Task UpdateRegionSourcesAsync(DependencyObject sender, ISourceDefinition sourceDefinition, string cellName)
    {
      NativeDiagnostics.TraceEnter();
      ValueGuard.ThrowIfNull(sender, "sender");
      ValueGuard.ThrowIfNull(sourceDefinition, "sourceDefinition");
      ValueGuard.ThrowIfNullOrEmpty(cellName, "cellName");

      // Get the source from the tag (if any)
      List<ISourceDefinition> droppedItems = this.sourceSelectionModel.GetListOfDroppedItems();

      // Ticked tags take precedence over the dragged item. If two tags are ticked and a third
      // source is dragged, only the two ticked ids are sent. The dragged definition is used only
      // when nothing is ticked.
      if (!droppedItems.Any())
      {
        droppedItems.Add(sourceDefinition);
      }

      // Only the SourceDefinitionIds are passed. The context menu is refreshed and the checkboxes
      // are reset only after this await completes, so a failing update leaves the ticked tags in
      // place.
      await clientRegion.UpdateRegionSourcesAsync(droppedItems.Select(s => s.SourceDefinitionId).ToList(), cellName);

      // Update the context menu
      this.SourceSelected(cellName);

      // Reset all tag checkboxes
      this.sourceSelectionModel.ResetAllCheckboxes();
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated.")]
    public async Task RegionSwitchToFavouriteAsync(DependencyObject sender, IFavouriteDefinition definition)
    {
      NativeDiagnostics.TraceEnter();
      await clientRegion.RegionSwitchToFavouriteAsync(definition);
    }

    /// <summary>
    /// Applies the template to the current region if it can be applied
    /// </summary>
    /// <param name="templateInfo">Template to be applied to the display region</param>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated.")]
    public async Task ApplyTemplate(Controls.Templates.TemplateInfo templateInfo)
    {
      NativeDiagnostics.TraceEnter();
      ValueGuard.ThrowIfNull(templateInfo, "templateInfo");

      ClientTemplate template = templateInfo.Template;

      // If this template can not be applied to this region then skip.
      if (!this.windowTemplateCellCheckOperation.ShouldTemplateBeApplied(clientRegion.Region, template))
      {
        // The method returns silently when the template does not fit this region. No flyouts are
        // closed and no service call is made.
        return;
      }

      // Flyouts are closed before the service call. Here the region id is the first constructor
      // argument and Guid.Empty the second, the reverse of the messages sent in SourceSelected.
      Messenger.Default.Send(new CloseOsdFlyoutMessage(clientRegion.DisplayRegionId, Guid.Empty) { DisplayWarning = true });
      Messenger.Default.Send(new CloseCarouselFlyoutMessage(clientRegion.DisplayRegionId, Guid.Empty) { DisplayWarning = true });
      Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(clientRegion.DisplayRegionId, Guid.Empty) { DisplayWarning = true });
      Messenger.Default.Send(new CloseBannerFlyoutMessage { DisplayWarning = true });

      // The template is applied by id through the service proxy for the domain region, not through
      // clientRegion. The context menu is refreshed only after the call completes.
      await serviceProxy.ApplyTemplateAsync(clientRegion.Region, template.TemplateId);

      // Update the context menu
      this.ContextMenuViewModel.UpdateContextMenu();
    }

    /// <summary>
    /// Perfoms the display region close
    /// </summary>
    public async Task CloseWindowAsync()
    {
      await clientRegion.CloseWindowAsync();
    }

    /// <summary>
    /// Locks client region callbacks
    /// </summary>
    public void LockClientRegionCallbacks()
    {
      // Pairs with UnlockClientRegionCallback, which re-enables callbacks through
      // clientRegion.EnableCallbacks.
      clientRegion.DisableCallbacks();
    }

    /// <summary>
    /// Unlocks Client Region callbacks
    /// </summary>
    public void UnlockClientRegionCallback()
    {
      clientRegion.EnableCallbacks();
    }

    /// <summary>
    /// Perform the display region maximise
    /// </summary>
    public async Task MaximizeAsync()
    {
      await clientRegion.MaximizeAsync();
    }

    /// <summary>
    /// Perform the display region restore
    /// </summary>
    public async Task RestoreAsync()
    {
      await clientRegion.RestoreAsync();
    }

    /// <summary>
    /// Perform the display region bring to front
    /// </summary>
    public async Task BringToFrontAsync()
    {
      await clientRegion.BringToFrontAsync();
    }

    /// <summary>
    /// Perform the display region send to back
    /// </summary>
    public async Task SendToBackAsync()
    {
      await clientRegion.SendToBackAsync();
    }

    /// <summary>
    /// Perform the display region open remote connection tab
    /// </summary>
    public void OpenRemoteConnection()
    {
      clientRegion.OpenRemoteConnection();
    }

    /// <summary>
    /// Update the streaming status
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated.")]
    public async Task UpdateStreamingStatus()
    {
      // When the region has no sources, this is null and it is passed on unchanged.
      ISourceDefinition definition = this.clientRegion.Sources.FirstOrDefault()?.Definition;

      // The adorner commands and context menu are refreshed only after the status update
      // completes, so Start/Stop streaming re-evaluate against the new state.
      await clientRegion.UpdateStreamingStatus(definition);

      // Tell the WindowAdornerCommands to raise the can execute commands events.
      this.WindowAdornerCommands.TriggerRaiseCanExecuteChangedEvent();

      // Update the context menu
      this.ContextMenuViewModel.UpdateContextMenu();
    }

    /// <summary>
    /// Move region to a different desktop area
    /// </summary>
    public async Task MoveToNewDesktopAreaAsync(string name)
    {
      await clientRegion.MoveToNewDesktopAreaAsync(name);
    }

    /// <summary>
    /// Unset the current region
    /// </summary>
    public void ClearRegion()
    {
      this.windowPropertiesModel.ClearWindowRegion();
    }

    /// <summary>
    /// Sets the selected window region.
    /// </summary>
    private void WindowSelected()
    {
      //Send to the messenger, that the template has changed but the window region has not
      UpdateWindowSelected(false);
    }

    /// <summary>
    /// Sets the selected window region.
    /// </summary>
    private void TemplateChangedUpdateWindowSelected()
    {
      //Send to the messenger, that the template has changed and the window region has too
      UpdateWindowSelected(true);
    }

    private void UpdateWindowSelected(bool isTemplateApplied)
    {
      // Raise the window selected event regardless of whether the window is already selected to ensure the properties view is updated accordingly.
      SelectedWindowChanged?.Invoke(this, new SelectedWindowChangedEventArgs(this.WindowHandle));

      // The window properties model is updated after SelectedWindowChanged has been raised.
      // isTemplateApplied is true only when the call comes through
      // TemplateChangedUpdateWindowSelectedCommand.
      this.windowPropertiesModel.SetWindowRegion(this.clientRegion, isTemplateApplied);
    }

    /// <summary>
    /// Send the display source selected message
    /// </summary>
    /// <param name="name">the cell name</param>
    private void SourceSelected(string name)
    {
      NativeDiagnostics.TraceEnter();
      // A null or empty cell name throws before any message is sent.
      ValueGuard.ThrowIfNullOrEmpty(name, "name");

      // cellRegion is null when no template cell has this name, and definition is null when the
      // cell has no sources.
      IDisplayRegion cellRegion = clientRegion.GetTemplateCellDisplayRegion(name);

      ISourceDefinition definition = cellRegion?.Sources.FirstOrDefault()?.Definition;

      // A carousel cell is treated like an empty one and clears the source properties instead of
      // showing them.
      if (cellRegion != null && !cellRegion.IsCarousel && definition != null)
      {
        // Notify by Messenger about selecting source to update source properties bar.
        var message = new ShowSourceInstancePropertiesMessage(cellRegion.DisplayRegionId, definition);
        // The wall is used as the messenger token, so only recipients registered with this same
        // wall token receive the message.
        Messenger.Default.Send(message, wall);
      }
      else
      {
        // Notify by Messenger about selecting empty source to update source properties bar.
        var message = new ClearSourcePropertiesMessage();
        Messenger.Default.Send(message, wall);
      }

      // The context menu is pointed at the selected cell before it is rebuilt, so its entries
      // reflect that cell.
      this.ContextMenuViewModel.TemplateCellRegion = clientRegion.GetTemplateCellAsClientDisplayRegion(name);
      this.ContextMenuViewModel.UpdateContextMenu();

      // Close the OSD flyouts
      Messenger.Default.Send(new CloseOsdFlyoutMessage(Guid.Empty, clientRegion.DisplayRegionId) { DisplayWarning = true });
      // Every selection closes these flyouts with a warning, whatever the outcome of the
      // properties message above.
      Messenger.Default.Send(new CloseCarouselFlyoutMessage(Guid.Empty, clientRegion.DisplayRegionId) { DisplayWarning = true });
      Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(Guid.Empty, clientRegion.DisplayRegionId) { DisplayWarning = true });
      Messenger.Default.Send(new CloseBannerFlyoutMessage { DisplayWarning = true });
    }

    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated.")]
    void Region_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      NativeDiagnostics.Log("DisplayRegionViewModel::Region_PropertyChanged > " + e.PropertyName);

      // WindowRect changes on the region are ignored, so this view model's windowRect changes only
      // through its own setter. clientRegion is guarded non-null in the constructor.
      if (clientRegion == null || e.PropertyName.Equals("WindowRect"))
      {
        return;
      }

      // As this instance is not based from WindowsRegionViewModelBase, we need to build our ChangeTemplate call.
      if (string.CompareOrdinal(e.PropertyName, "Template") == 0)
      {
        // Template and IsAnchored are forwarded under the same names so bindings on this view
        // model refresh.
        OnPropertyChanged("Template");
      }

      if (string.CompareOrdinal(e.PropertyName, "IsAnchored") == 0)
      {
        OnPropertyChanged("IsAnchored");
      }

      if (string.CompareOrdinal(e.PropertyName, "WindowStyle") == 0)
      {
        // A change of window style changes the frame size, because styled windows add 9 to the
        // sides and 24 more to the top.
        UpdateWallFrameThickness();
      }

      // Tell the WindowAdornerCommands to raise the can execute commands events.
      this.WindowAdornerCommands.TriggerRaiseCanExecuteChangedEvent();

      // Update the context menu
      this.ContextMenuViewModel.UpdateContextMenu();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="canvasScaleHelper">Provides access to canvas element scale sizes</param>
    /// <param name="clientRegion">The client region</param>
    /// <param name="windowPropertiesModel">Provides access to changes of the window properties model state</param>
    /// <param name="sourceSelectionModel">Provides access to changes of the tags selection state</param>
    /// <param name="contextMenuViewModelFactory">The context menu view model factory</param>
    /// <param name="serviceProxy">The service proxy</param>
    /// <param name="wall">The wall the region is part of.</param>
    /// <param name="windowAdornerCommands">The window adorner commands</param>
    /// <param name="windowTemplateCellCheckOperation">Provides shared access methods to determine whether a specific window template can
    /// be applied to a specific window</param>
    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "IDisposable is disposed by the WindowPropertiesModelViewModel class. There we can check if it needs to be disposed.")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "4", Justification = "Validated.")]
    public DisplayRegionViewModel(ICanvasScaleHelper canvasScaleHelper, ClientDisplayRegion clientRegion, IWindowPropertiesModel windowPropertiesModel, MultiSelectedItemsModel sourceSelectionModel, IWindowContextMenuViewModelFactory contextMenuViewModelFactory, IServiceProxy serviceProxy, IWall wall, IWindowAdornerCommands windowAdornerCommands, IWindowTemplateCellCheckOperation windowTemplateCellCheckOperation)
    {
      NativeDiagnostics.TraceEnter();

      // Only these four are checked. wall and windowAdornerCommands are dereferenced further down
      // in this constructor, so they must also be non-null.
      ValueGuard.ThrowIfNull(clientRegion, "clientRegion");
      ValueGuard.ThrowIfNull(windowPropertiesModel, "windowPropertiesModel");
      ValueGuard.ThrowIfNull(sourceSelectionModel, "sourceSelectionModel");
      ValueGuard.ThrowIfNull(contextMenuViewModelFactory, "contextMenuViewModelFactory");

      // The context menu is built from the constructor parameters before any field is assigned.
      this.ContextMenuViewModel = contextMenuViewModelFactory.Create(clientRegion, sourceSelectionModel);
      this.clientRegion = clientRegion;
      this.windowPropertiesModel = windowPropertiesModel;
      this.sourceSelectionModel = sourceSelectionModel;
      this.serviceProxy = serviceProxy;
      this.wall = wall;
      this.windowTemplateCellCheckOperation = windowTemplateCellCheckOperation;

      // Set up references.
      this.CanvasScaleHelper = canvasScaleHelper;
      this.WindowAdornerCommands = windowAdornerCommands;
      // Initialise runs before the region subscription, so the commands are bound to this instance
      // before any can-execute refresh can be triggered.
      this.WindowAdornerCommands.Initialise(this);

      // IsVisible is set to true once, here, and nothing else in this class changes it.
      this.IsVisible = true;
      this.IsSelected = false;

      // This goes through the setter: windowRect is still null, so the region's own rectangle is
      // stored and written back to the region.
      this.WindowRect = clientRegion.WindowRect;

      // The subscription is made after the initial state is set, so the setup steps above are not
      // routed through Region_PropertyChanged.
      WeakEventManager<ClientDisplayRegion, PropertyChangedEventArgs>.AddHandler(clientRegion, "PropertyChanged", Region_PropertyChanged);

      this.ContextMenuViewModel.UpdateContextMenu();

      // The frame is computed once now, and again on every WallFrameChanged.
      UpdateWallFrameThickness();
      WeakEventManager<IWall, EventArgs>.AddHandler(this.wall, "WallFrameChanged", WallOnWallFrameChanged);
    }

    /// <summary>
    /// Refresh the adorner sizes if the wall frame has changed.
    /// </summary>
    private void WallOnWallFrameChanged(object sender, EventArgs e)
    {
      // A wall frame change recomputes only the frame thickness. The context menu and adorner
      // commands are not refreshed here.
      UpdateWallFrameThickness();
    }

    /// <summary>
    /// Update the thickness of the adorner frame to match the wall.
    /// </summary>
    private void UpdateWallFrameThickness()
    {
      // When wall frames are disabled, both spacings stay 0 and the window gets no frame.
      var gridSpacing = 0;
      var topGridSpacing = 0;
      if (this.wall.WallFrameModel.FramesEnabled)
      {
        gridSpacing = this.wall.WallFrameModel.Thickness;

        // The first 8 units of the wall frame thickness are dropped and 9 is added for a styled
        // window. A thickness of 10 with a style gives 2 + 9 = 11, and a thickness of 5 gives 0 +
        // 9 = 9. With WindowStyle.None, the same values give 2 and 0.
        gridSpacing = (gridSpacing > 8 ? gridSpacing - 8 : 0) + (this.clientRegion.WindowStyle != WindowStyle.None ? 9 : 0);
        // A styled window adds a 24-unit top band, so the thickness-10 example gives a top of 35.
        // Without a style, the top equals the other sides.
        topGridSpacing = gridSpacing + (this.clientRegion.WindowStyle != WindowStyle.None ? 24 : 0);
      }

      // If the frame is already the correct size then don't update the window (NaN does not evaluate to be equal)
      if (topGridSpacing == this.FrameThickness.Top &&
          gridSpacing == this.FrameThickness.Bottom)
      {
        // Left and right always equal bottom, so comparing top and bottom is enough to detect any
        // change.
        return;
      }

      // The left, right and bottom sides share gridSpacing, and only the top can be larger.
      this.FrameThickness = new Thickness(gridSpacing, topGridSpacing, gridSpacing, gridSpacing);
    }
  }
}
