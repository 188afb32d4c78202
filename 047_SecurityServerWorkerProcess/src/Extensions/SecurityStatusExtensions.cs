/*
 * Flips a SecurityStatus by subtracting its value from 1, so Enabled (1) gives 0, which is
 * Disabled.
 */
using Security.Server.WorkerProcess.Enums;

namespace Security.Server.WorkerProcess.Extensions
{
    internal static class SecurityStatusExtensions
    {
        public static SecurityStatus GetInverseSecurityStatus(this SecurityStatus securityStatus)
        {
            return (SecurityStatus)(1 - (int)securityStatus);
        }
    }
}
