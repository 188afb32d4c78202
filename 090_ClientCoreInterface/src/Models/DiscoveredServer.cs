/*
 * Plain data record of one discovered server: its name, version, ports, OEM details, security and
 * offline flags, and its list of walls, with no logic or change notification.
 */
namespace Client.Core.Interface.Models
{
    using System.Collections.Generic;

    public class DiscoveredServer
    {
        public string ServerApplicationVersion { get; set; }

        public string ServerName { get; set; }

        public ushort DiagnosticSuitePort { get; set; }

        public ushort ServerPort { get; set; }

        public OemDiscoveryInformation OemDiscoveryInformation { get; set; }

        public bool SecurityRequired { get; set; }

        public List<DiscoveredWall> Walls { get; set; }

        public bool IsOffline { get; set; }
    }
}
