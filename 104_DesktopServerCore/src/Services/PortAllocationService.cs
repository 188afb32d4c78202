using System.Collections.Generic;
using System.Linq;
using Core.Utility.Interfaces;
using DesktopServer.Core.Enums;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Models;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Finds ports that no wall uses, that were not handed out before, and nothing on this machine listens on: the network port
    /// service picks a free port in its range, and one that a wall already has or that is reserved is asked for again
    /// </summary>
    public class PortAllocationService : IPortAllocationService
    {
        private readonly HashSet<int> reservedPorts = new HashSet<int>();
        private readonly INetworkPortService networkPortService;
        private readonly IWallRepository wallRepository;

        public PortAllocationService(INetworkPortService networkPortService, IWallRepository wallRepository)
        {
            this.networkPortService = networkPortService;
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

        private ushort NextFreePort(HashSet<int> usedPorts)
        {
            ushort port;
            do
            {
                port = networkPortService.GetRandomFreePortNumber();
            }
            while (!usedPorts.Add(port));

            return port;
        }
    }
}
