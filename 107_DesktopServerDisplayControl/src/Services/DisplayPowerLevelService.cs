using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DesktopServer.DisplayControl.Interface.Services;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Reads and sets the power level of a wall's displays. Stand-in for the display connections: no
    /// display answers, so a wall has no power levels and setting one is supported by no display
    /// </summary>
    internal sealed class DisplayPowerLevelService : IDisplayPowerLevelService, IDisplayControlAwaitableOperationsService
    {
        public Task<DisplayControlPowerLevelDto> GetPowerLevelAsync(Guid wallId)
        {
            return Task.FromResult(new DisplayControlPowerLevelDto
            {
                WallId = wallId,
                CurrentAndSupportedPowerLevels = new List<DisplayControlPowerLevelInfoDto>(),
                CurrentPowerLevel = PowerLevel.Normal
            });
        }

        public Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel powerLevel)
        {
            return Task.FromResult(DisplayError.OperationNotSupportedForAnyDisplay);
        }
    }
}
