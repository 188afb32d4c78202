/*
 * Hosts a native child window inside a WPF user control through a Win32Container and reports when
 * that window's handle exists. Initialize must run before GetHandle or SetChildWindow, since both
 * dereference the container it creates. The container's handle notification is passed on through
 * HandleAvailable together with the current QuantSourceInstance. Teardown runs once, whether it is
 * triggered by Dispose or by the control unloading, and raises Closed at the end.
 */
using Server.Provider.Utility;
using System;
using System.Windows;
using System.Windows.Controls;
using Server.Provider.Quant.Enums;
using Server.Provider.Quant.Models;
using Core.Utility;
using Diagnostics.Logging;
using Shared.Native;
using Shared.Native.Enums;

namespace Server.Provider.Quant.UserControls
{
    /// <summary>
    /// Interaction logic for QuantSplashScreen.xaml
    /// </summary>
    public partial class QuantSplashScreen : UserControl, IDisposable
    {
        /// <summary>
        /// Command passed to GetWindow to fetch the window just above a given one in z-order.
        /// </summary>
        private const uint GwHwndPrev = 3;

        private Win32Container container;

        #region Events

        /// <summary>
        /// Raised by Destroy once the container is gone, with null event args.
        /// </summary>
        public event EventHandler Closed;

        #endregion

        #region Properties, Indexers

        public static readonly DependencyProperty SplashTitleProperty = DependencyProperty.Register(nameof(SplashTitle), typeof(string), typeof(QuantSplashScreen), new PropertyMetadata(null));

        public static readonly DependencyProperty SplashDetailsProperty = DependencyProperty.Register(nameof(SplashDetails), typeof(string), typeof(QuantSplashScreen), new PropertyMetadata(null));

        public static readonly DependencyProperty SplashScreenMessageTypeProperty = DependencyProperty.Register(nameof(SplashScreenMessageType), typeof(SplashScreenMessageType), typeof(QuantSplashScreen), new PropertyMetadata(SplashScreenMessageType.Undefined));

        /// <summary>
        /// Called with the native handle and the current QuantSourceInstance when the container's
        /// handle becomes available.
        /// </summary>
        public Action<IntPtr, IQuantSourceInstance> HandleAvailable { get; set; }

        public string SplashTitle
        {
            get => (string)GetValue(SplashTitleProperty);
            set => SetValue(SplashTitleProperty, value);
        }

        public string SplashDetails
        {
            get => (string)GetValue(SplashDetailsProperty);
            set => SetValue(SplashDetailsProperty, value);
        }

        public SplashScreenMessageType SplashScreenMessageType
        {
            get => (SplashScreenMessageType)GetValue(SplashScreenMessageTypeProperty);
            set => SetValue(SplashScreenMessageTypeProperty, value);
        }

        public IQuantSourceInstance QuantSourceInstance { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The control is its own DataContext so the XAML can bind to its dependency properties.
        /// The Unloaded hook destroys the native window even when Dispose is never called.
        /// </summary>
        public QuantSplashScreen()
        {
            DataContext = this;
            Unloaded += UserControl_Unloaded;

            InitializeComponent();
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Requires Initialize to have run; each call wraps the container's HwndHost in a new
        /// WCSafeHandle.
        /// </summary>
        public WCSafeHandle GetHandle()
        {
            return new WCSafeHandle(container.HwndHost);
        }

        /// <summary>
        /// Makes childWindowHandle owned by the top-most window above the container, then puts that
        /// window back in its original z-order slot.
        /// </summary>
        public void SetChildWindow(IntPtr childWindowHandle)
        {
            // Get the top-most parent handle

            var parent = (int)container.Handle;
            var parentOld = parent;
            // Follows GWL_HWNDPARENT until it returns 0, with parentOld keeping the last non-zero
            // handle. For a chain of container, then host window, then 0, parentOld ends at the
            // host window.
            while (parent != 0)
            {
                parentOld = parent;
                parent = User32.GetWindowLong(new IntPtr(parent), WindowLongFlags.GWL_HWNDPARENT);
            }

            // Setting window positions requires us to store window above us too

            var windowAbove = User32.GetWindow(new IntPtr(parentOld), GwHwndPrev);

            // An owned window always stays above its owner, so after this the child sits above the
            // top-most window.
            User32.SetWindowLong(childWindowHandle, WindowLongFlags.GWL_HWNDPARENT, parentOld);
            // The top window is first placed directly below the child, then below the window that
            // was above it before. The flags leave its position, size and activation untouched.
            User32.SetWindowPos(new IntPtr(parentOld), childWindowHandle, 0, 0, 0, 0, (SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOACTIVATE));
            User32.SetWindowPos(new IntPtr(parentOld), windowAbove, 0, 0, 0, 0, (SetWindowPosFlags.SWP_NOMOVE | SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOACTIVATE));
        }

        protected virtual void Dispose(bool disposing)
        {
            Destroy();
        }

        /// <summary>
        /// Creates the native container hidden, sized from the control's current Height and Width.
        /// It is installed in ContentHost and laid out before the size and handle events are
        /// hooked.
        /// </summary>
        public void Initialize(bool enableHwndHostLeakFix)
        {
            container = new Win32Container(Height, Width, enableHwndHostLeakFix)
            {
                Visibility = Visibility.Hidden,
            };

            ContentHost.Content = container;
            ContentHost.UpdateLayout();
            ContentHost.SizeChanged += ContentHostOnSizeChanged;

            container.HandleAvailable += OnHandleAvailable;
        }

        /// <summary>
        /// The container's final visibility is still Hidden; it is made Visible only briefly on
        /// each size change of the content host.
        /// </summary>
        private void ContentHostOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            container.Visibility = Visibility.Visible;
            container.Visibility = Visibility.Hidden;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Destroy();
        }

        private void OnHandleAvailable(IntPtr intPtr)
        {
            NativeDiagnostics.Log($"OnHandleAvailable: {intPtr}");
            HandleAvailable?.Invoke(intPtr, QuantSourceInstance);
        }

        /// <summary>
        /// The null check makes teardown run once. Whichever of Dispose and Unloaded comes second
        /// finds container null, so Closed is raised at most once per Initialize.
        /// </summary>
        private void Destroy()
        {
            if (container is not null)
            {
                ContentHost.SizeChanged -= ContentHostOnSizeChanged;
                // The native window is destroyed before the container is disposed; the host's
                // content is then cleared and its layout refreshed.
                User32.DestroyWindow(container.HwndHost);
                container.Dispose();
                container = null;
                ContentHost.ClearValue(ContentProperty);
                ContentHost.InvalidateVisual();
                ContentHost.InvalidateMeasure();
                ContentHost.UpdateLayout();
                ContentHost.Content = null;

                Closed?.Invoke(this, null);
            }
        }




        #endregion
    }
}
