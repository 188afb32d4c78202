using System.Threading.Tasks;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Moves source tags from earlier versions into the document store; this build has no earlier tag
    /// format to read, so there is nothing to migrate
    /// </summary>
    internal sealed class LegacyTagMigrationService : ILegacyTagMigrationService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public Task MigrateLegacyTagsAsync()
        {
            Logger.Info("No legacy tags to migrate");
            return Task.CompletedTask;
        }
    }
}
