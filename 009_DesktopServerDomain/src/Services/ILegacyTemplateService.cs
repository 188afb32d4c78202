/*
 * Contract for an asynchronous migration of legacy templates, returning a Task to await.
 */
using System.Threading.Tasks;

namespace DesktopServer.Domain.Services
{
    public interface ILegacyTemplateService
    {
        Task MigrateTemplatesAsync();
    }
}
