/*
 * Memory slot state for one wall: the available slot names, the current slot, and whether slots
 * are supported.
 */
namespace Client.Domain.Models
{
    using System;
    using System.Collections.Generic;

    public class DisplayMemorySlot
    {
        public Guid WallId { get; set; }

        public List<string> MemorySlots { get; set; }

        public string CurrentMemorySlot { get; set; }

        public bool IsDisplayMemorySupported { get; set; }
    }
}
