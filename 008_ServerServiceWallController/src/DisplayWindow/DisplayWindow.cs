/*
 * Hosts one wall display region as a WPF window and keeps the window's on-screen rectangle,
 * chrome, frame border and content presenters in step with that region's model. Callers first hand
 * over a region through InitialiseDisplayRegionAsync or
 * UpdateDisplayRegionAndInvokeCallbacksAsync, which stores it in the region field and subscribes
 * to its change events; most other public members assume that region is already set.
 * Model-to-window flow runs through WindowRect_PropertyChanged, and window-to-model flow runs
 * through the throttled move and resize handlers, which convert screen coordinates to
 * wall-relative ones and then notify the region event handler and the layout service. The
 * isWindowRectPropertyChangeHandlerEnabled flag stops these two directions from echoing into each
 * other. Nearly all work is marshalled onto the UI thread through wpfUiThreadService, and the
 * static ObjectLock is shared between template application and window closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Display;
using Core.Utility.Exceptions;
using Diagnostics.Logging;
using Server.Core.Interface.Services;
using Server.Domain.Models;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Provider.Utility;
using Server.Provider.Utility.Exceptions;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.WebAPI.InternalInterface.Services;
using Shared.Native;
using Shared.Native.Enums;

namespace Server.Service.WallController.DisplayWindow
{
    /// <summary>
    /// Interaction logic for DisplayWindow.xaml
    /// </summary>
    public partial class DisplayWindow : IDisplayWindow
    {
		/// <summary>
		/// Private EventHandler-typed copy of SizeChanged, raised from the SizeChanged subscription
		/// in the constructor, so Observable.FromEventPattern can wrap it with a plain EventHandler
		/// signature.
		/// </summary>
		private event EventHandler WindowSizeChanged;
        /// <summary>
        /// Minimum client size before any frame border is added; the frame code adds twice the
        /// border thickness on top of these values.
        /// </summary>
        private const int WindowMinHeight = 120;
        private const int WindowMinWidth = 160;
        /// <summary>
        /// Index used with GetWindowLong/SetWindowLong to read and write the native window style
        /// bits.
        /// </summary>
        private const int GWL_STYLE = -16;

        /// <summary>
        /// Win32 caption-button style bits, cleared in SetMaximiseMinimizeButtonState so the title
        /// bar offers neither maximise nor minimise.
        /// </summary>
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;

        /// <summary>
        /// One presenter per template cell, matched to cells by the presenter's Name equalling the
        /// cell's TemplateCellName; it is rebuilt in place because the field is readonly.
        /// </summary>
        private readonly List<ContentPresenter> contentPresenters = new List<ContentPresenter>();
        private readonly ICallbackHubService callbackHubService;
        private readonly IProviderRepository providerRepository;
        private readonly IDisplayWindowRepository repository;
        private readonly IWallTopologyService wallTopologyService;
        private readonly IRegionEventHandler regionEventHandler;
        private readonly IWpfUiThreadService wpfUiThreadService;
        /// <summary>
        /// Move and resize streams are throttled in the constructor, so a drag produces one handler
        /// call once events pause for 100 ms.
        /// </summary>
        private readonly IObservable<object> windowMovedObservable;
        private readonly IObservable<EventArgs> sizeChangedObservable;
        /// <summary>
        /// Evaluated once on first WndProc call; message logging is on only when the app domain
        /// carries a LOG_WINDOW_MESSAGES entry.
        /// </summary>
        private readonly Lazy<bool> logWindowMessages;
        private readonly ICurrentLayoutService currentLayoutService;
        /// <summary>
        /// Native window handle, zero until OnActivated or SetWindowRenderMode obtains it;
        /// Region_PropertyChanged ignores changes while it is still zero.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;
        private IDisplayRegion region;
        /// <summary>
        /// Null means the frame is off; while set, its thickness feeds the minimum-size and border
        /// calculations.
        /// </summary>
        private WallFrameModel frameModel;
        /// <summary>
        /// Re-entrancy guard: cleared while the move/resize handlers write region.WindowRect, so
        /// WindowRect_PropertyChanged does not push those same values back onto the window.
        /// </summary>
        private bool isWindowRectPropertyChangeHandlerEnabled = true;
        /// <summary>
        /// True while the region is anchored or maximised and the window chrome has been forced to
        /// borderless and non-resizable; previousWindowStyle and previousResizeMode hold what to
        /// restore.
        /// </summary>
        private bool isWindowDisabled;
        /// <summary>
        /// Static, so a single lock is shared by every DisplayWindow instance in the process.
        /// </summary>
        private static readonly object ObjectLock = new object();
        private WindowStyle previousWindowStyle;
        private ResizeMode previousResizeMode;
        private HwndSource mainWindowSrc;
        /// <summary>
        /// Set from the EnableSoftwareRendering app setting; when true, SetWindowRenderMode keeps
        /// hardware rendering whatever the sources support.
        /// </summary>
        private bool alwaysUseAcceleration;

        public DisplayWindow
        (
            ICallbackHubService callbackHubService,
            IProviderRepository providerRepository,
            IDisplayWindowRepository windowRepository,
            IWallTopologyService wallTopologyService,
            IRegionEventHandler regionEventHandler,
            IWpfUiThreadService wpfUiThreadService,
            ICurrentLayoutService currentLayoutService
        )
        {
            // Only these three dependencies are checked; the others are stored as given.
            callbackHubService.ThrowIfNull(nameof(callbackHubService));
            windowRepository.ThrowIfNull(nameof(windowRepository));
            wallTopologyService.ThrowIfNull(nameof(wallTopologyService));

            mainWindowSrc = null;

            InitializeComponent();

            this.callbackHubService = callbackHubService;
            this.providerRepository = providerRepository;
            repository = windowRepository;
            this.wallTopologyService = wallTopologyService;
            this.regionEventHandler = regionEventHandler;
            this.wpfUiThreadService = wpfUiThreadService;
            this.currentLayoutService = currentLayoutService;

            // Checks for the presence of the entry only; its value is not read.
            logWindowMessages = new Lazy<bool>(() => AppDomain.CurrentDomain.GetData("LOG_WINDOW_MESSAGES") != null);

            // Forwards SizeChanged into WindowSizeChanged so the resize observable below has an
            // EventHandler-shaped event to subscribe to.
            SizeChanged += (sender, args) => WindowSizeChanged?.Invoke(this, args);

            windowMovedObservable = Observable.FromEventPattern(x => LocationChanged += x, x => LocationChanged -= x);

            sizeChangedObservable = Observable
                .FromEventPattern<EventHandler, EventArgs>(x => WindowSizeChanged += x, x => WindowSizeChanged -= x)
                .Select(p => p.EventArgs);

            StateChanged += DisplayWindow_StateChanged;

            // ObserveOnDispatcher brings the throttled notification back to the UI thread, since
            // Throttle emits on a timer thread and the handler reads and writes window properties.
            windowMovedObservable.Throttle(TimeSpan.FromMilliseconds(100)).ObserveOnDispatcher()
                .Subscribe(x => DisplayWindow_LocationChanged(null, EventArgs.Empty));

            // The args are cast back to SizeChangedEventArgs; DisplayWindow_OnSizeChanged reads
            // the window's current Left, Top, Width and Height rather than the args.
            sizeChangedObservable.Throttle(TimeSpan.FromMilliseconds(100)).ObserveOnDispatcher()
                .Subscribe(x => DisplayWindow_OnSizeChanged(this, x as SizeChangedEventArgs));

            frameModel = null;

            // The window can never grow beyond the whole wall's desktop-relative bounds.
            MaxHeight = wallTopologyService.WallTopology.DesktopRelativeBounds.Height;
            MaxWidth = wallTopologyService.WallTopology.DesktopRelativeBounds.Width;

            // Swallows Alt+F4 so the user cannot close a display window from the keyboard.
            KeyDown += DisplayWindow_KeyDown;

            alwaysUseAcceleration = IsDirectXEnabledForProcess();

            // Caption buttons can only be stripped once a native handle exists, which
            // SourceInitialized guarantees.
            this.SourceInitialized += DisplayWindow_SourceInitialized;

            // F11 toggles between maximised (filling the wall) and restored through
            // MaximiseRestoreCommand, replacing the OS maximise that DisplayWindow_StateChanged
            // undoes.
            var maximiseRestoreCommand = new RoutedCommand();
            maximiseRestoreCommand.InputGestures.Add(new KeyGesture(Key.F11));
            this.CommandBindings.Add(
                new CommandBinding(maximiseRestoreCommand, MaximiseRestoreCommand)
            );
        }

        public IDisplayRegion Region => region;

        public NordeviaRect RestorePosition
        {
            // Delegates to the current region, so it throws if no region has been assigned yet.
            get => Region.RestorePosition;
            set => Region.RestorePosition = value;
        }

        /// <summary>
        /// The top-level region comes first, followed by its direct nested regions.
        /// </summary>
        public IEnumerable<IDisplayRegion> AllDisplayRegionsIncludingNested =>
            new List<IDisplayRegion> {Region}.Concat(Region.Regions);

        /// <summary>
        /// Runs blocking on the UI thread because it rebuilds the visual grid. It stores the
        /// template on the region, rebuilds the grid's rows and columns, makes contentPresenters
        /// match the template's cells, and then places each presenter at its cell's row, column and
        /// spans.
        /// </summary>
        public void ApplyTemplate(Template template) =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                NativeDiagnostics.TraceEnter();

                template.ThrowIfNull(nameof(template));
                Region.Template = template;
                // Children are cleared before presenters are re-added below, since a presenter can
                // sit in only one parent; presenters that survive the template change keep their
                // content.
                WindowGrid.Children.Clear();
                UpdateRowColDefinitions(template.TotalRows, template.TotalColumns);
                MatchPresentersToTemplate(template);

                // Held while placing presenters so OnClosing, which takes the same lock, cannot
                // close them halfway through the placement.
                lock (ObjectLock)
                {
                    foreach (var cell in template.Cells)
                    {
                        var contentPresenter =
                            contentPresenters.Find(o => o.Name == cell.TemplateCellName);

                        // A cell with no matching presenter is left empty in the grid rather than
                        // treated as an error.
                        if (contentPresenter == null) continue;

                        WindowGrid.Children.Add(contentPresenter);
                        Grid.SetRow(contentPresenter, cell.Row);
                        Grid.SetColumn(contentPresenter, cell.Column);
                        Grid.SetRowSpan(contentPresenter, cell.RowSpan);
                        Grid.SetColumnSpan(contentPresenter, cell.ColumnSpan);
                    }
                }
            });

        /// <summary>
        /// Used for updates to a window that already exists, as opposed to
        /// InitialiseDisplayRegionAsync; this path attaches the region event handlers and invokes
        /// the client callback.
        /// </summary>
        public async Task UpdateDisplayRegionAndInvokeCallbacksAsync(IDisplayRegion displayRegion)
        {
            // When a single-presenter window becomes split into several nested regions, the lone
            // presenter is renamed so that, if the new template has a cell with that name, the
            // template matching keeps this presenter and its content instead of replacing it.
            if (contentPresenters.Count == 1 && displayRegion.Regions.Count > 1)
            {
                var contentPresenter = contentPresenters.FirstOrDefault();
                if (contentPresenter != null)
                {
                    await wpfUiThreadService.RunOnUiThreadBlockingAsync(() => { contentPresenter.Name = "x0_0"; });
                }
            }

            await UpdateDisplayRegionAsync(displayRegion, false);
        }

        /// <summary>
        /// First-time setup of the window: unlike the update path it does not attach region event
        /// handlers or invoke the client callback, and it always applies the template.
        /// </summary>
        public async Task InitialiseDisplayRegionAsync(IDisplayRegion displayRegion)
        {
            NativeDiagnostics.TraceEnter();
            NativeDiagnostics.Log(
                $"{nameof(displayRegion.WindowProperties.CommandLineWindowNumber)} {displayRegion.WindowProperties.CommandLineWindowNumber}");
            await UpdateDisplayRegionAsync(displayRegion, true);
        }

        /// <summary>
        /// Order matters: the presenters are remapped against the old region before the field is
        /// swapped, the old region's handlers are removed before the new one is hooked, and size
        /// and position are computed last on the UI thread.
        /// </summary>
        private async Task UpdateDisplayRegionAsync(IDisplayRegion displayRegion, bool initialiseWindow)
        {
            await wpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                NativeDiagnostics.TraceEnter();

                displayRegion.ThrowIfNull(nameof(displayRegion));
                DataContext = displayRegion;
                // Must run while the region field still holds the previous region, because
                // UpdateTemplatePresenters compares old and new cell layouts.
                UpdateTemplatePresenters(displayRegion);
            });

            // Detaching from the previous region keeps its later changes from still moving or
            // restyling this window.
            if (region != null)
            {
                regionEventHandler.RemoveEventHandlers(region);

                if (region.WindowRect != null)
                {
                    region.WindowRect.PropertyChanged -= WindowRect_PropertyChanged;
                }

                region.PropertyChanged -= Region_PropertyChanged;
            }

            region = displayRegion;

            if (!initialiseWindow)
            {
                regionEventHandler.AttachEventHandlers(region);
                await regionEventHandler.InvokeRegionClientCallbackAsync(region);
            }

            // The template is re-applied only when the region is split into nested regions or on
            // first setup; a plain single-source update keeps the current grid.
            if (displayRegion.Regions.Any() || initialiseWindow)
            {
                // A split window has no single source to take a frame colour from, so a
                // Source-coloured frame is switched to the wall colour and redrawn, but only while
                // a frame is on.
                if (displayRegion.Regions.Any() && frameModel != null &&
                    displayRegion.WindowFrame.ColourFrameStyle == ColourFrameStyle.Source)
                {
                    displayRegion.WindowFrame.ColourFrameStyle = ColourFrameStyle.Wall;
                    TurnFrameOnOrUpdate(frameModel);
                }

                ApplyTemplate(displayRegion.Template);
            }

            await wpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                // When the window is split and its first nested region has no source, the parent's
                // current source is appended to that nested region's sources, so the content stays
                // with the first cell.
                if (region.CurrentSource != null)
                {
                    if (region.Regions?.Any() == true && region.Regions?.First()?.CurrentSource is null)
                    {
                        region.Regions.First().Sources.AddLast(region.CurrentSource);
                    }
                }

                // Also pulls the region's rect back inside the wall and up to the minimum size,
                // writing the result into region.WindowRect.
                CalculateHeightAndWidth(region);

                // Hooked only after CalculateHeightAndWidth has run, so that its own writes to
                // WindowRect do not trigger the handler.
                region.WindowRect.PropertyChanged += WindowRect_PropertyChanged;
                region.PropertyChanged += Region_PropertyChanged;
            });
        }

        /// <summary>
        /// Finds the provider that owns the source and the presenter for the target cell, then lets
        /// the provider run the handle operation against that presenter.
        /// </summary>
        public async Task ApplyWindowHandleOperationAsync(IDisplayRegion targetRegion,
            ISourceInstance sourceInstance,
            Func<IntPtr, int> windowHandleOperation)
        {
            sourceInstance.ThrowIfNull(nameof(sourceInstance));

            var provider = providerRepository.FindProviderBySourceInstance(sourceInstance);
            provider.ThrowIfNull(nameof(provider));

            ContentPresenter presenter = null;
            await wpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                // A window with one presenter uses it for any target region regardless of cell
                // name; otherwise the presenter must match the region's TemplateCellName.
                presenter = contentPresenters.Count == 1
                    ? contentPresenters.First()
                    : contentPresenters.Find(o => o.Name == targetRegion.TemplateCellName);
            });

            // Throws when no presenter matches the target cell.
            presenter.ThrowIfNull(nameof(presenter));
            await provider.ApplyWindowHandleOperationAsync(presenter, sourceInstance, targetRegion,
                windowHandleOperation);
        }

        public void UpdateContentPresenterAspectRatio(NordeviaSize size)
        {
            // Runs through the application dispatcher directly; only presenters whose content is a
            // ProviderSourceWrapper holding a ProviderHWndControl are touched, and each one's
            // MaintainAspectRatioOfSource is assigned its current value.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                foreach (var contentPresenter in contentPresenters)
                {
                    var providerSourceWrapper = contentPresenter.Content as ProviderSourceWrapper;
                    if (providerSourceWrapper != null)
                    {
                        var providerHwndControl = providerSourceWrapper.Content as
                            ProviderHWndControl;
                        if (providerHwndControl != null)
                        {
                            providerHwndControl.MaintainAspectRatioOfSource =
                                providerHwndControl.MaintainAspectRatioOfSource;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Presenter lookup follows the same rules as ApplyWindowHandleOperationAsync; after the
        /// provider loads the content, the render mode is re-evaluated using the new source's
        /// acceleration support.
        /// </summary>
        public async Task SetContentAsync(IDisplayRegion targetRegion, ISourceInstance sourceInstance)
        {
            sourceInstance.ThrowIfNull(nameof(sourceInstance));

            var provider = providerRepository.FindProviderBySourceInstance(sourceInstance);
            provider.ThrowIfNull(nameof(provider));

            ContentPresenter presenter = null;

            await wpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                presenter = contentPresenters.Count == 1
                    ? contentPresenters.First()
                    : contentPresenters.Find(o => o.Name == targetRegion.TemplateCellName);
            });

            presenter.ThrowIfNull(nameof(presenter));

            try
            {
                await provider.SetContentAsync(presenter, sourceInstance, targetRegion);

                wpfUiThreadService.RunOnUiThreadBlocking(() => { SetWindowRenderMode(sourceInstance); });
            }
            catch (SEHException e)
            {
                NativeDiagnostics.Exception(e, nameof(SetContentAsync));
            }
            catch (Exception e) when (!(e is SetContentAbortedException))
            {
                NativeDiagnostics.Exception(e, nameof(SetContentAsync));
            }
        }

        /// <summary>
        /// Closes and disposes content only in presenters that currently hold some; the presenters
        /// themselves stay in place.
        /// </summary>
        public async Task ClearContentPresentersContent()
        {
            await wpfUiThreadService.RunOnUiThreadBlockingAsync(async () =>
            {
                foreach (var contentPresenter in contentPresenters.Where(contentPresenter =>
                    contentPresenter.Content != null))
                {
                    await ClosePresenterContent(contentPresenter);
                }
            });
        }

        /// <summary>
        /// The source is cleaned up first, then its presenter is emptied, found by the source's own
        /// DisplayRegion cell name.
        /// </summary>
        public async Task CloseActiveSourceAsync(ISourceInstance sourceInstance)
        {
            sourceInstance.ThrowIfNull(nameof(sourceInstance));

            await sourceInstance.CleanUpSource();

            await wpfUiThreadService.RunOnUiThreadBlockingAsync(async () =>
            {
                var presenter =
                    contentPresenters.Find(o => o.Name == sourceInstance.DisplayRegion.TemplateCellName);

                if (presenter != null)
                {
                    await ClosePresenterContent(presenter);
                }

                // Called with no new source, so the render mode is decided by the sources still in
                // the region.
                SetWindowRenderMode();
            });
        }

        /// <summary>
        /// When the region is anchored or maximised, the requested border is remembered in
        /// previousWindowStyle/previousResizeMode for later restore, while the window itself is
        /// kept borderless and fixed.
        /// </summary>
        public void SetWindowBorders(bool hasBorders, IDisplayRegion useRegion)
        {
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                // Once chrome has been forced off, further border requests are ignored until the
                // region is un-anchored or restored.
                if (isWindowDisabled) return;

                NativeDiagnostics.TraceEnter();

                if (useRegion?.IsAnchored == true || useRegion?.IsMaximised == true)
                {
                    previousResizeMode = hasBorders ? ResizeMode.CanResize : ResizeMode.NoResize;
                    previousWindowStyle = hasBorders ? WindowStyle.SingleBorderWindow : WindowStyle.None;
                    WindowStyle = WindowStyle.None;
                    ResizeMode = ResizeMode.NoResize;
                    isWindowDisabled = true;
                }
                else
                {
                    WindowStyle = hasBorders ? WindowStyle.SingleBorderWindow : WindowStyle.None;
                    ResizeMode = hasBorders ? ResizeMode.CanResize : ResizeMode.NoResize;
                    isWindowDisabled = false;
                }

                // Writes the style actually applied, which is None whenever the region is anchored
                // or maximised, even if borders were requested.
                if (useRegion != null)
                {
                    useRegion.WindowStyle = WindowStyle;
                }

                // Borderless windows have no caption buttons, so the styles only need stripping
                // when a bordered style is set.
                if (WindowStyle != WindowStyle.None)
                {
                    SetMaximiseMinimizeButtonState();
                }
            });
        }


        /// <summary>
        /// Sizes come from the model side: only region.WindowRect is written, and
        /// WindowRect_PropertyChanged then resizes the window.
        /// </summary>
        public void SetSize(NordeviaSize windowSize) =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                // Empty sizes, and sizes with either side below 0.01 (for example 0 x 600), are
                // ignored rather than shrinking the window.
                if (windowSize.IsEmpty || Math.Abs(windowSize.Width) < 0.01 ||
                    Math.Abs(windowSize.Height) < 0.01)
                    return;

                // Writing only on a real change avoids extra PropertyChanged round trips; Height
                // is set before Width, so each raises its own notification.
                if (!Region.WindowRect.Size.Equals(windowSize))
                {
                    Region.WindowRect.Height = windowSize.Height;
                    Region.WindowRect.Width = windowSize.Width;
                }
            });

        public void SetId(int windowId) =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                Region.WindowProperties.CommandLineWindowNumber = windowId;
                // The client callback is started and not awaited; the title is updated straight
                // away so the new number is shown.
                regionEventHandler.InvokeRegionClientCallbackAsync(region);
                Region.UpdateTitle();
            });

        /// <summary>
        /// Maximise is emulated by filling the wall rather than by WindowState. The restore rect is
        /// saved only on the first call, so a repeat call does not overwrite it with the full-wall
        /// rect.
        /// </summary>
        public NordeviaRect SetMaximised()
        {
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (!Region.IsMaximised)
                {
                    RestorePosition = new NordeviaRect(Region.WindowRect);
                    Region.IsMaximised = true;
                }
            });


            // The rect is wall-relative, so it always starts at (0, 0) and matches the wall's
            // width and height.
            return new NordeviaRect(0, 0, wallTopologyService.WallTopology.DesktopRelativeBounds.Width,
                wallTopologyService.WallTopology.DesktopRelativeBounds.Height);
        }

        /// <summary>
        /// Returns the saved restore rect and clears it, falling back to the current rect when
        /// nothing was saved or the region was not maximised.
        /// </summary>
        public NordeviaRect SetRestored()
        {
            NordeviaRect rect = null;

            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (Region.IsMaximised)
                {
                    Region.IsMaximised = false;
                    rect = RestorePosition ?? Region.WindowRect;
                    RestorePosition = null;
                }
                else
                {
                    rect = Region.WindowRect;
                }
            });

            return rect;
        }

        /// <summary>
        /// Like SetSize, moves the window indirectly through region.WindowRect; X then Y each raise
        /// their own notification.
        /// </summary>
        public void SetPosition(NordeviaPoint windowPosition) =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (Region.WindowRect.TopLeft.Equals(windowPosition)) return;

                Region.WindowRect.X = windowPosition.X;
                Region.WindowRect.Y = windowPosition.Y;
            });

        public void UpdateTemplateInfo(IPositionalTemplateCell cellInfo) =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                try
                {
                    // The null-conditional skips a missing region, and a NullReferenceException
                    // raised inside the update is caught and ignored.
                    Region?.UpdateTemplateCellInfo(cellInfo.Column, cellInfo.Row);
                }
                catch (NullReferenceException)
                {
                }
            });

        public void BringToFront() =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                NativeDiagnostics.TraceEnter();
                // Z-order changes are delegated to WindowZIndex and act on this window as a whole.
                WindowZIndex.BringToFront(this);
            });

        public void SendToBack() =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                NativeDiagnostics.TraceEnter();
                WindowZIndex.SendToBack(this);
            });

        public void UnanchorWindow() =>
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                // Resets the cell to (0, 0) before clearing the anchor; if the region raises
                // PropertyChanged for IsAnchored, Region_PropertyChanged restores the saved
                // chrome.
                region.UpdateTemplateCellInfo(0, 0);
                region.IsAnchored = false;
            });

        /// <summary>
        /// The region's own frame settings are always updated; the border is redrawn only while a
        /// wall frame is on.
        /// </summary>
        public void UpdateRegionFrame(WindowFrameModel windowFrameModel)
        {
            windowFrameModel.ThrowIfNull(nameof(windowFrameModel));
            region.WindowFrame.UpdateModel(windowFrameModel);

            if (frameModel == null) return;
            TurnFrameOnOrUpdate(frameModel);
        }

        /// <summary>
        /// Stores the frame model so CalculateHeightAndWidth and later frame updates use its
        /// thickness, then redraws the border on the UI thread.
        /// </summary>
        public void TurnFrameOnOrUpdate(WallFrameModel frameModel)
        {
            frameModel.ThrowIfNull(nameof(frameModel));
            this.frameModel = frameModel;

            wpfUiThreadService.RunOnUiThread(() =>
            {
                var border = DisplayWindowBorder;
                // The border element may be unavailable, in which case only the stored frame model
                // changes.
                if (border == null)
                    return;

                border.BorderThickness = new Thickness(frameModel.Thickness);
                var regionFrame = region.WindowFrame;
                switch (regionFrame.ColourFrameStyle)
                {
                    case ColourFrameStyle.Wall:
                        border.BorderBrush = new SolidColorBrush(frameModel.WallFrameColour);
                        break;
                    case ColourFrameStyle.Source:
                    {
                        // A Source-coloured frame needs a loaded source; without one the brush is
                        // left unchanged and only a log line is written.
                        if (region.CurrentSource == null)
                        {
                            NativeDiagnostics.Log("Frame warning => Source not loaded when window added during layout open.");
                        }
                        else
                        {
                            var source = region.CurrentSource.Instance;
                            border.BorderBrush = new SolidColorBrush(source.FrameColour);
                        }
                    }
                        break;
                    case ColourFrameStyle.UserDefined:
                        border.BorderBrush = new SolidColorBrush(Color.FromRgb(regionFrame.UserDefinedColour.R,
                            regionFrame.UserDefinedColour.G, regionFrame.UserDefinedColour.B));
                        break;
                }

                // The border occupies both sides, so the minimum grows by twice the thickness; for
                // thickness 4 the minimum becomes 168 x 128.
                var borderThickness = frameModel.Thickness * 2;
                MinHeight = WindowMinHeight + borderThickness;
                MinWidth = WindowMinWidth + borderThickness;
            });
        }

        /// <summary>
        /// Clearing frameModel first means later size calculations stop adding border thickness
        /// even before the UI update runs.
        /// </summary>
        public void TurnFrameOff()
        {
            frameModel = null;

            wpfUiThreadService.RunOnUiThread(() =>
            {
                var border = DisplayWindowBorder;
                if (border == null)
                    return;

                border.BorderThickness = new Thickness(0);
                border.BorderBrush = new SolidColorBrush(Colors.Transparent);
                MinHeight = WindowMinHeight;
                MinWidth = WindowMinWidth;
            });
        }

        /// <summary>
        /// Runs on each activation: it grabs the native handle, hooks WndProc once, re-evaluates
        /// the render mode and brings chrome in line with the anchored and maximised state.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            NativeDiagnostics.Log(nameof(OnActivated));
            handle = new WindowInteropHelper(this).Handle;

            if (handle != IntPtr.Zero)
            {
                // The mainWindowSrc check keeps WndProc from being hooked more than once across
                // repeated activations.
                if (mainWindowSrc == null)
                {
                    mainWindowSrc = HwndSource.FromHwnd(handle);
                    mainWindowSrc?.AddHook(WndProc);
                }

                NativeDiagnostics.Log("Hooked Window Event Loop");

                if (handle != IntPtr.Zero)
                {
                    SetWindowRenderMode();

                    // Same toggle as Region_PropertyChanged, applied here in case the state
                    // changed while the window had no handle and those events were dropped.
                    bool shouldDisableWindow = region.IsAnchored || region.IsMaximised;
                    if (shouldDisableWindow && !isWindowDisabled)
                    {
                        previousResizeMode = ResizeMode;
                        previousWindowStyle = WindowStyle;
                        ResizeMode = ResizeMode.NoResize;
                        WindowStyle = WindowStyle.None;
                        isWindowDisabled = true;
                    }
                    else if (!shouldDisableWindow && isWindowDisabled)
                    {
                        ResizeMode = previousResizeMode;
                        WindowStyle = previousWindowStyle;
                        isWindowDisabled = false;
                    }
                }
            }

            base.OnActivated(e);
        }

        /// <summary>
        /// Closing is never cancelled; when the lock is held elsewhere the cleanup is skipped and
        /// closing still goes ahead.
        /// </summary>
        protected override async void OnClosing(CancelEventArgs e)
        {
            NativeDiagnostics.TraceEnter();

            // TryEnter does not wait: if the lock is busy, this close does no cleanup at all.
            if (Monitor.TryEnter(ObjectLock))
            {
                try
                {
                    if (mainWindowSrc != null)
                    {
                        mainWindowSrc.RemoveHook(WndProc);
                        mainWindowSrc = null;
                    }

                    // Each presenter's source is cleaned up and its content disposed before the
                    // region is detached.
                    foreach (var presenter in contentPresenters)
                    {
                        await wpfUiThreadService.RunOnUiThreadBlockingAsync(async () =>
                        {
                            await ClosePresenterContent(presenter);
                        });
                    }

                    if (region != null)
                    {
                        if (region.WindowRect != null)
                        {
                            region.WindowRect.PropertyChanged -= WindowRect_PropertyChanged;
                        }

                        region.PropertyChanged -= Region_PropertyChanged;
                    }

                    // The region leaves the repository before the callback hub is told the window
                    // has closed, and the handle is cleared only after that notification, which
                    // needs it.
                    repository.Remove(region);

                    await callbackHubService.WindowClosedAsync(region.WindowHandle);

                    if (region?.WindowHandle != null)
                    {
                        region.WindowHandle = null;
                    }

                    // Disposes the region and then drops the reference, so later handlers that
                    // test region for null stop acting on it.
                    region?.CustomDispose();

                    region = null;
                }
                catch (SourceFailedToOpenException sourceFailedException)
                {
                    NativeDiagnostics.Exception(sourceFailedException, nameof(OnClosing));
                }
                catch (SEHException sehException)
                {
                    NativeDiagnostics.Exception(sehException, nameof(OnClosing));
                }
                catch (Exception ex)
                {
                    NativeDiagnostics.Exception(ex, nameof(OnClosing));
                }
                finally
                {
                    Monitor.Exit(ObjectLock);
                }
            }

            base.OnClosing(e);
        }

        private void DisplayWindow_SourceInitialized(object sender, EventArgs e)
        {
            SetMaximiseMinimizeButtonState();
        }

        /// <summary>
        /// Reads the current GWL_STYLE bits and writes them back with the caption-button bit
        /// cleared, once for minimise and once for maximise; nothing happens before a native handle
        /// exists.
        /// </summary>
        private void SetMaximiseMinimizeButtonState()
        {
            var handle = new WindowInteropHelper(this).Handle;
            if (handle == IntPtr.Zero)
                return;

            // Disable minimize button
            unchecked
            {
                User32.SetWindowLong(handle, (WindowLongFlags) GWL_STYLE,
                    User32.GetWindowLong(handle, (WindowLongFlags) GWL_STYLE) & ~WS_MINIMIZEBOX);
            }

            // Disable maximize button
            unchecked
            {
                User32.SetWindowLong(handle, (WindowLongFlags) GWL_STYLE,
                    User32.GetWindowLong(handle, (WindowLongFlags) GWL_STYLE) & ~WS_MAXIMIZEBOX);
            }
        }

        /// <summary>
        /// Ignored for anchored regions. The window is set to Normal, the target rect is computed
        /// by SetRestored or SetMaximised, and it is applied through the model with SetPosition and
        /// then SetSize.
        /// </summary>
        private void MaximiseRestoreCommand(object sender, ExecutedRoutedEventArgs e)
        {
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (Region.IsAnchored) return;
                WindowState = WindowState.Normal;
                var windowRect = Region.IsMaximised ? SetRestored() : SetMaximised();
                SetPosition(windowRect.TopLeft);
                SetSize(windowRect.Size);
            });
        }

        /// <summary>
        /// Only IsAnchored and IsMaximised changes matter here, because they decide whether the
        /// window's chrome is locked.
        /// </summary>
        private void Region_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals(nameof(IDisplayRegion.IsAnchored)) &&
                !e.PropertyName.Equals(nameof(IDisplayRegion.IsMaximised)))
                return;

            if (handle == IntPtr.Zero || region == null) return;

            // Read before dispatching, so the UI-thread work acts on the state at the time of the
            // event.
            var isDisabled = region.IsAnchored || region.IsMaximised;

            wpfUiThreadService.RunOnUiThread(() =>
            {
                try
                {
                    // Saves the current chrome before forcing it borderless and fixed, and
                    // restores it only on the matching transition, so repeated events of the same
                    // kind change nothing.
                    if (isDisabled && !isWindowDisabled)
                    {
                        previousResizeMode = ResizeMode;
                        previousWindowStyle = WindowStyle;
                        ResizeMode = ResizeMode.NoResize;
                        WindowStyle = WindowStyle.None;
                        region.WindowStyle = WindowStyle.None;
                        isWindowDisabled = true;
                    }
                    else if (!isDisabled && isWindowDisabled)
                    {
                        ResizeMode = previousResizeMode;
                        WindowStyle = previousWindowStyle;
                        region.WindowStyle = previousWindowStyle;
                        isWindowDisabled = false;
                    }
                }
                catch (Exception ex)
                {
                    NativeDiagnostics.Exception(ex, nameof(Region_PropertyChanged));
                }
            });
        }

        /// <summary>
        /// Places the window from the region's wall-relative rect and pulls any overflow past the
        /// right or bottom wall edge back in, keeping the aspect ratio. Example: a wall of 1000 x
        /// 800 with rect (600, 100, 500 x 400) overflows right by 100, which is 20%, so the window
        /// becomes 400 x 320.
        /// </summary>
        private void CalculateHeightAndWidth(IDisplayRegion regionToCalculate)
        {
            Height = regionToCalculate.WindowRect.Height;
            Width = regionToCalculate.WindowRect.Width;

            // The region stores wall-relative coordinates; adding the wall's desktop offset gives
            // screen coordinates.
            Left = regionToCalculate.WindowRect.Left + wallTopologyService.WallTopology.DesktopRelativeBounds.X;
            Top = regionToCalculate.WindowRect.Top + wallTopologyService.WallTopology.DesktopRelativeBounds.Y;

            var newHeight = Height;
            var newWidth = Width;

            double percentageExceededWidth = 0;
            double percentageExceededHeight = 0;

            // The overflow tests compare the relative top and left against the wall's height and
            // width, so they mean overflow past the bottom and right edges of the wall.
            if (regionToCalculate.WindowRect.Top + Height >
                wallTopologyService.WallTopology.DesktopRelativeBounds.Height)
            {
                newHeight = wallTopologyService.WallTopology.DesktopRelativeBounds.Height -
                            regionToCalculate.WindowRect.Top;
                percentageExceededHeight = (Height - newHeight) / Height;
            }

            if (regionToCalculate.WindowRect.Left + Width > wallTopologyService.WallTopology.DesktopRelativeBounds.Width)
            {
                newWidth = wallTopologyService.WallTopology.DesktopRelativeBounds.Width -
                           regionToCalculate.WindowRect.Left;
                percentageExceededWidth = (Width - newWidth) / Width;
            }

            // Whichever side overflows more sets the shrink factor for the other side as well, so
            // the window keeps its aspect ratio.
            if (percentageExceededWidth > percentageExceededHeight)
            {
                newHeight = Height * (1 - percentageExceededWidth);
            }
            else if (percentageExceededWidth < percentageExceededHeight)
            {
                newWidth = Width * (1 - percentageExceededHeight);
            }

            // Neither side may drop below the minimum size plus twice any frame thickness, even if
            // that pushes the window past the wall edge again.
            var borderAddition = (frameModel?.Thickness ?? 0) * 2;
            Height = newHeight < WindowMinHeight + borderAddition
                ? WindowMinHeight + borderAddition
                : newHeight;
            Width = newWidth < WindowMinWidth + borderAddition ? WindowMinWidth + borderAddition : newWidth;

            // The clamped size is written back to the model; callers hook
            // WindowRect_PropertyChanged only afterwards.
            regionToCalculate.WindowRect.Height = Height;
            regionToCalculate.WindowRect.Width = Width;
        }

        private async Task ClosePresenterContent(ContentPresenter presenter)
        {
            presenter.ThrowIfNull(nameof(presenter));

            // When the presenter hosts provider content, that source is cleaned up before its
            // control is disposed.
            if (presenter.Content is ProviderSourceWrapper wrapper)
            {
                var hwndControl = wrapper.Content as ProviderHWndControl;
                if (hwndControl != null)
                {
                    var sourceInstance = hwndControl?.SourceInstance;
                    if (sourceInstance != null)
                    {
                        await sourceInstance.CleanUpSource();
                    }
                }
            }

            var disposable = presenter.Content as IDisposable;
            // The content is detached before it is disposed, so the presenter never shows an
            // object that has already been disposed.
            presenter.Content = null;
            disposable?.Dispose();
        }

        private void UpdateTemplatePresenters(IDisplayRegion displayRegion)
        {
            NativeDiagnostics.TraceEnter();

            displayRegion.ThrowIfNull(nameof(displayRegion));
            // On first setup there is no previous region to compare against, so the presenters are
            // left as they are and ApplyTemplate creates them.
            if (Region == null) return;

            var editor = new TemplatePresenterEditor();
            // The editor maps cell changes between the old and new regions; an empty map means the
            // layout is unchanged and the presenters are kept.
            var changeMap = editor.MapDisplayRegionCellChanges(Region, displayRegion);

            if (changeMap.Count == 0)
                return;

            var updatedPresenters = new List<ContentPresenter>();

            updatedPresenters.AddRange(editor.UpdateContentPresentersToTemplate(changeMap, contentPresenters));

            // The list is refilled in place because the field is readonly and other members hold
            // onto the same list.
            contentPresenters.Clear();
            contentPresenters.AddRange(updatedPresenters);
        }

        private Border CreateTemplatesBorder()
        {
            NativeDiagnostics.TraceEnter();

            // A placeholder border with a transparent background fills a new, empty cell until
            // content is set.
            return new Border {Background = Brushes.Transparent, DataContext = this};
        }

        /// <summary>
        /// Adds a presenter with a placeholder for each template cell that has none, then removes
        /// each presenter whose name no longer matches any cell.
        /// </summary>
        private void MatchPresentersToTemplate(Template template)
        {
            NativeDiagnostics.TraceEnter();

            foreach (var cell in template.Cells.Select(cell => new
            {
                cell,
                presenter =
                    contentPresenters.Find(o => o.Name == cell.TemplateCellName) //current container on screen
            }).Where(c => c.presenter == null).Select(c => c.cell))
            {
                var presenter = new ContentPresenter {Name = cell.TemplateCellName, Content = CreateTemplatesBorder()};
                contentPresenters.Add(presenter);
            }

            // ToList takes a snapshot before the loop, because removing from contentPresenters
            // while enumerating it directly would throw.
            foreach (var presenter in contentPresenters.Select(presenter => new
            {
                presenter,
                cell = template.Cells.Find(o => o.TemplateCellName ==
                                                presenter.Name) //check if on screen container in new template
            }).Where(c => c.cell == null).Select(c => c.presenter).ToList())
            {
                contentPresenters.Remove(presenter);
            }
        }

        /// <summary>
        /// Default row and column definitions are equal star-sized, so the grid divides the window
        /// evenly into totalRows by totalColumns cells.
        /// </summary>
        private void UpdateRowColDefinitions(int totalRows, int totalColumns)
        {
            NativeDiagnostics.TraceEnter();

            WindowGrid.RowDefinitions.Clear();
            WindowGrid.ColumnDefinitions.Clear();

            for (var r = 0; r < totalRows; r++)
            {
                WindowGrid.RowDefinitions.Add(new RowDefinition());
            }

            for (var c = 0; c < totalColumns; c++)
            {
                WindowGrid.ColumnDefinitions.Add(new ColumnDefinition());
            }
        }

        /// <summary>
        /// Pushes model changes onto the window, one property at a time; X and Y are turned into
        /// screen coordinates by adding the wall's desktop offset.
        /// </summary>
        private async void WindowRect_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Returns immediately while the move or resize handlers are writing the model, so
            // their writes do not loop back onto the window.
            if (!isWindowRectPropertyChangeHandlerEnabled)
                return;

            await wpfUiThreadService.RunOnUiThreadBlockingAsync(() =>
            {
                if (region?.WindowRect == null)
                    return;

                try
                {
                    switch (e.PropertyName)
                    {
                        case nameof(region.WindowRect.Height):
                            Height = region.WindowRect.Height;
                            break;
                        case nameof(region.WindowRect.Width):
                            Width = region.WindowRect.Width;
                            break;
                        case nameof(region.WindowRect.X):
                            Left = region.WindowRect.Left + wallTopologyService.WallTopology.DesktopRelativeBounds.X;
                            break;
                        case nameof(region.WindowRect.Y):
                            Top = region.WindowRect.Top + wallTopologyService.WallTopology.DesktopRelativeBounds.Y;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    NativeDiagnostics.Exception(ex, nameof(WindowRect_PropertyChanged));
                }
            });
        }

        /// <summary>
        /// Message logging is switched on only by the LOG_WINDOW_MESSAGES entry; the handled flag
        /// is never set, so every message carries on to normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (logWindowMessages.Value)
            {
                var winMessage = (WindowMessages) Enum.Parse(typeof(WindowMessages), msg.ToString());
                NativeDiagnostics.Log(
                    $"WindowCaption:{Title}, WindowId:{region.WindowProperties.CommandLineWindowNumber}, msg value:{msg}, message:{winMessage}, handle:{hwnd}");
            }

            return hwnd;
        }

        /// <summary>
        /// Takes the user's resize and trims it to the wall's right and bottom edges. Example: a
        /// wall at X = -1920 with Right = 1920, and a window at Left 1500 with Width 600, gets
        /// width 420 and a relative X of 3420.
        /// </summary>
        private void DisplayWindow_OnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            // An anchored or maximised window is laid out by the model, and user-driven sizes are
            // ignored.
            if (isWindowDisabled) return;
            if (!isWindowRectPropertyChangeHandlerEnabled)
            {
                return;
            }

            if (region?.WindowRect == null)
                return;

            var desktopRelativeBounds = wallTopologyService.WallTopology.DesktopRelativeBounds;
            var currentWindowRect = new NordeviaRect(Left, Top,
                Width,
                Height);

            var width = currentWindowRect.Width;
            if (currentWindowRect.Right > desktopRelativeBounds.Right)
            {
                width = desktopRelativeBounds.Right - currentWindowRect.Left;
            }

            var height = currentWindowRect.Height;
            if (currentWindowRect.Bottom > desktopRelativeBounds.Bottom)
            {
                height = desktopRelativeBounds.Bottom - currentWindowRect.Top;
            }

            // Both guards are lowered while the model is written, so neither the region event
            // handler nor WindowRect_PropertyChanged reacts to these four writes.
            regionEventHandler.IsEnabled = false;
            isWindowRectPropertyChangeHandlerEnabled = false;

            // Sizes are truncated to whole pixels before being compared with the model.
            currentWindowRect.Width = (int) width;
            currentWindowRect.Height = (int) height;
            currentWindowRect.Y -= desktopRelativeBounds.Y;
            currentWindowRect.X -= desktopRelativeBounds.X;

            bool windowRectChanged = false;
            if (!region.WindowRect.Equals(currentWindowRect))
            {
                region.WindowRect.X = currentWindowRect.X;
                region.WindowRect.Y = currentWindowRect.Y;
                region.WindowRect.Width = currentWindowRect.Width;
                region.WindowRect.Height = currentWindowRect.Height;
                windowRectChanged = true;
            }

            // The window is snapped back to the model's values so it matches what was stored,
            // including any trimming.
            Left = region.WindowRect.X + wallTopologyService.WallTopology.DesktopRelativeBounds.X;
            Top = region.WindowRect.Y + wallTopologyService.WallTopology.DesktopRelativeBounds.Y;
            Width = region.WindowRect.Width;
            Height = region.WindowRect.Height;

            // The region handler is re-enabled before the callback is started; the rect guard is
            // restored just after it, and before the layout service is told.
            regionEventHandler.IsEnabled = true;

            if (windowRectChanged)
            {
                regionEventHandler.InvokeRegionClientCallbackAsync(region);
            }

            // Clients are notified and the layout marked changed only when the stored rect
            // actually moved or resized; both calls are started and not awaited.
            isWindowRectPropertyChangeHandlerEnabled = true;
            if (windowRectChanged)
            {
                currentLayoutService.LayoutChangedAsync();
            }
        }

        /// <summary>
        /// Takes the user's move, caps the size to the wall and slides the window back inside its
        /// edges. Example: with the wall's bottom at 1080, a window at Top 900 and Height 300 is
        /// moved to y = 780.
        /// </summary>
        private void DisplayWindow_LocationChanged(object sender, EventArgs eventArgs)
        {
            if (isWindowDisabled) return;
            if (!isWindowRectPropertyChangeHandlerEnabled)
            {
                return;
            }

            if (region?.WindowRect == null)
                return;

            var desktopRelativeBounds = wallTopologyService.WallTopology.DesktopRelativeBounds;
            var currentWindowRect = new NordeviaRect(Left, Top, Width, Height);

            if (currentWindowRect.Width > desktopRelativeBounds.Width)
            {
                currentWindowRect.Width = desktopRelativeBounds.Width;
            }

            if (currentWindowRect.Height > desktopRelativeBounds.Height)
            {
                currentWindowRect.Height = desktopRelativeBounds.Height;
            }

            // Top and left are clamped against the wall's edges in screen coordinates, and only
            // then converted to wall-relative values below.
            var y = currentWindowRect.Y;
            if (this.Top < desktopRelativeBounds.Top)
            {
                y = desktopRelativeBounds.Top;
            }
            else if (this.Top + currentWindowRect.Height > desktopRelativeBounds.Bottom)
            {
                y = desktopRelativeBounds.Bottom - Height;
            }

            var x = currentWindowRect.X;
            if (this.Left < desktopRelativeBounds.Left)
            {
                x = desktopRelativeBounds.Left;
            }
            else if (this.Left + Width > desktopRelativeBounds.Right)
            {
                x = desktopRelativeBounds.Right - Width;
            }

            // Same guard pattern and write-back as DisplayWindow_OnSizeChanged.
            regionEventHandler.IsEnabled = false;
            isWindowRectPropertyChangeHandlerEnabled = false;

            currentWindowRect.X = (int) x;
            currentWindowRect.Y = (int) y;
            currentWindowRect.Y -= desktopRelativeBounds.Y;
            currentWindowRect.X -= desktopRelativeBounds.X;

            bool windowRectChanged = false;
            if (!region.WindowRect.Equals(currentWindowRect))
            {
                region.WindowRect.X = currentWindowRect.X;
                region.WindowRect.Y = currentWindowRect.Y;
                region.WindowRect.Width = currentWindowRect.Width;
                region.WindowRect.Height = currentWindowRect.Height;
                windowRectChanged = true;
            }

            Left = region.WindowRect.X + wallTopologyService.WallTopology.DesktopRelativeBounds.X;
            Top = region.WindowRect.Y + wallTopologyService.WallTopology.DesktopRelativeBounds.Y;
            Width = region.WindowRect.Width;
            Height = region.WindowRect.Height;

            regionEventHandler.IsEnabled = true;

            if (windowRectChanged)
            {
                regionEventHandler.InvokeRegionClientCallbackAsync(region);
            }

            isWindowRectPropertyChangeHandlerEnabled = true;
            if (windowRectChanged)
            {
                currentLayoutService.LayoutChangedAsync();
            }
        }

        /// <summary>
        /// Any OS maximise or minimise is undone at once; full-wall sizing goes through the F11
        /// command so that the model stays in charge of the window's size.
        /// </summary>
        private void DisplayWindow_StateChanged(object sender, EventArgs e)
        {
            if (WindowState.Equals(WindowState.Maximized) || WindowState.Equals(WindowState.Minimized))
                WindowState = WindowState.Normal;
        }

        private void DisplayWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.System && e.SystemKey == Key.F4)
                e.Handled = true;
        }

        /// <summary>
        /// Returns true only when EnableSoftwareRendering parses as false. A missing, empty,
        /// unparseable or true value, or a configuration error, returns false.
        /// </summary>
        private static bool IsDirectXEnabledForProcess()
        {
            try
            {
                var valueString = System.Configuration.ConfigurationManager.AppSettings["EnableSoftwareRendering"];
                if (!string.IsNullOrEmpty(valueString) && bool.TryParse(valueString, out var boolResult))
                    return !boolResult;
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
                // ignored, will return false
            }

            return false;
        }

        /// <summary>
        /// Chooses hardware rendering when every source in the region, including nested ones,
        /// supports acceleration and any new source does too, or when alwaysUseAcceleration is set;
        /// otherwise it uses software rendering. A region with no sources counts as all-supporting.
        /// </summary>
        private void SetWindowRenderMode(ISourceInstance newSourceInstance = null)
        {
            try
            {
                // EnsureHandle creates the native window if needed, and the handle is stored for
                // later use by Region_PropertyChanged.
                handle = new WindowInteropHelper(this).EnsureHandle();
                if (handle == IntPtr.Zero)
                    return;

                if (mainWindowSrc == null)
                {
                    mainWindowSrc = HwndSource.FromHwnd(handle);
                }

                var hwndTarget = mainWindowSrc?.CompositionTarget;

                if (hwndTarget == null)
                    return;

                var allSourcesSupportAcceleration = region.AllSourceInstancesIncludingNested.All(s => s.IsAccelerationSupported);
                // With no new source this falls back to the region-wide result, so only the
                // existing sources decide.
                var newSourceSupportsAcceleration = newSourceInstance?.IsAccelerationSupported ?? allSourcesSupportAcceleration;
                // The single & binds tighter than ||, so alwaysUseAcceleration alone is enough to
                // force hardware rendering.
                hwndTarget.RenderMode = allSourcesSupportAcceleration & newSourceSupportsAcceleration || alwaysUseAcceleration
                    ? RenderMode.Default
                    : RenderMode.SoftwareOnly;
            }
            catch (InvalidOperationException)
            {
                // ignored, window throws invalid operation if not yet created
            }
        }
    }
}
