/*
 * Reports the current power level, and its ValueSource names DefinedPowerLevels as the list of
 * levels it can take.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyPowerLevel : IDisplay 
    {
        [DisplayProperty(ValueSource = nameof(DefinedPowerLevels))]
        DisplayPowerLevel PowerLevel { get; }
        IReadOnlyList<DisplayPowerLevel> DefinedPowerLevels { get; }
    }
}
