using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;
using Shared.Data.Enums;

namespace DesktopServer.DisplayControl.Services
{
    public interface IDisplayContrastService
    {
        Task<DisplayControlContrastDto> GetContrastAsync(Guid wallId);

        Task<DisplayError> SetContrastAsync(Guid wallId, float contrast);
    }
}
