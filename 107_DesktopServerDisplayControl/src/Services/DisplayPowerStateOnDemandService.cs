using System;
using System.Threading.Tasks;
using DesktopServer.DisplayControl.Interface.Services;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Reads and sets the power state of a wall's displays on request. Stand-in for the display
    /// connections: no display answers, so power state is not supported
    /// </summary>
    internal sealed class DisplayPowerStateOnDemandService : IDisplayPowerStateOnDemandService, IDisplayControlAwaitableOperationsService
    {
        public Task<DisplayControlPowerStateDto> GetPowerStateAsync(Guid wallId)
        {
            return Task.FromResult(new DisplayControlPowerStateDto
            {
                WallId = wallId,
                SupportedPowerState = PowerStateSupported.NotSupported,
                CurrentPowerState = PowerState.Mixed,
                IsScreenTransition = false
            });
        }

        public Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState powerState)
        {
            return Task.FromResult(DisplayError.OperationNotSupportedForAnyDisplay);
        }
    }
}
