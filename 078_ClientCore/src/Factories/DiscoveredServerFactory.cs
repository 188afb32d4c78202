/*
 * Builds a DiscoveredServer description for a host and port by querying a Desktop Server client.
 * It returns null when no client can be created, when the server's OEM name differs from this
 * application's, or when the server information query fails. CreateDiscoveredServer runs these
 * checks in that order, so each later step runs only for a server that passed the earlier ones. It
 * then maps the server's topology walls and screen rectangles into the result. The only state held
 * is the two injected dependencies and a static logger.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Castle.Core.Internal;
using Client.Core.Interface.Factories;
using Client.Core.Interface.Models;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.Factory;
using Core.Utility;
using NLog;
using Shared.Branding.Infrastructure;


namespace Client.Core.Factories
{
    public class DiscoveredServerFactory : IDiscoveredServerFactory
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IDesktopServerClientFactory desktopServerClientFactory;
        private readonly IBrandingBootstrapper brandingBootstrapper;

        public DiscoveredServerFactory(IBrandingBootstrapper brandingBootstrapper, IDesktopServerClientFactory desktopServerClientFactory)
        {
            this.brandingBootstrapper = brandingBootstrapper;
            this.desktopServerClientFactory = desktopServerClientFactory;
        }
                
        /// <summary>
        /// Null is the single failure signal to callers, and each rejection is logged at Info
        /// level. A null hostName is guarded before anything else happens.
        /// </summary>
        public async Task<DiscoveredServer> CreateDiscoveredServer(string hostName, ushort serverPort, string serverApplicationVersion)
        {
            ValueGuard.ThrowIfNull(hostName, nameof(hostName));

            var serverConnectionInformation = new ServerConnectionInformation
            {
                ServerAddress = hostName,
                ServerPort = serverPort
            };

            Logger.Info($"Querying Desktop Server at '{serverConnectionInformation.ServerAddress}' with version: {serverApplicationVersion}");

            var desktopServerClient = desktopServerClientFactory.GetDesktopServerClient(serverConnectionInformation);
            if (desktopServerClient is null)
            {
                Logger.Info($"Failed to connect to Desktop Server at '{serverConnectionInformation.ServerAddress}'");
                return null;
            }

            // The OEM comparison comes before the information query, so a server of another OEM
            // never reaches UpdateServerInformationAsync.
            var serverOEMName = await GetServerOEM(desktopServerClient);
            if (!DoesServerOEMNameMatch(serverOEMName))
            {
                Logger.Info($"Failed OEM check with Desktop Server at '{serverConnectionInformation.ServerAddress}' with OEM={serverOEMName}");
                return null;
            }

            var server = await UpdateServerInformationAsync(desktopServerClient, serverConnectionInformation);
            if (server == null)
            {
                // More verbose logging is found in the UpdateServerInformationAsync(..) method.
                return null;
            }

            // The version reported by the server takes priority, and the caller's value only fills
            // a gap. For example, a reported "" with a caller value of "2.1" gives "2.1", while a
            // reported "3.0" stays "3.0".
            server.ServerApplicationVersion = server.ServerApplicationVersion.IsNullOrEmpty() ? serverApplicationVersion : server.ServerApplicationVersion;
            // The name stored here has just passed the match check, so it equals this
            // application's OEM name.
            server.OemDiscoveryInformation = new OemDiscoveryInformation {OemName = serverOEMName};

            Logger.Info($"Found compatible server at '{serverConnectionInformation.ServerAddress}'");
            return server;
        }

        private bool DoesServerOEMNameMatch(string serverOEM)
        {
            // Null or empty counts as a mismatch. This includes the null that GetServerOEM returns
            // on any exception, so a failed OEM query rejects the server.
            if (serverOEM.IsNullOrEmpty())
            {
                return false;
            }

            var thisApplicationOEMName = brandingBootstrapper.GetOEMName();
            // This is plain string equality, so it is ordinal and case-sensitive.
            return serverOEM == thisApplicationOEMName;
        }

        private async Task<string> GetServerOEM(IDesktopServerClient desktopServerClient)
        {
            try
            {
                var overrideTimeout = false;
                return await desktopServerClient.GetOemAsync(overrideTimeout);
            }
            catch (Exception)
            {
                // Every exception is turned into null, so an OEM query failure is handled as a
                // failed match rather than propagating.
                return null;
            }
        }
                 
        private async Task<DiscoveredServer> UpdateServerInformationAsync(IDesktopServerClient desktopServerClient, IServerConnectionInformation serverConnectionInformation)
        {
            // This port is used when the connection information carries port 0. Because the type
            // is ushort, the "> 0" test only excludes 0.
            const ushort defaultServerPort = 19821;

            // This will test whether the supplied IP address is a viable Desktop Server
            DesktopServerInformation desktopServerInformation;
            
            try
            {               
                desktopServerInformation = await desktopServerClient.GetDesktopServerInformationAsync(); 
            }
            catch (Exception ex)
            {
                Logger.Info($"Discovery server failed check for '{serverConnectionInformation.ServerName}' at address '{serverConnectionInformation.ServerAddress}' with exception {ex.Message}");
                return null;
            }
                       
            // ServerName takes the address, which is the hostName given to CreateDiscoveredServer.
            // SecurityRequired is always false on servers built here.
            var discoveredServer = new DiscoveredServer
            {
                ServerName = serverConnectionInformation.ServerAddress,
                ServerPort = serverConnectionInformation.ServerPort > 0 ? serverConnectionInformation.ServerPort : defaultServerPort,
                DiagnosticSuitePort = desktopServerInformation.DiagnosticSuitePort,
                SecurityRequired =  false,
                ServerApplicationVersion = desktopServerInformation.ServerApplicationVersion,
                Walls = new System.Collections.Generic.List<DiscoveredWall>()
            };

            foreach (var serverWall in desktopServerInformation.ServerTopology.Walls)
            {
                var discoveredWall = new DiscoveredWall()
                {
                    WallName = serverWall.WallName,
                    WallId = serverWall.WallId,
                    WallPort = serverWall.WallPort,
                    IsOnline = serverWall.OperationalState == Shared.Data.Enums.WallOperationalState.Running,
                    WallStatus = serverWall.ConfigState,
                    Screens = new System.Collections.Generic.List<Rectangle>()
                };
                foreach (var rectangle in serverWall.ScreenRectangles)
                {
                    // Each rectangle is copied field by field into a System.Drawing.Rectangle, so
                    // the result holds no service-reference rectangle objects.
                    discoveredWall.Screens.Add(new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height));
                }
                discoveredServer.Walls.Add(discoveredWall);
            }

            return discoveredServer;
        }
    }
}
