/*
 * Reports the current signal source as a string, and its ValueSource names AvailableSignalSources
 * as the list of sources.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlySignalSource : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(AvailableSignalSources))]
        string SignalSource { get; }
        IReadOnlyList<string> AvailableSignalSources { get; }
    }
}
