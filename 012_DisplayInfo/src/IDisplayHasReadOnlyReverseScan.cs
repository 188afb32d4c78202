/*
 * Reports the reverse scan setting, and its ValueSource names ValidReverseScanStates as the list
 * of states it can take.
 */
using System.Collections.Generic;

namespace DisplayInfo {
    public interface IDisplayHasReadOnlyReverseScan : IDisplay
    {
        [DisplayProperty(ValueSource = nameof(ValidReverseScanStates))]
        ReverseScan ReverseScan { get; }
        IReadOnlyList<ReverseScan> ValidReverseScanStates { get; }
    }
}
