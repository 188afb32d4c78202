/*
 * Exposes the display's accumulated running time as a read-only TimeSpan property.
 */
using System;

namespace DisplayInfo {
    public interface IDisplayHasTotalRunningTime : IDisplay
    {
        [DisplayProperty]
        TimeSpan TotalRunningTime { get; }

    }
}
