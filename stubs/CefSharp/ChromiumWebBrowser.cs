// Stand-in for the CefSharp.Wpf package (not served here): the WPF browser element and its settings. There
// is no Chromium engine behind it: the element keeps the address, page and zoom it is given, never reports
// itself initialised, and renders nothing.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class CefSettings : CefSettingsBase
    {
    }

    public class ChromiumWebBrowser : Control, IDisposable
    {
        private readonly BrowserHost browserHost;

        public ChromiumWebBrowser()
        {
            this.browserHost = new BrowserHost(this);
        }

        public event EventHandler<LoadErrorEventArgs> LoadError;

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address { get; set; }

        public string Html { get; private set; }

        public double ZoomLevel { get; set; }

        public bool IsBrowserInitialized => false;

        public bool IsLoading => false;

        public bool IsDisposed { get; private set; }

        public bool CanGoBack => false;

        public FrameworkElement CleanupElement { get; set; }

        public IBrowserHost GetBrowserHost()
        {
            return this.browserHost;
        }

        public void Reload()
        {
        }

        public bool LoadHtml(string html, string url)
        {
            this.Html = html;
            this.Address = url;
            return true;
        }

        public void ExecuteScriptAsyncWhenPageLoaded(string script, bool oneTime = true)
        {
        }

        public void Dispose()
        {
            this.IsDisposed = true;
            this.LoadError = null;
            this.FrameLoadEnd = null;
        }

        private sealed class BrowserHost : IBrowserHost
        {
            private readonly ChromiumWebBrowser browser;

            public BrowserHost(ChromiumWebBrowser browser)
            {
                this.browser = browser;
            }

            public Task<double> GetZoomLevelAsync()
            {
                return Task.FromResult(this.browser.ZoomLevel);
            }
        }
    }
}
