/*
 * Hosts a WebView2 browser on top of the common browser-control base. The constructor sets the
 * user data folder, subscribes to navigation and initialisation events and starts creating the
 * underlying web view. Once that creation completes, dev tools, host objects and web messages are
 * turned off and process failures are logged. Scroll and zoom requests made before a navigation
 * completes are stored and replayed by the NavigationCompleted handler, which sets
 * browserFirstNavigation. A refresh clears that flag, so the stored zoom is applied again after
 * the next navigation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Core.Infrastructure.Internals;
using Diagnostics.Logging;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Server.Domain.Enums;

namespace Server.Provider.BrowserControl.UserControls
{
    public partial class EdgeWebBrowserControl : NordeviaBrowserControl
    {
        /// <summary>
        /// True once a navigation has completed and cleared by RefreshBrowser before it reloads;
        /// while false, scroll and zoom requests are only recorded.
        /// </summary>
        private bool browserFirstNavigation;
        /// <summary>
        /// Set when a scroll is requested before navigation has completed; NavigationCompleted runs
        /// the scroll and clears it, but only when that navigation succeeded.
        /// </summary>
        private bool scrollToPixelOffsetOnLoad;
        /// <summary>
        /// Last requested zoom as a percentage; 0 means none has been set, which GetZoomPercentage
        /// reports as 100.
        /// </summary>
        private int zoomLevelOnLoading;

        public EdgeWebBrowserControl(string userDataFolder)
        {
            this.InitializeComponent();

            // Creation properties are assigned before EnsureCoreWebView2Async starts creating the
            // web view, so the user data folder is in place when creation begins.
            Browser.CreationProperties = new CoreWebView2CreationProperties() { UserDataFolder = userDataFolder };

            Browser.NavigationCompleted += Browser_NavigationCompleted;
            Browser.CoreWebView2InitializationCompleted += CoreWebView2InitializationCompleted;
            // Not awaited; completion is reported through CoreWebView2InitializationCompleted.
            Browser.EnsureCoreWebView2Async();
        }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public IWpfUiThreadService WpfUiThreadService { get; set; }

        public override BrowserControlType Type => BrowserControlType.Edge;

        public override string Address
        {
            get => Browser.Source.AbsoluteUri;
            // Setting the source starts navigation; a string that is not an absolute URI makes the
            // Uri constructor throw.
            set => Browser.Source = new Uri(value);
        }

        /// <summary>
        /// Reloads only after a navigation has completed. The flag is cleared first, so scroll and
        /// zoom calls made during the reload are stored and applied by the next
        /// NavigationCompleted. Any failure is logged.
        /// </summary>
        protected override void RefreshBrowser()
        {
            if (browserFirstNavigation)
            {
                WpfUiThreadService.RunOnUiThread(() =>
                {
                    try
                    {
                        browserFirstNavigation = false;
                        Browser.Stop();
                        Browser.Reload();
                    }
                    catch (Exception ex)
                    {
                        NativeDiagnostics.Exception(ex);
                    }
                });
            }
        }

        public override void SetVerticalPixelOffset(int verticalPixelOffset)
        {
            if (VerticalPixelOffset == verticalPixelOffset)
            {
                return;
            }
            VerticalPixelOffset = verticalPixelOffset;
            ScrollToPixelOffset();
        }

        /// <summary>
        /// Before any navigation it reports the stored percentage, e.g. 150 becomes 1.5 and then
        /// 150, or 100 when none is stored. Afterwards it reads the live ZoomFactor, so 1.25 gives
        /// 125.
        /// </summary>
        public override int GetZoomPercentage()
        {
            var zoomLevel = zoomLevelOnLoading > 0 ? zoomLevelOnLoading / 100.0 : 1.0;
            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (!browserFirstNavigation)
                {
                    return;
                }

                zoomLevel = Browser.ZoomFactor;
            });

            return (int)Math.Round(zoomLevel * 100);
        }

        public override void SetZoomPercentage(int zoomPercentage)
        {
            // Ignores requests equal to the current percentage or outside 1 to 500, so 0 and 600
            // are both dropped.
            if (GetZoomPercentage() == zoomPercentage || zoomPercentage < 1 || zoomPercentage > 500)
            {
                return;
            }
            SetZoomLevel(zoomPercentage);
        }

        public override void SetHorizontalPixelOffset(int horizontalPixelOffset)
        {
            if (HorizontalPixelOffset == horizontalPixelOffset)
            {
                return;
            }
            HorizontalPixelOffset = horizontalPixelOffset;
            ScrollToPixelOffset();
        }

        /// <summary>
        /// Detaches the view from its grid and unhooks its events before disposing it.
        /// ProcessFailed is hooked only once the core view exists, hence the null check. Errors are
        /// logged rather than thrown, so base.Dispose still stops the refresh timer.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                ParentGrid.Children.Remove(Browser);

                Browser.NavigationCompleted -= Browser_NavigationCompleted;
                Browser.CoreWebView2InitializationCompleted -= CoreWebView2InitializationCompleted;
                if (Browser.CoreWebView2 != null)
                {
                    Browser.CoreWebView2.ProcessFailed -= OnProcessFailed;
                }

                Browser.Dispose();
            }
            catch (Exception e)
            {
                NativeDiagnostics.Log($"Error disposing browser control {e.Message}");
            }

            base.Dispose();
        }

        /// <summary>
        /// When initialisation failed or the control is gone, nothing is configured and the default
        /// settings stay.
        /// </summary>
        private void CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (!e.IsSuccess || Browser == null)
            {
                return;
            }

            try
            {
                Browser.CoreWebView2.ProcessFailed += OnProcessFailed;

                // Turns off dev tools, host objects and web messages for pages in this view.
                Browser.CoreWebView2.Settings.AreDevToolsEnabled = false;
                Browser.CoreWebView2.Settings.AreHostObjectsAllowed = false;
                Browser.CoreWebView2.Settings.IsWebMessageEnabled = false;
            }
            catch (Exception ex)
            {
                NativeDiagnostics.Exception(ex);
            }
        }

        /// <summary>
        /// Static because it only logs the failure kind, reason and exit code.
        /// </summary>
        private static void OnProcessFailed(object sender, CoreWebView2ProcessFailedEventArgs e)
        {
            NativeDiagnostics.Log($"WebView2 has become unresponsive or exited unexpectedly.\nKind: {e.ProcessFailedKind}, Reason: {e.Reason}, Exit Code: {e.ExitCode}");
        }

        /// <summary>
        /// After a completed navigation it runs the scroll script, e.g. offsets 0 and 300 give
        /// window.scrollTo(0, 300); before that it only records the request for
        /// NavigationCompleted. The script task is not awaited, hence the suppressed warning.
        /// </summary>
        private void ScrollToPixelOffset()
        {
            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (browserFirstNavigation)
                {
                    try
                    {
                        // NOTE: Explicitly scroll to the X and Y of the page
#pragma warning disable 4014
                        Browser.ExecuteScriptAsync($"(function() {{ window.scrollTo({HorizontalPixelOffset}, {VerticalPixelOffset}) }})();");
#pragma warning restore 4014
                    }
                    catch (Exception ex)
                    {
                        NativeDiagnostics.Exception(ex);
                    }
                }
                else
                {
                    scrollToPixelOffsetOnLoad = true;
                }
            });
        }

        /// <summary>
        /// Stores the percentage first so a later navigation can apply it again. It applies the
        /// zoom at once only after a navigation, e.g. 200 becomes a factor of 2.0.
        /// </summary>
        private void SetZoomLevel(int zoomPercentage)
        {
            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                zoomLevelOnLoading = zoomPercentage;
                if (browserFirstNavigation)
                {
                    try
                    {
                        // NOTE: Set the zoom level on the web view control
                        Browser.ZoomFactor = zoomPercentage / 100.0;
                    }
                    catch (Exception ex)
                    {
                        NativeDiagnostics.Exception(ex);
                    }
                }
            });
        }

        /// <summary>
        /// Only the first completion after construction or a refresh does anything. It marks
        /// navigation as done and, on success, replays a pending scroll and any stored zoom. On
        /// failure the flag is still set and the pending scroll stays recorded.
        /// </summary>
        private void Browser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // REMARK: In testing, we found that if this is executed too early, then the vertical pixel offset will be off by a few pixels, despite the page appearing loaded.
            // REMARK: In testing, we found that by waiting for NavigationCompleted, that the side effects was that the total size of a page would somehow become locked in.
            if (!browserFirstNavigation)
            {
                // OK: First navigation
                browserFirstNavigation = true;
                if (e.IsSuccess)
                {
                    if (scrollToPixelOffsetOnLoad)
                    {
                        ScrollToPixelOffset();
                        scrollToPixelOffsetOnLoad = false;
                    }
                    if (zoomLevelOnLoading > 0)
                    {
                        // Applies the stored zoom even when it matches the current one, since
                        // SetZoomLevel has no equality check.
                        SetZoomLevel(zoomLevelOnLoading);
                    }
                }}
            }

    }
}
