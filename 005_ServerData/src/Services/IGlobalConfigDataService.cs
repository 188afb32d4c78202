/*
 * Contract for asynchronously loading the global media and wall configuration as domain models.
 */
using System.Threading.Tasks;
using Server.Domain.Models.GlobalConfig;

namespace Server.Data.Services
{
    public interface IGlobalConfigDataService
    {
        Task<GlobalMediaConfig> GetGlobalMediaConfigAsync();

        Task<GlobalWallConfig> GetGlobalWallConfigAsync();
    }
}
