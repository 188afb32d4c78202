/*
 * Creates an IServerConnection for a wall. It takes a fresh instance from the injected delegate,
 * copies the wall's address and transport-security flag onto it, and connects it before returning
 * it.
 */
using System;
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.ServiceReference.Factory.Interfaces;
using Client.ServiceReference.ServerConnections;
using Core.Utility;

namespace Client.ServiceReference.Factory
{
    public class ServerConnectionFactory : IConnectionFactory
    {
        private readonly Func<IServerConnection> serverConnectionFunc;

        public ServerConnectionFactory(Func<IServerConnection> serverConnectionFunc)
        {
            this.serverConnectionFunc = serverConnectionFunc;
        }

        public async Task<IServerConnection> CreateConnectionAsync(WallInformation wallInformation)
        {
            ValueGuard.ThrowIfNull(wallInformation,nameof(wallInformation));
            // Address is checked separately because the connection is given this Uri directly.
            ValueGuard.ThrowIfNull(wallInformation.Address,"Address");

            var serverAddress = wallInformation.Address;
           
            var connection = serverConnectionFunc();
            connection.Address = serverAddress;
            connection.TransportSecurityRequired = wallInformation.TransportSecurityRequired;
            // Address and TransportSecurityRequired are assigned first, so they are in place when
            // ConnectAsync runs. Any exception from ConnectAsync reaches the caller, and no
            // connection is returned.
            await connection.ConnectAsync();

            return connection;
        }
    }
}
