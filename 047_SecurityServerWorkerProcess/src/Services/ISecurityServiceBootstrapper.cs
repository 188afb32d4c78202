/*
 * Starts the security server from command-line arguments, shuts it down, and exposes its
 * translator.
 */
using Core.Language.Interface.Language;

namespace Security.Server.WorkerProcess.Services
{
    public interface ISecurityServiceBootstrapper
    {
        ITranslate Translate { get; }
        void Go(string[] commandLineArguments);
        void PerformShutdown();
    }
}
