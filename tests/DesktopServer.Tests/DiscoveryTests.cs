using System.Xml.Linq;
using Core.Utility;
using Shared.Data.Discovery;
using Xunit;

namespace DesktopServer.Tests
{
    // Mono's WCF neither hosts the UDP discovery endpoint that ServiceHostBuilder adds (it takes it for a contract that the
    // discovery service does not implement) nor sends a UDP announcement, so the discovery service is not launched here:
    // the extension is built from the desktop server's version and Web API port as its controller builds it, and read as
    // the client shell's discovery reads it.
    public class DiscoveryTests
    {
        [Fact]
        public void TheClientShellReadsTheWebApiPortAndVersionThatTheDesktopServerAnnounces()
        {
            var xmlSerialization = new XmlSerialization();
            var extension = XElement.Parse(xmlSerialization.Serialize(new DiscoveredServerDto
            {
                ServerApplicationVersion = VersionUtility.GetApplicationVersion(),
                ServerName = "desktopserver",
                ServerPort = 19821
            }));

            Assert.Equal("DiscoveredServerDto", extension.Name);
            Assert.True(xmlSerialization.TryDeserialize(extension.ToString(), out DiscoveredServerDto discoveredServer));
            Assert.Equal(((ushort)19821, VersionUtility.GetApplicationVersion()), (discoveredServer.ServerPort, discoveredServer.ServerApplicationVersion));
        }
    }
}
