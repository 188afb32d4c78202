using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.Xml.Linq;
using Core.Utility;
using Core.Utility.Interfaces;
using DesktopServer.Core.Interface.Discovery;
using DesktopServer.Service.Interface.Services;
using NLog;
using Server.Core.Services;
using Shared.Data.Discovery;

namespace DesktopServer.ServiceReference.Services
{
    /// <summary>
    /// Hosts the desktop server's discovery service, so that clients find it by UDP discovery in the scope
    /// they search, with the Web API port and version of the server as the endpoint's extension
    /// </summary>
    internal sealed class DiscoveryServiceController : IDiscoveryServiceController
    {
        private const ushort ServerPort = 19821;

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly Func<ServiceHostBuilder> serviceHostBuilderFactory;
        private readonly IConfig config;
        private readonly IXmlSerialization xmlSerialization;
        private readonly object synchronisationObject = new object();

        private ServiceHost serviceHost;

        public DiscoveryServiceController(Func<ServiceHostBuilder> serviceHostBuilderFactory, IConfig config, IXmlSerialization xmlSerialization)
        {
            this.serviceHostBuilderFactory = serviceHostBuilderFactory;
            this.config = config;
            this.xmlSerialization = xmlSerialization;
        }

        public void LaunchService()
        {
            lock (synchronisationObject)
            {
                if (serviceHost != null)
                {
                    return;
                }

                serviceHost = CreateServiceHost();
                serviceHost.Open();
                Logger.Info("Discovery service launched");
            }
        }

        public void CloseService()
        {
            lock (synchronisationObject)
            {
                serviceHost?.Close();
                serviceHost = null;
            }
        }

        public void RefreshDiscovery()
        {
            CloseService();
            LaunchService();
        }

        private ServiceHost CreateServiceHost()
        {
            var serviceSearchScope = config.SafeGetSetting<string>("ServerDiscovery", "ServiceSearchScope",
                "http://discovery.example/wallcontroldotnet");

            ServiceHost host = serviceHostBuilderFactory()
                .CreateService<WallControlDesktopDiscoveryService, IWallControlDesktopDiscoveryService>(new Uri($"net.tcp://{Dns.GetHostName()}/"))
                .WithDiscoveryEnabled()
                .AddDiscoveryScope(new Uri(serviceSearchScope))
                .AddDiscoveryExtension(CreateDiscoveredServerExtension())
                .AddNetTcpEndpoint()
                .Build();

            // The service's endpoints only carry the discovery metadata, which clients read: they listen on ports of the system's choosing
            foreach (ServiceEndpoint endpoint in host.Description.Endpoints.Where(endpoint => endpoint.Address.Uri.Scheme == Uri.UriSchemeNetTcp))
            {
                endpoint.ListenUriMode = ListenUriMode.Unique;
            }

            host.Description.Behaviors.Find<ServiceDiscoveryBehavior>().AnnouncementEndpoints.Add(new UdpAnnouncementEndpoint());

            return host;
        }

        private XElement CreateDiscoveredServerExtension()
        {
            var discoveredServer = new DiscoveredServerDto
            {
                ServerApplicationVersion = VersionUtility.GetApplicationVersion(),
                ServerName = Dns.GetHostName(),
                ServerPort = ServerPort
            };

            return XElement.Parse(xmlSerialization.Serialize(discoveredServer));
        }
    }
}
