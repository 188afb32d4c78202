/*
 * Reads and writes whether User Rights Management protection is enabled or disabled.
 */
using Security.Server.WorkerProcess.Enums;

namespace Security.Server.WorkerProcess.Services
{
    internal interface ISecurityStatusService
    {
        SecurityStatus GetSecurityStatus();
        void SetSecurityStatus(SecurityStatus securityStatus);
    }
}
