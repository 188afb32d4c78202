using System;
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.Domain.Models;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference
{
    /// <summary>
    /// Provides a client interface for accessing all ServerA communications
    /// </summary>
    public interface IDesktopServerClient
    {

        Task<string> GetOemAsync(bool suppressLogging = false);

        Task DeleteWallAsync(Guid wallId);

        Task StartWallAsync(Guid wallId);

        Task StopWallAsync(Guid wallId);

        Task CreateWallAsync(UpdateWallRequest updateWallRequest);

        /// <summary>
        /// Configures the Server connection without attempting to connect.
        /// </summary>
        /// <param name="connectionInformation"></param>
        void ConfigureServerConnection(IServerConnectionInformation connectionInformation);

        /// <summary>
        /// Supported only on Display Group products
        /// </summary>
        /// <param name="shouldStartWallAfterCreation"></param>
        Task AutoCreateDisplayGroupWallsAsync(bool shouldStartWallAfterCreation);

        Task<FreePortsDto> GetFreePortsAsync();

        Task<int> GetNextWallColorIndexAsync();

        Task<DesktopServerInformation> GetDesktopServerInformationAsync();

        /// <summary>
        /// Shows a notification locally (without going across to the Server) 
        ///
        /// This is currently only being used for the _anticipated_ connectivity notifications but can be used for other exceptions
        /// </summary>
        /// <param name="desktopServerServiceException"></param>
        void ShowLocalNotificationForServiceException(DesktopServerServiceException desktopServerServiceException);

        Task UpdateWallAsync(Guid wallId, UpdateWallRequest updateWallRequest);
        Task CheckForActiveAlarms();

        Task<DisplayBrightness> GetDisplayBrightnessAsync(Guid wallId);
        Task SetDisplayBrightnessAsync(Guid wallId, double brightness);

        Task<DisplayContrast> GetDisplayContrastAsync(Guid wallId);
        Task SetDisplayContrastAsync(Guid wallId, double contrast);

        Task<DisplayMemorySlot> GetDisplayMemorySlotsAsync(Guid wallId);
        Task SetDisplayMemorySlotAsync(Guid wallId, string memorySlot);

        Task<DisplayControlPowerState> GetPowerStateAsync(Guid wallId);
        Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState newState);

        Task<DisplayControlPowerLevel> GetPowerLevelAsync(Guid wallId);
        Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel newLevel);
    }
}
