using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Services
{
    public interface IDisplayBrightnessService
    {
        Task<DisplayControlBrightnessDto> GetBrightnessAsync(Guid wallId);

        Task<DisplayError> SetBrightnessAsync(Guid wallId, float brightness);
    }
}
