/*
 * Settable record of a wall server's identity, ports and paths. QuantId is recomputed from WallId
 * through GuidUtility.ToLong on every read, so it follows changes to WallId.
 */
using System;
using Core.Utility;

namespace Server.Domain.Models
{
    public class ServerIdentity : IServerIdentity
    {
        public Guid WallId { get; set; }

        public long QuantId => GuidUtility.ToLong(WallId);

        public string WallName { get; set; }

        public bool IsMasterWall { get; set; }

        public ushort WallPort { get; set; }

        public ushort CLIPort { get; set; }

        public ushort CollaborationPort { get; set; }

        public string WallStorageDirectory { get; set; }

        public string ServerExecutablePath { get; set; }

        public string VersionString { get; set; }
    }
}
