using System;
using System.Threading.Tasks;
using Client.Core.Interface.Models;

namespace Client.ServiceReference.ServerConnections
{
    /// <summary>
    /// Connection to a server, holding the service proxy used to talk to it.
    /// </summary>
    public interface IServerConnection
    {
        /// <summary>
        /// Event raised when a service error is raised.
        /// </summary>
        event EventHandler<ServiceProxyErrorEventArgs> ServiceError;

        Uri Address { get; set; }

        bool TransportSecurityRequired { get; set; }

        IServiceProxy ServiceInstance { get; }

        bool Connected { get; }

        Task ConnectAsync();

        void Disconnect();
    }
}
