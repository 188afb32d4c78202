/*
 * Wraps the desktop server's web API for the client. Each public operation forwards to a web API
 * client through one of two private helpers, and both helpers wrap any failure in a
 * DesktopServerServiceException. ConfigureServerConnection must be called first, because it
 * creates that web API client. Every call goes through one shared HttpClient built in the
 * constructor. Getters that return domain models pass the received DTO through the matching
 * translator from the injected translators, while setters wrap their argument in a request object.
 * Callers can hand a caught DesktopServerServiceException back to
 * ShowLocalNotificationForServiceException to show an error notification.
 */
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.DesktopServer;
using Core.Utility;
using Diagnostics.Logging;
using NLog;
using PowerLevel = Shared.Data.Enums.PowerLevel;
using PowerState = Shared.Data.Enums.PowerState;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Client.ServiceReference
{
    /// <summary>
    /// Contract for desktop server operations on walls, server information and per-wall display
    /// control; in the implementation, failures of the web API call surface as
    /// DesktopServerServiceException.
    /// </summary>
    public interface IDesktopServerClient
    {
        void ConfigureServerConnection(IServerConnectionInformation connectionInformation);
        /// <summary>
        /// suppressLogging only skips the Info log on failure; the exception is still wrapped and
        /// rethrown.
        /// </summary>
        Task<string> GetOemAsync(bool suppressLogging = false);
        Task UpdateWallAsync(Guid wallId, UpdateWallRequest updateWallRequest);
        Task DeleteWallAsync(Guid wallId);
        Task StartWallAsync(Guid wallId);
        Task StopWallAsync(Guid wallId);
        Task CreateWallAsync(UpdateWallRequest updateWallRequest);
        Task AutoCreateDisplayGroupWallsAsync(bool shouldStartWallAfterCreation);
        Task<FreePortsDto> GetFreePortsAsync();
        Task<int> GetNextWallColorIndexAsync();
        Task<DesktopServerInformation> GetDesktopServerInformationAsync();
        Task<DisplayControlPowerState> GetPowerStateAsync(Guid wallId);
        Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState newState);
        Task<DisplayControlPowerLevel> GetPowerLevelAsync(Guid wallId);
        Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel newLevel);
        Task<DisplayMemorySlot> GetDisplayMemorySlotsAsync(Guid wallId);
        Task SetDisplayMemorySlotAsync(Guid wallId, string memorySlot);
        Task<DisplayBrightness> GetDisplayBrightnessAsync(Guid wallId);
        Task SetDisplayBrightnessAsync(Guid wallId, double brightness);
        Task<DisplayContrast> GetDisplayContrastAsync(Guid wallId);
        Task SetDisplayContrastAsync(Guid wallId, double contrast);
        Task CheckForActiveAlarms();
        void ShowLocalNotificationForServiceException(DesktopServerServiceException desktopServerServiceException);
    }

    public class DesktopServerClient : IDesktopServerClient
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Supplies one translator per DTO kind, used by the Get methods to turn server DTOs into
        /// domain models.
        /// </summary>
        private readonly IDesktopServerTranslators translators;
        private readonly ILocalNotificationService localNotificationService;
        /// <summary>
        /// Created once and reused for every DesktopServerWebAPIClient built by
        /// ConfigureServerConnection, so its timeout, credentials and header apply to all calls.
        /// </summary>
        private readonly HttpClient httpClient;
        /// <summary>
        /// Stays null until ConfigureServerConnection runs; the helpers pass it to each operation
        /// as is, and reconfiguring replaces it so later calls go to the new address.
        /// </summary>
        private IDesktopServerWebAPIClient desktopServerWebAPIClient;

        public DesktopServerClient(IDesktopServerTranslators translators, ILocalNotificationService localNotificationService)
        {
            this.translators = translators;
            this.localNotificationService = localNotificationService;
            // UseDefaultCredentials sends the current Windows user's credentials when the server
            // asks for authentication.
            httpClient = new HttpClient(new HttpClientHandler { UseDefaultCredentials = true })
            {
                // A request that takes longer than 11 seconds is cancelled, and the resulting
                // exception reaches the helpers and is rethrown as DesktopServerServiceException.
                Timeout = TimeSpan.FromSeconds(11)
            };
            // Added to DefaultRequestHeaders, so it goes out with every request made through this
            // HttpClient.
            httpClient.DefaultRequestHeaders.Add("OfficialClientRequest", "true");
        }

        public void ConfigureServerConnection(IServerConnectionInformation connectionInformation)
        {
            ValueGuard.ThrowIfNull(connectionInformation, nameof(connectionInformation));
            desktopServerWebAPIClient = new DesktopServerWebAPIClient($"http://{connectionInformation.DesktopServerAddress.Host}:{connectionInformation.DesktopServerAddress.Port}", httpClient);
        }

        public async Task<string> GetOemAsync(bool suppressLogging = false)
        {
            return await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1ServerOemAsync(), suppressLogging);
        }

        public async Task UpdateWallAsync(Guid wallId, UpdateWallRequest updateWallRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1WallsUpdateAsync(wallId, updateWallRequest));
        }

        public async Task DeleteWallAsync(Guid wallId)
        {
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1WallsDeleteAsync(wallId));
        }

        public async Task StartWallAsync(Guid wallId)
        {
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1WallsStartAsync(wallId));
        }

        public async Task StopWallAsync(Guid wallId)
        {
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1WallsStopAsync(wallId));
        }

        public async Task CreateWallAsync(UpdateWallRequest updateWallRequest)
        {
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1WallsCreateAsync(updateWallRequest));
        }

        public async Task AutoCreateDisplayGroupWallsAsync(bool shouldStartWallAfterCreation)
        {
            var request = new AutoCreateWallsFromDisplayGroupsRequest
            {
                StartWallsAfterCreation = shouldStartWallAfterCreation
            };

            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1WallsAutoCreateFromDisplayGroupsAsync(request));
        }

        public async Task<FreePortsDto> GetFreePortsAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1ServerFreePortsAsync());
        }
        public async Task<int> GetNextWallColorIndexAsync()
        {
            return await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1ServerNextWallColorIndexAsync());
        }

        public async Task<DesktopServerInformation> GetDesktopServerInformationAsync()
        {
            var serverInformationDto = await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1ServerInformationAsync());
            // Translation happens after the helper returns, so an exception thrown by the
            // translator is not wrapped in DesktopServerServiceException.
            return translators.DesktopServerInformationTranslator.Translate(serverInformationDto);
        }

        public async Task<DisplayControlPowerState> GetPowerStateAsync(Guid wallId)
        {
            var powerState = await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallGetPowerStateAsync(wallId));
            return translators.DisplayControlPowerStateTranslator.FromDesktopServerDto(powerState);
        }

        public async Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState newState)
        {
            var request = new SetWallPowerStateRequest { PowerState = newState };
            // Returns the server's DisplayError as received, with no translation, unlike the Get
            // methods.
            return await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallSetPowerStateAsync(wallId, request));
        }

        public async Task<DisplayControlPowerLevel> GetPowerLevelAsync(Guid wallId)
        {
            var dto = await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallGetPowerLevelAsync(wallId));
            return translators.DisplayControlPowerLevelTranslator.TranslateFromDto(dto);
        }

        public async Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel newLevel)
        {
            var request = new SetWallPowerLevelRequest { PowerLevel = newLevel };
            return await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallSetPowerLevelAsync(wallId, request));
        }

        public async Task<DisplayMemorySlot> GetDisplayMemorySlotsAsync(Guid wallId)
        {
            var dto = await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallDisplayMemorySlotsAsync(wallId));
            return translators.DisplayMemorySlotTranslator.TranslateFromDto(dto);
        }

        public async Task SetDisplayMemorySlotAsync(Guid wallId, string memorySlot)
        {
            var request = new SetDisplayMemorySlotRequest { MemorySlot = memorySlot };
            // Nothing is returned to the caller; only a failure surfaces, as
            // DesktopServerServiceException.
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallSetDisplayMemorySlotAsync(wallId, request));
        }

        public async Task<DisplayBrightness> GetDisplayBrightnessAsync(Guid wallId)
        {
            var brightnessDto = await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallGetBrightnessAsync(wallId));
            return translators.DisplayBrightnessTranslator.TranslateFromDto(brightnessDto);
        }

        public async Task SetDisplayBrightnessAsync(Guid wallId, double brightness)
        {
            var request = new SetWallBrightnessRequest { Brightness = brightness };
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallSetBrightnessAsync(wallId, request));
        }

        public async Task<DisplayContrast> GetDisplayContrastAsync(Guid wallId)
        {
            var contrastDto = await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallGetContrastAsync(wallId));
            return translators.DisplayContrastTranslator.TranslateFromDto(contrastDto);
        }

        public async Task SetDisplayContrastAsync(Guid wallId, double contrast)
        {
            var request = new SetWallContrastRequest { Contrast = contrast };
            await ExecuteWebAPIServiceOperationAsync(a => a.ApiV1DisplayControlWallSetContrastAsync(wallId, request));
        }

        /// <summary>
        /// Shows a diagnostics suite alarm notification only when the server reports one; otherwise
        /// it returns without any notification.
        /// </summary>
        public async Task CheckForActiveAlarms()
        {
            // A null result is treated as no active alarm.
            var alarmRaisedDto = await ExecuteWebAPIServiceOperationAsync(s => s.ApiV1DiagSuiteCheckForActiveAlarmsAsync());

            if (alarmRaisedDto != null)
            {
                // The port is cast to ushort; values from 0 to 65535 pass through unchanged.
                localNotificationService.ShowDiagnosticsSuiteAlarm(alarmRaisedDto.Host, (ushort)alarmRaisedDto.Port);
            }
        }

        /// <summary>
        /// Used by operations whose lambda yields a Task&lt;T&gt;. It runs the operation against
        /// the current web API client and, on any exception, logs it at Info level through NLog
        /// unless suppressLogging is true. It then throws DesktopServerServiceException, carrying
        /// the original message with the exception as inner exception.
        /// </summary>
        private async Task<T> ExecuteWebAPIServiceOperationAsync<T>(Func<IDesktopServerWebAPIClient, Task<T>> serviceOperation, bool suppressLogging = false)
        {
            try
            {
                return await serviceOperation.Invoke(desktopServerWebAPIClient);
            }
            catch (Exception e)
            {
                if (!suppressLogging)
                {
                    Logger.Info(e);
                }
                throw new DesktopServerServiceException(e.Message, e);
            }
        }
        
        /// <summary>
        /// Counterpart for operations without a result. It has no logging switch and always reports
        /// the exception through NativeDiagnostics.Exception before wrapping it the same way, so
        /// callers see one exception type from either helper.
        /// </summary>
        private async Task ExecuteWebAPIServiceOperationAsync(Func<IDesktopServerWebAPIClient, Task> serviceOperation)
        {
            try
            {
                await serviceOperation.Invoke(desktopServerWebAPIClient);
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e, "ExecuteWebAPIServiceOperationAsync");
                throw new DesktopServerServiceException(e.Message, e);
            }
        }

        public void ShowLocalNotificationForServiceException(DesktopServerServiceException desktopServerServiceException)
        {
            // Uses the exception message as both the default and the raw body under a fixed Server
            // Communication Error header, passed with the key DesktopServerErrors and shown as an
            // Error notification.
            localNotificationService.Show("DesktopServerErrors", new SystemNotificationInfo
                                                                                {
                                                                                    BodyDefaultText = desktopServerServiceException.Message,
                                                                                    HeaderDefaultText = "Server Communication Error",
                                                                                    HeaderId = "0101",
                                                                                    RawBody = desktopServerServiceException.Message,
                                                                                    RawHeader = "Server Communication Error",
                                                                                    Type = SystemNotificationType.Error
                                                                                });
        }
    }
}
