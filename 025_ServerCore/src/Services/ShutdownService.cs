using Core.Infrastructure.Internals;
using Diagnostics.Logging;
using NativeAPIs.BannersEasy.Factories;
using NativeAPIs.SQXEasy.Interfaces;
using Server.Core.Interface.Services;
using Server.Service.WallController.Asset;
using Server.Service.WallController.Operations.Applications;
using Server.Service.WallController.Operations.Banners;
using Server.Service.WallController.Operations.OSD;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI;
using Shared.Native.Services.Interfaces;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Server.Core.Services
{
    class ShutdownService : IShutdownService
    {
        private readonly IShutdownActionExecutor shutdownActionExecutor;
        private readonly ISingleInstanceMutexService singleInstanceMutexService;
        private readonly ICloseWindowOperation closeWindowOperation;
        private readonly IApplicationOperations applicationOperations;
        private readonly IWebApiControlService webApiControlService;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IOsdVariableUpdateService osdVariableUpdateService;
        private readonly IBannersFactory bannersFactory;
        private readonly IBannerRegionRepository bannerRegionRepository;
        private readonly IBannerRssUpdateService bannerRssUpdateService;
        private readonly IBannerDisposalService bannerDisposalService;
        private readonly ISqxRenderer sqxRenderer;
        private readonly ISqxCapabilitiesService sqxCapabilitiesService;

        private bool shutdownInProgress;

        public ShutdownService(
            IShutdownActionExecutor shutdownActionExecutor,
            ISingleInstanceMutexService singleInstanceMutexService,
            ICloseWindowOperation closeWindowOperation, 
            IApplicationOperations applicationOperations, 
            IWebApiControlService webApiControlService, 
            IWpfUiThreadService wpfUiThreadService,
            IOsdVariableUpdateService osdVariableUpdateService,
            IBannersFactory bannersFactory,
            IBannerRegionRepository bannerRegionRepository,
            IBannerRssUpdateService bannerRssUpdateService,
            IBannerDisposalService bannerDisposalService,
            ISqxRenderer sqxRenderer,
            ISqxCapabilitiesService sqxCapabilitiesService)
        {
            this.shutdownActionExecutor = shutdownActionExecutor;
            this.singleInstanceMutexService = singleInstanceMutexService;
            this.closeWindowOperation = closeWindowOperation;
            this.applicationOperations = applicationOperations;
            this.webApiControlService = webApiControlService;
            this.wpfUiThreadService = wpfUiThreadService;
            this.osdVariableUpdateService = osdVariableUpdateService;
            this.bannersFactory = bannersFactory;
            this.bannerRegionRepository = bannerRegionRepository;
            this.bannerRssUpdateService = bannerRssUpdateService;
            this.bannerDisposalService = bannerDisposalService;
            this.sqxRenderer = sqxRenderer;
            this.sqxCapabilitiesService = sqxCapabilitiesService;
        }

        public async Task PerformShutdownAsync()
        {
            if (this.shutdownInProgress)
            {
                return;
            }

            NativeDiagnostics.TraceEnter();

            this.shutdownInProgress = true;

            // This leads to its own set of cleanup actions so perform the shutdown first
            if (this.osdVariableUpdateService.IsEnabled)
            {
                await this.osdVariableUpdateService.ShutdownAsync();
            }

            await this.CloseAllWindowsAsync();

            // This needs to happen after all the Sources internal cleanup so needs to be here
            this.shutdownActionExecutor.ExecuteShutdownActions();

            // This must come after closing the windows above since that requires close handling in the Web API code
            await this.webApiControlService.StopAsync();

            // Needs to be done after window server tear down and Web API tear down as it's used by controllers which can be closed by those systems.
            await this.ShutdownBannersAsync();

            this.wpfUiThreadService.RunOnUiThread(() =>
            {
                // We aren't really shutting down yet, but we've done everything we need before shutting down that creates a conflict so drop the mutex
                this.singleInstanceMutexService.ReleaseMutex();

                // We still have to call application shutdown as the operating system might have sent us a shutdown signal
                // This also hard cleans up any SQX windows that are left behind after quitting
                Application.Current?.Shutdown();
            });

            this.sqxRenderer.Dispose();

            this.sqxCapabilitiesService.Dispose();
        }

        private async Task ShutdownBannersAsync()
        {
            // Need to stop the banner update timer before we remove all Banners
            await this.bannerRssUpdateService.ShutdownAsync();
            await this.DisposeAllBannersAsync();

            this.bannersFactory.Dispose();
        }

        public async Task DisposeAllBannersAsync()
        {
            if (this.bannerRegionRepository?.BannerRegions?.Any() == true)
            {
                foreach (var banner in this.bannerRegionRepository.BannerRegions)
                {
                    await this.bannerDisposalService.DisposeBannerAsync(banner);
                    banner.BannerInstance = null;
                }
            }
        }

        /// <summary>
        /// Closes all operating System Windows known to server, and also all Native Windows known to server
        /// </summary>
        /// <returns></returns>
        private async Task CloseAllWindowsAsync()
        {
            await this.closeWindowOperation.CloseAllWindowsAsync(suppressLastOpenLayoutChange: true);

            if (this.applicationOperations.IsApplicationProviderSupported)
            {
                await this.applicationOperations.CloseAllApplicationsAsync();
            }
        }
    }
}
