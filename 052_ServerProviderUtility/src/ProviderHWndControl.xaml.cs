/*
 * Hosts a native child window inside a WPF user control and sizes an inner content grid so a
 * captured source can keep its aspect ratio. Initialize creates a Win32Container, whose window
 * handle reaches OnHandleAvailable and is passed to a caller-supplied action only once the control
 * has loaded. SetSourceInstance subscribes to the source's content stream, so changes to aspect
 * lock and rotation flow through the property setters into CheckAspectRatio. CheckAspectRatio
 * writes ContentGridWidth/Height on the UI thread and, for forced redraws, registers the parent
 * window with the redraw service until a one-shot timer removes it. Unloading or Dispose runs
 * Destroy, which detaches handlers and tears down the container.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Core.Infrastructure.Internals;
using Core.Windows.Utility;
using Server.Core.Interface.Services;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility.Helpers;
using Server.Provider.Utility.Interfaces;
using Server.Provider.Utility.Models;
using Server.Provider.Utility.Services;
using Shared.Native;
using IWindowContentStream = NativeAPIs.Shared.IWindowContentStream;
using Task = System.Threading.Tasks.Task;
using TaskScheduler = System.Threading.Tasks.TaskScheduler;
#pragma warning disable 1591

namespace Server.Provider.Utility {
    /// <summary>
    /// Interaction logic for ProviderHWndControl.xaml
    /// </summary>
    public partial class ProviderHWndControl : UserControl, IDisposable, IProviderHWndControl
    {
        private static readonly NLog.ILogger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly IGlobalConfigService globalConfigService;
        private readonly IWindowRedrawService windowRedrawService;
        private readonly IWindowRedrawTimingHelper redrawTimingHelper;
        private readonly IWpfUiThreadService wpfThreadService;
        /// <summary>
        /// Backing field; when true, CheckAspectRatio fits the grid to the source ratio instead of
        /// filling the whole control.
        /// </summary>
        private bool maintainAspectRatioOfSource;
        /// <summary>
        /// Created by Initialize and set to null by Destroy once its host window is destroyed.
        /// </summary>
        private Win32Container container;
        private NativeAPIs.Shared.Rgb.Enums.RotationAngle rotationAngleOfSource;

        /// <summary>
        /// Holds either the raw action or a 300 ms debounced wrapper, as chosen by the
        /// HandleAvailable setter.
        /// </summary>
        private Action<IntPtr> handleAvailableAction;
        /// <summary>
        /// One-shot timer that takes the parent window out of the redraw service; it is replaced on
        /// each forced redraw, so only the latest period counts.
        /// </summary>
        private Timer redrawTimer;
        /// <summary>
        /// Cached after the first successful lookup; it stays zero while no parent Window is found,
        /// so the lookup is tried again on the next forced redraw.
        /// </summary>
        private IntPtr parentWindowHandle;

        public ProviderHWndControl(IGlobalConfigService globalConfigService, IWindowRedrawService windowRedrawService, IWindowRedrawTimingHelper redrawTimingHelper, IWpfUiThreadService wpfThreadService) {
            this.globalConfigService = globalConfigService;
            this.windowRedrawService = windowRedrawService;
            this.redrawTimingHelper = redrawTimingHelper;
            this.wpfThreadService = wpfThreadService;
            InitializeComponent();
            // Points the XAML bindings for ContentGridWidth/Height at this control itself.
            DataContext = this;

            // Destroy later removes both of these handlers, so unloading is a one-time teardown.
            Unloaded += UserControl_Unloaded;
            Loaded += UserControl_Loaded;
        }

        #region ProviderSource regions
        public static readonly DependencyProperty ContentGridWidthProperty = DependencyProperty.Register("ContentGridWidth", typeof(double), typeof(ProviderHWndControl), new PropertyMetadata(0.0));
        public static readonly DependencyProperty ContentGridHeightProperty = DependencyProperty.Register("ContentGridHeight", typeof(double), typeof(ProviderHWndControl), new PropertyMetadata(0.0));
        /// <summary>
        /// Zero until the container reports its window handle through OnHandleAvailable.
        /// </summary>
        public IntPtr Handle { get; private set; }
        public INordeviaRenderedSourceInstance SourceInstance { get; private set; }
        public ICommandDispatcher ContentProvider { get; private set; }

        public double ContentGridWidth
        {
            get => (double) GetValue(ContentGridWidthProperty);
            set => SetValue(ContentGridWidthProperty, value);
        }

        public double ContentGridHeight
        {
            get => (double) GetValue(ContentGridHeightProperty);
            set => SetValue(ContentGridHeightProperty, value);
        }
        public Action<IntPtr> HandleAvailable
        {
            get => handleAvailableAction;
            set
            {
                // Sources whose definition is IAccSourceDefinition get every call at once; others
                // get the debounced wrapper, so a burst of calls within 300 ms becomes one call
                // with the last handle. SetSourceInstance and Initialize must run first, because
                // SourceInstance and container are dereferenced here.
                handleAvailableAction = SourceInstance.SourceDefinition is IAccSourceDefinition
                    ? value
                    : Debounce(value);

                // Replays a handle that already exists so a late subscriber is still told;
                // OnHandleAvailable holds it back if the control has not loaded yet.
                if (container.Handle != IntPtr.Zero)
                {
                    OnHandleAvailable(container.Handle);
                }
            }
        }
        public bool MaintainAspectRatioOfSource
        {
            get => maintainAspectRatioOfSource;
            set
            {
                maintainAspectRatioOfSource = value;
                // Forces a redraw on every set, even when the value is unchanged.
                CheckAspectRatio(true);
            }
        }

        public NativeAPIs.Shared.Rgb.Enums.RotationAngle RotationAngleOfSource
        {
            get => rotationAngleOfSource;
            set
            {
                rotationAngleOfSource = value;
                CheckAspectRatio(true);
            }
        }

        /// <summary>
        /// Width over height of the source, e.g. 1920x1080 gives about 1.778; falls back to 1 when
        /// there is no valid source handle or a dimension is zero, which also avoids dividing by
        /// zero.
        /// </summary>
        private double SourceAspectRatio
        {
            get
            {
                if (SourceInstance?.WindowContentStream?.IsSourceHandleValid == true)
                {
                    //Hack: Use the source resolution here to get the source AR. Would be better if we take the resolution from the provider had
                    var resolution = SourceInstance.WindowContentStream.IsCroppingSupported
                        ? SourceInstance.WindowContentStream.GetCroppedResolution()
                        : SourceInstance.WindowContentStream.GetResolution();
                    return resolution.Height == 0 || resolution.Width == 0
                        ? 1
                        : (double) resolution.Width / resolution.Height;
                }
                return 1;
            }
        }
        #endregion

        #region ProviderSource functions

        public void SetSourceInstance(INordeviaRenderedSourceInstance sourceInstance, ICommandDispatcher provider) {
            // Captured before SourceInstance is overwritten so the handler can be removed from the
            // old stream; sourceInstance must not be null, because its stream is read below.
            var oldWindowContentStream = SourceInstance?.WindowContentStream;
            /*When this is called the datacontext of this custom class already has the clonedSource value
                        we override this value to get rid of clone as we do not care about the SourceDefinition*/

            SourceInstance = sourceInstance;
            ContentProvider = provider;

            if (oldWindowContentStream != null)
            {
                oldWindowContentStream.PropertyChanged -= ContentStream_PropertyChanged;
            }

            if (SourceInstance.WindowContentStream != null)
            {
                SourceInstance.WindowContentStream.PropertyChanged += ContentStream_PropertyChanged;
            }
        }

        public void Initialize(double height, double width)
        {
            // The config flag is negated: the leak fix is on unless DisableHwndHostLeakFix is set.
            var enableHwndHostLeakFix = !globalConfigService.GlobalWallConfig.FeatureToggles.DisableHwndHostLeakFix;
            container = new Win32Container(height, width, enableHwndHostLeakFix);
            ContentHost.Content = container;
            // Runs a layout pass right away, before the handle event is hooked up.
            ContentHost.UpdateLayout();
            container.HandleAvailable += OnHandleAvailable;
        }

        public void Dispose()
        {
            redrawTimer?.Dispose();
            Destroy();
        }

        /// <summary>
        /// Checks whether the ProviderControl should drawn in such a way as to lock the aspect-ratio.
        /// If so, it modifies the ContentGridWidthProperty/ContentGridHeightProperty to scale correctly.
        /// Every time it scales, it also registers the window with the WindowRedrawService, setting of a 
        /// timer to reset. The Xaml monitors the ContentGridWidthProperty/ContentGridHeightProperty
        /// to correctly redraw the window.
        /// </summary>
        private void CheckAspectRatio(bool forceRedraw) {
            // A hidden control skips both the resize and the redraw registration.
            if (!IsVisible) { return; }

            if (maintainAspectRatioOfSource)
            {
                try
                {
                    // A ComponentException is swallowed, so the grid keeps its previous size.
                    EnforceAspectRatio();
                }
                catch (NativeAPIs.Shared.ComponentException)
                {
                    // Not a window content stream, so do nothing
                }
            }
            else
            {
                // Without an aspect lock the grid simply fills the control.
                this.wpfThreadService.RunOnUiThreadBlocking(() =>
                {
                    ContentGridHeight = ActualHeight;
                    ContentGridWidth = ActualWidth;
                });
            }

            // Size changes pass false and only resize; the property setters and Loaded pass true.
            if (!forceRedraw) { return; }

            // Disposing the previous timer stops an earlier callback from removing the window
            // before the new period ends.
            redrawTimer?.Dispose();

            if (parentWindowHandle == IntPtr.Zero)
            {
                // The lookup touches WPF objects, so it runs on the UI thread.
                this.wpfThreadService.RunOnUiThreadBlocking(() => parentWindowHandle = GetParentWindowHandle());
            }

            if (parentWindowHandle == IntPtr.Zero)
            {
                Diagnostics.Logging.NativeDiagnostics.Log($"Unable to retrieve parent window handle of ({Handle}). Cannot add window handle to WindowRedrawService.");
                return;
            }
            windowRedrawService.AddWindowHandle(parentWindowHandle);

            var redrawPeriod = redrawTimingHelper.GetRedrawPeriodInMilliSeconds();
            // A due time of redrawPeriod with an infinite period makes the callback fire exactly
            // once.
            redrawTimer = new Timer(state => { windowRedrawService.RemoveWindowHandle(parentWindowHandle); }, null, redrawPeriod, Timeout.Infinite);
        }

        private IntPtr GetParentWindowHandle(Window window = null)
        {
            // The optional window skips the parent search; the only call here passes none.
            var parentWindow = window ?? this.FindParent<Window>();
            // EnsureHandle creates the window's Win32 handle if it does not exist yet.
            return parentWindow == null ? IntPtr.Zero : new WindowInteropHelper(parentWindow).EnsureHandle();
        }

        private void EnforceAspectRatio()
        {
            // For example, a 1000x500 control gives 2.0.
            var totalRenderedProviderAspectRatio = ActualWidth / ActualHeight;
            var rotationAdjustedSourceAspectRatio = SourceAspectRatio;
            if (RotationAngleOfSource == NativeAPIs.Shared.Rgb.Enums.RotationAngle.RotationAngle90 ||
                RotationAngleOfSource == NativeAPIs.Shared.Rgb.Enums.RotationAngle.RotationAngle270)
            {
                // If we are rotating the source 90 or 270 degrees, the aspect ratio is inverted
                rotationAdjustedSourceAspectRatio = 1 / SourceAspectRatio;
            }
            
            // The control is wider than the source, so height stays full and width shrinks:
            // 1000x500 with 1.778 gives a 500 high, about 889 wide grid.
            if (totalRenderedProviderAspectRatio > rotationAdjustedSourceAspectRatio)
            {
                wpfThreadService.RunOnUiThreadBlocking(() =>
                {
                    ContentGridHeight = ActualHeight;
                    ContentGridWidth = ActualHeight * rotationAdjustedSourceAspectRatio;
                });
            }
            else if (totalRenderedProviderAspectRatio < rotationAdjustedSourceAspectRatio)
            {
                wpfThreadService.RunOnUiThreadBlocking(() =>
                {
                    ContentGridWidth = ActualWidth;
                    ContentGridHeight = ActualWidth / rotationAdjustedSourceAspectRatio;
                });
            }
            else
            {
                // The ratios are equal, so the grid fills the control.
                wpfThreadService.RunOnUiThreadBlocking(() =>
                {
                    ContentGridHeight = ActualHeight;
                    ContentGridWidth = ActualWidth;
                });
            }
        }

        private void ContentStream_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IWindowContentStream.IsAspectRatioLocked):
                    // Going through the property setter makes this change force a redraw.
                    MaintainAspectRatioOfSource = SourceInstance.WindowContentStream.IsAspectRatioLocked;
                    break;
                case nameof(NativeAPIs.Shared.Rgb.Interfaces.IRgbCommonCaptureProperties.Rotation):
                    // Rotation is read only from IRgbCapture streams; any other stream is treated
                    // as unrotated.
                    RotationAngleOfSource = (SourceInstance.WindowContentStream as NativeAPIs.RGBEasy.Interfaces.IRgbCapture)?.GetRotation() ?? NativeAPIs.Shared.Rgb.Enums.RotationAngle.RotationAngle0;
                    break;
            }
        }

        /// <summary>
        /// All calls to the returned action share one token source, so each call cancels the
        /// pending delay and starts a new one. func runs only with the last argument, once calls
        /// stop for the given milliseconds, and it runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private Action<T> Debounce<T>(Action<T> func, int milliseconds = 300)
        {
            CancellationTokenSource cancelTokenSource = null;

            return arg =>
            {
                cancelTokenSource?.Cancel();
                cancelTokenSource = new CancellationTokenSource();

                Task.Delay(milliseconds, cancelTokenSource.Token)
                    .ContinueWith(t =>
                    {
                        // ContinueWith without options also runs after cancellation, so this check
                        // is what drops superseded calls.
                        if (t.IsCompleted && !t.IsCanceled)
                        {
                            func(arg);
                        }
                    }, TaskScheduler.Default);
            };
        }


        #endregion


        #region HwndHost region

        /// <summary>
        /// The handle is always recorded; if the control has not loaded, UserControl_Loaded
        /// delivers it later.
        /// </summary>
        private void OnHandleAvailable(IntPtr intPtr)
        {
            Handle = intPtr;
            if (!loaded)
                return;
            handleAvailableAction?.Invoke(Handle);
        }

        private bool loaded = false;

        /// <summary>
        /// Explicit interface event that forwards to the UserControl's own Unloaded event.
        /// </summary>
        event RoutedEventHandler IProviderHWndControl.Unloaded
        {
            add => Unloaded += value;
            remove => Unloaded -= value;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            loaded = true;
            CheckAspectRatio(true);
            // Delivers the handle known so far, which is still zero if the container has not
            // reported one.
            handleAvailableAction?.Invoke(Handle);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Destroy();
        }

        private void ProviderHWndControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            CheckAspectRatio(false);
        }

        private void Destroy()
        {
            // A null container means Initialize never ran or Destroy already finished, so repeated
            // calls do nothing.
            if (container == null) { return; }
            container.HandleAvailable -= OnHandleAvailable;
            Unloaded -= UserControl_Unloaded;
            Loaded -= UserControl_Loaded;

            // With a zero host handle only the handlers are detached, and the container is kept.
            if (container.HwndHost != IntPtr.Zero) {
                // The native window is destroyed before the container is disposed and released.
                User32.DestroyWindow(container.HwndHost);
                container.Dispose();
                Content = null;
                container = null;
                
                // Clears the host's content and runs a layout pass so the control no longer shows
                // the container.
                ContentHost.ClearValue(ContentProperty);
                ContentHost.InvalidateVisual();
                ContentHost.InvalidateMeasure();
                ContentHost.UpdateLayout();
                ContentHost.Content = null;
                DataContext = null;
            }
        }

        #endregion


    }
}
