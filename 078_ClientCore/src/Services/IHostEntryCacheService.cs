/*
 * Asynchronously resolves host names or addresses to IPHostEntry values through a cache that can
 * be cleared, refreshed and asynchronously disposed.
 */
using System.Net;
using System.Threading.Tasks;

namespace Client.Core.Services
{
    public interface IHostEntryCacheService
    {
        Task<IPHostEntry> GetHostEntryAsync(string hostNameOrAddress);

        Task ClearCacheAsync();

        Task RefreshCacheAsync();

        ValueTask DisposeAsync();
    }
}
