/*
 * Declares a single asynchronous initialisation step for wall configuration.
 */
using System.Threading.Tasks;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallConfigService
    {
        Task InitialiseAsync();
    }
}
