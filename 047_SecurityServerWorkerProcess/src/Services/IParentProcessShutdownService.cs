/*
 * Ties this process's lifetime to its parent server process.
 */
namespace Security.Server.WorkerProcess.Services
{
    internal interface IParentProcessShutdownService
    {
        void Initialise();
    }
}
