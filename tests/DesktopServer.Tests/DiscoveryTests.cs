using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Threading.Tasks;
using System.Xml.Linq;
using Client.Core.Interface.Factories;
using Client.Core.Interface.Models;
using Client.Shell.Services;
using Core.Utility;
using Core.Utility.Interfaces;
using DesktopServer.Service.Interface.Services;
using Xunit;

namespace DesktopServer.Tests
{
    // Mono's WCF refuses the UDP discovery endpoint that ServiceHostBuilder adds, so the service host is not opened:
    // the extension element that it carries is read back by the client shell's discovery parsing.
    [Collection(nameof(DesktopServerContainer))]
    public class DiscoveryTests
    {
        private sealed class DiscoveredServerFactory : IDiscoveredServerFactory
        {
            public (string Host, ushort Port, string Version) Found { get; private set; }

            public Task<DiscoveredServer> CreateDiscoveredServer(string hostName, ushort serverPort, string serverApplicationVersion)
            {
                Found = (hostName, serverPort, serverApplicationVersion);
                return Task.FromResult<DiscoveredServer>(null);
            }
        }

        [Fact]
        public async Task TheClientShellReadsTheWebApiPortAndVersionThatTheDesktopServerAnnounces()
        {
            using (var server = await DesktopServerContainer.StartAsync())
            {
                var controller = server.Resolve<IDiscoveryServiceController>();
                var extension = (XElement)controller.GetType().GetMethod("CreateDiscoveredServerExtension", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, null);
                var metadata = new EndpointDiscoveryMetadata { Address = new EndpointAddress("net.tcp://desktopserver/") };
                metadata.Extensions.Add(extension);
                var factory = new DiscoveredServerFactory();
                var helper = new DiscoveryHelper(server.Resolve<IConfig>(), new XmlSerialization(), factory);

                await (Task)typeof(DiscoveryHelper).GetMethod("ProcessEndpointDiscoveryMetaData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(helper, new object[] { metadata, false });

                Assert.Equal(("desktopserver", (ushort)19821, VersionUtility.GetApplicationVersion()), factory.Found);
            }
        }
    }
}
