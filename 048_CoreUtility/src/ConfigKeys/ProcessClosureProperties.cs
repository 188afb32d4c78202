/*
 * Enum keys for process-closure settings, usable with IConfig's Enum-key overloads: whether forced
 * closing is required, and the closure timeout.
 */
namespace Core.Utility.ConfigKeys
{
    public enum ProcessClosureProperties
    {
        ForceCloseProcessRequired,
        ClosureTimeoutPeriod
    }
}
