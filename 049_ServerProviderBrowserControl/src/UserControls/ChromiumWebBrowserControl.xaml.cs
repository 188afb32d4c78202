using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using CefSharp;
using Core.Infrastructure.Internals;
using Core.Utility;
using Diagnostics.Logging;
using Server.Domain.Enums;
using Server.Provider.Utility.Interfaces;

namespace Server.Provider.BrowserControl.UserControls
{
    public partial class ChromiumWebBrowserControl : NordeviaBrowserControl
    {
        private string customHtml;
        private readonly OneShotTaskRunner oneShotTaskRunner = new OneShotTaskRunner();
        private string htmlWebAddress;
        private bool usingCustomHtml;
        private bool scrollToPixelOffsetOnLoad;
        private int zoomLevelOnLoading;
        private bool isDisposed;
        private readonly object synchronisationObject = new object();
        private readonly FrameworkElement cleanupElement = new FrameworkElement();

        public ChromiumWebBrowserControl()
        {
            this.InitializeComponent();

            zoomLevelOnLoading = 100;
            Browser.LoadError += Browser_LoadError;
            Browser.FrameLoadEnd += Browser_FrameLoadEnd;
            //NOTE: This was added to work around an issue where WebBrowser controls would not resize when the window the control was reparented to changed size
            //NOTE: https://bitbucket.org/cefsharp/cefsharp/issues/2895/chrome-stops-scaling-after-being-resized
            Browser.SizeChanged += BrowserOnSizeChanged;

            Browser.CleanupElement = cleanupElement;
        }

        #region Properties

        public override BrowserControlType Type => BrowserControlType.Chromium;

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public IWpfUiThreadService WpfUiThreadService { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public IWindowJiggleService WindowJiggleService { get; set; }

        public override string Address
        {
            get => Browser.Address;
            set => Browser.Address = value;
        }

        #endregion

        private void ApplyCefResizeFix()
        {
            WpfUiThreadService.RunOnUiThreadBlockingAsync(async () =>
            {
                try
                {
                    if (Browser == null || !Browser.IsBrowserInitialized || Browser.IsLoading || Browser.IsDisposed)
                    {
                        //No point resizing any browser that isn't initialized
                        return;
                    }

                    //NOTE: this is a "fake" zoom to trigger chromium to recalculate its layout - it doesn't end up actually changing the scalefactor of the page as we remove it instantly
                    Browser.ZoomLevel += 0.001;
                    await System.Threading.Tasks.Task.Delay(50);

                    if (Browser == null || !Browser.IsBrowserInitialized || Browser.IsLoading || Browser.IsDisposed)
                    {
                        return;
                    }
                    Browser.ZoomLevel -= 0.001;
                }
                catch (System.SystemException)
                {
                    //NOTE: there was reports of a crash caused by ZoomLevel being incorrectly set - so catch any such errors
                }
            });
        }

        private void BrowserOnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            oneShotTaskRunner.Execute(ApplyCefResizeFix, 5);
            oneShotTaskRunner.Execute(ApplyCefResizeFix, 500);
            oneShotTaskRunner.Execute(ApplyCefResizeFix, 1500);
        }

        private void Browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs frameLoadEndEventArgs)
        {
            // Check if its the main frame ex. not an iframe
            if (frameLoadEndEventArgs.Frame.IsMain)
            {
                SetZoomLevel(zoomLevelOnLoading);
                if (VerticalPixelOffset > 0 || HorizontalPixelOffset > 0)
                {
                    ScrollToPixelOffset();
                }
            }
        }

        public void SetCustomHtml(string html, string webAddress)
        {
            if (html.IsNullOrEmpty())
            {
                return;
            }

            usingCustomHtml = true;
            customHtml = html;
            htmlWebAddress = webAddress;

            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (Browser.IsLoaded)
                {
                    LoadBrowserHtml();
                }
                else
                {
                    Browser.Loaded += Browser_Loaded;
                }
            });
        }

        #region Control Methods

        protected override void RefreshBrowser()
        {
            Browser.Reload();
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

        public override int GetZoomPercentage()
        {
            var zoomLevel = 0d;
            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (!Browser.IsLoaded || !Browser.IsBrowserInitialized)
                {
                    return;
                }

                var host = Browser.GetBrowserHost();
                zoomLevel = host.GetZoomLevelAsync().GetAwaiter().GetResult();
            });

            return (int)Math.Round(Math.Pow(1.2, zoomLevel) * 100);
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

        public override void SetZoomPercentage(int zoomPercentage)
        {
            if ((GetZoomPercentage() == zoomPercentage && zoomLevelOnLoading == zoomPercentage) || zoomPercentage < 1 || zoomPercentage > 500)
            {
                return;
            }
            SetZoomLevel(zoomPercentage);
        }

        private void SetZoomLevel(int zoomPercentage)
        {
            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                zoomLevelOnLoading = zoomPercentage;
                if (Browser.IsLoaded)
                {
                    try
                    {
                        // NOTE: Set the zoom level on the browser
                        Browser.ZoomLevel = GetZoomPercentageAsZoomLevel(zoomPercentage);
                    }
                    catch (Exception ex)
                    {
                        NativeDiagnostics.Exception(ex);
                    }
                }
            });
        }

        private void ScrollToPixelOffset()
        {
            WpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                if (Browser.IsLoaded)
                {
                    try
                    {
                        // NOTE: Explicitly scroll to the X and Y of the page
                        Browser.ExecuteScriptAsyncWhenPageLoaded($"(function() {{ window.scrollTo({HorizontalPixelOffset}, {VerticalPixelOffset}) }})();", true);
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

        #endregion

        private void Browser_Loaded(object sender, RoutedEventArgs e)
        {
            //In case the scroll call happened before we had actually loaded the browser we need to check if that happened
            if (scrollToPixelOffsetOnLoad)
            {
                ScrollToPixelOffset();
                scrollToPixelOffsetOnLoad = false;
            }
            
            if (usingCustomHtml)
            {
                //NOTE: This could be called after the browser is full rendered if something nasty has happened on the state of the browser, in which case RunOnUIThread should run the task anyway 
                var browserInitialiseCallbackCount = 5;

                Browser.Loaded -= Browser_Loaded;

                if (Browser.IsBrowserInitialized)
                {
                    LoadBrowserHtml();
                    return;
                }

                void BrowserCallback()
                {
                    WpfUiThreadService.RunOnUiThread(() =>
                    {
                        if (Browser.IsBrowserInitialized)
                        {
                            LoadBrowserHtml();
                        }
                        else
                        {
                            if (browserInitialiseCallbackCount <= 0)
                            {
                                return;
                            }
                            browserInitialiseCallbackCount--;
                            oneShotTaskRunner.Execute(BrowserCallback, 500);
                        }
                    });
                }
                oneShotTaskRunner.Execute(BrowserCallback, 1000);
            }
        }

        private void Browser_LoadError(object sender, LoadErrorEventArgs e)
        {
            if (!e.Frame.IsMain)
            {
                return;
            }

            switch (e.ErrorCode)
            {
                case CefErrorCode.Aborted:
                    // Aborted return before doing anything - this is used when "redirecting" and erroring out on ourselves
                    return;
                case CefErrorCode.UnknownUrlScheme:
                    return;
                default:
                    DisplayBrowserLoadError(e);
                    break;
            }
        }

        private void DisplayBrowserLoadError(LoadErrorEventArgs e)
        {
            var browserInitialiseCallbackCount = 5;

            WpfUiThreadService.RunOnUiThread(BrowserCallback);

            void LoadErrorHtml()
            {
                var headHTML = string.Format(Properties.Resources.ErrorHTMLStringHead, "An error has occured loading the page", e.FailedUrl, e.ErrorText);
                var backHTML = string.Format(Properties.Resources.ErrorHTMLStringBack, "Back");
                var footHTML = Properties.Resources.ErrorHTMLStringFoot;
                var errorHtml = $"{headHTML}{(Browser.CanGoBack ? backHTML : string.Empty)}{footHTML}";
                Browser.LoadHtml(errorHtml, e.FailedUrl);
            }

            void BrowserCallback()
            {
                if (Browser?.IsDisposed ?? true)
                {
                    return;
                }

                if (Browser?.IsBrowserInitialized ?? false)
                {
                    LoadErrorHtml();
                }
                else
                {
                    oneShotTaskRunner.Execute(RuntimeWrappedCallback, 1000);
                }
            }

            void RuntimeWrappedCallback()
            {
                WpfUiThreadService.RunOnUiThread(() =>
                {
                    if (Browser?.IsDisposed ?? true)
                    {
                        return;
                    }
                    if (Browser?.IsBrowserInitialized ?? false)
                    {
                        LoadErrorHtml();
                    }
                    else
                    {
                        if (browserInitialiseCallbackCount <= 0)
                        {
                            return;
                        }
                        browserInitialiseCallbackCount--;
                        oneShotTaskRunner.Execute(RuntimeWrappedCallback, 500);
                    }
                });
            }
        }

        private void LoadBrowserHtml()
        {
            for (var numberOfTries = 0; numberOfTries < 10; numberOfTries++)
            {
                try
                {
                    Browser.LoadHtml(customHtml, htmlWebAddress);
                }
                catch (Exception)
                {
                    Thread.Sleep(100);
                    continue;
                }
                break;
            }
            DelayedPokeWindow();
        }

        /// <summary>
        /// We need to delay the jiggle as the CEF control isn't guaranteed to be rendered straight away
        /// </summary>
        private void DelayedPokeWindow()
        {
            PerformDelayedUIThreadAction(() => WindowJiggleService.PerformJiggle(this), 2000);
        }

        private void PerformDelayedUIThreadAction(Action action, int delayMs)
        {
            oneShotTaskRunner.Execute(() => WpfUiThreadService.RunOnUiThreadBlocking(action.Invoke), delayMs);
        }

        private double GetZoomPercentageAsZoomLevel(int zoomPercentage)
        {
            return Math.Log(zoomPercentage / 100.0, 1.2);
        }

        public override void Dispose()
        {
            lock (synchronisationObject)
            {
                if (isDisposed)
                {
                    return;
                }

                //Try and force the zoom level to 0 before disposing - to avoid CefSharp issues with trying to resize a disposed object
                Browser.ZoomLevel = 0;
                oneShotTaskRunner.CancelAllTasks();
                Browser.FrameLoadEnd -= Browser_FrameLoadEnd;
                Browser.Loaded -= Browser_Loaded;
                Browser.SizeChanged -= BrowserOnSizeChanged;
                Browser.LoadError -= Browser_LoadError;

                //NOTE: Hopefully this means that if the limbo region thread doesn't exist any more when we get to NordeviaHost disposing and trying to dispose this object
                //NOTE: We should be OK as CefSharp already got there first - providing we use the framework cleanup element and call dispose first.
                if (!Browser.IsDisposed)
                {
                    Browser.Dispose();
                }

                isDisposed = true;
                base.Dispose();
            }
        }
    }
}
