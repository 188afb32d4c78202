using Server.ServiceReference.Services;

namespace Server.Core.Factories
{
    /// <summary>
    /// Windsor typed factory (registered AsFactory) of the desktop server's internal SignalR hub service.
    /// </summary>
    public interface IInternalSignalRHubServiceFactory
    {
        IInternalSignalRHubService Create();
    }
}
