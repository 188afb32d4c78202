using System.Collections.Generic;
using DesktopServer.Core.Enums;

namespace DesktopServer.Core.Models
{
    /// <summary>
    /// A set of ports, one of each type, allocated together
    /// </summary>
    public class PortAllocationSet
    {
        public Dictionary<PortType, ushort> Ports { get; } = new Dictionary<PortType, ushort>();
    }
}
