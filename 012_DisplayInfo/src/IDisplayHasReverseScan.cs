/*
 * Makes ReverseScan settable by hiding the read-only getter; choices still come from
 * ValidReverseScanStates.
 */
using System.Xml.Serialization;

namespace DisplayInfo {
    public interface IDisplayHasReverseScan : IDisplayHasReadOnlyReverseScan, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(ValidReverseScanStates))]
        new ReverseScan ReverseScan { get; set; }
    }
}
