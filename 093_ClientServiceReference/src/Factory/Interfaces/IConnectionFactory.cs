/*
 * Turns wall information into a server connection asynchronously; callers await the task to obtain
 * it.
 */
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.ServiceReference.ServerConnections;

namespace Client.ServiceReference.Factory.Interfaces
{
    public interface IConnectionFactory
    {
        Task<IServerConnection> CreateConnectionAsync(WallInformation wallInformation);
    }
}
