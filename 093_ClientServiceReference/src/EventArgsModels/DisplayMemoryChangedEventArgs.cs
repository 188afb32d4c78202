/*
 * Carries a list of DisplayMemorySlot entries to event handlers. The constructor keeps the given
 * list reference without any validation.
 */
using System;
using System.Collections.Generic;
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class DisplayMemoryChangedEventArgs : EventArgs
    {
        public DisplayMemoryChangedEventArgs(List<DisplayMemorySlot> memorySlots)
        {
            MemorySlots = memorySlots;
        }

        public List<DisplayMemorySlot> MemorySlots { get; }
    }
}
