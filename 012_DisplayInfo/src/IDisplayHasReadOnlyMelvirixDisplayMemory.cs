/*
 * Reports the selected display memory slot as a string, and its ValueSource names
 * AvailableDisplayMemorySlots as the list of slot names.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyMelvirixDisplayMemory : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(AvailableDisplayMemorySlots))]
        string DisplayMemory { get; }
        IReadOnlyList<string> AvailableDisplayMemorySlots { get; }
    }
}
