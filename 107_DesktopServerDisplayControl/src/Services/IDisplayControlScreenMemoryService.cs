using System;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.DisplayControl.Services
{
    public interface IDisplayControlScreenMemoryService
    {
        Task<DisplayMemorySlotsDto> GetMemorySlotsForWallAsync(Guid wallId);

        Task SetMemorySlotsForWallAsync(Guid wallId, string memorySlot);
    }
}
