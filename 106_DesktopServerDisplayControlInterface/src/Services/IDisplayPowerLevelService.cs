using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Interface.Services
{
    public interface IDisplayPowerLevelService
    {
        Task<DisplayControlPowerLevelDto> GetPowerLevelAsync(Guid wallId);

        Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel powerLevel);
    }
}
