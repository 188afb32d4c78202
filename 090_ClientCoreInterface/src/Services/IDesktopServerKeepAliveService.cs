/*
 * Declares an async liveness check for a server at a given host and port.
 */
namespace Client.Core.Interface.Services
{
    using System.Threading.Tasks;

    public interface IDesktopServerKeepAliveService
    {
        Task<bool> IsServerAlive(string hostName, int port);
    }
}
