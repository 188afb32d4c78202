/*
 * Builds, from given server connection details, a desktop server web client synchronously and a
 * SignalR hub service asynchronously, so the hub service must be awaited.
 */
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Factory
{
    public interface IDesktopServerClientFactory
    {
        IDesktopServerClient GetDesktopServerClient(IServerConnectionInformation serverConnectionInformation);
        Task<IDesktopServerSignalRHubService> GetDesktopServerSignalRHubServiceAsync(IServerConnectionInformation serverConnectionInformation);
    }
}
