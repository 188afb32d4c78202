/*
 * Makes PowerState settable by hiding the read-only getter; choices come from ValidPowerStates.
 */
namespace DisplayInfo {
    public interface IDisplayHasPowerState : IDisplayHasReadOnlyPowerState, IDisplay
    {
        [DisplayProperty(ValueSource = nameof(IDisplayHasReadOnlyPowerState.ValidPowerStates))]
        new PowerState PowerState { get; set; }
    }
}
