/*
 * Describes the running server: its wall's ids and name, whether it is the master wall, its three
 * ports, its storage and executable paths and a settable version string.
 */
using System;

namespace Server.Domain.Models
{
    public interface IServerIdentity
    {
        Guid WallId { get; }

        long QuantId { get; }

        string WallName { get; }

        bool IsMasterWall { get; }

        ushort WallPort { get; }

        ushort CLIPort { get; }

        ushort CollaborationPort { get; }

        string WallStorageDirectory { get; }

        string ServerExecutablePath { get; }

        string VersionString { get; set; }
    }
}
