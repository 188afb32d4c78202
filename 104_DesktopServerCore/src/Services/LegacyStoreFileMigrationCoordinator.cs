using System.Threading.Tasks;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Moves the data of store files from earlier versions into the document store; this build has no
    /// earlier store format to read, so there is nothing to migrate
    /// </summary>
    internal sealed class LegacyStoreFileMigrationCoordinator : ILegacyStoreFileMigrationCoordinator
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public Task MigrateLegacyStoreFilesAsync()
        {
            Logger.Info("No legacy store files to migrate");
            return Task.CompletedTask;
        }
    }
}
