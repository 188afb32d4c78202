/*
 * Operational states of a wall; Stopped is 0 and so the default value.
 */
namespace Shared.Data.Enums
{
    public enum WallOperationalState
    {
        Stopped,
        Stopping,
        Starting,
        Running,
        Unknown,
        Optimum,
        Partial,
        Error,
        Healthy
    }
}
