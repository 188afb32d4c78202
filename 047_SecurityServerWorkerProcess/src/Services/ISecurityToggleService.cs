/*
 * Asks the user, then flips the stored protection status.
 */
namespace Security.Server.WorkerProcess.Services
{
    internal interface ISecurityToggleService
    {
        void Toggle();
    }
}
