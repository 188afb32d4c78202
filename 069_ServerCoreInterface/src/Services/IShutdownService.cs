using System.Threading.Tasks;

namespace Server.Core.Interface.Services
{
    /// <summary>
    /// Interface for the shutdown service.
    /// The shutdown service is responsible for clearing down all resources as gracefully as possible before shutting down the Server.
    /// </summary>
    public interface IShutdownService
    {
        /// <summary>
        /// Clear down resources for shut down.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        Task PerformShutdownAsync();

        /// <summary>
        /// Dispose of all banners running on the wall.
        /// </summary>
        /// <returns>An awaitable task.</returns>
        Task DisposeAllBannersAsync();
    }
}
