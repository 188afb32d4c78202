/*
 * Declares an async factory that builds a discovered-server record from a host name, port and
 * application version.
 */
namespace Client.Core.Interface.Factories
{
    using System.Threading.Tasks;

    using Client.Core.Interface.Models;

    public interface IDiscoveredServerFactory
    {
        Task<DiscoveredServer> CreateDiscoveredServer(string hostName, ushort serverPort, string serverApplicationVersion);
    }
}
