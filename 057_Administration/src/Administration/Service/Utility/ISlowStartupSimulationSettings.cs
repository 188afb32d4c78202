/*
 * Exposes a connect delay in seconds, a repeat count and whether they apply.
 */
namespace Administration.Service.Utility
{
    public interface ISlowStartupSimulationSettings
    {
        bool AreSettingsEnabled { get; }
        int ServiceConnectDelayInSeconds { get; set; }
        int ServiceConnectDelayRepeatCount { get; set; }
    }
}
