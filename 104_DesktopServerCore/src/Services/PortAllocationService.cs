using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DesktopServer.Core.Enums;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Models;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Finds ports that no wall uses, that were not handed out before, and nothing on this machine listens on: the system
    /// hands out a free port, and one that a wall already has or that is reserved is asked for again
    /// </summary>
    public class PortAllocationService : IPortAllocationService
    {
        private readonly HashSet<int> reservedPorts = new HashSet<int>();
        private readonly IWallRepository wallRepository;

        public PortAllocationService(IWallRepository wallRepository)
        {
            this.wallRepository = wallRepository;
        }

        public PortAllocationSet RequestPorts(PortAllocationSet portAllocationSet)
        {
            var usedPorts = new HashSet<int>(reservedPorts);
            foreach (var wallConfig in wallRepository.Walls.Select(w => w.WallConfig))
            {
                usedPorts.Add(wallConfig.WallPort);
                usedPorts.Add(wallConfig.CLIPort);
                usedPorts.Add(wallConfig.CollaborationPort);
            }

            portAllocationSet.Ports[PortType.Wall] = NextFreePort(usedPorts);
            portAllocationSet.Ports[PortType.Collaboration] = NextFreePort(usedPorts);
            reservedPorts.UnionWith(portAllocationSet.Ports.Values.Select(p => (int)p));

            return portAllocationSet;
        }

        private static ushort NextFreePort(HashSet<int> usedPorts)
        {
            int port;
            do
            {
                var listener = new TcpListener(IPAddress.Any, 0);
                listener.Start();
                port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
            }
            while (!usedPorts.Add(port));

            return (ushort)port;
        }
    }
}
