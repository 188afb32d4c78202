/*
 * Gives the command-line client one typed method per server operation, each a one-line lambda
 * handed to one of four private wrappers that differ only in which client they use and whether a
 * value comes back. Most calls go to the wall server client held by the injected proxy, while
 * listing, starting and stopping walls, wall power, server information and scheduling go to its
 * desktop server client. Each wrapper checks that the chosen client exists, restarts a shared
 * stopwatch, awaits the lambda and turns HTTP, timeout and server errors into CommandException or
 * NotFoundException carrying an exit code. Nothing is retried, and the elapsed time is logged at
 * debug level whether the call succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Repository;
using Client.Cli.WebAPI.DesktopServer;
using Client.Cli.WebAPI.WallServer;
using NLog;
using ExitCodes = Client.Cli.Enums.ExitCodes;
using DisplayControlPowerStateDto = Client.Cli.WebAPI.DesktopServer.DisplayControlPowerStateDto;
using ProviderDto = Server.WebAPI.Interface.Models.ProviderDto;
using ChangeWindowZOrderRequest = Server.WebAPI.Interface.Models.Requests.ChangeWindowZOrderRequest;
using ChangeAudioStateRequest = Server.WebAPI.Interface.Models.Requests.ChangeAudioStateRequest;
using SeekSourceRequest = Server.WebAPI.Interface.Models.Requests.SeekSourceRequest;
using WallDefaultLayoutDto = Server.WebAPI.Interface.Models.Dto.WallDefaultLayoutDto;
using ChangeCarouselStateRequest = Server.WebAPI.Interface.Models.Requests.ChangeCarouselStateRequest;

namespace Client.Cli.Infrastructure
{
    /// <summary>
    /// Every public method is a thin pass-through, so changing how errors or timing behave means
    /// editing the four wrappers at the end of the class rather than the individual operations.
    /// </summary>
    public class ServiceExecutionWrapper : IServiceExecutionWrapper
    {
        private readonly IRequestDefinitionRepository requestDefinitionRepository;
        /// <summary>
        /// When logging is disabled a null logger is used, so the debug timing lines in the
        /// wrappers cost nothing and need no null check.
        /// </summary>
        private readonly NLog.ILogger logger = NLog.LogManager.IsLoggingEnabled() ? NLog.LogManager.GetCurrentClassLogger() : NLog.LogManager.CreateNullLogger();
        /// <summary>
        /// Exposes Client for the wall server and DesktopServer for the desktop server; either may
        /// be null, and the wrappers test the one they need on every call, not once at
        /// construction.
        /// </summary>
        private readonly ICliServiceProxy webApiClient;


        /// <summary>
        /// Only stores the dependencies; no request is sent here, so construction succeeds even
        /// when neither server is reachable and connection problems surface on the first call.
        /// </summary>
        public ServiceExecutionWrapper(ICliServiceProxy webApiClient, IRequestDefinitionRepository requestDefinitionRepository)
        {
            this.webApiClient = webApiClient;
            this.requestDefinitionRepository = requestDefinitionRepository;
        }

        /// <summary>
        /// Static, so every instance and every call restarts this same stopwatch; the logged figure
        /// is the time from the most recent Restart to the Stop in the finally block.
        /// </summary>
        static readonly Stopwatch Stopwatch = new Stopwatch();

        /// <summary>
        /// Region endpoints take the id as a string, so the Guid is converted with ToString(),
        /// which gives the default hyphenated 36-character form.
        /// </summary>
        public async Task RemoveColouredBorderAsync(Guid displayRegionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsBorderRemoveAsync(displayRegionId.ToString()));
        }

        /// <summary>
        /// Returns the border currently applied to the region, as opposed to
        /// GetDefaultColouredBorderAsync, which asks for the default border of the same region.
        /// </summary>
        public async Task<ColourBorderDto> GetColouredBorderAsync(Guid displayRegionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsBorderAsync(displayRegionId.ToString()));
        }

        public async Task<ColourBorderDto> GetDefaultColouredBorderAsync(Guid displayRegionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsDefaultBorderAsync(displayRegionId.ToString()));
        }

        public async Task UpdateBorderAsync(Guid displayRegionId, ColourBorderDto borderModel)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsBorderUpdateAsync(displayRegionId.ToString(), borderModel));
        }

        public async Task RemoveOnScreenDisplayAsync(Guid displayRegionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsOnScreenDisplayRemoveAsync(displayRegionId.ToString()));
        }

        /// <summary>
        /// The request is sent as given; no validation of the OSD settings happens on the client
        /// side.
        /// </summary>
        public async Task OnScreenDisplayUpdateAsync(Guid displayRegionId, UpdateOsdRequest updateOsdRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsOnScreenDisplayUpdateAsync(displayRegionId.ToString(), updateOsdRequest));
        }

        public async Task SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest newSource)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsAddAsync(newSource));
        }

        public async Task CloseAllWindowsAsync()
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsCloseAllAsync());
        }

        public async Task CloseWindowAsync(string windowHandle)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsCloseAsync(windowHandle));
        }

        /// <summary>
        /// Calls the overload without arguments, which yields the whole list;
        /// GetSourcesDefinitionByIdAsync uses the Guid overload of the same generated method to get
        /// one definition.
        /// </summary>
        public async Task<List<SourceDefinitionDto>> GetSourcesDefinitionsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsGetAsync());
        }

        public async Task<SourceDefinitionDto> GetSourcesDefinitionByIdAsync(Guid sourceDefinitionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsGetAsync(sourceDefinitionId));
        }

        public async Task DeleteSourcesDefinitionAsync(Guid sourceDefinitionId) 
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsDeleteAsync(sourceDefinitionId));
        }

        public async Task<List<LayoutInformationDto>> GetLayoutsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1LayoutsGetAsync());
        }

        public async Task DeleteLayoutAsync(Guid layoutId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1LayoutsDeleteAsync(layoutId));
        }

        /// <summary>
        /// The lambda parameter is named w rather than s, but it is the same wall server client the
        /// other layout calls use.
        /// </summary>
        public async Task<LayoutInformationDto> GetOpenLayoutInfoAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(w => w.ApiV1LayoutsCurrentAsync());
        }

        /// <summary>
        /// Routed to the desktop server client, so this fails with UnableToConnectToServer when
        /// only the wall server client is available.
        /// </summary>
        public async Task<List<WallDto>> GetWallsAsync()
        {
            return await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1WallsGetAsync());
        }

        /// <summary>
        /// Power level and power state are read and written per wall through the desktop server,
        /// keyed by the wall's Guid rather than a region id.
        /// </summary>
        public async Task<DisplayControlPowerLevelDto> GetPowerLevelAsync(Guid wallId)
        {
            return await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallGetPowerLevelAsync(wallId));
        }

        public async Task SetPowerLevelAsync(Guid wallId, SetWallPowerLevelRequest request)
        {
            await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallSetPowerLevelAsync(wallId, request));
        }

        public async Task<DisplayControlPowerStateDto> GetPowerStateAsync(Guid wallId)
        {
            return await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallGetPowerStateAsync(wallId));
        }

        public async Task SetPowerStateAsync(Guid wallId, SetWallPowerStateRequest request)
        {
            await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1DisplayControlWallSetPowerStateAsync(wallId, request));
        }

        public async Task<List<ProviderDto>> GetProvidersAsync()
        {
            // Despite the wall prefix in the endpoint name, this goes through the wall server
            // client, not the desktop one.
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallProvidersAsync());
        }

        public async Task<List<DisplayRegionDto>> GetWindowsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsGetAsync());
        }

        public async Task<DesktopServerInformationDto> GetServerInformationAsync()
        {
            return await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1ServerInformationAsync());
        }

        public async Task OpenLayoutByFilepathAsync(string layoutFilePath)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1LayoutsOpenbyfilepathAsync(layoutFilePath));
        }

        public async Task OpenLayoutAsync(Guid layoutId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1LayoutsOpenAsync(layoutId));
        }

        /// <summary>
        /// Uses the V2 open endpoint and hands back the DisplayRegionDto the server returns for the
        /// newly opened window.
        /// </summary>
        public async Task<DisplayRegionDto> OpenWindowAsync(OpenWindowRequestV2 windowRequest)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV2WindowsOpenAsync(windowRequest));
        }

        public async Task UpdateWindowPropertiesAsync(string windowHandle, UpdateWindowPropertiesRequest updateRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsUpdatePropertiesAsync(windowHandle, updateRequest));
        }

        public async Task<WallFrameModelDto> GetWallFrameSettingsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallFrameSettingsAsync());
        }

        public async Task UpdateWallFrameSettingsAsync(WallFrameModelDto frameModelDto)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallFrameSettingsSetAsync(frameModelDto));
        }

        public async Task UpdateWallDefaultLayoutAsync(WallDefaultLayoutDto request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WallDefaultLayoutSetAsync(request));
        }

        /// <summary>
        /// Uses the V2 switch endpoint; the request itself names the regions and sources involved,
        /// so no window handle is passed separately.
        /// </summary>
        public async Task SwitchSourceAsync(NewRegionSourcesRequestV2 request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV2RegionsSwitchSourcesAsync(request));
        }

        public async Task MoveWindowAsync(string windowHandle, ChangeWindowPositionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsMoveAsync(windowHandle, request));
        }

        /// <summary>
        /// Has no Async suffix but is awaited like the others and goes through the same wall server
        /// wrapper.
        /// </summary>
        public async Task SeekSource(Guid sourceInstanceId, SeekSourceRequest seekRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesInstancesSeekAsync(sourceInstanceId, seekRequest));
        }

        public async Task SetZIndexAsync(string windowHandle, ChangeWindowZOrderRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeZorderAsync(windowHandle, request));
        }

        public async Task SetAudioStateAsync(string windowHandle, ChangeAudioStateRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeAudioStateAsync(windowHandle, request));
        }

        public async Task SetSourceInstancePropertyAsync(SourcePropertyDto request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesInstancesSetPropertyAsync(request));
        }

        /// <summary>
        /// The Guid is passed straight to the source-instance properties call, unlike the region
        /// calls above that convert their id to a string first.
        /// </summary>
        public async Task<SourcePropertiesDto> GetSourceInstancePropertyAsync(Guid displayRegionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesInstancesPropertiesAsync(displayRegionId));
        }

        public async Task CreateCropSourceAsync(AddNewCropSourceDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsAddCropAsync(request));
        }

        /// <summary>
        /// Saves the currently open layout under the given name; the name is sent unchanged.
        /// </summary>
        public async Task SaveLayoutAsync(string layoutName)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1LayoutsCurrentSaveasAsync(layoutName));
        }

        /// <summary>
        /// Starting and stopping walls goes to the desktop server, so errors here follow the
        /// desktop wrapper's mapping, where a 404 is not turned into NotFoundException.
        /// </summary>
        public async Task StopWallAsync(Guid wallId)
        {
            await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1WallsStopAsync(wallId));
        }

        public async Task StartWallAsync(Guid wallId)
        {
            await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1WallsStartAsync(wallId));
        }

        /// <summary>
        /// Also sent to the desktop server; the schedule details travel entirely inside the request
        /// object.
        /// </summary>
        public async Task SetScheduleTaskAsync(ScheduleTaskRequest request)
        {
            await ExecuteDesktopWebAPIServiceOperationAsync(s => s.ApiV1ServerScheduleTaskAsync(request));
        }

        public async Task<OsdAvailableSettingsDto> GetOsdAvailableSettingsLists()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1OnscreendisplayAvailableSettingsListsAsync());
        }

        /// <summary>
        /// Like the border calls, the region's on-screen display is addressed by the id converted
        /// to a string.
        /// </summary>
        public async Task<OsdModelDto> GetRegionsOnScreenDisplayAsync(Guid displayRegionId)
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1RegionsOnScreenDisplayAsync(displayRegionId.ToString()));
        }

        public async Task<OsdModelDto> GetDefaultOsdModel()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1OnscreendisplayDefaultModelAsync());
        }

        public async Task UpdateStreamStatus(Guid sourceDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(sourceDefinitionId));
        }

        /// <summary>
        /// The generic wrapper is instantiated with T as bool here, so a transport or server
        /// failure raises an exception rather than returning false.
        /// </summary>
        public async Task<bool> GetBannerSupportedAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsSupportedAsync());
        }

        public async Task<List<BannerDefinitionDto>> GetBannerDefinitionAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsAsync());
        }

        public async Task DeleteBannerDefinitionAsync(Guid bannerDefinitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsDeleteAsync(bannerDefinitionId));
        }

        public async Task<BannerDefinitionEditDto> GetDefaultBannerDefinitionAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsGetBlankEditAsync());
        }

        public async Task AddBannerDefinitionAsync(NewBannerDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerdefinitionsAddAsync(request));
        }

        public async Task<List<BannerRegionDto>> GetOpenBannerRegionsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsAsync());
        }

        public async Task OpenBannerRegionAsync(NewBannerRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsOpenAsync(request));
        }

        public async Task MoveBannerRegionAsync(MoveBannerRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsMoveResizeAsync(request));
        }

        public async Task CloseBannerRegionAsync(Guid id)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsCloseAsync(id));
        }

        /// <summary>
        /// Closes every banner region in one request, with no per-banner ids.
        /// </summary>
        public async Task CloseAlBannersAsync()
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsCloseAllAsync());
        }

        public async Task SwitchBannerRegionAsync(SwitchBannerRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1BannerregionsSwitchAsync(request));
        }

        public async Task ChangeCarouselStateAsync(string windowHandle, ChangeCarouselStateRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1WindowsChangeCarouselStateAsync(windowHandle, request));
        }

        /// <summary>
        /// The favourite operations mirror the banner ones: list, add and delete definitions, then
        /// open or switch a favourite using a request object.
        /// </summary>
        public async Task DeleteFavouriteDefinitionAsync(Guid definitionId)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteDeleteAsync(definitionId));
        }

        public async Task<List<FavouriteDefinitionDto>> GetFavouriteDefinitionsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteAsync());
        }

        public async Task AddFavouriteDefinitionAsync(NewFavouriteDefinitionRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteAddAsync(request));
        }

        public async Task OpenFavouriteAsync(NewFavouriteRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteOpenAsync(request));
        }

        public async Task SwitchFavouriteAsync(SwitchFavouriteRequest request)
        {
            await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1FavouriteSwitchAsync(request));
        }

        #region Web API Client Wrappers

        /// <summary>
        /// Wall server wrapper for calls that return a value; it owns the timing and the
        /// translation of every failure into the CLI's exception types.
        /// </summary>
        private async Task<T> ExecuteWebAPIServiceOperationAsync<T>(Func<IWallServerWebAPIClient, Task<T>> serviceOperation)
        {
            // The check sits before the try, so a missing client raises UnableToConnectToServer
            // directly, without being rewrapped by the catch clauses and without a timing line
            // from the finally block.
            if (webApiClient.Client == null)    
            {
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled");
            }

            try
            {
                // Restart zeroes and starts the shared stopwatch, so the logged time covers only
                // this request.
                Stopwatch.Restart();

                // The await lets an exception from the request reach the catch clauses below;
                // catch clauses are tried in order, so the ProblemDetails-typed 400 clause is
                // checked before the general SwaggerException ones.
                return await serviceOperation(webApiClient.Client);
            }
            catch (WebAPI.WallServer.SwaggerException<WebAPI.WallServer.ProblemDetails> pe) when (pe.StatusCode == 400)
            {
                // A 400 that carries a ProblemDetails body reports the problem's Title as the
                // message; a 400 without that body falls through to the general SwaggerException
                // clause and reports the exception message instead.
                throw new CommandException(ExitCodes.UnknownError, pe.Result.Title, pe);
            }
            catch (WebAPI.WallServer.SwaggerException se) when (se.StatusCode == 404)
            {
                // A 404 becomes NotFoundException rather than CommandException; an exception
                // thrown from a catch clause is not caught by the later catch (Exception), so it
                // leaves the method as is.
                throw new NotFoundException(se.Message, se);
            }
            catch (WebAPI.WallServer.SwaggerException ex) when (ex.StatusCode == 500)
            {
                // A 500 is reported as UnknownError with the exception's own message, which is the
                // same result as the general clause that follows.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (WebAPI.WallServer.SwaggerException ex)
            {
                // Any other status code, for example 401 or 409, is reported as UnknownError with
                // the exception's message.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (TaskCanceledException ex)
            {
                // HttpClient reports a timeout as TaskCanceledException, so a slow or silent
                // server ends up as UnableToConnectToServer.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (HttpRequestException ex)
            {
                // Connection-level failures such as a refused connection or a DNS error arrive as
                // HttpRequestException and get the same exit code and message as a timeout.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (Exception ex)
            {
                // Anything else, including errors thrown by the generated client while reading the
                // response, is wrapped as UnknownError with the original exception kept as the
                // inner exception.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            finally
            {
                // Runs on success and on every failure inside the try, so each completed or failed
                // request logs its duration.
                Stopwatch.Stop();
                // With a 250 ms request the line reads "WebApi: CompleteIn:250ms".
                logger.Debug($"WebApi: CompleteIn:{Stopwatch.ElapsedMilliseconds}ms");
            }
        }

        /// <summary>
        /// Same as the value-returning wall server wrapper, except that there is no separate 500
        /// clause; a 500 is handled by the general SwaggerException clause with the same
        /// UnknownError result.
        /// </summary>
        private async Task ExecuteWebAPIServiceOperationAsync(Func<IWallServerWebAPIClient, Task> serviceOperation)
        {
            // Checked on every call because the proxy's Client may be null when no connection to
            // the wall server exists.
            if (webApiClient.Client == null)    
            {
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled");
            }

            try
            {
                Stopwatch.Restart();

                // Only completion matters here; any response body the operation reads is
                // discarded.
                await serviceOperation(webApiClient.Client);
            }
            catch (WebAPI.WallServer.SwaggerException<WebAPI.WallServer.ProblemDetails> pe) when (pe.StatusCode == 400)
            {
                // The Title from the ProblemDetails body becomes the message shown to the user.
                throw new CommandException(ExitCodes.UnknownError, pe.Result.Title, pe);
            }
            catch (WebAPI.WallServer.SwaggerException se) when (se.StatusCode == 404)
            {
                // Callers can catch NotFoundException separately to tell a missing window, layout
                // or definition apart from other failures.
                throw new NotFoundException(se.Message, se);
            }
            catch (WebAPI.WallServer.SwaggerException ex)
            {
                // Covers every status other than a ProblemDetails 400 and a 404.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (TaskCanceledException ex)
            {
                // Timeouts and cancellations from the HTTP layer both land here.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (HttpRequestException ex)
            {
                // Same exit code as a timeout, so scripts see one code for any failure to reach
                // the server.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (Exception ex)
            {
                // Keeps the original exception as the inner exception, so its details stay
                // available for logging.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            finally
            {
                // Stops the shared stopwatch before logging so ElapsedMilliseconds is fixed at the
                // end of this request.
                Stopwatch.Stop();
                logger.Debug($"WebApi: CompleteIn:{Stopwatch.ElapsedMilliseconds}ms");
            }
        }

        /// <summary>
        /// Desktop server wrapper for calls that return a value; it catches the desktop server's
        /// own SwaggerException type, so wall server exceptions are not matched by its status
        /// clauses.
        /// </summary>
        private async Task<T> ExecuteDesktopWebAPIServiceOperationAsync<T>(Func<IDesktopServerWebAPIClient, Task<T>> serviceOperation)
        {
            // DesktopServer is checked separately from Client, so wall-server calls can still work
            // when only the desktop server is missing, and the other way round.
            if (webApiClient.DesktopServer == null)    
            {
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled");
            }

            try
            {
                // Each desktop call restarts the same static stopwatch as the wall server
                // wrappers.
                Stopwatch.Restart();

                return await serviceOperation(webApiClient.DesktopServer);
            }
            catch (WebAPI.DesktopServer.SwaggerException ex) when (ex.StatusCode == 500)
            {
                // A 500 keeps the server's message and maps to UnknownError.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (WebAPI.DesktopServer.SwaggerException ex) when (ex.StatusCode == 403)
            {
                // Only this wrapper maps 403 to AccessDenied, so reads such as GetWallsAsync or
                // GetPowerStateAsync report a refused permission with their own exit code.
                throw new CommandException(ExitCodes.AccessDenied, "Unable to connect to the server, access denied", ex);
            }
            catch (WebAPI.DesktopServer.SwaggerException ex)
            {
                // Other statuses, including 404, become UnknownError here; the desktop wrappers
                // never raise NotFoundException.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (TaskCanceledException ex)
            {
                // A timeout on the desktop server is reported with the same generic text as the
                // wall server.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (HttpRequestException ex)
            {
                // Connection failures to the desktop server get the same exit code as timeouts.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (Exception ex)
            {
                // Wraps anything unexpected as UnknownError with the original kept as the inner
                // exception.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            finally
            {
                // Timing is logged for desktop calls in the same format as for wall server calls,
                // so the two cannot be told apart in the log.
                Stopwatch.Stop();
                logger.Debug($"WebApi: CompleteIn:{Stopwatch.ElapsedMilliseconds}ms");
            }
        }

        /// <summary>
        /// Desktop server wrapper for calls without a result, used by the set-power, start, stop
        /// and schedule operations.
        /// </summary>
        private async Task ExecuteDesktopWebAPIServiceOperationAsync(Func<IDesktopServerWebAPIClient, Task> serviceOperation)
        {
            // Same guard as the value-returning desktop wrapper; it runs before the stopwatch
            // starts.
            if (webApiClient.DesktopServer == null)    
            {
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled");
            }

            try
            {
                Stopwatch.Restart();

                // Completion alone signals success; nothing from the response is passed back to
                // the caller.
                await serviceOperation(webApiClient.DesktopServer);
            }
            catch (WebAPI.DesktopServer.SwaggerException ex) when (ex.StatusCode == 400)
            {
                // A 400 maps to UnknownError with the exception's message, exactly as the general
                // clause below would; there is no 403 clause here, so an access refusal also ends
                // up as UnknownError.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (WebAPI.DesktopServer.SwaggerException ex)
            {
                // Covers all remaining desktop statuses, including 403, 404 and 500.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            catch (TaskCanceledException ex)
            {
                // This is the one message in the class that names the desktop server, so a
                // timed-out set or start call can be told apart from other timeouts by its text.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the desktop server, the task was cancelled", ex);
            }
            catch (HttpRequestException ex)
            {
                // Connection failures keep the generic message, unlike the timeout clause just
                // above.
                throw new CommandException(ExitCodes.UnableToConnectToServer, "Unable to connect to the server, the task was cancelled", ex);
            }
            catch (Exception ex)
            {
                // Unexpected exceptions become UnknownError with the original attached.
                throw new CommandException(ExitCodes.UnknownError, ex.Message, ex);
            }
            finally
            {
                // Stopped and logged here as in the other three wrappers, so every call through
                // this class leaves one debug timing line unless it failed the null-client check.
                Stopwatch.Stop();
                logger.Debug($"WebApi: CompleteIn:{Stopwatch.ElapsedMilliseconds}ms");
            }
        }


        #endregion
    }
}
