/*
 * Wraps a generated Web API client for a desktop server on localhost, sending every request
 * through one shared HttpClient whose handler and default headers carry the SignalR connection id.
 * ConnectAsync must run before any operation method, because it creates the Web API client and
 * waits up to two seconds for the SignalR hub to produce a connection id. If no id arrives, an
 * error box is shown and startup is aborted with an exception. Each public operation goes through
 * one of two ExecuteWebAPIServiceOperationAsync helpers, which restore the HTTP context afterwards
 * and pass failures to HandleException for logging.
 */
using System;
using System.Windows;
using Core.Utility.Exceptions;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.ServiceReference.Exceptions;
using Server.ServiceReference.Services;
using System.Diagnostics;
using System.Net.Http;
using Core.Utility;
using System.Threading.Tasks;
using Core.Language.Interface.Language;
using Server.ServiceReference.WebAPI.DesktopServer;
using PowerLevel = Shared.Data.Enums.PowerLevel;
using PowerState = Server.WebAPI.Interface.Models.Enums.PowerState;

namespace Server.ServiceReference
{
    public class DesktopServerClient : IDesktopServerClient
    {
        private readonly IEventLogger eventLogger;
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly IInternalSignalRHubService internalSignalRHubService;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ITranslate translate;
        private readonly HttpClient httpClient;
        /// <summary>
        /// Null until ConnectAsync assigns it, so an operation called before connecting hands null
        /// to its lambda.
        /// </summary>
        private IDesktopServerWebAPIClient desktopServerWebAPIClient;

        public DesktopServerClient(
            IEventLogger eventLogger,
            IHttpContextAccessorWrapper httpContextAccessorWrapper,
            IInternalSignalRHubService internalSignalRHubService,
            IMessageBoxWrapper messageBoxWrapper,
            ITranslate translate)
        {
            this.eventLogger = eventLogger;
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.internalSignalRHubService = internalSignalRHubService;
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;

            // The handler gets a delegate over the hub's ConnectionId rather than a copied string,
            // so it reads whatever id the hub holds when it invokes the delegate; the inner
            // HttpClientHandler sends the process's default credentials.
            httpClient = new HttpClient(new SignalRConnectionIdHandler(() => internalSignalRHubService.ConnectionId, new HttpClientHandler { UseDefaultCredentials = true }))
            {
                // This 11-second timeout applies to every request made through the shared client,
                // including all operations below.
                Timeout = TimeSpan.FromSeconds(11)
            };

            // The subscription is made once per instance, in the constructor; the handler only
            // writes a diagnostic line.
            internalSignalRHubService.Reconnected += InternalSignalRHubServiceOnReconnected;
        }

        public async Task ConnectAsync()
        {
            // Each call builds a new Web API client for the fixed local address, reusing the same
            // HttpClient and its handler.
            desktopServerWebAPIClient = new DesktopServerWebAPIClient("http://localhost:19821", httpClient);

            await WebAPIConnectAsync();
        }

        private async Task WebAPIConnectAsync()
        {
            await internalSignalRHubService.InitialiseAsync();

            // The limit is 2000 ms / 50 ms = 40 attempts, so the loop waits at most about two
            // seconds in 50 ms steps and exits early once ConnectionId is non-empty.
            var attempts = 0;
            while (string.IsNullOrEmpty(internalSignalRHubService.ConnectionId)
                   && attempts < TimeSpan.FromSeconds(2).TotalMilliseconds / 50)
            {
                await Task.Delay(50);
                attempts++;
            }

            if (string.IsNullOrEmpty(internalSignalRHubService.ConnectionId))
            {
                var messageText = translate.Element("Server", "0011", "Failed to connect to Desktop Server");
                var messageTitle = translate.Element("Server", "0001", "WallControl 10 Server Error");

                messageBoxWrapper.Show(
                    messageText,
                    messageTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                // Thrown after the message box call, with text that records the two-second wait
                // that expired.
                throw new AbortApplicationStartupException("Failed to connect to Desktop Server (did not receive SignalR connection id within 2 seconds)");
            }

            // Every later request from the shared HttpClient carries the id read here as a default
            // header.
            httpClient.DefaultRequestHeaders.Add("SignalRConnectionId", internalSignalRHubService.ConnectionId);
        }

        private void InternalSignalRHubServiceOnReconnected(object sender, EventArgs e)
        {
            NativeDiagnostics.Log($"SignalR reconnected, changing SignalRConnectionId header to {internalSignalRHubService.ConnectionId}");
        }

        public async Task UpdateWallFrames(Guid wallId, UpdateWallFrameRequest updateWallRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallsUpdateFrameAsync(wallId, updateWallRequest));
        }

        public async Task UpdateDefaultLayout(Guid wallId, UpdateWallDefaultLayoutRequest updateWallRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallsUpdateDefaultLayoutAsync(wallId, updateWallRequest));
        }

        /// <summary>
        /// Operations that return a value use the generic helper, which always rethrows after
        /// HandleException, so callers of these methods see every failure.
        /// </summary>
        public async Task<DisplayControlPowerStateDto> GetPowerStateAsync(Guid wallId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallGetPowerStateAsync(wallId));
        }

        /// <summary>
        /// The request object is built outside the lambda so the lambda captures a ready request.
        /// </summary>
        public async Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState newState)
        {
            var setPowerStateRequest = new SetWallPowerStateRequest
            {
                PowerState = newState,
            };

            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallSetPowerStateAsync(wallId, setPowerStateRequest));
        }

        public async Task<DisplayControlPowerLevelDto> GetPowerLevelAsync(Guid wallId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallGetPowerLevelAsync(wallId));
        }

        public async Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel newLevel)
        {
            var request = new SetWallPowerLevelRequest
            {
                PowerLevel = newLevel,
            };

            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallSetPowerLevelAsync(wallId, request));
        }

        public async Task SetLastOpenLayoutIdAsync(Guid wallId, Guid layoutId)
        {
            var request = new SetLastOpenLayoutRequest
            {
                LayoutId = layoutId
            };

            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalWallsSetLastOpenLayoutAsync(wallId, request));
        }

        public async Task ProcessAddedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalSourcesProcessAddedGlobalAsync(sourceDefinitionDatabaseId));
        }

        public async Task ProcessDeletedGlobalSourceDefinitionAsync(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalSourcesProcessDeletedGlobalAsync(sourceDefinitionId));
        }

        /// <summary>
        /// Passing handleException as false makes failures reach the caller, with the
        /// streaming-status 400 error turned into StreamingOperationFailedException; every other
        /// non-generic operation uses the default true, so its failures are logged and swallowed.
        /// </summary>
        public async Task ProcessUpdatedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId, bool handleException = true)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalSourcesProcessUpdatedGlobalAsync(sourceDefinitionDatabaseId), handleException);
        }

        public async Task ProcessAddedGlobalBannerDefinitionAsync(string bannerDefinitionDatabaseId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalAssetProcessAddedGlobalBannerAsync(bannerDefinitionDatabaseId));
        }

        public async Task ProcessDeletedGlobalBannerDefinitionAsync(Guid bannerDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalAssetProcessDeletedGlobalBannerAsync(bannerDefinitionId));
        }

        public async Task ProcessUpdatedGlobalBannerDefinitionAsync(string bannerDefinitionDatabaseId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalAssetProcessUpdatedGlobalBannerAsync(bannerDefinitionDatabaseId));
        }

        public async Task ProcessAddedGlobalFavouriteDefinitionAsync(string favouriteDefinitionDatabaseId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalAssetProcessAddedGlobalFavouriteAsync(favouriteDefinitionDatabaseId));
        }

        public async Task ProcessDeletedGlobalFavouriteDefinitionAsync(Guid favouriteDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalAssetProcessDeletedGlobalFavouriteAsync(favouriteDefinitionId));
        }

        public async Task<AlarmRaisedDto> CheckForActiveAlarmsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DiagSuiteCheckForActiveAlarmsAsync());
        }

        public async Task ProcessAddedTemplateAsync(Guid templateId)
        {
            var addTemplateRequest = new AddTemplateRequest
            {
                TemplateId = templateId
            };

            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalTemplateAddAsync(addTemplateRequest));
        }

        public async Task ProcessUpdatedTemplateAsync(Guid templateId)
        {
            var updateTemplateRequest = new UpdateTemplateRequest { TemplateId = templateId };
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalTemplateUpdateAsync(updateTemplateRequest));
        }

        public async Task ProcessDeletedTemplateAsync(Guid templateId)
        {
            var deleteTemplateRequest = new DeleteTemplateRequest { TemplateId = templateId };
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalTemplateDeleteAsync(deleteTemplateRequest));
        }

        public async Task OpenQuantStreamPort(ushort port)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiInternalSourcesOpenQuantStreamPortAsync(port));
        }

        /// <summary>
        /// After HandleException logs the failure, throw; rethrows the original exception with its
        /// stack trace intact, so a failed call never yields a default value.
        /// </summary>
        private async Task<T> ExecuteWebAPIServiceOperationAsync<T>(
            Func<IDesktopServerWebAPIClient, Task<T>> serviceOperation)
        {
            try
            {
                // The HTTP context is read before the call and written back in finally, whether
                // the call succeeds or throws, so whatever the awaited call leaves in the accessor
                // is replaced by the value seen on entry.
                var cachedHttpContext = httpContextAccessorWrapper.HttpContext;

                try
                {
                    return await serviceOperation.Invoke(desktopServerWebAPIClient);
                }
                finally
                {
                    httpContextAccessorWrapper.HttpContext = cachedHttpContext;
                }
            }
            catch (Exception e)
            {
                HandleException(e);
                throw;
            }
        }

        /// <summary>
        /// With the default handleException of true, failures are logged and swallowed, so the
        /// returned task completes normally and the caller cannot tell the request failed.
        /// </summary>
        private async Task ExecuteWebAPIServiceOperationAsync(
            Func<IDesktopServerWebAPIClient, Task> serviceOperation,
            bool handleException = true)
        {
            try
            {
                // Same save-and-restore of the HTTP context as in the generic helper.
                var cachedHttpContext = httpContextAccessorWrapper.HttpContext;

                try
                {
                    await serviceOperation.Invoke(desktopServerWebAPIClient);
                }
                finally
                {
                    httpContextAccessorWrapper.HttpContext = cachedHttpContext;
                }
            }
            catch (Exception e)
            {
                if (!handleException)
                {
                    // Example: a SwaggerException with StatusCode 400 whose message contains
                    // "Could not update the streaming status" becomes a new
                    // StreamingOperationFailedException built without the original; a 400 with any
                    // other message, or a 500, is rethrown unchanged.
                    if (e is SwaggerException swaggerException
                        && swaggerException.StatusCode == 400
                        && swaggerException.Message.Contains("Could not update the streaming status"))
                    {
                        throw new StreamingOperationFailedException();
                    }

                    throw;
                }

                HandleException(e);
            }
        }

        /// <summary>
        /// Records the exception to native diagnostics and writes an error event with e.Message
        /// after a CRLF; it does not throw, leaving rethrow or suppression to its caller.
        /// </summary>
        private void HandleException(Exception e)
        {
            NativeDiagnostics.Exception(e, $"{nameof(HandleException)}");
            NativeDiagnostics.Log("Wall disconnected from desktop server unexpectedly - shutting down");
            eventLogger.ErrorEvent("Wall disconnected from desktop server unexpectedly - shutting down\r\n" + e.Message);

            // Breaks into debugger if one is attached
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
    }
}
