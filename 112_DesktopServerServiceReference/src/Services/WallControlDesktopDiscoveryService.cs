using DesktopServer.Core.Interface.Discovery;
using NLog;

namespace DesktopServer.ServiceReference.Services
{
    /// <summary>
    /// The service by which the desktop server is found on the network: its endpoint carries the discovery
    /// scope and the server's details, and a client that connects only learns that the server is there
    /// </summary>
    public sealed class WallControlDesktopDiscoveryService : IWallControlDesktopDiscoveryService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public void Connect()
        {
            Logger.Trace("Discovery client connected");
        }
    }
}
