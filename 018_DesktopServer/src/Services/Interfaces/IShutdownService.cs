using System.Threading.Tasks;

namespace DesktopServer.Services.Interfaces
{
    public interface IShutdownService
    {
        /// <summary>
        /// Flag indicating that the shutdown task has been called
        /// </summary>
        bool ShutdownInProgress { get; }

        /// <summary>
        /// This method will coordinate the shutdown of walls and the provider service, in that order.
        /// </summary>
        /// <returns></returns>
        Task ShutdownAsync();
    }
}
