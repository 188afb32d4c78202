/*
 * Holds one wall server connection: its address and options, the current IServiceProxy, and a
 * Connected flag. ConnectAsync takes a new proxy from the injected delegate and connects it,
 * passing this object as initialisation information. It then hooks the proxy's error event,
 * publishes the proxy and checks for active alarms. An error from the current proxy, or a call to
 * Disconnect, clears both the proxy and the flag, and errors are raised again through
 * ServiceError.
 */
using System;
using System.Threading.Tasks;
using Client.Core.Interface.Models;

namespace Client.ServiceReference.ServerConnections
{
    public class ServerConnection : IServerConnection, IConnectionInitialisationInformation
    {
        private readonly Func<IServiceProxy> serviceProxyFunc;

        public ServerConnection(Func<IServiceProxy> serviceProxyFunc)
        {
            this.serviceProxyFunc = serviceProxyFunc;
        }

        public Uri Address { get; set; }

        /// <summary>
        /// Null while Address is unset.
        /// </summary>
        public string ServerName => Address?.Host;
        public string WallName { get; set; }

        /// <summary>
        /// Gets the instance of the service proxy
        /// </summary>
        public IServiceProxy ServiceInstance { get; private set; }

        public bool TransportSecurityRequired { get; set; }

        public WallPropertyImageViewModel WallPropertyImageViewModel { get; set; }

        public async Task ConnectAsync()
        {
            var serviceProxy = serviceProxyFunc();
            await serviceProxy.ConnectAsync(this);
            // Errors from a proxy that is no longer ServiceInstance are ignored. This covers a
            // proxy replaced by a later ConnectAsync or cleared by Disconnect.
            serviceProxy.ServiceError += (s, e) =>
            {
                if (ReferenceEquals(ServiceInstance, serviceProxy))
                {
                    OnServiceError(e);
                }
            };

            // ServiceInstance and Connected are only updated after the proxy has connected. If the
            // proxy's ConnectAsync throws, the previous state stays as it was.
            ServiceInstance = serviceProxy;
            Connected = true;

            // This runs after Connected is already true. An exception from the alarm check
            // therefore leaves the connection marked as connected.
            await ServiceInstance.CheckForActiveAlarmsAsync();
        }

        public void Disconnect()
        {
            // A call on an unconnected instance returns early, so repeated Disconnect calls do
            // nothing.
            if (!Connected)
            {
                return;
            }

            Connected = false;

            ServiceInstance?.Disconnect(false);
            ServiceInstance = null;
        }

        public event EventHandler<ServiceProxyErrorEventArgs> ServiceError;
        public bool Connected { get; private set; }
        /// <summary>
        /// State is cleared before the event is raised, so handlers already see Connected as false
        /// and ServiceInstance as null.
        /// </summary>
        protected void OnServiceError(ServiceProxyErrorEventArgs e)
        {
            Connected = false;
            ServiceInstance = null;
            ServiceError?.Invoke(this, e);
        }
    }
}
