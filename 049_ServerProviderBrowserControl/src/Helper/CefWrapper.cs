/*
 * Runs CefSharp's global initialise and shutdown on the WPF UI thread through the injected
 * service, so callers on other threads can use this interface.
 */
using CefSharp;
using CefSharp.Wpf;
using Core.Infrastructure.Internals;

namespace Server.Provider.BrowserControl.Helper
{
    public class CefWrapper : ICefWrapper
    {
        private readonly IWpfUiThreadService wpfUiThreadService;

        public CefWrapper(IWpfUiThreadService wpfUiThreadService)
        {
            this.wpfUiThreadService = wpfUiThreadService;
        }

        public void CefInitialize(CefSettings settings)
        {
            // The dependency check is skipped, and no custom app handler is passed.
            this.wpfUiThreadService.RunOnUiThread(() => { Cef.Initialize(settings, performDependencyCheck: false, cefApp: null); });
        }

        public void CefShutDown()
        {
            wpfUiThreadService.RunOnUiThread(Cef.Shutdown);
        }
    }
}
