/*
 * Wraps a wall server's HTTP Web API and its SignalR hub behind IServiceProxy. ConnectAsync must
 * run first. It builds the generated web API client for the given host and port, checks the
 * server's OEM name against local branding, starts the hub, waits for a hub connection id and
 * stamps that id on every later request. Almost every public method passes a lambda to one of two
 * private ExecuteWebAPIServiceOperationAsync helpers. These turn any failure into a disconnect
 * plus a ServiceError event rather than an exception, and callers fall back to empty lists or
 * null. The connected flag, the shared HttpClient and the web API client are the state these paths
 * share; a timer-driven keep-alive, once set up, probes the server through the same client and
 * disconnects when it stops answering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Core.Utility;
using Diagnostics.Logging;
using Client.Core.Interface.Enums;
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Domain.Models;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.Models;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.WallServer;
using System.Threading;
using Microsoft.AspNetCore.SignalR.Client;
using Client.Core.Interface;
using Server.WebAPI.Interface.Models;
using Core.Utility.Interfaces;
using System.Net.Http;
using Client.Domain.Asset;
using Newtonsoft.Json;
using Server.WebAPI.Interface.Models.SourceProperties;
using Client.Domain.Enums;
using System.Diagnostics;
using AutoMapper;
using GalaSoft.MvvmLight.Messaging;
using Shared.Branding.Infrastructure;
using Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;
using Timer = System.Timers.Timer;
using Color = System.Windows.Media.Color;
using SourceDefinitionDto = Client.ServiceReference.WebAPI.WallServer.SourceDefinitionDto;
using DesktopCaptureDto = Client.ServiceReference.WebAPI.WallServer.DesktopCaptureDto;
using LocalLayoutDto = Client.ServiceReference.WebAPI.WallServer.LocalLayoutDto;
using ProviderDto = Client.ServiceReference.WebAPI.WallServer.ProviderDto;
using SourceScheduleDto = Client.ServiceReference.WebAPI.WallServer.SourceScheduleDto;

namespace Client.ServiceReference
{
    /// <summary>
    /// Each ConnectAsync replaces the web API client, so an instance talks to the server given by
    /// its most recent connect.
    /// </summary>
    public class ServiceProxy : IServiceProxy
    {
        /// <summary>
        /// Supplies the client's OEM name, which ValidateServerOEM compares with the name the
        /// server reports.
        /// </summary>
        private readonly IBrandingBootstrapper brandingBootstrapper;
        /// <summary>
        /// Read for KeepAliveTimerPeriod on every connect.
        /// </summary>
        private readonly IConfig config;
        /// <summary>
        /// Used only by CheckForActiveAlarmsAsync, to show a diagnostics alarm.
        /// </summary>
        private readonly ILocalNotificationService localNotificationService;
        /// <summary>
        /// Converts generated wall-server DTOs into client domain models; the Get methods call it
        /// only when the server returned a non-null result.
        /// </summary>
        private readonly IDtoTranslators dtoTranslators;
        /// <summary>
        /// One HttpClient serves the whole lifetime of the proxy; ConnectAsync rebuilds the web API
        /// client around it and rewrites its default headers, so header state carries across
        /// reconnects.
        /// </summary>
        private readonly HttpClient httpClient;

        /// <summary>
        /// Null until ConnectAsync runs; every service call and keep-alive probe uses whichever
        /// instance the latest connect created.
        /// </summary>
        private IWallServerWebAPIClient wallServerWebApiClient;
        private IConnectionInitialisationInformation connectionInfo;
        /// <summary>
        /// Lets one keep-alive tick run at a time; System.Timers.Timer can raise Elapsed again
        /// while an earlier async handler is still awaiting, so overlapping ticks queue here
        /// instead of probing concurrently.
        /// </summary>
        readonly SemaphoreSlim keepAliveSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Created by SetupKeepAlive and null until then, hence the null-conditional Stop calls.
        /// </summary>
        Timer keepAliveTimer;
        /// <summary>
        /// True only until the first tick after SetupKeepAlive, which then switches the timer from
        /// its initial 5000 ms to the configured period.
        /// </summary>
        bool initialTimerTick;
        /// <summary>
        /// Milliseconds, read from KeepAliveTimerPeriod with 1000 as the fallback passed to
        /// SafeGetSetting; used as the wait per keep-alive probe and, plus 100, as the timer
        /// interval.
        /// </summary>
        int keepAliveTimerPeriod;
        /// <summary>
        /// Set true only at the end of a successful ConnectAsync and false at the start of
        /// Disconnect; keep-alive ticks check it before probing.
        /// </summary>
        bool connected;

        public ServiceProxy(IBrandingBootstrapper brandingBootstrapper, IConfig config, ILocalNotificationService localNotificationService, IDtoTranslators dtoTranslators, IWallServerSignalRHubService wallServerSignalRHubService)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.config = config;
            this.localNotificationService = localNotificationService;
            this.dtoTranslators = dtoTranslators;

            // Subscribing in the constructor means a hub disconnect at any time, even before
            // ConnectAsync, runs SignalRHubServiceOnDisconnected.
            WallServerSignalRHubService = wallServerSignalRHubService;
            WallServerSignalRHubService.Disconnected += SignalRHubServiceOnDisconnected;

            // The handler gets a lambda rather than a value, so it can read the hub's current
            // ConnectionId on each request, even after a reconnect changes it.
            // UseDefaultCredentials sends the current Windows user's credentials. Requests give up
            // after 11 seconds, and the resulting TaskCanceledException is reported by
            // HandleException as a timeout.
            httpClient = new HttpClient(new SignalRConnectionIdHandler(() => wallServerSignalRHubService.ConnectionId, new HttpClientHandler { UseDefaultCredentials = true })) { Timeout = TimeSpan.FromSeconds(11) };

            // Added once here, so unlike the SignalR headers it is never removed or re-added on
            // reconnect.
            httpClient.DefaultRequestHeaders.Add("OfficialClientRequest", "true");
        }

        /// <summary>
        /// Passing true makes Disconnect skip calling back into the hub service that raised this
        /// event, while it still stops keep-alive and broadcasts ConnectionLostEvent; ServiceError
        /// subscribers then see ServerStalled.
        /// </summary>
        private void SignalRHubServiceOnDisconnected(object sender, EventArgs e)
        {
            Disconnect(true);
            ServiceError?.Invoke(this, new ServiceProxyErrorEventArgs(DisconnectionReason.ServerStalled, "Lost connection to Wall"));
        }

        /// <summary>
        /// Raised with a DisconnectionReason and a message after a failed call, a stalled
        /// keep-alive or a hub disconnect; on each of these paths Disconnect has already run or
        /// runs right after.
        /// </summary>
        public EventHandler<ServiceProxyErrorEventArgs> ServiceError { get; set; }
        public IWallServerSignalRHubService WallServerSignalRHubService { get; }

        /// <summary>
        /// Unlike the service methods, this throws to its caller: null input is rejected by
        /// ValueGuard, an OEM mismatch throws ServerOEMMismatchException, and a hub that never
        /// yields an id throws ServerConnectionFailedException.
        /// </summary>
        public async Task ConnectAsync(IConnectionInitialisationInformation connectionInitialisationInformation)
        {
            ValueGuard.ThrowIfNull(connectionInitialisationInformation, "connectionInitialisationInformation");

            connectionInfo = connectionInitialisationInformation;

            // Re-read on every connect, so a changed setting takes effect on the next connection.
            keepAliveTimerPeriod = config.SafeGetSetting("KeepAliveTimerPeriod", 1000); 

            // A new client on each connect, bound to the shared httpClient and therefore to its
            // headers and 11 s timeout; the address is plain http on the given host and port.
            wallServerWebApiClient = new WallServerWebAPIClient( $"http://{connectionInfo.Address.Host}:{connectionInfo.Address.Port}/", httpClient);

            try
            {
                // The OEM check runs before the hub starts; on a mismatch it disconnects the hub
                // and throws, so no connection id header is ever set.
                await ValidateServerOEM();

                // The hub URL uses the same host and port, without the trailing slash.
                await WallServerSignalRHubService.InitialiseAsync($"http://{connectionInfo.Address.Host}:{connectionInfo.Address.Port}");

                int attempts = 0;

                // Polls for the hub connection id every 50 ms for up to 2 s: 2000 ms / 50 ms = 40
                // attempts.
                while (string.IsNullOrEmpty(WallServerSignalRHubService.ConnectionId) && attempts < (TimeSpan.FromSeconds(2).TotalMilliseconds / 50))
                {
                    await Task.Delay(50);
                    attempts++;
                }

                // Still empty after the polling window means the hub never produced an id, so the
                // connect fails rather than sending requests without one.
                if (string.IsNullOrEmpty(WallServerSignalRHubService.ConnectionId))
                {
                    throw new ServerConnectionFailedException("Failed to connect to server");
                }

                // Remove comes before Add because DefaultRequestHeaders appends values; on a
                // second connect Add alone would keep the old connection id alongside the new one.
                httpClient.DefaultRequestHeaders.Remove("SignalRConnectionId");
                httpClient.DefaultRequestHeaders.Remove("UseExceptionNotifications");
                httpClient.DefaultRequestHeaders.Add("SignalRConnectionId", WallServerSignalRHubService.ConnectionId);
                httpClient.DefaultRequestHeaders.Add("UseExceptionNotifications", "true");

                // Reached only after every step above has succeeded; keep-alive ticks do nothing
                // while this is false.
                connected = true;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                // Only HTTP failures and cancellations or timeouts are wrapped into
                // ServerConnectionFailedException, with the original kept as the inner exception;
                // the OEM mismatch and missing-id exceptions pass through as their own types.
                NativeDiagnostics.Exception(e);
                throw new ServerConnectionFailedException(e.Message, e);
            }
        }

        /// <summary>
        /// Replaces any earlier timer with a fresh one whose first tick comes after 5000 ms; that
        /// first tick then shortens the interval to the configured period plus 100 ms.
        /// </summary>
        private void SetupKeepAlive()
        {
            keepAliveTimer?.Stop();

            keepAliveTimer = new Timer(5000d) { };

            // The timer does not wait for this async lambda, so it keeps firing on schedule while
            // a tick is still in progress; keepAliveSemaphore serializes those ticks.
            keepAliveTimer.Elapsed += async (s, e) =>
                                          {
                                              await OnKeepAliveTimer_Elapsed();
                                          };

            // Set before Start so that the first Elapsed sees it.
            initialTimerTick = true;
            keepAliveTimer.Start();
        }

        /// <summary>
        /// Uses plain string equality, so any difference in case or whitespace counts as a
        /// mismatch, and a null on one side matches only a null on the other.
        /// </summary>
        private async Task ValidateServerOEM()
        {
            string serverBrandingName = await wallServerWebApiClient.ApiV1WallOemAsync();

            string brandingName = brandingBootstrapper.GetOEMName();

            if (serverBrandingName != brandingName)
            {
                NativeDiagnostics.Log($"Server OEM mismatch (Server: {serverBrandingName} Client: {brandingName}) - disconnecting");
                // The hub is told to disconnect before throwing, so the caller receives the
                // exception with the hub already being shut down.
                await WallServerSignalRHubService.DisconnectAsync();
                throw new ServerOEMMismatchException("Server OEM mismatch");
            }
        }

        /// <summary>
        /// connected is cleared first so a keep-alive tick queued behind the semaphore returns
        /// early. Exceptions from stopping the timer or the hub are logged and swallowed.
        /// ConnectionLostEvent goes out through the MVVM Light messenger in every case, because the
        /// send sits after the try/catch, and nothing prevents repeated calls from each sending
        /// another one.
        /// </summary>
        public void Disconnect(bool skipSignalRDisconnect = false)
        {
            try
            {
                connected = false;
                keepAliveTimer?.Stop();

                if (!skipSignalRDisconnect)
                {
                    // The returned task is not awaited, so Disconnect returns before the hub has
                    // finished closing, and only exceptions thrown synchronously reach the catch
                    // below.
                    WallServerSignalRHubService.DisconnectAsync();
                }
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e);
            }
            Messenger.Default.Send(new ConnectionLostEvent());
        }

        #region Banner Api Calls

        /// <summary>
        /// A failed call yields null from the helper, which is replaced by an empty list so the
        /// result is never null; each DTO is then translated on its own.
        /// </summary>
        public async Task<List<IBannerRegion>> GetBannerRegions()
        {
            return (await this.ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsAsync()) ?? new List<BannerRegionDto>()).Select(dto => dtoTranslators.BannerRegionTranslator.Translate(dto)).ToList();
        }

        public async Task OpenBannerAsync(NewBannerRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsOpenAsync(request));
        }

        public async Task CloseAllBannerAsync()
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsCloseAllAsync());
        }

        public async Task CloseBannerAsync(Guid regionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsCloseAsync(regionId));
        }

        public async Task MoveResizeBannerAsync(MoveBannerRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsMoveResizeAsync(request));
        }

        public async Task SwitchBannerAsync(SwitchBannerRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsSwitchAsync(request));
        }

        public async Task AddBannerDefinitionAsync(NewBannerDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsAddAsync(request));
        }

        public async Task<List<IBannerDefinition>> GetBannerDefinitionsAsync()
        {
            // Same pattern as GetBannerRegions: empty list on failure, one translation per
            // definition.
            return (await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsAsync()) ?? new List<BannerDefinitionDto>())
                .Select(dto => dtoTranslators.BannerDefinitionTranslator.TranslateBannerDefinition(dto)).ToList();
        }

        public async Task<BannerDefinitionEditDto> GetEditBannerDefinitionsAsync(Guid definitionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsGetEditAsync(definitionId));
        }

        public async Task<BannerDefinitionEditDto> GetBlankEditBannerDefinitionsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsGetBlankEditAsync());
        }

        public async Task UpdateBannerDefinitionsAsync(BannerDefinitionEditDto editDto)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsUpdateAsync(editDto));
        }

        public async Task DeleteBannerDefinitionsAsync(Guid bannerDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsDeleteAsync(bannerDefinitionId));
        }
        
        public async Task<BannerAvailableSettingsDto> GetBannerAvailableSettingsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsAvailableSettingsListsAsync());
        }

        /// <summary>
        /// Returns false both when the server says banners are unsupported and when the call fails,
        /// since the helper yields default(bool) on failure.
        /// </summary>
        public async Task<bool> IsBannerSupportedAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsSupportedAsync());
        }

        #endregion

        public async Task UpdateStreamingStatusAsync(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(sourceDefinitionId));
        }

        #region Window Api Calls

        public async Task ChangeWindowIdAsync(string windowHandle, int windowId)
        {
            // The bare id is wrapped in a ChangeWindowIdRequest body, and the handle goes in as
            // the path argument.
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeIdAsync(windowHandle, new ChangeWindowIdRequest { WindowId = windowId }));
        }

        /// <summary>
        /// Returns the helper's task without awaiting; its result is null when the call fails.
        /// byteSize is sent as MaximumImageSizeInBytes.
        /// </summary>
        public Task<DesktopCaptureDto> GetDesktopCapture(CaptureResolution resolution, int byteSize)
        {
            return ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DesktopcaptureGetAdvancedCaptureAsync(
                                                          new DesktopCaptureRequest { CaptureResolution = resolution, MaximumImageSizeInBytes = byteSize }
        ));
        }

        /// <summary>
        /// On failure the result is the enum's default value rather than an error.
        /// </summary>
        public Task<DongleType> GetLicense()
        {
            return ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallLicenseAsync());
        }

        public async Task<WallTopology> GetWallTopologyAsync()
        {
            var dto = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallTopologyAsync());
            // A null result from a failed call is passed through as null instead of being
            // translated.
            return dto == null ? null : dtoTranslators.WallTopologyDtoTranslator.Translate(dto);

        }

        public async Task RegionsOnScreenDisplayUpdateAsync(Guid displayRegionId, UpdateOsdRequest updateOsdRequest)
        {
            // These region endpoints take the id as a string, so the Guid is sent in its default
            // ToString form.
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsOnScreenDisplayUpdateAsync(displayRegionId.ToString(), updateOsdRequest));
        }

        public async Task<OsdModelDto> GetRegionsOnScreenDisplayAsync(Guid displayRegionId)
        {
            return (await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsOnScreenDisplayAsync(displayRegionId.ToString())));
        }

        public async Task RemoveOnScreenDisplayAsync(Guid displayRegionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsOnScreenDisplayRemoveAsync(displayRegionId.ToString()));
        }

        public async Task<OsdModelDto> GetDefaultOsdModel()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1OnscreendisplayDefaultModelAsync());
        }

        public async Task RegionsBorderUpdateAsync(Guid displayRegionId, ColourBorderDto borderDto)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsBorderUpdateAsync(displayRegionId.ToString(), borderDto));
        }

        public async Task<ColourBorderDto> GetRegionsBorderAsync(Guid displayRegionId)
        {
            return (await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsBorderAsync(displayRegionId.ToString())));
        }

        public async Task RemoveBorderAsync(Guid displayRegionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsBorderRemoveAsync(displayRegionId.ToString()));
        }

        public async Task<ColourBorderDto> GetDefaultBorderModel(Guid displayRegionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsDefaultBorderAsync(displayRegionId.ToString()));
        }

        public async Task<OsdAvailableSettingsDto> GetOsdAvailableSettingsLists()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1OnscreendisplayAvailableSettingsListsAsync());
        }

        public async Task<WallFrameModel> GetWallFrameModelAsync()
        { 
             var model = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallFrameSettingsAsync());

            if (model == null)
            {
                return null;
            }

            // Builds the WPF colour from the three DTO channels cast to byte; Color.FromRgb sets
            // alpha to 255, so the frame colour is always opaque.
            return new WallFrameModel
                       {
                           Thickness = model.Thickness,
                           FramesEnabled = model.FramesEnabled,
                           WallFrameColour = Color.FromRgb((byte)model.WallFrameColour.R, (byte)model.WallFrameColour.G, (byte)model.WallFrameColour.B)
                       };
        }

        public async Task UpdateWallFrameModelAsync(WallFrameModel frameModel)
        {
            // Reverse of GetWallFrameModelAsync: alpha is dropped, and only R, G and B are sent.
            var frameModelDto = new WallFrameModelDto
            {
                Thickness = frameModel.Thickness,
                FramesEnabled = frameModel.FramesEnabled,
                WallFrameColour  = new ColourDto
                {
                    R = frameModel.WallFrameColour.R,
                    G = frameModel.WallFrameColour.G,
                    B = frameModel.WallFrameColour.B
                }
            };

           await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallFrameSettingsSetAsync(frameModelDto));
        }

        public async Task OpenWindowAsync(OpenWindowRequestV2 openWindowRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV2WindowsOpenAsync(openWindowRequest));
        }

        /* Close window with the specified windowHandle */
        public async Task CloseWindowAsync(string windowHandle)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsCloseAsync(windowHandle));
        }

        /* Close all windows on the wall */
        public async Task CloseAllWindowsAsync()
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsCloseAllAsync());
        }

        #endregion

        #region Source Api Calls

        public async Task<SourceScheduleDto> ConvertToSourceSchedule(Guid sourceId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsCarouselInfoAsync(sourceId));
        }

        /* Get a list of all registered sources on the server */
        public async Task<List<SourceDefinitionDto>> GetSourcesAsync()
        {
            // Never null: a failed call gives an empty list.
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsGetAsync()) ?? new List<SourceDefinitionDto>();
        }

        public async Task<bool> SourceWithNameExistsAsync(SourceDefinitionExistsWithNameRequest request)
        {
            // False on failure as well as when no source has that name.
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsExistsWithNameAsync(request));
        }

        #endregion

        #region Window Content Api Calls

        public async Task UpdateWindowPropertiesAsync(string windowHandle, UpdateWindowPropertiesRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsUpdatePropertiesAsync(windowHandle, request));
        }

        /* Apply a template to the Area matched to the specified regionId */
        public async Task ApplyTemplateAsync(IDisplayRegion region, Guid templateId)
        {
            // The region's DisplayRegionId goes in the body, while its WindowHandle selects the
            // window in the path.
            var request = new ApplyWindowTemplateRequest
            {
                RegionId = region.DisplayRegionId,
                TemplateId = templateId
            };

            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsApplyTemplateAsync(region.WindowHandle, request));
        }

        #endregion

        #region Region Api Calls

        /* Add sources to a specified region */
        public async Task AddRegionSourcesAsync(NewRegionSourcesRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsAddSourcesAsync(request));
        }
        public async Task SwitchRegionSourcesAsync(NewRegionSourcesRequestV2 request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV2RegionsSwitchSourcesAsync(request));
        }

        /* Call to update the sources of the given region with the new request */
        public async Task UpdateRegionSourcesAsync(UpdateRegionSourcesRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsUpdateSourcesAsync(request));
        }

        #endregion

        #region Source Instances Api Calls

        /* Retrieve properties of a source definition */
        public async Task<SourcePropertyModel> GetSourceDefinitionPropertiesAsync(Guid sourceDefinitionId)
        {
            var sourceProperties = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsPropertiesAsync(sourceDefinitionId));
            if (sourceProperties == null)
            {
                return null;
            }

            // Converts the generated WallServer properties DTO into the shared DtoExtensions
            // SourcePropertiesDto that the translator accepts, using AutoMapper's static Mapper,
            // whose configuration must include this pair. This runs outside the error-handling
            // helper, so a mapping failure reaches the caller as an exception rather than a
            // ServiceError.
            var mappedSourceProperties = Mapper.Map<global::Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions.SourcePropertiesDto>(sourceProperties);

            return dtoTranslators.SourcePropertiesTranslator.SourcePropertyModelFromDto(mappedSourceProperties);
        }

        /* Retrieve properties of a source instance */
        public async Task<SourcePropertyModel> GetSourceInstancePropertiesAsync(Guid displayRegionId)
        {
            var sourceProperties = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesInstancesPropertiesAsync(displayRegionId));
            if (sourceProperties == null)
            {
                return null;
            }

            // Same mapping as for definition properties, but fetched by display region rather than
            // by source definition.
            var mappedSourceProperties = Mapper.Map<global::Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions.SourcePropertiesDto>(sourceProperties);

            return dtoTranslators.SourcePropertiesTranslator.SourcePropertyModelFromDto(mappedSourceProperties);
        }

        /* Instruct the server to set a new property for the specified source */
        public async Task SetSourcePropertyAsync(SourcePropertyInfo propertyInfo)
        {
            // The opposite direction of the property reads: the translator builds the shared DTO,
            // then AutoMapper converts it to the generated client's SourcePropertyDto. Both steps
            // run before the wrapped call, so a failure here throws to the caller and no request
            // is sent.
            var dto = dtoTranslators.SourcePropertiesTranslator.SourcePropertyInfoToDto(propertyInfo);

            WebAPI.WallServer.SourcePropertyDto mappedDto = AutoMapper.Mapper.Map<WebAPI.WallServer.SourcePropertyDto>(dto);

            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesInstancesSetPropertyAsync(mappedDto));
        }

        public async Task ResetSourcePropertyAsync(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsResetSourceDefaultAsync(sourceDefinitionId));
        }

        public async Task ChangeCarouselStateAsync(IDisplayRegion region)
        {
            // Carries the region's template cell name and its IsCarouselActive flag; the window
            // handle is the path argument.
            var request = new ChangeCarouselStateRequest
            {
                TemplateCellName = region.TemplateCellName,
                IsCarouselActive = region.IsCarouselActive
            };

            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeCarouselStateAsync(region.WindowHandle, request));
        }

        public async Task ChangeRegionCarouselStateAsync(IDisplayRegion region)
        {
            // Unlike ChangeCarouselStateAsync, this sends the region's IsCarousel flag rather than
            // IsCarouselActive.
            var request = new ChangeRegionCarouselStateRequest
            {
                TemplateCellName = region.TemplateCellName,
                IsCarousel = region.IsCarousel
            };

            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeRegionCarouselStateAsync(region.WindowHandle, request));
        }
        #endregion

        public async Task<List<IDisplayRegion>> GetWindowsAsync()
        {
            var displayRegionsDto = await ExecuteWebAPIServiceOperationAsync(x => x.ApiV1WindowsGetAsync());

            // Failure gives an empty list; otherwise the translator converts the whole list in one
            // call rather than item by item.
            return displayRegionsDto == null ? new List<IDisplayRegion>() : dtoTranslators.DisplayRegionDtoTranslator.TranslateDisplayRegionDtoListToDisplayRegionList(displayRegionsDto);
        }

        public async Task MoveWindowToNewDesktopAreaAsync(string id, MoveToTemplateCellRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsMoveToTemplateCellAsync(id, request));
        }

        public async Task ChangeWindowPositionAsync(string id, ChangeWindowPositionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsMoveAsync(id, request));
        }

        public async Task ChangeWindowIdAsync(string id, ChangeWindowPositionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsMoveAsync(id, request));
        }

        public async Task ChangeAudioStateAsync(string windowHandle, ChangeAudioStateRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeAudioStateAsync(windowHandle, request));
        }

        #region Layouts

        public async Task OpenLocalLayoutAsync(LocalLayoutDto localLayoutDto)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsLocalOpenAsync(localLayoutDto));
        }

        public async Task OpenServerLayoutAsync(Guid layoutId)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsOpenAsync(layoutId));
        }

        public async Task SaveNewServerLayoutAsync(string layoutName)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsCurrentSaveasAsync(layoutName));
        }

        public async Task SaveCurrentServerLayoutAsync()
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsCurrentSaveAsync());
        }

        public async Task<LocalLayoutDto> SaveNewLocalLayoutAsync(string layoutName)
        {
            // Returns the layout the server built for local saving, or null if the call failed.
            return await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsCurrentAsnewlocalAsync(layoutName));
        }

        public async Task<LocalLayoutDto> SaveCurrentLocalLayoutAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsCurrentAslocalAsync());
        }

        public async Task<ILayout> GetLayoutFromXml(string layoutXml, string name)
        {
            // Sends the raw XML and name to the server, which returns the layout information; the
            // client does not parse the XML. Null on failure.
            var layout = await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsLocalGetlayoutinformationAsync(new LocalLayoutDto { LayoutName =  name, Xml = layoutXml }));

            return layout == null ? null : dtoTranslators.LayoutTranslator.TranslateLayoutInformationDtoToLayout(layout);
        }

        public async Task<List<ILayout>> GetServerLayoutsAsync()
        {
            var layouts = await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsGetAsync());

            // Empty list on failure; otherwise each layout DTO is translated.
            return layouts == null ? new List<ILayout>() : layouts.Select(l => dtoTranslators.LayoutTranslator.TranslateLayoutInformationDtoToLayout(l)).ToList();
        }

        public async Task<bool> DoesLayoutExistAsync(string layoutName)
        {
            return await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsExistswithnameAsync(layoutName));
        }

        public async Task DeleteLayoutAsync(Guid layoutId)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsDeleteAsync(layoutId));
        }

        public async Task LocalLayoutFileSaveCompleteAsync(LocalLayoutDto layout)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsLocalSavecompleteAsync(layout));
        }

        public async Task<OpenLayoutInfo> GetOpenLayoutInfoAsync()
        {
            var openLayout = await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsCurrentAsync());
            return openLayout == null ? null : dtoTranslators.OpenLayoutDtoTranslator.Translate(openLayout);
        }

        #endregion

        #region Sources

        public async Task DeleteSourceAsync(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsDeleteAsync(sourceDefinitionId));
        }

        public async Task ImportTransientSourceAsync(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsImportTransientAsync(sourceDefinitionId));
        }

        public async Task ImportTransientBannerAsync(Guid bannerDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsImportTransientAsync(bannerDefinitionId));
        }

        public async Task<List<ProviderDto>> GetProvidersAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallProvidersAsync()) ?? new List<ProviderDto>();
        }

        public async Task ChangePinStateAsync(Guid sourceDefinitionId, ChangePinStateRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsChangePinStateAsync(sourceDefinitionId, request));
        }

        public async Task AddNewSourceAsync(AddNewSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsAddAsync(request));
        }

        public async Task AddNewCropSourceAsync(AddNewCropSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsAddCropAsync(request));
        }

        public async Task AddNewCropSourcesAsync(AddMultipleNewCropSourceDefinitionsRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsAddCropsAsync(request));
        }

        public async Task UpdateCropDefinitionAsync(Guid sourceDefinitionId, UpdateCropSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsUpdateCropAsync(sourceDefinitionId, request));
        }

        public async Task<Guid> GetSourceSnapshotAsync(Guid sourceDefinitionId)
        {
            // On failure returns the default Guid rather than throwing.
            return await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsSnapshotAsync(sourceDefinitionId));
        }

        #endregion

        #region TAGS

        public async Task SetLocationTagForSourceDefinitionAsync(Guid sourceDefinitionId, SetLocationTagForSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsTagsLocationSetAsync(sourceDefinitionId, request));
        }

        public async Task AddTagToSourceDefinitionAsync(Guid sourceDefinitionId, AddTagToSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsTagsAddAsync(sourceDefinitionId, request));
        }

        public async Task RemoveTagFromSourceDefinitionAsync(Guid sourceDefinitionId, RemoveTagFromSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsTagsRemoveAsync(sourceDefinitionId, request));
        }

        public async Task RemoveLocationTagFromSourceDefinitionAsync(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1SourcesDefinitionsTagsLocationRemoveAsync(sourceDefinitionId));
        }

        #endregion

        #region Templates

        public async Task SetWallTemplateAsync(ClientTemplate template)
        {
            // Only the template id is sent; other ClientTemplate fields are not used.
            var wallTemplateRequest = new SetWallTemplateRequest
            {
                TemplateId = template.TemplateId,
            };

            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1WallTemplateSetAsync(wallTemplateRequest));
        }

        public async Task ClearWallTemplateAsync()
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1WallTemplateClearAsync());
        }

        public async Task<ClientTemplate> GetWallTemplateAsync()
        {
            var template = await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1WallTemplateCurrentAsync());

            return template == null ? null : dtoTranslators.ClientTemplateDtoTranslator.TranslateTemplateDtoToClientTemplate(template);
        }

        public async Task ChangeWindowStateAsync(string windowHandle, ChangeWindowStateRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1WindowsChangeStateAsync(windowHandle, request));
        }

        public async Task ChangeWindowZOrderAsync(string windowHandle, ChangeWindowZOrderRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1WindowsChangeZorderAsync(windowHandle, request));
        }

        public async Task AddNewTemplateAsync(AddNewTemplateRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1TemplatesAddAsync(request));
        }

        public async Task<List<ClientTemplate>> GetTemplatesAsync()
        {
            var templatesDto = await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1TemplatesAsync());

            // Empty list on failure; otherwise each template DTO is translated.
            return templatesDto == null ? new List<ClientTemplate>() : templatesDto.Select(x => dtoTranslators.ClientTemplateDtoTranslator.TranslateTemplateDtoToClientTemplate(x)).ToList();
        }

        public async Task DeleteTemplateAsync(DeleteTemplateRequest deleteTemplateRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1TemplatesDeleteAsync(deleteTemplateRequest));
        }

        public async Task UpdateTemplateAsync(UpdateTemplateRequest updateTemplateRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1TemplatesUpdateAsync(updateTemplateRequest));
        }

        public async Task<bool> DoesTemplateFileExistAsync(string templateName)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1TemplatesExistsAsync(templateName));
        }

        #endregion

        #region Application

        public async Task StartApplicationAsync(Guid applicationId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1ApplicationsStartAsync(applicationId));
        }

        public async Task CloseApplicationAsync(Guid applicationId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1ApplicationsStopAsync(applicationId));
        }

        public async Task CheckForActiveAlarmsAsync()
        {
            // Null means either no active alarm or a failed call; this method does not tell the
            // two apart.
            var alarm = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallCheckForActiveAlarmsAsync());

            if (alarm != null)
            {
                // Convert.ToUInt16 throws if the port does not fit 0 to 65535, and that exception
                // reaches the caller because this runs outside the helper.
                localNotificationService.ShowDiagnosticsSuiteAlarm(alarm.Host, Convert.ToUInt16(alarm.Port));
            }
        }

        public async Task<List<ProcessInformation>> GetServerProcessesAsync()
        {
            var runningProcesses = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1ApplicationsRunningProcessesAsync());

            // Empty list on failure; otherwise each entry of the RunningProcesses collection is
            // translated.
            return runningProcesses == null ? new List<ProcessInformation>() : runningProcesses.RunningProcesses.Select(p => dtoTranslators.ProcessInformationDtoTranslator.TranslateProcessInformationDtoToProcessInformation(p)).ToList();
        }

        #endregion

        public async Task<DisplayControlPowerState> GetPowerStateAsync()
        {
            var powerstate = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DisplaycontrolPowerStateAsync());

            // Null on failure; otherwise converted from the wall-server DTO.
            return powerstate == null ? null : dtoTranslators.DisplayControlPowerStateTranslator.FromWallServerDto(powerstate);
            
        }

        public async Task SetPowerStateAsync(SetPowerStateRequest setPowerStateRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DisplaycontrolPowerStateSetAsync(setPowerStateRequest));
        }

        #region Favourite Api Calls

        public async Task<List<IFavouriteDefinition>> GetFavouriteDefinitionsAsync()
        {
            // Never null: an empty list stands in for a failed call, and each definition is
            // translated on its own.
            return (await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteAsync()) ?? new List<FavouriteDefinitionDto>())
                .Select(dto => dtoTranslators.FavouriteDefinitionTranslator.TranslateFavouriteDefinition(dto)).ToList();
        }

        public async Task DeleteFavouriteDefinitionsAsync(Guid favouriteDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteDeleteAsync(favouriteDefinitionId));
        }
        public async Task AddFavouriteDefinitionsAsync(NewFavouriteDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteAddAsync(request));
        }
        public async Task OpenFavouriteDefinitionsAsync(NewFavouriteRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteOpenAsync(request));
        }
        public async Task SwitchFavouriteDefinitionsAsync(SwitchFavouriteRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteSwitchAsync(request));
        }

        #endregion

        #region Private helper methods for async service operations

        /// <summary>
        /// Every call with a result goes through here with the current wallServerWebApiClient.
        /// Failures never propagate: a SwaggerException, which the generated client throws for a
        /// non-success status, goes to HandleSwaggerException, anything else to HandleException,
        /// and the caller gets default(T), null for reference types and false for bool. Before
        /// ConnectAsync the client is null, so the lambda throws NullReferenceException and takes
        /// the HandleException path.
        /// </summary>
        private async Task<T> ExecuteWebAPIServiceOperationAsync<T>(Func<IWallServerWebAPIClient, Task<T>> serviceOperation)
        {
            try
            {
                return await serviceOperation(wallServerWebApiClient);
            }
            catch (SwaggerException e)
            {
                HandleSwaggerException(e);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            return default(T);
        }

        /// <summary>
        /// Same error routing for calls without a result; the returned task completes normally
        /// either way, so success can only be told apart through ServiceError or
        /// ConnectionLostEvent.
        /// </summary>
        private async Task ExecuteWebAPIServiceOperationAsync(Func<IWallServerWebAPIClient, Task> serviceOperation)
        {
            try
            {
                await serviceOperation(wallServerWebApiClient);
                return;
            }
            catch (SwaggerException e)
            {
                HandleSwaggerException(e);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        /// <summary>
        /// Status 503 is always treated as the wall stalling. Any other status is read as
        /// ProblemDetails: if SystemNotificationSent is set, the error is dropped with no
        /// disconnect and no event; otherwise the proxy disconnects and reports
        /// CommunicationException.
        /// </summary>
        private void HandleSwaggerException(SwaggerException e)
        {
            if (e.StatusCode == 503)
            {
                NativeDiagnostics.Exception(e);
                Disconnect();
                ServiceError?.Invoke(this, new ServiceProxyErrorEventArgs(DisconnectionReason.ServerStalled, "Lost connection to Wall"));
                return;
            }

            try
            {
                Models.ProblemDetails problemDetails;

                // A typed SwaggerException already carries the parsed body. SystemNotificationSent
                // is read from its extra properties and counts only when the stored value is a
                // bool equal to true; a missing key or any other value gives false.
                if (e is SwaggerException<WebAPI.WallServer.ProblemDetails> problemDetailsE)
                {
                    problemDetails = new Models.ProblemDetails
                                     {
                                         Detail = problemDetailsE.Result.Detail,
                                         Instance = problemDetailsE.Result.Instance,
                                         Title = problemDetailsE.Result.Title,
                                         Status = problemDetailsE.Result.Status,
                                         SystemNotificationSent = problemDetailsE.Result.AdditionalProperties.TryGetValue("SystemNotificationSent", out var notificationSent) && notificationSent is bool sent && sent,
                                         Type = problemDetailsE.Result.Type
                                     };
                }
                else
                {
                    // Otherwise the raw response body is parsed. A null result, for example from
                    // an empty body, is turned into JsonSerializationException so it takes the
                    // same fallback as a parse failure.
                    problemDetails = JsonConvert.DeserializeObject<Models.ProblemDetails>(e.Response);
                    if (problemDetails == null)
                    {
                        throw new JsonSerializationException();
                    }
                }

                if (problemDetails.SystemNotificationSent)
                {
                    return;
                }

                // Example: title "Not Found", detail "No such layout" and status 404 give
                // "Exception: Not Found Details: No such layout Status Code: 404 Message: "
                // followed by the exception's own message.
                var message = $"Exception: {problemDetails.Title} Details: {problemDetails.Detail} Status Code: {e.StatusCode} Message: {e.Message}";
                HandleUnexpectedSwaggerException(e, message);
            }
            catch (JsonSerializationException)
            {
                // Breaks into a debugger only if one is attached; otherwise this just logs and
                // uses the generic message built from status code, message and raw response.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                NativeDiagnostics.Log($"Failed to deserialize ProblemDetails object from HTTP response Status Code: {e.StatusCode} Message: {e.Message}");

                HandleUnexpectedSwaggerException(e);
            }
        }

        /// <summary>
        /// Always disconnects and raises CommunicationException; when no message is supplied, it
        /// builds one from the status code, exception message and raw response body.
        /// </summary>
        private void HandleUnexpectedSwaggerException(SwaggerException e, string message = null)
        {
            NativeDiagnostics.Exception(e);
            Disconnect();
            message = message ?? $"Status Code: {e.StatusCode} Message: {e.Message} Response: {e.Response}";
            ServiceError?.Invoke(this, new ServiceProxyErrorEventArgs(DisconnectionReason.CommunicationException, message));
        }

        private void HandleException(Exception e)
        {
            NativeDiagnostics.Exception(e);

            Disconnect();

            // Any TaskCanceledException, including the HttpClient's 11 s timeout, is reported as
            // TaskCancelled with a fixed timed-out message; every other exception becomes
            // CommunicationException with its own message.
            var reason = e is TaskCanceledException ? DisconnectionReason.TaskCancelled : DisconnectionReason.CommunicationException;
            var message = reason == DisconnectionReason.TaskCancelled ? "Operation timed out" : e.Message;
            ServiceError?.Invoke(this, new ServiceProxyErrorEventArgs(reason, message));
        }

        /// <summary>
        /// Each tick probes the server up to three times and gives each probe keepAliveTimerPeriod
        /// ms. A probe answering in time ends the tick; a probe that throws ends it at once as a
        /// failure; three timeouts in a row also fail. On failure the timer stops, ServiceError
        /// reports ServerStalled and Disconnect runs. With the 1000 ms fallback, a silent server is
        /// detected after about 3000 ms of waiting within one tick.
        /// </summary>
        private async Task OnKeepAliveTimer_Elapsed()
        {
            // Shared with the local function below, which sets it when a probe throws.
            var error = false;

            await keepAliveSemaphore.WaitAsync();
            try
            {
                // A tick queued behind the semaphore while Disconnect ran sees false here and
                // returns without probing.
                if (!connected)
                {
                    NativeDiagnostics.Log("Keep alive timer skipped, already disconnected");
                    return;
                }

                // Example: a period of 1000 ms gives an interval of 1100 ms from the first tick
                // on, replacing the initial 5000 ms.
                if (initialTimerTick)
                {
                    initialTimerTick = false;
                    keepAliveTimer.Interval = keepAliveTimerPeriod + 100; // Allow extra time for the first keep alive to account for initialisation
                }

                var timely = false;
                error = false;

                for (var i = 0; i < 3; i++)
                {
                    var keepAliveTask = KeepAliveInternal();

                    // WhenAny returns whichever task finishes first; a probe counts only if it won
                    // the race and did not set error. A probe that loses the race keeps running,
                    // and the next attempt starts another alongside it.
                    timely = await Task.WhenAny(keepAliveTask, Task.Delay(keepAliveTimerPeriod)).ConfigureAwait(false) == keepAliveTask && error == false;
                    // Only timeouts are retried; a probe that threw stops the loop at once with
                    // timely false.
                    if (timely || error)
                    {
                        break;
                    }
                }

                if (!timely)
                {
                    // The timer is stopped before the event is raised, so no further ticks queue
                    // while subscribers handle the error.
                    keepAliveTimer.Stop();

                    NativeDiagnostics.Log($"Did not receive KeepAlive response within {keepAliveTimerPeriod}ms - disconnecting!");
                    ServiceError?.Invoke(this, new ServiceProxyErrorEventArgs(DisconnectionReason.ServerStalled, "Lost connection to Wall"));

                    // Runs after ServiceError, so subscribers see the event while connected is
                    // still true; Disconnect then clears it and sends ConnectionLostEvent.
                    Disconnect();
                }
            }
            finally
            {
                // Released in finally so an early return or an exception cannot leave later ticks
                // blocked.
                keepAliveSemaphore.Release();
            }

            // Swallows every exception so WhenAny always sees a completed task; the failure is
            // reported through error instead.
            async Task KeepAliveInternal()
            {
                try
                {
                    await wallServerWebApiClient.ApiV1WallKeepAliveAsync();
                }
                catch (Exception e)
                {
                    NativeDiagnostics.Log($"Keep alive failed: { e.Message }");
                    error = true;
                }
            }
        }
        #endregion

    }
}
