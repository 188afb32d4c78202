/*
 * Protection state, whose values 0 and 1 make the inverse arithmetic work.
 */
namespace Security.Server.WorkerProcess.Enums
{
    internal enum SecurityStatus
    {
        Disabled = 0,
        Enabled = 1
    }
}
