using System.Threading.Tasks;

namespace DesktopServer.Core.Services
{
    public interface ILegacyStoreFileMigrationCoordinator
    {
        Task MigrateLegacyStoreFilesAsync();
    }
}
