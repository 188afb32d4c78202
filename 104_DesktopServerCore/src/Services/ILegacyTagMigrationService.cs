using System.Threading.Tasks;

namespace DesktopServer.Core.Services
{
    public interface ILegacyTagMigrationService
    {
        Task MigrateLegacyTagsAsync();
    }
}
