using System;
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.Factory.Interfaces;
using Client.ServiceReference.ServerConnections;
using Client.WallController;
using Client.WallController.Interfaces;
using Core.Utility.Services;

namespace Client.Shell.Models
{
    /// <summary>
    /// Manages one wall server connection. Initialise must supply the WallInformation before
    /// ConnectAsync runs. ConnectAsync pings the host, creates the connection and subscribes to its
    /// ServiceError, then builds and initialises the Wall. Each state change is reported through
    /// WallConnectionStateChanged.
    /// </summary>
    public class WallServerConnection : IWallServerConnection
    {
        private readonly IConnectionFactory connectionFactory;
        private readonly IPingService pingService;
        private readonly IWallFactory wallFactory;
        private WallInformation wallInformation;
        private WallConnectionState connectionState;
        private IServerConnection connection;

        public WallServerConnection(
            IConnectionFactory connectionFactory,
            IPingService pingService,
            IWallFactory wallFactory)
        {
            this.connectionFactory = connectionFactory;
            this.pingService = pingService;
            this.wallFactory = wallFactory;
        }

        public event EventHandler<WallConnectionStateChangedEventArgs> WallConnectionStateChanged;

        public WallConnectionState ConnectionState
        {
            get => connectionState;
            private set
            {
                // The event is raised only on real changes; setting Disconnected twice fires once.
                if (connectionState == value)
                {
                    return;
                }

                connectionState = value;
                WallConnectionStateChanged?.Invoke(this, new WallConnectionStateChangedEventArgs(connectionState));
            }
        }

        public void Initialise(WallInformation wallInformation)
        {
            this.wallInformation = wallInformation;
        }

        public async Task<IWall> ConnectAsync()
        {
            ConnectionState = WallConnectionState.Connecting;
            // The previous connection is kept so that a failure can tell whether this attempt
            // created a new connection.
            var previousConnection = connection;

            try
            {
                var wall = await InitiateWallConnectionAsync();

                await wall.Initialise();

                ConnectionState = WallConnectionState.Connected;

                return wall;
            }
            catch
            {
                // If the ping failed, no connection was created, so nothing is torn down. If the
                // connection was created but Initialise threw, Disconnect closes the connection
                // and raises Disconnected. The assignment that follows is then a no-op.
                if (connection != previousConnection)
                {
                    Disconnect();
                }

                ConnectionState = WallConnectionState.Disconnected;
                throw;
            }
        }

        public void Disconnect()
        {
            if (connection == null)
            {
                return;
            }

            // Errors from the remote disconnect are swallowed, so that local cleanup still
            // unsubscribes, clears the connection and updates the state.
            try
            {
                connection.Disconnect();
            }
            catch
            {
                // ignored
            }
            connection.ServiceError -= ConnectionOnServiceError;
            connection = null;
            ConnectionState = WallConnectionState.Disconnected;
        }

        private async Task<Wall> InitiateWallConnectionAsync()
        {
            var pingResult = await pingService.PingServerAsync(wallInformation.Address.Host, wallInformation.Address.Port);
            if (!pingResult)
            {
                // Failing the ping throws before any connection exists, which ConnectAsync turns
                // into the Disconnected state and a rethrow.
                throw new ServerConnectionFailedException($"Could not ping wall port");
            }

            connection = await connectionFactory.CreateConnectionAsync(wallInformation);
            connection.ServiceError += ConnectionOnServiceError;
            // The cast uses as, so a factory result that is not a Wall yields null.
            return wallFactory.Create(connection, wallInformation) as Wall;
        }

        private void ConnectionOnServiceError(object sender, ServiceProxyErrorEventArgs e)
        {
            if (connection != null)
            {
                connection.ServiceError -= ConnectionOnServiceError;
                connection = null;
            }

            // The backing field is written directly, bypassing the setter's equality check. The
            // event therefore always fires here and always carries the service error's message,
            // even if the state was already Disconnected.
            connectionState = WallConnectionState.Disconnected;
            WallConnectionStateChanged?.Invoke(this, new WallConnectionStateChangedEventArgs(WallConnectionState.Disconnected, e.Message));
        }
    }
}
