using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Interface.Services
{
    public interface IDisplayPowerStateOnDemandService
    {
        Task<DisplayControlPowerStateDto> GetPowerStateAsync(Guid wallId);

        Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState powerState);
    }
}
