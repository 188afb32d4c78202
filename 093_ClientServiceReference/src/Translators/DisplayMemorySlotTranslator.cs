/*
 * Converts a desktop-server memory-slot DTO into the domain DisplayMemorySlot.
 */
using System.Collections.Generic;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayMemorySlotTranslator : IDisplayMemorySlotTranslator
    {
        public DisplayMemorySlot TranslateFromDto(DisplayMemorySlotsDto dto)
        {
            // The slot names are copied into a new list. A null MemorySlots makes the List
            // constructor throw ArgumentNullException.
            return new DisplayMemorySlot
            {
                WallId = dto.WallId,
                CurrentMemorySlot = dto.CurrentMemorySlot,
                MemorySlots = new List<string>(dto.MemorySlots),
                IsDisplayMemorySupported = dto.IsDisplayMemorySupported
            };
        }
    }
}
