using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Reads and sets the contrast of a wall's displays. Stand-in for the display connections: no display
    /// answers, so contrast is not supported and setting it is supported by no display
    /// </summary>
    internal sealed class DisplayContrastService : IDisplayContrastService
    {
        public Task<DisplayControlContrastDto> GetContrastAsync(Guid wallId)
        {
            return Task.FromResult(new DisplayControlContrastDto
            {
                WallId = wallId,
                IsDisplayContrastSupported = false
            });
        }

        public Task<DisplayError> SetContrastAsync(Guid wallId, float contrast)
        {
            return Task.FromResult(DisplayError.OperationNotSupportedForAnyDisplay);
        }
    }
}
