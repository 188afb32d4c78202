/*
 * Loads a wall's configuration from the database, holds the current copy and announces each
 * change. InitialiseAsync must run first. It stores the wall id and creates the desktop server
 * client and the SignalR hub service, each only once. It then does the first load, where failures
 * stop application start-up. Later reload requests from the hub go through the same load path.
 * Their failures are rethrown on the UI thread instead. The two update methods send frame and
 * default-layout settings to the desktop server for the stored wall id.
 */
using System;
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Core.Exceptions;
using Server.Core.Factories;
using Server.Core.Interface.Models;
using Server.Core.Interface.Services;
using Server.Data.Interface.Services;
using Server.Domain.Models;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.ServiceReference;
using Server.ServiceReference.Models;
using Server.ServiceReference.Services;
using Server.ServiceReference.WebAPI.DesktopServer;

namespace Server.Core.Services
{
    internal sealed class WallConfigService : IWallConfigService
    {
        private readonly IDesktopServerClientFactory serverClientFactory;
        private readonly IDisplayWindowRepository displayWindowRepository;
        private readonly IInternalSignalRHubServiceFactory internalSignalRHubServiceFactory;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;
        private readonly IWallConfigDataService wallConfigDataService;
        private readonly IWpfUiThreadService wpfUiThreadService;
        /// <summary>
        /// Assigned only in InitialiseAsync. The update methods use it without checking, so they
        /// need initialisation to have happened.
        /// </summary>
        private IDesktopServerClient serverClient;
        private IInternalSignalRHubService internalSignalRHubService;
        private Guid wallId;

        public WallConfigService(IDesktopServerClientFactory serverClientFactory, IDisplayWindowRepository displayWindowRepository,
                                 IInternalSignalRHubServiceFactory internalSignalRHubServiceFactory, IMessageBoxWrapper messageBoxWrapper,
                                 ITranslate translate, IWallConfigDataService wallConfigDataService, IWpfUiThreadService wpfUiThreadService)
        {
            this.serverClientFactory = serverClientFactory;
            this.displayWindowRepository = displayWindowRepository;
            this.internalSignalRHubServiceFactory = internalSignalRHubServiceFactory;
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
            this.wallConfigDataService = wallConfigDataService;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        #region IWallConfigService implementation

        public event EventHandler<WallConfigChangedEventArgs> WallConfigChanged;

        public IWallConfig WallConfig { get; private set; }

        public async Task InitialiseAsync(Guid wallId)
        {
            ValueGuard.ThrowIfNull(wallId, nameof(wallId));

            this.wallId = wallId;
            // The null checks make repeat calls reuse the existing client and hub. This also means
            // the reload handler is subscribed only once.
            if (serverClient == null)
            {
                serverClient = serverClientFactory.Create();
            }

            if (internalSignalRHubService == null)
            {
                internalSignalRHubService = internalSignalRHubServiceFactory.Create();
                // Hub-triggered reloads pass initialising false, so their errors go to the UI
                // thread rather than back to the hub. The hub decides whether a topology change is
                // forced.
                internalSignalRHubService.ReloadConfigReceived += async (s, e) => { await OnConfigReloadRequired(false, e.ForceTopologyChange); };
            }

            try
            {
                await OnConfigReloadRequired(true, false);
            }
            catch (WallConfigNotFoundException e)
            {
                var message = translate.Element("Server", "0006", "No wall config exists in database for Wall ID {0}", wallId);
                var caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                messageBoxWrapper.Show(message,
                                       caption,
                                       System.Windows.MessageBoxButton.OK,
                                       System.Windows.MessageBoxImage.Hand);

                throw new AbortApplicationStartupException($@"No wall config exists in database for Wall ID {wallId}", e);
            }
            catch (WallConfigLoadException e)
            {
                var message = translate.Element("Server", "0010", "An unexpected error occurred while reading the config for Wall ID {0}", wallId);
                var caption = translate.Element("Server", "0001", "WallControl 10 Server Error");
                messageBoxWrapper.Show(message,
                                       caption,
                                       System.Windows.MessageBoxButton.OK,
                                       System.Windows.MessageBoxImage.Hand);

                throw new AbortApplicationStartupException($@"An unexpected error occurred while reading the config for Wall ID {wallId}", e);
            }

            // WallConfig is set by this point, because any failed load above has already thrown.
            if (WallConfig.FrameModel.FramesEnabled)
            {
                displayWindowRepository.TurnFrameOnOrUpdate(WallConfig.FrameModel);
            }
        }

        public async Task UpdateWallFrameModelAsync(WallFrameModel wallFrame)
        {
            ValueGuard.ThrowIfNull(wallFrame, nameof(wallFrame));

            // Maps the domain frame model onto the request DTO, copying the colour channel by
            // channel. The local WallConfig is not changed here.
            await serverClient.UpdateWallFrames(wallId,
                                                new UpdateWallFrameRequest
                                                {
                                                    Thickness = wallFrame.Thickness,
                                                    WallFrameColour = new ColourDto
                                                    {
                                                        R = wallFrame.WallFrameColour.R,
                                                        G = wallFrame.WallFrameColour.G,
                                                        B = wallFrame.WallFrameColour.B
                                                    },
                                                    FramesEnabled = wallFrame.FramesEnabled
                                                });
        }

        public async Task UpdateWallDefaultLayoutAsync(LayoutDefaultModel defaultLayoutSettings)
        {
            ValueGuard.ThrowIfNull(defaultLayoutSettings, nameof(defaultLayoutSettings));

            // Sends the default-layout settings for the wall stored at initialisation, with no
            // local change.
            await serverClient.UpdateDefaultLayout(wallId,
                                                    new UpdateWallDefaultLayoutRequest
                                                    {
                                                        OpenLayoutOnStartup = defaultLayoutSettings.OpenLayoutOnStartup,
                                                        LastLayoutId = defaultLayoutSettings.LastLayoutId,
                                                        SpecifiedLayoutId = defaultLayoutSettings.SpecifiedLayoutId
                                                    });
        }

        #endregion

        private async Task LoadConfigFromDatabaseAsync()
        {
            NativeDiagnostics.Log($"Fetching WallConfig for WallId: {wallId}");
            IWallConfig wallConfig;
            try
            {
                wallConfig = await wallConfigDataService.GetWallConfigAsync(wallId);
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e, nameof(LoadConfigFromDatabaseAsync));
                throw new WallConfigLoadException($@"Unable to load wall config, an error occured while connecting to the database - {e.Message}", e);
            }

            // This null check is outside the try block, so the not-found exception is not wrapped
            // as a load exception. On either failure the previous WallConfig is left as it was.
            WallConfig = wallConfig ?? throw new WallConfigNotFoundException($@"Unable to load wall config, no config for Wall ID {wallId} was found in the database");
        }

        private async Task OnConfigReloadRequired(bool initialising, bool forceTopologyChange)
        {
            try
            {
                await LoadConfigFromDatabaseAsync();
                // Raised only after WallConfig has been replaced, so handlers can read either the
                // event args or the property. The initialising flag lets handlers tell the first
                // load apart from later reloads.
                WallConfigChanged?.Invoke(this, new WallConfigChangedEventArgs(WallConfig, forceTopologyChange, initialising));
            }
            catch (Exception e)
            {
                NativeDiagnostics.Log(@"An unexpected error occured while reloading the wall config");
                // During start-up the caller's catch blocks handle the error. After start-up there
                // is no awaiting caller, because hub handlers are async lambdas, so the exception
                // is passed to the UI-thread service.
                if (initialising)
                {
                    throw;
                }

                wpfUiThreadService.ThrowOnUiThread(e);
            }
        }
    }
}
