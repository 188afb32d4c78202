/*
 * Reports the current power state, and its ValueSource names ValidPowerStates as the list of
 * states it can take.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyPowerState : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(ValidPowerStates))]
        PowerState PowerState { get; }
        IReadOnlyList<PowerState> ValidPowerStates { get; }
    }
}
