using System.Threading.Tasks;

namespace DesktopServer.Services.Interfaces
{
    public interface IMutexService 
    {
        /// <summary>
        /// Creates and eventually deletes on application exit the mutex associated with application instance
        /// </summary>
        /// <returns>A task.</returns>
        Task VerifySingleInstanceAsync();

        /// <summary>
        /// Releases the mutex.
        /// </summary>
        /// <returns></returns>
        Task ReleaseMutexAsync();

        /// <summary>
        /// Releases the mutex. Should only be used in the situation where you lack a Dispatcher. There
        /// is no need for calling this function in other situations as it gets called on application exit.
        /// </summary>
        void ReleaseMutex();
    }
}
