/*
 * Builds desktop server clients and SignalR hub services from injected factory delegates,
 * configuring each new instance from an IServerConnectionInformation. The client is only
 * configured, not connected. The hub service is initialised asynchronously against an http address
 * built from the server address and port.
 */
using System;
using System.Threading.Tasks;
using Client.Core.Interface;
using Client.Core.Interface.Models;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Factory
{
    public class DesktopServerClientFactory : IDesktopServerClientFactory
    {
        /// <summary>
        /// Each call takes a fresh instance from these delegates. The factory keeps no other state
        /// between calls.
        /// </summary>
        private readonly Func<IDesktopServerClient> desktopServerClientFunc;
        private readonly Func<IDesktopServerSignalRHubService> desktopServerSignalRHubServiceFunc;

        public DesktopServerClientFactory(Func<IDesktopServerClient> desktopServerClientFunc,
                                          Func<IDesktopServerSignalRHubService> desktopServerSignalRHubServiceFunc)
        {
            this.desktopServerClientFunc = desktopServerClientFunc;
            this.desktopServerSignalRHubServiceFunc = desktopServerSignalRHubServiceFunc;
        }

        public IDesktopServerClient GetDesktopServerClient(IServerConnectionInformation serverConnectionInformation)
        {
            var connection = desktopServerClientFunc();
            connection.ConfigureServerConnection(serverConnectionInformation);

            return connection;
        }

        public async Task<IDesktopServerSignalRHubService> GetDesktopServerSignalRHubServiceAsync(IServerConnectionInformation serverConnectionInformation)
        {
            var connection = desktopServerSignalRHubServiceFunc();
            try
            {
                var serverAddress = $"http://{serverConnectionInformation.ServerAddress}:{serverConnectionInformation.ServerPort}";

                await connection.InitialiseAsync(serverAddress);
            }
            catch (DesktopServerServiceGeneralConnectionException)
            {
                // A general connection failure is reported as null rather than thrown, so callers
                // must check the result. Other exceptions still propagate.
                return null;
            }
            
            return connection;
        }
    }
}
