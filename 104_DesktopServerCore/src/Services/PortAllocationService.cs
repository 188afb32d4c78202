using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using DesktopServer.Core.Enums;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Models;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Finds ports that no wall uses and nothing on this machine listens on
    /// </summary>
    public class PortAllocationService : IPortAllocationService
    {
        private const ushort FirstWallPort = 19822;
        private const ushort FirstCollaborationPort = 19922;

        private readonly IWallRepository wallRepository;

        public PortAllocationService(IWallRepository wallRepository)
        {
            this.wallRepository = wallRepository;
        }

        public PortAllocationSet RequestPorts(PortAllocationSet portAllocationSet)
        {
            var usedPorts = new HashSet<int>(IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Select(e => e.Port));
            foreach (var wallConfig in wallRepository.Walls.Select(w => w.WallConfig))
            {
                usedPorts.Add(wallConfig.WallPort);
                usedPorts.Add(wallConfig.CLIPort);
                usedPorts.Add(wallConfig.CollaborationPort);
            }

            portAllocationSet.Ports[PortType.Wall] = NextFreePort(FirstWallPort, usedPorts);
            portAllocationSet.Ports[PortType.Collaboration] = NextFreePort(FirstCollaborationPort, usedPorts);

            return portAllocationSet;
        }

        private static ushort NextFreePort(ushort firstPort, HashSet<int> usedPorts)
        {
            for (int port = firstPort; port <= ushort.MaxValue; port++)
            {
                if (usedPorts.Add(port))
                {
                    return (ushort)port;
                }
            }

            throw new InvalidOperationException("No free port is left");
        }
    }
}
