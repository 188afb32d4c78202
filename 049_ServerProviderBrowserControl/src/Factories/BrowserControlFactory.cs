/*
 * Builds a browser control for the requested type. Chromium and PDF requests get a Chromium
 * control wired with the UI-thread and window jiggle services. Edge requests get an Edge control
 * whose cache folder sits under the server's wall storage directory. Any other value falls back to
 * the legacy control. The injected services are held once and shared by every control this factory
 * creates.
 */
using System.IO;
using Core.Infrastructure.Internals;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Provider.BrowserControl.Interfaces;
using Server.Provider.BrowserControl.UserControls;
using Server.Provider.Utility.Interfaces;

namespace Server.Provider.BrowserControl.Factories
{
    public class BrowserControlFactory : IBrowserControlFactory
    {
        private const string EdgeBrowserCache = "EdgeBrowserCache";

        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IWindowJiggleService windowJiggleService;
        private readonly IServerIdentityService serverIdentityService;

        public BrowserControlFactory(IWpfUiThreadService wpfUiThreadService, IWindowJiggleService windowJiggleService, IServerIdentityService serverIdentityService)
        {
            this.wpfUiThreadService = wpfUiThreadService;
            this.windowJiggleService = windowJiggleService;
            this.serverIdentityService = serverIdentityService;
        }

        public INordeviaBrowserControl Create(BrowserControlType browserControlType)
        {
            // A PDF file is shown by the Chromium control's own PDF viewer
            if (browserControlType == BrowserControlType.Chromium || browserControlType == BrowserControlType.PDF)
            {
                return new ChromiumWebBrowserControl
                {
                    WpfUiThreadService = wpfUiThreadService,
                    WindowJiggleService = windowJiggleService
                };
            }

            if(browserControlType == BrowserControlType.Edge)
            {
                // The storage directory is read from the server identity on each call, so the
                // cache path follows whatever identity is current when the control is made.
                return new EdgeWebBrowserControl(Path.Combine(serverIdentityService.ServerIdentity.WallStorageDirectory, EdgeBrowserCache)) { WpfUiThreadService = wpfUiThreadService };
            }

            // Legacy and any other unmatched enum value land here, and this control receives none
            // of the injected services.
            return new LegacyWebBrowserControl();
        }
    }
}
