/*
 * Makes PowerLevel settable by hiding the read-only getter; choices come from DefinedPowerLevels.
 */
namespace DisplayInfo {
    public interface IDisplayHasPowerLevel : IDisplayHasReadOnlyPowerLevel, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(IDisplayHasReadOnlyPowerLevel.DefinedPowerLevels))]
        new DisplayPowerLevel PowerLevel { get; set; }
    }
}
