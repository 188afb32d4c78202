using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Reads and sets the brightness of a wall's displays. Stand-in for the display connections: no display
    /// answers, so brightness is not supported and setting it is supported by no display
    /// </summary>
    internal sealed class DisplayBrightnessService : IDisplayBrightnessService
    {
        public Task<DisplayControlBrightnessDto> GetBrightnessAsync(Guid wallId)
        {
            return Task.FromResult(new DisplayControlBrightnessDto
            {
                WallId = wallId,
                IsDisplayBrightnessSupported = false
            });
        }

        public Task<DisplayError> SetBrightnessAsync(Guid wallId, float brightness)
        {
            return Task.FromResult(DisplayError.OperationNotSupportedForAnyDisplay);
        }
    }
}
