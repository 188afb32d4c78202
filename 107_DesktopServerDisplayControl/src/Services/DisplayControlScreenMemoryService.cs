using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.DisplayControl.Services
{
    /// <summary>
    /// Reads and selects the memory slots of a wall's displays. Stand-in for the display connections: no
    /// display answers, so a wall has no memory slots and selecting one reaches no display
    /// </summary>
    internal sealed class DisplayControlScreenMemoryService : IDisplayControlScreenMemoryService
    {
        public Task<DisplayMemorySlotsDto> GetMemorySlotsForWallAsync(Guid wallId)
        {
            return Task.FromResult(new DisplayMemorySlotsDto
            {
                WallId = wallId,
                MemorySlots = new List<string>(),
                IsDisplayMemorySupported = false
            });
        }

        public Task SetMemorySlotsForWallAsync(Guid wallId, string memorySlot)
        {
            return Task.CompletedTask;
        }
    }
}
